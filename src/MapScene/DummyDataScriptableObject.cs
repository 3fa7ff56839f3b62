/*
 * Debug asset that fills the save with dummy data when the game starts directly in the map scene.
 * StartCallBack chooses its path from _loadMode. The save mode loads a numbered save slot. Every
 * other mode writes resources, difficulty and mission phase, loads the enemy division set for that
 * difficulty, then loads either one map file or a whole mission. It then rebuilds the first six
 * player divisions from enemy division templates at level 99 and recreates the enemy divisions
 * from the map header. Helper methods convert a division template onto a save division and bind
 * its units.
 */
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using UnityEngine;
using UnityEngine.Events;

namespace MapScene
{
    /// <summary>
    /// Appears in the Unity asset Create menu, so the asset can be made and configured in the
    /// Inspector.
    /// </summary>
    [CreateAssetMenu(menuName = "Example/Create DummyDataScriptableObjects")]
    public class DummyDataScriptableObject : DummyDataSetBase
    {
        /// <summary>
        /// テストのロードモード
        /// </summary>
        public enum LoadMode
        {
            /// <summary>
            /// Only mapdata and mission load map content. maps takes the shared setup but loads no
            /// map, and save skips the setup entirely.
            /// </summary>
            maps,
            mapdata,
            mission,
            save,
        }

        /// <summary>
        /// 現在のロードモード
        /// </summary>
        [SerializeField]
        private LoadMode _loadMode = LoadMode.mapdata;

        /// <summary>
        /// Mission ident matched against LDMissionDataSet entries in mission mode.
        /// </summary>
        [SerializeField]
        private string _mission = "Test001";

        [SerializeField]
        private string _maps0 = "";

        [SerializeField]
        private string _maps1 = "";

        [SerializeField]
        private int _missionPhase;

        /// <summary>
        /// Map file name used in mapdata mode; it is looked up under the "mapdatas@" asset key.
        /// </summary>
        [SerializeField]
        private string _mapdata = "als001c";

        [SerializeField]
        private int _saves;

        [SerializeField]
        private int _category;

        [SerializeField]
        private int _missions;

        /// <summary>
        /// 難易度、戦略目標
        /// </summary>
        public int Difficulty = 1;
        /// <summary>
        /// Written to gameData.difficulty2. Difficulty also chooses which enemy division set is
        /// loaded.
        /// </summary>
        public int Difficulty2 = 0;

        /// <summary>
        /// 初期戦略物資１「糧食」
        /// デバッグ用設定などで使用
        /// </summary>
        [Space(15)]
        public int Food = 999990;
        /// <summary>
        /// 初期戦略物資２「魔法」
        /// デバッグ用設定などで使用
        /// </summary>
        public int Magic = 999991;
        /// <summary>
        /// 初期戦略物資３「物資」
        /// デバッグ用設定などで使用
        /// </summary>
        public int Material = 999992;
        /// <summary>
        /// 初期戦略物資４「資金」
        /// デバッグ用設定などで使用
        /// </summary>
        public int Gold = 999993;

        [SerializeField]
        private bool _event;

        /// <summary>
        /// デバッグモード用、基底クラスの偽物関数を実行させない
        /// </summary>
        private void Awake()
        {
        }

        /// <summary>
        /// デバッグモード用、基底クラスの偽物関数を実行させない
        /// </summary>
        private void Start()
        {
        }

        /// <summary>
        /// デバッグモード用、基底クラスの偽物関数を実行させない
        /// </summary>
        private void Update()
        {
        }

        /// <summary>
        /// Empty override, so nothing runs at the awake stage.
        /// </summary>
        public override void AwakeCallBack()
        {
        }

        /// <summary>
        /// ゲーム開始デバッグ用
        /// ダミーデータを反映
        /// </summary>
        public override void StartCallBack()
        {
            // The map state is reset to first in every mode, including save loads.
            UserDataSet.Save.mapData.mapstate = UIMapState.first;
            // 以後新規データが生成されない
            CoreSystem.RootManager.RootManager.isStart = true;

            switch (_loadMode)
            {
                // Only the slot number is used; no other dummy values are applied.
                case LoadMode.save:
                    //	デバッグ用セーブのロード
                    CoreSystem.GameDatas.Instance.LoadUserDatas(_saves);
                    break;

                // mapdata, mission and maps all share the resource, difficulty and division setup
                // below.
                default:

                    // Resource slots 0 to 3 are food, magic, material and gold, so the save must
                    // already hold at least four resources.
                    UserDataSet.Save.forceData.resource[0].now = this.Food;
                    UserDataSet.Save.forceData.resource[1].now = this.Magic;
                    UserDataSet.Save.forceData.resource[2].now = this.Material;
                    UserDataSet.Save.forceData.resource[3].now = this.Gold;
                    UserDataSet.Save.mapData.missionPhase = this._missionPhase;

                    UserDataSet.Save.gameData.difficulty = this.Difficulty;
                    UserDataSet.Save.gameData.difficulty2 = this.Difficulty2;

                    int level = UserDataSet.Save.gameData.difficulty;

                    // The asset path is built from the difficulty level, so every difficulty value
                    // used needs a matching dataset.
                    UserDataSet.enemyDivisions = CoreSystem.AssetLoad.ReadDataSet<LDDivisionDataSet>(
                        "dataset/LDDivisionDataSet_{0}".Params(level)
                    );

                    switch (_loadMode)
                    {
                        case LoadMode.mapdata:

                            // A new mission is built by hand with only the map slot 0, the
                            // category and the provision set.
                            MissionDataSet mission = new MissionDataSet();

                            mission.mapdata[0] = this._mapdata;
                            mission.category = this._category;
                            mission.provision = 999;
                            UserDataSet.Save.gameData.missionData = mission;

                            // The asset key joins the folder and the name, so "als001c" loads
                            // "mapdatas@als001c" and parses its text as JSON.
                            MapHeadData mapHead = CoreSystem.BinaryLoad.JsonToObject<MapHeadData>(
                                CoreSystem.AssetLoad.Load<TextAsset>(
                                    "mapdatas" + "@" + this._mapdata
                                ).text
                            );

                            UserDataSet.Save.mapData.headData = mapHead;
                            // winData is overwritten with 999 after the header is loaded.
                            UserDataSet.Save.mapData.headData.winData = 999;

                            UserDataSet.Save.mapData.SetMapDataControlOver(mapHead.datas, true);

                            break;

                        case LoadMode.mission:
                            // The mission is chosen by exact ident match. Its map for the current
                            // phase is loaded only when that entry is non-empty, and the mission
                            // is started either way.
                            MissionDataSet mission2 =
                                LDMissionDataSet.Instance.Find(
                                    (a) =>
                                    {
                                        return a.ident == this._mission;
                                    }
                                );

                            FunctionSet.Instance.gameloop.SetMission(mission2);

                            if (
                                !string.IsNullOrEmpty(
                                    mission2.mapdata[UserDataSet.Save.mapData.missionPhase]
                                )
                            )
                            {
                                FunctionSet.Instance.gameloop.SetMapdata(
                                    UserDataSet.Save.mapData.missionPhase,
                                    mission2
                                );
                            }

                            FunctionSet.Instance.gameloop.OnMissionStart();

                            break;

                        case LoadMode.maps:
                            break;
                    }

                    // Every player unit is reset to standby -1 and release 0. SetUnit then marks
                    // only the bound units with 1.
                    for (int i = 0; i < UserDataSet.Save.unitData.player.Count; i++)
                    {
                        UserDataSet.Save.unitData.player[i].standby = -1;
                        UserDataSet.Save.unitData.player[i].release = 0;
                    }
                    // The first six player divisions copy enemy templates 0 to 5 at level 99, so
                    // both lists need at least six entries.
                    for (int i = 0; i < 6; i++)
                    {
                        DivisionDataSet DD = UserDataSet.enemyDivisions[i];
                        DivisionData DDs = UserDataSet.Save.divisions.player[i];
                        CreateDivisionDataTest(DDs, DD, 99);
                        DDs.index = i;
                        DDs.enable = true;
                        Debug.Log("StartCallBack = " + DD.unique);
                    }
                    // Player divisions beyond the sixth are only enabled, and their contents stay
                    // as they are.
                    for (
                        int i = 6;
                        i < UserDataSet.Save.divisions.player.Count;
                        i++
                    )
                    {
                        UserDataSet.Save.divisions.player[i].enable = true;
                    }

                    // Heroines 1 to 4 are marked as joined, while index 0 is left unchanged.
                    UserDataSet.Save.heroineData[1].joinedAdv = true;
                    UserDataSet.Save.heroineData[2].joinedAdv = true;
                    UserDataSet.Save.heroineData[3].joinedAdv = true;
                    UserDataSet.Save.heroineData[4].joinedAdv = true;

                    // Enemy divisions are rebuilt from the map header loaded above.
                    CreateDivisionData();
                    // Each item's max rises by 10 and is capped at its limit. For example, a max
                    // of 95 with a limit of 99 becomes 105, then 99.
                    foreach (var item in UserDataSet.Save.itemData)
                    {
                        item.max += 10;
                        item.max = System.Math.Min(item.max, item.limit);
                    }

                    break;
            } // スイッチ切り替え
        }

        /// <summary>
        /// Builds a division whose id is "e" plus a four-digit index, so i = 3 gives "e0003". It
        /// holds six consecutive unit indexes from n, and n is advanced for the next call: n = 12
        /// gives 12 to 17 and leaves n at 18.
        /// </summary>
        public DivisionData dummytest(int i, ref int n, int dm)
        {
            var division = new DivisionData
            {
                index = i,
                id = "e" + i.ToString("0000"),
                dominion = dm,
                leader = 0
            };
            division.divs = new List<int>
            {
                n + 0,
                n + 1,
                n + 2,
                n + 3,
                n + 4,
                n + 5
            };
            n += 6;
            return division;
        }

        /// <summary>
        /// Both enemy lists are cleared first, so the header fully replaces the previous enemy
        /// data.
        /// </summary>
        public void CreateDivisionData()
        {
            List<string> menber0 = UserDataSet.Save.mapData.headData.enemys;


            UserDataSet.Save.divisions.enemy.Clear();
            UserDataSet.Save.unitData.enemy.Clear();

            for (int di = 0; di < menber0.Count; di++)
            {
                // Empty or null header entries are skipped. Each other entry creates one division
                // with the arguments -1, 0 and true.
                if (string.IsNullOrEmpty(menber0[di]) == false)
                {
                    UserDataSet.Save.divisions.CreateDivisionData(-1, menber0[di], 0, true);
                }

            }
        }

        /// <summary>
        /// Copies the template fields onto an existing save division and sets position to -1, then
        /// binds units through SetUnit.
        /// </summary>
        public void CreateDivisionDataTest(DivisionData DD, DivisionDataSet dds, int lv = 1)
        {
            // 師団データ変換
            DD.force = dds.force;
            DD.leader = dds.leader;
            DD.dominion = dds.dominion;
            DD.index = dds.index;
            DD.unique = dds.unique;
            DD.position = -1;
            SetUnit(DD, dds, lv);

        }

        /// <summary>
        /// The loop runs over the save division's own slot count but reads dds.divs at the same
        /// index, so the template needs at least that many slots.
        /// </summary>
        private void SetUnit(DivisionData div, DivisionDataSet dds, int lv)
        {
            int i;
            for (i = 0; i < div.divs.Count; i++)
            {
                // Each template unit is matched by id against player units. A slot with no match
                // keeps its previous index.
                UnitData unit = UserDataSet.Save.unitData.player.Find((UnitData a) => { return a.id == dds.divs[i].id; });
                if (unit.IsNull() == false)
                {
                    // The experience value is lv + 1, so the level 99 used in StartCallBack passes
                    // 100, followed by a status recalculation.
                    unit.levelData.SetExp(1 + lv);
                    unit.CalcStatus();
                    // The slot stores the unit's index in the player unit list, not its id.
                    div.divs[i] = UserDataSet.Save.unitData.player.FindIndex((a) => { return a.id == unit.id; });
                    Debug.Log("師団 [" + div.unit[i].id + "](" + div.unit[i].unitDatas.id + ")SetUnit.end = " + div.unit[i].id + " /Division No=" + div.unit[i].division + " /Location=" + div.unit[i].location + " [" + div.unit[i].unique + "]");
                    // A bound unit is marked released and on standby, overriding the -1 and 0
                    // reset applied in StartCallBack.
                    unit.release = 1;
                    unit.standby = 1;
                }
            }
            // All HP is filled after the units are bound, so recalculated stats start full.
            div.FullAll();
            if (div.HP == 0)
            {
                div.FullAll();
            }
        }

        /// <summary>
        /// These three overrides only defer to the base class.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override string ToString()
        {
            return base.ToString();
        }
    } //クラス終了
} //名前空間終了
