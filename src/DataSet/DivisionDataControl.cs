/*
 * Keeps the player and enemy division rosters and builds enemy divisions and their units from the
 * dataset tables. The constructor creates 30 player divisions and 96 empty storage slots.
 * CreateDivisionData copies enemy divisions from enemyDivisionsDS into divisionD.enemy.
 * CreateEnemyUnits then resolves each slot's unit id through the sc cache, drops slots according
 * to difficulty, and picks equipment through ChoicetRandomEquip and GetRandomRank. It also sets
 * each unit's level and appends the unit to the saved enemy unit list. Divisions point at units
 * only by their position in that list, stored in divs, so GetDivisionData, FindUnitDivision and
 * RepairDuplicate all scan those slots.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
using CoreSystem;
using CoreSystem.Module;
using DataSet.Common;
using Newtonsoft.Json;


namespace DataSet
{
    /// <summary>
    /// Data-contract serialization is opt-in. Only the fields marked DataMember are written; the
    /// public properties carry IgnoreDataMember so the same lists are not written twice.
    /// </summary>
    [DataContract]
    public class DivisionDataControl : DataSetBase
    {
        /// <summary>
        /// Player divisions. After deserialization this may be null, which is why the player
        /// property creates it on demand.
        /// </summary>
        [DataMember]
        private List<DivisionData> _player;
        /// <summary>
        /// Has no DataMember, so contract-based serialization leaves it null. Only the obsolete
        /// players property reads or writes it.
        /// </summary>
        [Obsolete]
        private List<DivisionData> _players;
        /// <summary>
        /// Enemy divisions filled by CreateDivisionData. The enemy property guards against null the
        /// same way player does.
        /// </summary>
        [DataMember]
        private List<DivisionData> _enemy;
        /// <summary>
        /// Storage slots for player formations, each a PlayerStor of six unit slots and a leader.
        /// The constructor fills 96 of them.
        /// </summary>
        [DataMember]
        public List<PlayerStor> _playerStor;
        /// <summary>
        /// Index of enemy divisions keyed by their index field. It is not serialized and is built
        /// only by UpdateEnemyDic.
        /// </summary>
        [IgnoreDataMember]
        private Dictionary<int, DivisionData> _enemyDic;
        [DataMember]
        private List<int> _group;
        /// <summary> 編成データ. 一応空を返す。 </summary>
        [IgnoreDataMember]
        public List<DivisionData> player
        {
            // Assigning the new list back to the field makes every later caller share that same
            // list. Without the assignment, edits made through the getter would be lost.
            get => this._player = this._player ?? new List<DivisionData>();
            set => this._player = value;
        }
        [Obsolete]
        public List<DivisionData> players
        {
            get => this._players;
            set => this._players = value;
        }
        [Obsolete]
        public int selectPlayers { get; set; }
        [IgnoreDataMember]
        public List<DivisionData> enemy
        {
            // Same lazy creation as player, so enemy never returns null even when the field was
            // absent from loaded data.
            get => this._enemy = this._enemy ?? new List<DivisionData>();
            set => this._enemy = value;
        }
        [IgnoreDataMember]
        public List<DivisionDataControl.PlayerStor> playerStor
        {
            // Unlike player and enemy there is no null guard here, so this returns whatever the
            // field holds.
            get => this._playerStor;
            set => this._playerStor = value;
        }

        /// <summary>
        /// Cache of unitDS keyed by unit id, rebuilt by CreateCash. Where ids repeat, the later
        /// entry wins.
        /// </summary>
        private Dictionary<string, UnitDataSet> sc = new Dictionary<string, UnitDataSet>();

        /** コンストラクタ */
        public DivisionDataControl()
        {
            // プレイヤー初期化
            this._player = new List<DivisionData>();
            // Each division gets index i, an id of "p" plus four digits ("p0000" to "p0029"), and
            // ResetUnique(i + 1). FindDivision(string) relies on the "p" in that id to pick the
            // player list.
            for (var i = 0; i < 30; i++)
            {
                var wk = new DivisionData();
                wk.index = i;
                wk.id = "p" + i.ToString("0000");
                wk.ResetUnique(i + 1);
                this._player.Add(wk);
            }

            // プレイヤ退避分
            this._playerStor = new List<DivisionDataControl.PlayerStor>();
            // Each new PlayerStor starts with all six slots and the leader at -1.
            for (var i = 0; i < 96; i++) this._playerStor.Add(new DivisionDataControl.PlayerStor());
        }

        /// <summary>指定ユニットボックスから師団データを返す</summary>
        public DivisionData GetDivisionData(UnitData ud)
        {
            // Stays null when no division holds the unit, and null is what the caller receives in
            // that case.
            DivisionData dd = null;
            // The unit's EnemyDivision flag picks which roster is searched; the two branches are
            // otherwise identical.
            if (!ud.EnemyDivision)
            {
                // プレイヤー師団
                for (var j = 0; j < player.Count; j++)
                {
                    // Divisions for which CheckUnit() returns zero or less are skipped without
                    // looking at their slots.
                    if (player[j].CheckUnit() > 0)
                    {
                        for (var n = 0; n < DataSetDef.DIVISIONDATASET_DIVS; n++)
                        {
                            // divs stores unit list positions, so the match is against ud.index
                            // rather than a unit id.
                            if (player[j].divs[n] == ud.index)
                            {
                                dd = player[j];
                                break;
                            }
                        }
                        // Stops at the first division that holds the unit. If a unit sits in two
                        // divisions, the earlier one wins.
                        if (dd != null) break;
                    }
                }
            }
            else
            {
                // エネミー師団
                for (var j = 0; j < enemy.Count; j++)
                {
                    if (enemy[j].CheckUnit() > 0)
                    {
                        for (var n = 0; n < DataSetDef.DIVISIONDATASET_DIVS; n++)
                        {
                            if (enemy[j].divs[n] == ud.index)
                            {
                                dd = enemy[j];
                                break;
                            }
                        }
                        if (dd != null) break;
                    }
                }
            }
            return dd;
        }

        /// <summary>指定した編成配列のトータルパワーの戦力値を算出.</summary>
        public double GetDifference(List<DivisionData> pd, List<DivisionData> ed)
        {
            // Each side's strength is the sum of HP × cost over the filled slots 0–5 of every
            // division in its list.
            int pp = 0, ep = 0;

            for (var i = 0; i < pd.Count; i++)
            {
                for (var j = 0; j < 6; j++)
                {
                    // CheckUnit(j) skips empty slots so that only units actually present are
                    // counted.
                    if(pd[i].CheckUnit(j))pp += (pd[i].unit[j].HP * pd[i].unit[j].cost);
                }
            }

            for (var i = 0; i < ed.Count; i++)
            {
                for (var j = 0; j < 6; j++)
                {
                    if(ed[i].CheckUnit(j))ep += (ed[i].unit[j].HP * ed[i].unit[j].cost);
                }
            }

            // Returns the player's share of the combined strength. For example, pp = 300 and ep =
            // 100 gives 300 / 400 = 0.75. When both sums are zero it returns -1 instead of
            // dividing by zero, so callers must treat -1 separately from the 0–1 range.
            if (pp + ep != 0) return (float)((double)pp / (double)(pp + ep));
            else return -1;

        }
        
        /// <summary>指定した師団IDの編成の配列を返す.</summary>
        public List<DivisionData> GetDivision(int[] n, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE side)
        {
            var res = new List<DivisionData>();
            // Side value 0 selects the player list; any other value selects enemy.
            var list = (int)side == 0 ? player : enemy;
            foreach (var ix in n)
            {
                DivisionData res1;
                // Matches on the division's index field, not its list position. An id with no
                // match is skipped, and an id repeated in n adds the same division twice.
                res1 = list.Find(a => a.index == ix);
                if (res1 != null)
                {
                    res.Add(res1);
                }
            }
            return res;
        }

        /// <summary>指定した師団IDの編成を返す.</summary>
        public DivisionData FindDivision(int ix, int dm)
        {
            // A negative dm returns null at once. PLYER_DOMINION selects player, and any other
            // non-negative value selects enemy.
            if (dm > -1) return (dm == DataSetDef.PLYER_DOMINION ? player : enemy).Find(a => a.index == ix);
            else return null;
        }

        /// <summary>
        /// Any id containing "p" searches the player list, matching the constructor's "p0000" form.
        /// Every other id searches enemy, and a null id throws from Contains.
        /// </summary>
        public DivisionData FindDivision(string id) => (id.Contains("p") ? player : enemy).Find(a => a.id == id);

        /// <summary>指定した師団IDの編成を取得</summary>
        public DivisionData GetPlayer(int n)
        {
            // n is a list position, not a division index. A position past the end returns null
            // rather than throwing.
            if (this.player.Count <= n) return null; ;
            return this.player[n];
        }
        /// <summary>敵編成の索引を作成</summary>
        public void UpdateEnemyDic()
        {
            // Built only while the field is null. Enemy divisions added afterwards are not picked
            // up, and duplicate index values keep the last division.
            if (this._enemyDic == null)
            {
                this._enemyDic = new Dictionary<int, DivisionData>();
                foreach (var i in this.enemy) this._enemyDic[i.index] = i;
            }
        }
        /// <summary> 敵の師団を取得 </summary>
        public DivisionData GetEnemy(int n)
        {
            // Searches the enemy list directly, not through _enemyDic, so it also sees divisions
            // added after the index was built.
            return this.enemy.Find(a => a.index == n);
		}
        /// <summary>指定した師団IDの編成の配列を返す.</summary>
        public List<DivisionData> GetEnemys(int[] n)
        {
            var res = new List<DivisionData>();
            // Logs the requested indices and every enemy division's index and unique before the
            // lookup, which helps trace a missing match.
            CDebug.Logx(CDEnum.DATASET, "**********  _enemy");
            foreach (var item in n) CDebug.Logx(CDEnum.DATASET, "index = " + item);
            foreach (var item in enemy) CDebug.Logx(CDEnum.DATASET, "index = " + item.index + "    " + item.unique);
            foreach (var ix in n)
            {
                // Same matching as GetDivision: indices with no enemy division are dropped, and
                // repeated indices add the division again.
                var item = enemy.Find(a => a.index == ix);
                if(item != null) 
                {
                    res.Add(item);
                    CDebug.Logx(CDEnum.DATASET, "DivisionData index = " + item.index);
                }
            }

            return res;
        }
        /// <summary>
        /// 師団データを作成
        /// </summary>
        public void CreateDivisionData(int pos, List<int> legion, int enemyAddLevel = 0)
        {
            // Each division is created with createUnitFlag left false. Units are then built once
            // for the whole batch, so the unit cache is rebuilt only once.
            var lst = new List<DivisionData>();
            for (var j = 0; j < legion.Count; j++)
            {
                // When legion is not above NONINDEX, the returned blank division still goes into
                // lst and into unit creation, but it is not added to divisionD.enemy.
                lst.Add(this.CreateDivisionData(pos, legion[j], enemyAddLevel));
            }
            // By this point every real division has already been appended to divisionD.enemy.
            this.CreateEnemyUnits(lst, enemyAddLevel);
        }
        /// <summary>
        /// 師団データを作成
        /// </summary>
        /// <param name="pos">編成番号？</param>
        /// <param name="legion">敵師団ID</param>
        /// <param name="enemyAddLevel">敵LvUP</param>
        /// <param name="createUnitFlag">ユニットの作成</param>
        public DivisionData CreateDivisionData(int pos, int legion, int enemyAddLevel = 0, bool createUnitFlag = false)
        {
            // Returned even when legion is not above NONINDEX. In that case it keeps its default
            // values and is not registered anywhere.
            var wk = new DivisionData();
            if (legion > DataSetDef.NONINDEX)
            {
                // legion is used as a list position into enemyDivisionsDS, not as an id.
                var lgn = this.enemyDivisionsDS[legion];
                wk.force = lgn.force;
                wk.leader = lgn.leader;
                wk.dominion = lgn.dominion;
                // Unlike the string overload, this one sets no id or reinforcements and copies the
                // leader as it stands, without LeaderChecker.
                wk.index = lgn.index;
                wk.unique = lgn.unique;
                wk.position = pos;
                var dd = this.divisionD.enemy;
                // The division is appended to divisionD.enemy before its units exist.
                // CreateEnemyUnits fills them in afterwards.
                dd.Add(wk);
            }
            // When the flag is set, units are built for this one division straight away. The
            // single-division CreateEnemyUnits builds the cache itself if it is empty.
            if (createUnitFlag) this.CreateEnemyUnits(wk, enemyAddLevel);  //師団作成かつユニットを作成

            return wk;
        }
        /// <summary>
        /// Looks the template up by id. A null, empty or unmatched id returns a blank division that
        /// is not registered.
        /// </summary>
        public DivisionData CreateDivisionData(int pos, string legion, int enemyAddLevel = 0, bool createUnitFlag = false)
        {
            var wk = new DivisionData();
            if (!string.IsNullOrEmpty(legion))
            {
                // The first entry whose id matches is used; any later duplicates are ignored.
                var lgn = this.enemyDivisionsDS.Find(a => a.id == legion);
                CDebug.Logx(CDEnum.DATASET,"師団作成：({0})={1}".Params(legion, lgn));
                if (lgn != null)
                {
                    wk.force = lgn.force;
                    // The corrected leader slot is also written back into the dataset entry lgn,
                    // so later copies of that template start from the corrected value.
                    wk.leader = lgn.leader = LeaderChecker(lgn);
                    wk.dominion = lgn.dominion;
                    wk.index = lgn.index;
                    wk.id = legion;
                    wk.unique = lgn.unique;
                    wk.position = pos;
                    wk.reinforcements = lgn.reinforcements;
                    // Registered the same way as in the int overload, once the template has been
                    // found.
                    var dd = this.divisionD.enemy;
                    dd.Add(wk);
                }
            }
            // Runs whether or not the template was found. With no template, the blank division's
            // enemyDivision is what the unit builder reads.
            if (createUnitFlag) this.CreateEnemyUnits(wk, enemyAddLevel);  //師団作成かつユニットを作成
            return wk;
        }
        /// <summary>
        /// Returns a leader slot that points at a unit id when the stored slot is empty.
        /// </summary>
        private int LeaderChecker(DivisionDataSet dds)
        {
            // Indexes divs with the stored leader value, so that value must be a valid slot
            // position.
            int leader = dds.leader;
            // When the leader slot has no unit id, the loop keeps overwriting leader, so the last
            // filled slot becomes leader. If every slot is empty, the original value stays.
            if (dds.divs[leader].id.IsEmpty())
            {
                CDebug.Logx(CDEnum.DATASET, "★リーダーチェッカー★");
                for (var j = 0; j < dds.divs.Count; j++)
                {
                    if (!dds.divs[j].id.IsEmpty()) leader = j;
                }
                CDebug.Logx(CDEnum.DATASET, $"  => リーダー変更：  {dds.leader} -> {leader}");
            }
            return leader;
        }
        private void CreateCash()
        {
            // Replaces the whole dictionary rather than clearing it, so a cache built from an
            // older unitDS is discarded.
            sc = new Dictionary<string, UnitDataSet>();
            foreach (UnitDataSet uds in this.unitDS)
            {
                sc[uds.id] = uds;
            }
        }
        /**
        * 敵ユニットデータを作成
        */
        public void CreateEnemyUnits(List<DivisionData> div, int adds = 0)
        {
            if (div == null || div.Count == 0) UnityEngine.Debug.LogError("<b>Enemy division data is not found.</b>");

            // Rebuilt once per batch so that every division in the loop below resolves unit ids
            // against the current unitDS.
            CreateCash();
            CDebug.Logx(CDEnum.DATASET, "敵ユニット作成＋＋＋\u3000Unit:" + unitDS.Count + " Cache:" + sc.Count);
            for (var j = 0; j < div.Count; j++)
            {
                CreateEnemyUnits(div[j], adds);
            }
            // Logs the total number of enemy units after the batch, including units made earlier.
            CDebug.Logx(CDEnum.DATASET, $"敵ユニット数：{unitD.enemy.Count}");
        }
        /**
        * 敵ユニットデータを作成
        */
        public void CreateEnemyUnits(DivisionData div, int adds = 0)
        {
            // Builds the cache only when it is missing or empty. A standalone call therefore still
            // works, but a cache left from an earlier unitDS is reused.
            if (sc == null || sc.Count == 0) CreateCash();

            // Extra level for tutorial mode, recomputed inside the loop from the chapter.
            int fbAdd = 0;
            // Turn-based extra level. For example, with turn 25 and a divisor
            // TURNLEVEL[difficulty][0] of 10, 25 / 10 = 2 in integer division, then capped at
            // TURNLEVEL[difficulty][1].
            int ADD = 0;
            // setFreeBattle both updates the fb_LvPlus flag and returns it. When it returns 1, ADD
            // stays 0.
            if (setFreeBattle() == 0)
            {
                ADD = this.gameD.turn / ExtraConstants.TURNLEVEL[this.gameD.difficulty][0];
                ADD = ADD > ExtraConstants.TURNLEVEL[this.gameD.difficulty][1] ? ExtraConstants.TURNLEVEL[this.gameD.difficulty][1] : ADD;
            }

            // Logs the template's unit ids before slots are cut or resolved.
            CDebug.Logx(CDEnum.DATASET, $"師団情報 [{div.id}:{div.unique}] Leader:{div.leader} ->" +
                                        $" divs：{ string.Join("/" ,div.enemyDivision.divs.ConvertAll(a => a.id).ToArray())}");

            // Slots are walked over the template's divs. The slot number i is used both to cut by
            // difficulty and to write div.divs[i].
            for (var i = 0; i < div.enemyDivision.divs.Count; i++)
            {
                // Direct-start testing and difficulties 0 and 5 keep every slot.
                if(this.gameD.directStarter) CDebug.Logx(CDEnum.DATASET, "直起動テスト中につき、カットなし");
                else if (this.gameD.difficulty == 0)//ベリーイージー
                {
                    CDebug.Logx(CDEnum.DATASET, "ベリーイージー なのでカットなし");
                }
                else if (this.gameD.difficulty == 1)
                {
                    CDebug.Logx(CDEnum.DATASET, "イージー カット");
                    // At difficulty 1, slots 0 and 4 are dropped unless that slot is the leader.
                    if (div.enemyDivision.leader != i && (i == 0 || i == 4)) continue;
                }
                else if (this.gameD.difficulty == 2)
                {
                    CDebug.Logx(CDEnum.DATASET, "ノーマル カット");
                    // At difficulty 2, slot 1 is always dropped, and slot 5 is dropped in chapters
                    // up to 2. The leader slot is always kept.
                    if (div.enemyDivision.leader != i && (i == 1 || (i == 5 && this.gameD.chapter <= 2))) continue;
                }
                else if (this.gameD.difficulty == 3)
                {
                    CDebug.Logx(CDEnum.DATASET, "ハード カット");
                    // At difficulty 3, only slot 5 in chapter 2 is dropped, unless it is the
                    // leader.
                    if (div.enemyDivision.leader != i && (i == 5 && this.gameD.chapter == 2)) continue;
                }
                else if (this.gameD.difficulty == 4)
                {
                    CDebug.Logx(CDEnum.DATASET, "ベリーハード カット");
                    // At difficulty 4, slot 5 is dropped in chapters up to 2, unless it is the
                    // leader.
                    if (div.enemyDivision.leader != i && (i == 5 && this.gameD.chapter <= 2)) continue;
                }
                else if (this.gameD.difficulty == 5)
                {
                    CDebug.Logx(CDEnum.DATASET, "ナイトメア なのでカットなし");
                }
                // A skipped slot, or an id not in the cache, creates no unit, and div.divs[i]
                // keeps its earlier value.
                var us = div.enemyDivision.divs[i].id;
                if (sc.ContainsKey(us))
                {

                    var uds = sc[us];
                    // Item entries of -1 ask for a random pick; any other value names a specific
                    // item index.
                    var initEquip = new int[]{div.enemyDivision.divs[i].items[0], div.enemyDivision.divs[i].items[1], div.enemyDivision.divs[i].items[2]};
                    // Three equipment slots that start empty, so an unfilled slot is not equipped.
                    var items = DataSetDef.SetInitialize<ItemDataSet>(3, null);
                    // The new unit takes the current enemy unit count as its position, the same
                    // value stored in div.divs[i] below.
                    var wk = new UnitData(uds, UserDataSet.Save.unitData.enemy.Count, (int)MPN.none);
                    // Equipment is chosen only above difficulty 2. Lower difficulties keep all
                    // three slots empty.
                    if (gameD.difficulty > 2)
                    {
                        // Each slot draws from the unit's own equip type for that slot, so a
                        // picked item always matches the slot's type.
                        if (initEquip[0] == -1) items[0] = ChoicetRandomEquip(wk.unitDatas.equipID[0]);
                        else items[0] = ChoicetRandomEquip(wk.unitDatas.equipID[0], initEquip[0]);

                        if (initEquip[1] == -1) items[1] = ChoicetRandomEquip(wk.unitDatas.equipID[1]);
                        else items[1] = ChoicetRandomEquip(wk.unitDatas.equipID[1], initEquip[1]);

                        if (initEquip[2] == -1) items[2] = ChoicetRandomEquip(wk.unitDatas.equipID[2]);
                        else items[2] = ChoicetRandomEquip(wk.unitDatas.equipID[2], initEquip[2]);
                    }
                    // Slots where no matching item was found stay null and are skipped.
                    for (var j = 0; j < items.Count; j++)
                        if (!items[j].IsNull()) wk.SetEquipEnemy(j, items[j].index); // ID直入れ

                    // レベル調整
                    int bsLevel = div.enemyDivision.divs[i].level;

                    // Tutorial levels rise with the chapter: chapter 3 gives (3 - 1) × 4 = 8, and
                    // chapter 1 or lower gives 0.
                    if (gameD.gameMode == MPN.tutorial)
                    {
                        fbAdd = (gameD.chapter-1)*4;
                        fbAdd = fbAdd < 0 ? 0 : fbAdd;
                    }

                    // For example, a base of 10, ADDLEVEL 2, adds 1, ADD 3 and fbAdd 0 give level
                    // 16. Difficulty 0 ignores every bonus and fixes the level at 1.
                    if (gameD.difficulty > 0) bsLevel = bsLevel + ExtraConstants.ADDLEVEL[gameD.difficulty2] + adds + ADD + fbAdd;
                    else bsLevel = 1;

                    // Growth is set before SetExp, and CalcStatus runs last, so stats come from
                    // the final level.
                    wk.levelData.SetGrowthExp(DataSetDef.MAX_LEVELDATA_RANK);
                    wk.levelData.SetExp(bsLevel);
                    wk.CalcStatus();
                    wk.EnemyDivision = true;
                    // Must be set before the Add so that the stored value equals the new unit's
                    // position in the enemy unit list.
                    div.divs[i] = UserDataSet.Save.unitData.enemy.Count;
                    UserDataSet.Save.unitData.enemy.Add(wk);

                    // The log line reads div.unit[i], which only resolves when that slot points at
                    // a unit.
                    if (div.unit[i] != null)
                    {
                        CDebug.Logx(CDEnum.DATASET, $"師団 ({wk.index})[{i}:{div.unit[i].id}]({uds.id})" +
                                $"CreateEnemyUnitData.end = {wk.id}/Division No={wk.division}/Location={wk.location}[{wk.unique}]");
                    }
                }
            }
            CDebug.Logx(CDEnum.DATASET, "≪最終作成済≫ 師団情報[" + div.unique + "] divs：" + string.Join("/", div.divs.ConvertAll(a => a.ToString()).ToArray()));

            // Called after every slot is filled, so the division's values reflect all of the units
            // just added.
            div.FullAll();

        }

        /// <summary>
        /// Picks a random item of the equipment type poss whose rarity falls in the range given by
        /// GetRandomRank.
        /// </summary>
        private ItemDataSet ChoicetRandomEquip(int poss)
        {
            ItemDataSet item;
            // The range depends on the current mission's uid and on the difficulty.
            var baseRank = GetRandomRank(UserDataSet.Save.gameData.missionData.uid);
            // Random.Range with int arguments excludes the upper bound, so the + 1 makes
            // baseRank[1] reachable. For example, [3, 4] yields 3 or 4.
            var rnk = UnityEngine.Random.Range(baseRank[0], baseRank[1] + 1);
            var poslist = itemDS.FindAll(a => a.rare == rnk && a.equipType.id == poss); //同じランクで種別があっているリストを作成
            // When no item has both that rarity and that type, this gives null and the slot stays
            // empty.
            item = poslist.Count > 0 ? poslist[UnityEngine.Random.Range(0, poslist.Count)] : null;             //リスト内からランダムに選ぶ
            if (item.IsNull())
            {
                CDebug.Logx(CDEnum.DATASET, "選択装備：無し");
                return null;
            }
            else {
                CDebug.Logx(CDEnum.DATASET, "選択装備：" + item.name);
                // Returns a new ItemDataSet built from the chosen entry rather than the entry in
                // itemDS itself.
                return new ItemDataSet(item);
            }
        }
        private ItemDataSet ChoicetRandomEquip(int poss, int index)
        {
            ItemDataSet item;
            CDebug.Logx(CDEnum.DATASET, " 種別："+poss + " Idx=" + index);
            // The item is found by index and must also match the slot's type. A mismatched index
            // leaves the slot empty.
            item = itemDS.Find(a => a.index == index && a.equipType.id == poss);
            if (item.IsNull())
            {
                CDebug.Logx(CDEnum.DATASET, "選択装備：無し");
                return null;
            }
            else
            {
                CDebug.Logx(CDEnum.DATASET, "選択装備：" + item.name);
                return new ItemDataSet(item);
            }
        }

        /// <summary>
        /// Returns a two-element rarity range as [min, max] for ChoicetRandomEquip.
        /// </summary>
        private int[] GetRandomRank(string uid)
        {
            // Set to a row number from 1 to 10 by the uid switch below. Any uid not listed falls
            // to the default of 4.
            int min;

            // Int32.Parse throws a FormatException if uid is not numeric.
            switch (Int32.Parse(uid))
            {
                case 1:
                case 2:
                case 4:
                    min = 1;
                    break;
                case 6:
                case 8:
                case 9:
                    min = 2;
                    break;
                case 10:
                    min = 3;
                    break;
                case 11:
                    min = 4;
                    break;
                case 13:
                case 14:
                    min = 2;
                    break;
                case 15:
                    min = 3;
                    break;
                case 16:
                    min = 4;
                    break;
                case 18:
                case 19:
                case 20:
                    min = 3;
                    break;
                case 21:
                case 23:
                case 26:
                case 27:
                case 28:
                case 29:
                    min = 4;
                    break;
                case 30:
                case 32:
                case 33:
                case 35:
                case 36:
                case 37:
                    min = 5;
                    break;
                case 38:
                    min = 6;
                    break;
                case 39:
                case 40:
                    min = 5;
                    break;
                case 42:
                case 43:
                case 44:
                    min = 6;
                    break;
                case 45:
                    min = 7;
                    break;
                case 48:
                    min = 6;
                    break;
                case 49:
                    min = 7;
                    break;
                case 50:
                    min = 6;
                    break;
                case 54:
                case 55:
                    min = 7;
                    break;
                case 56:
                case 57:
                    min = 8;
                    break;
                case 58:
                case 59:
                    min = 7;
                    break;
                case 60:
                case 61:
                    min = 8;
                    break;
                case 62:
                    min = 9;
                    break;
                case 72:
                    min = 7;
                    break;
                case 90:
                case 108:
                case 128:
                case 164:
                case 183:
                    min = 5;
                    break;
                case 199:
                    min = 7;
                    break;
                case 209:
                    min = 5;
                    break;
                case 246:
                    min = 3;
                    break;
                case 247:
                case 248:
                case 249:
                case 250:
                case 251:
                    min = 4;
                    break;
                case 252:
                case 253:
                case 254:
                    min = 5;
                    break;
                case 255:
                case 256:
                    min = 6;
                    break;
                case 257:
                case 258:
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                    min = 7;
                    break;
                case 266:
                case 267:
                    min = 5;
                    break;
                case 268:
                case 269:
                    min = 6;
                    break;
                case 270:
                case 271:
                    min = 7;
                    break;
                case 272:
                case 273:
                    min = 8;
                    break;
                case 274:
                case 275:
                    min = 9;
                    break;
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 283:
                case 284:
                case 285:
                    min = 10;
                    break;
                case 801:
                case 802:
                    min = 1;
                    break;
                case 803:
                case 804:
                    min = 2;
                    break;
                case 805:
                    min = 3;
                    break;
                case 806:
                    min = 4;
                    break;
                case 807:
                case 808:
                    min = 2;
                    break;
                case 809:
                    min = 3;
                    break;
                case 810:
                    min = 4;
                    break;
                case 811:
                case 812:
                    min = 3;
                    break;
                case 813:
                case 814:
                case 815:
                case 816:
                case 817:
                    min = 4;
                    break;
                case 818:
                case 819:
                case 820:
                case 821:
                    min = 5;
                    break;
                case 822:
                    min = 6;
                    break;
                case 823:
                    min = 5;
                    break;
                case 824:
                case 825:
                case 826:
                    min = 6;
                    break;
                case 827:
                    min = 7;
                    break;
                case 828:
                    min = 6;
                    break;
                case 829:
                    min = 7;
                    break;
                case 830:
                    min = 6;
                    break;
                case 831:
                case 832:
                    min = 7;
                    break;
                case 833:
                case 834:
                    min = 8;
                    break;
                case 835:
                case 836:
                    min = 7;
                    break;
                case 837:
                case 838:
                    min = 8;
                    break;
                case 839:
                    min = 2;
                    break;
                case 840:
                    min = 3;
                    break;
                case 841:
                    min = 4;
                    break;
                case 842:
                    min = 3;
                    break;
                case 843:
                    min = 4;
                    break;
                case 844:
                case 845:
                    min = 3;
                    break;
                case 846:
                case 847:
                case 848:
                    min = 4;
                    break;
                case 849:
                case 850:
                    min = 5;
                    break;
                case 851:
                    min = 6;
                    break;
                case 852:
                    min = 5;
                    break;
                case 853:
                    min = 6;
                    break;
                case 854:
                case 855:
                    min = 7;
                    break;
                case 856:
                case 857:
                    min = 8;
                    break;
                case 858:
                    min = 7;
                    break;
                case 859:
                    min = 8;
                    break;
                case 860:
                    min = 9;
                    break;
                case 861:
                    min = 7;
                    break;
                case 862:
                case 863:
                case 864:
                case 865:
                case 866:
                    min = 5;
                    break;
                case 867:
                    min = 7;
                    break;
                case 868:
                    min = 1;
                    break;
                case 869:
                case 870:
                    min = 5;
                    break;
                case 871:
                    min = 3;
                    break;
                case 872:
                case 873:
                case 874:
                case 875:
                case 876:
                    min = 4;
                    break;
                case 877:
                case 878:
                case 879:
                    min = 5;
                    break;
                case 880:
                case 881:
                    min = 6;
                    break;
                case 882:
                case 883:
                case 884:
                case 885:
                case 886:
                case 887:
                case 888:
                case 889:
                case 890:
                    min = 7;
                    break;
                case 891:
                case 892:
                    min = 5;
                    break;
                case 893:
                case 894:
                    min = 6;
                    break;
                case 895:
                case 896:
                    min = 7;
                    break;
                case 897:
                case 898:
                    min = 8;
                    break;
                case 899:
                case 900:
                    min = 9;
                    break;
                case 901:
                case 902:
                case 903:
                case 904:
                case 905:
                case 906:
                case 907:
                case 908:
                case 909:
                case 910:
                    min = 10;
                    break;
                //デフォ
                default:
                    min = 4;
                    break;
            }
            int[] rankmin;
            int[] rankmax;
            
            // Difficulty 3, 4 and 5 each have their own tables. Every other value uses the default
            // tables, and each table pair is split by tutorial mode.
            switch (UserDataSet.Save.gameData.difficulty)
            {
                //ベリーイージー・イージー・ノーマル
                default:
                    if (UserDataSet.Save.gameData.gameMode == MPN.tutorial)
                    {
                        rankmin = new int[] { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 5 };
                        rankmax = new int[] { 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 5 };
                    }
                    else
                    {
                        rankmin = new int[] { 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 6 };
                        rankmax = new int[] { 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8 };
                    }
                    break;
                //ハード
                case 3:
                    if (UserDataSet.Save.gameData.gameMode == MPN.tutorial)
                    {
                        rankmin = new int[] { 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 7 };
                        rankmax = new int[] { 5, 6, 6, 7, 7, 8, 8, 9, 10, 11, 11 };
                    }
                    else
                    {
                        rankmin = new int[] { 4, 4, 5, 5, 6, 6, 7, 7, 7, 8, 8 };
                        rankmax = new int[] { 6, 7, 7, 8, 8, 9, 9, 10, 11, 12, 12 };
                    }
                    break;
                case 4:
                    if (UserDataSet.Save.gameData.gameMode == MPN.tutorial)
                    {
                        rankmin = new int[] { 3, 3, 4, 4, 5, 5, 6, 6, 7, 8, 8 };
                        rankmax = new int[] { 5, 6, 6, 7, 7, 8, 8, 9, 9, 12, 12 };
                    }
                    else
                    {
                        rankmin = new int[] { 4, 4, 5, 5, 6, 6, 7, 7, 8, 9, 9 };
                        rankmax = new int[] { 6, 7, 7, 8, 8, 9, 9, 10, 10, 12, 12 };
                    }
                    break;
                case 5:
                    if (UserDataSet.Save.gameData.gameMode == MPN.tutorial)
                    {
                        rankmin = new int[] { 5, 5, 6, 6, 7, 7, 8, 8, 9, 10, 10 };
                        rankmax = new int[] { 7, 8, 8, 9, 9, 10, 10, 11, 11, 13, 13 };
                    }
                    else
                    {
                        rankmin = new int[] { 6, 6, 7, 7, 8, 8, 9, 9, 9, 10, 10 };
                        rankmax = new int[] { 9, 9, 10, 11, 11, 12, 12, 13, 13, 14, 14 };
                    }
                    break;
            }
            // min is 1-based, so row 3 outside tutorial mode at default difficulty returns { 3, 4
            // }.
            return new int[]{ rankmin[min - 1], rankmax[min - 1] };
        }


        /// <summary>
        /// Overwrites the fb_LvPlus flag on every call, setting 1 when the mission equals the fixed
        /// string and 0 otherwise.
        /// </summary>
        private int setFreeBattle()
        {
            if (UserDataSet.Save.gameData.mission == "XXXXXXX")
                GameDataSaveSet.Instance.userControlDataSet.Flg["fb_LvPlus"] = 1;
            else
                GameDataSaveSet.Instance.userControlDataSet.Flg["fb_LvPlus"] = 0;

            // The return value is read back from the flag store rather than computed locally.
            return (int)GameDataSaveSet.Instance.userControlDataSet.Flg["fb_LvPlus"];
        }





        /// <summary>
        /// Returns { division position, slot } for the first player division holding unit fn, or
        /// null if none does.
        /// </summary>
        public int[] FindUnitDivision(int fn)
        {
            for (var i = 0; i < player.Count; i++)
            {
                // Delegates the slot search for division i to the two-argument overload.
                int j = FindUnitDivision(i, fn);
                if (j != -1)
                {
                    return new int[] { i, j };
                }
            }
            return null;
        }
        /// <summary>
        /// Same scan as FindUnitDivision(int), but returns the division itself.
        /// </summary>
        public DivisionData FindUnitDivisionData(int fn)
        {
            for (var i = 0; i < player.Count; i++)
            {
                DivisionData data = player[i];
                // Checks a fixed six slots, the same count each PlayerStor starts with.
                for (var j = 0; j < 6; j++)
                {
                    if (data.divs[j] == fn)
                    {
                        return data;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// dn is a position in the player list, so it must be in range.
        /// </summary>
        public int FindUnitDivision(int dn, int fn)
        {
            DivisionData data = player[dn];
            for (var i = 0; i < 6; i++)
            {
                if (data.divs[i] == fn)
                {
                    return i;
                }
            }
            // -1 means the unit is not in division dn.
            return -1;            
        }

        public void ClearForceAll()
        {
            // Applies ClearForce to every player division in list order.
            for (var i = 0; i < player.Count; i++) player[i].ClearForce();
        }
        /// <summary>
        /// Fills DD from template dds, reusing player units whose ids match the template's slots.
        /// </summary>
        public void CreateDivisionDataTest(DivisionData DD, DivisionDataSet dds)
        {
            DD.force = dds.force;
            DD.leader = dds.leader;
            DD.dominion = dds.dominion;
            DD.index = dds.index;
            DD.unique = dds.unique;
            // -1 marks the division as not placed.
            DD.position = -1;
            for (var i = 0; i < DD.divs.Count; i++)
            {
                // Each template slot is matched by unit id against the saved player units. A slot
                // with no match leaves DD.divs[i] unchanged.
                var ud = UserDataSet.Save.unitData.player.Find(a => a.id == dds.divs[i].id);
                if (!ud.IsNull())
                {
                    // A matched unit is reset to zero experience and its stats recalculated. It is
                    // then marked released and employed.
                    ud.levelData.SetExp(0);
                    ud.CalcStatus();
                    ud.release = 1;
                    ud.employ = 1;
                    // Stores the unit's position in the player unit list, which is the form divs
                    // uses.
                    DD.divs[i] = UserDataSet.Save.unitData.player.FindIndex(a => a.id == ud.id);
                    if (DD.unit[i] != null)
                    {

                        CDebug.Logx(CDEnum.DATASET, "師団 [" + DD.unit[i].id + "](" + DD.unit[i].unitDatas.id + ")SetUnit.end = " + DD.unit[i].id +
                                    $" /Division No={DD.unit[i].division} /Location={DD.unit[i].location} [{DD.unit[i].unique}]");
                    }
                }
            }
            DD.FullAll();
            // When HP is still 0 after the first FullAll, it is run once more.
            if (DD.HP == 0) DD.FullAll();
        }

        /// <summary>
        /// Resets a player division to its empty defaults. The name uses n + 1, so division 0 is
        /// labelled 1.
        /// </summary>
        public void InitDivisionDataPlayer(DivisionData DD,int n){
            DD.force = 0;
            DD.leader = -1;
            DD.dominion = 0;
            DD.index = n;
            DD.unique = "第{0}師団".Params(n + 1);
            DD.position = -1;
        }
        // 出撃メンバー重複解除
        public void RepairDuplicate(int unitIndex)
        {
            // Turns true at the first slot holding the unit. Every later match is removed, so scan
            // order decides which one is kept.
            bool find = false;
            for (int i = 0; i < player.Count; i++)
            {
                for (int j = 0; j < DataSetDef.DIVISIONDATASET_DIVS; j++)
                {
                    if (player[i].divs[j] == unitIndex)
                    {
                        // The scan goes by division, then by slot. For example, a unit found in
                        // division 2 slot 0 and division 5 slot 3 stays in division 2.
                        if (find)
                        {
                            // 検索済みで後から該当した場合クリアー
                            player[i].RemovePlayerUnit(j);
                        }
                        else
                        {
                            find = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A saved formation: six unit slots and a leader slot.
        /// </summary>
        [DataContract]
        public class PlayerStor
        {
            [DataMember]
            public List<int> divs;
            [DataMember]
            public int leader;
            public PlayerStor()
            {
                // -1 marks an empty slot, matching the -1 used for the leader.
                this.divs = new List<int> { -1, -1, -1, -1, -1, -1 };
                this.leader = -1;
            }
        }
    }
}
