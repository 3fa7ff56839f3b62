/*
 * Computes a force's per-turn resource production and applies city investments and end-of-turn
 * income. GetProduction drives the main path: DomesticDataUpdateDatas refreshes each city's base
 * count and resource sum from the map data, and GetResourceAddCalc turns city rank and that sum
 * into base output through the difficulty tables. InternalSkillExecCalc then runs every leader's
 * administration skill into the division work slots CalcX001 to CalcX006, and
 * GetInternalSkillValue sums those slots. TurnEndProc applies the weekday rate to the first four
 * categories and adds them to stock, while the 軍事 and 医療 results go to experience and HP recovery.
 * All state is shared through _user, so several getters write into city and division data as a
 * side effect.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;

namespace FunctionSets
{
   public class DomesticFunction : FunctionSetBase
    {
        public DomesticFunction() { }

        /// <summary>
        /// 全リソース生産量を配列で取得
        /// </summary>
        /// <returns></returns>
        public int[] GetAllPproduction()
        {
            // Runs the full GetProduction pass, which also refreshes city data and overwrites
            // every leader division's work slots, and copies its first six entries; a shorter list
            // would throw.
            int[] RET = new int[6];
            List<int> p = GetProduction();
            for(int i=0; i< 6; i++)
            {
                RET[i] = p[i];
            }
            return RET;
        }

        /// <summary>
        /// 全拠点数を配列で取得
        /// </summary>
        /// <returns></returns>
        public int[] GetAllBaseCount()
        {
            // Despite the name, the entries are per-category resource sums of enabled player-owned
            // map entries, not counts; the array has DOMESTICDATA_CITY entries, and only the four
            // categories summed by GetBaseCountValue can be non-zero.
            return GetBaseCountValue().ToArray();
        }

        /// <summary>
        /// RET全リソース必要資源量を配列で取得
        /// </summary>
        /// <returns></returns>
        public int[] GetNextCost()
        {
            // Collects each city's next investment cost, the amount Investment subtracts and
            // CostCheck compares, indexed the same way as city.
            int[] RET = new int[DataSetDef.DOMESTICDATA_CITY];
            for (int i = 0; i < DataSetDef.DOMESTICDATA_CITY; i++)
            {
                BaseInfo binfo = _user.forceData.domestic.city[i];
                RET[i] = binfo.next;
            }
            return RET;
        }

        /// <summary>
        /// 全都市ランクを配列で取得
        /// </summary>
        /// <returns></returns>
        public int[] GetAllRank()
        {
            // Collects each city's rank, the value RankCheck compares against the difficulty limit
            // and GetAddCalc multiplies by the rank bonus.
            int[] RET = new int[DataSetDef.DOMESTICDATA_CITY];
            for (int i = 0; i < DataSetDef.DOMESTICDATA_CITY; i++)
            {
                BaseInfo binfo = _user.forceData.domestic.city[i];
                RET[i] = binfo.rank;
            }
            return RET;
        }

        /// <summary>
        /// 指定師団の生産量を計算
        /// </summary>
        /// <param name="dd"></param>
        /// <returns></returns>
        public int GetDivisionPproduction(DivisionData dd)
        {
            // A division whose leader is -1 yields 0 without touching its work slots; otherwise
            // the slots are recomputed first so the sum reflects current skill, WIS and
            // difficulty.
            int p = 0;
            if (dd.leader != -1)
            {
                InternalSkillExecCalc(dd);
                p = dd.work.CalcX001[0] + dd.work.CalcX002[0] + dd.work.CalcX003[0] + dd.work.CalcX004[0] + dd.work.CalcX005[0] + dd.work.CalcX006[0];
            }
            return p;
        }

        /// <summary>
        /// １次産業投資
        /// </summary>
        /// <param name="ix"></param>
        public void Investment(int ix)
        {
            // Cities 0 to 3 are paid from the 農業 stock and cities 4 and 5 from the 魔術 stock; any
            // other index changes nothing. No rank or cost check happens here, so callers use
            // ErrorCheck first; without it the stock can drop below zero and the rank can pass the
            // limit. Example: next 120 and 農業 stock 300 leave 180 and raise the rank by one.
            switch (ix)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.農業].now -= _user.forceData.domestic.city[ix].next;
                    _user.forceData.domestic.city[ix].rank += 1;
                    break;
                case 4:
                case 5:
                    _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.魔術].now -= _user.forceData.domestic.city[ix].next;
                    _user.forceData.domestic.city[ix].rank += 1;
                    break;
            }
        }

        /// <summary>
        /// ランクチェック
        /// </summary>
        /// <param name="ix"></param>
        /// <returns></returns>
        public bool RankCheck(int ix)
        {
            bool bl = false;
            // True means the city is already at or above the rank cap for the current difficulty,
            // so investing is blocked.
            if (_user.forceData.domestic.city[ix].rank >= ExtraConstants.BASEINFO_RANKLIMIT[_user.gameData.difficulty])
            {
                bl = true;
            }
            return bl;
        }

        /// <summary>
        /// コストチェック
        /// </summary>
        /// <param name="ix"></param>
        /// <returns></returns>
        public bool CostCheck(int ix)
        {
            // True means the city cannot be afforded: next exceeds the paying stock, using the
            // same city-to-stock split as Investment. Example: next 120 against 100 in stock
            // returns true, while equal amounts return false. Indices outside 0 to 5 compare next
            // against 0.
            BaseInfo b = _user.forceData.domestic.city[ix];
            int value = 0;

            switch (ix)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    value = _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.農業].now;
                    break;
                case 4:
                case 5:
                    value = _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.魔術].now;
                    break;
            }
            return b.next > value;
        }

        /// <summary>
        /// Returns the reason investing in city ix is blocked, checking the rank cap before cost so
        /// a capped city reports the rank message even when it is also unaffordable; an empty
        /// string means both checks passed.
        /// </summary>
        public string ErrorCheck(int ix)
        {
            string S = "";
            BaseInfo b = _user.forceData.domestic.city[ix];
            if (RankCheck(ix))
            {
                S = "この難易度でのランクが上限です。";
            }
            else if (CostCheck(ix))
            {
                S = "コストが足りません。";
            }
            return S;
        }

        /// <summary>
        /// 都市生産係数を掛けた値を返す
        /// </summary>
        /// <param name="cat"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public int GetBaseValue(int cat, int val)
        {
            // Scales a raw value by the city coefficient for the current difficulty and category;
            // the cast truncates toward zero, so 15 with a coefficient of 1.5 gives 22.
            var coeff = ExtraConstants.COEFF_CITY[_user.gameData.difficulty][cat];
            return (int)((float)val * coeff);
        }

        /// <summary>
        /// 内政データの拠点数・拠点資源量を更新
        /// </summary>
        /// <param name="dom"></param>
        public void DomesticDataUpdateDatas(DomesticData dom)
        {
            // mapCount counts every map entry and mapOverrideCount only enabled ones, following
            // GetMapCount's flag.
            dom.mapCount = GetMapCount(true);
            dom.mapOverrideCount = GetMapCount(false);
            // The sums are computed once outside the loop; the list has DOMESTICDATA_CITY entries,
            // so dom.city must not be longer.
            List<int> values = GetBaseCountValue();
            for (int i = 0; i < dom.city.Count; i++)
            {
                BaseInfo binfo = dom.city[i];
                // baseCount counts player-owned map entries whose admin equals this city index,
                // disabled entries included, while baseCountValue only sums enabled ones.
                binfo.baseCount = GetBaseCount(i);
                binfo.baseCountValue = values[i];
            }
        }

        /// <summary>
        /// 支配状態ごとの拠点数を返す(RET = [自軍,他軍,未支配,合計])
        /// </summary>
        /// <param name="allFlg"></param>
        /// <returns></returns>
        public List<int> GetMapCount(bool allFlg)
        {
            // The list needs at least four slots for the indices used below.
            List<int> RET = DataSetDef.SetInitialize(DataSetDef.DOMESTICFUNCTION_DOMINION_COUNT, 0);
            for (int i = 0; i < _user.mapData.Count; i++)
            {
                // With allFlg true the enabled flag is ignored and every entry is counted.
                if (allFlg || _user.mapData[i].enabled)
                {
                    // Each counted entry goes into exactly one of slots 0 to 2 and also into the
                    // total at slot 3, so slot 3 equals the sum of the other three.
                    if (_user.mapData[i].dominion == -1)
                    {
                        RET[2]++;
                    }
                    else if (_user.mapData[i].dominion == DataSetDef.PLYER_DOMINION)
                    {
                        RET[0]++;
                    }
                    else
                    {
                        RET[1]++;
                    }
                    RET[3]++;
                }
            }
            return RET;
        }

        /// <summary>
        /// 拠点数効果の計算
        /// </summary>
        /// <param name="admin"></param>
        /// <returns></returns>
        public int GetBaseCount(int admin)
        {
            int rate = 0;
            for (int i = 0; i < _user.mapData.Count; i++)
            {
                // Checks neither enabled nor any resource amount; each matching entry adds exactly
                // 1.
                if (_user.mapData[i].dominion == DataSetDef.PLYER_DOMINION && _user.mapData[i].admin == admin)
                {
                    rate += 1;
                }
            }
            return rate;
        }

        /// <summary>
        /// 自軍の領土種別ごとの統治拠点の資源合計を返す(RET = [食料,魔力,資材,資金])
        /// </summary>
        /// <returns></returns>
        public List<int> GetBaseCountValue()
        {
            UnityEngine.Debug.Log("GetBaseCountValue()  自軍の種別ごとの資源合計値");
            // Only the 農業, 魔術, 工業 and 商業 slots are filled below; the others keep their initial 0.
            List<int> RET = DataSetDef.SetInitialize(DataSetDef.DOMESTICDATA_CITY, 0);
            for (int i = 0; i < _user.mapData.Count; i++)
            {
                // Disabled entries and entries not held by the player contribute nothing.
                if (_user.mapData[i].enabled && _user.mapData[i].dominion == DataSetDef.PLYER_DOMINION)
                {
                    UnityEngine.Debug.Log(_user.mapData[i].name + "    " + _user.mapData[i].id.ToString() + "    食料 = " + _user.mapData[i].material[DataSetDef.ENUM_BASEINFO_CATEGORY.農業].ToString() + "    魔力 = " + _user.mapData[i].material[DataSetDef.ENUM_BASEINFO_CATEGORY.魔術].ToString() + "    資材 = " + _user.mapData[i].material[DataSetDef.ENUM_BASEINFO_CATEGORY.工業].ToString() + "    資金 = " + _user.mapData[i].material[DataSetDef.ENUM_BASEINFO_CATEGORY.商業].ToString());
                    //食料
                    if (_user.mapData[i].material[DataSetDef.ENUM_BASEINFO_CATEGORY.農業] > -1)
                    {
                        // Negative amounts are skipped and zero adds nothing, so one entry with 農業
                        // 5 and another with -1 give a 農業 total of 5; the same rule holds for the
                        // three categories below.
                        RET[DataSetDef.ENUM_BASEINFO_CATEGORY.農業] += _user.mapData[i].material[DataSetDef.ENUM_BASEINFO_CATEGORY.農業];
                    }
                    //魔力
                    if (_user.mapData[i].material[DataSetDef.ENUM_BASEINFO_CATEGORY.魔術] > -1)
                    {
                        RET[DataSetDef.ENUM_BASEINFO_CATEGORY.魔術] += _user.mapData[i].material[DataSetDef.ENUM_BASEINFO_CATEGORY.魔術];
                    }
                    //資材
                    if (_user.mapData[i].material[DataSetDef.ENUM_BASEINFO_CATEGORY.工業] > -1)
                    {
                        RET[DataSetDef.ENUM_BASEINFO_CATEGORY.工業] += _user.mapData[i].material[DataSetDef.ENUM_BASEINFO_CATEGORY.工業];
                    }
                    //資金
                    if (_user.mapData[i].material[DataSetDef.ENUM_BASEINFO_CATEGORY.商業] > -1)
                    {
                        RET[DataSetDef.ENUM_BASEINFO_CATEGORY.商業] += _user.mapData[i].material[DataSetDef.ENUM_BASEINFO_CATEGORY.商業];
                    }
                }
            }

            UnityEngine.Debug.Log("自軍の種別ごとの資源合計値 = (" + RET[DataSetDef.ENUM_BASEINFO_CATEGORY.農業].ToString() + ", " + RET[DataSetDef.ENUM_BASEINFO_CATEGORY.魔術].ToString() + ", " + RET[DataSetDef.ENUM_BASEINFO_CATEGORY.工業].ToString() + ", " + RET[DataSetDef.ENUM_BASEINFO_CATEGORY.商業].ToString() + ")");
            return RET;
        }

        /// <summary>
        /// RETすべての自軍師団の内政リーダーコマンド成果合算をリストで返す
        /// </summary>
        /// <returns></returns>
        public List<int> InternalSkillExecCalc()
        {
            UnityEngine.Debug.Log("InternalSkillExecCalc()  全師団のリーダー内政スキル実行し、内政スキル合計値を返す");

            // Fills the work slots of every division with a leader before summing them;
            // GetInternalSkillValue only reads those slots, so this order is required, and
            // divisions without a leader are skipped by both loops.
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                if (_user.divisions.player[i].leader > DataSetDef.NONINDEX)
                {
                    InternalSkillExecCalc(_user.divisions.player[i]);
                }
            }

            List<int> ret = GetInternalSkillValue();
            UnityEngine.Debug.Log("リーダー内政スキル合計値 = (" + ret[0].ToString() + ", " + ret[1].ToString() + ", " + ret[2].ToString() + ", " + ret[3].ToString() + ", " + ret[4].ToString() + ", " + ret[5].ToString() + ")");
            return ret;
        }

        /// <summary>
        /// ワーク上に計算結果を記録する（dd.work.CalcX001〜006）
        /// </summary>
        /// <param name="dd"></param>
        public void InternalSkillExecCalc(DivisionData dd)
        {
            UnityEngine.Debug.Log("InternalSkillExecCalc(dd)  指定師団の内政スキル成果  dd = " + dd.unique);
            UnityEngine.Debug.Log("dd.LEADER.unitDatas.administration = " + dd.LEADER.unitDatas.administration + " : dd.LEADER.unitDatas.administration.Count = " + (dd.LEADER.unitDatas.administration != null ? dd.LEADER.unitDatas.administration.Count.ToString() : "null"));
		    // ClearX runs first on every call, also when the leader has no administration skill
		    // and nothing else is written to the slots.
		    dd.work.ClearX();
            // Only the first administration entry is used; a null or empty list leaves the slots
            // as ClearX set them and skips the scaling.
            if (dd.LEADER.unitDatas.administration != null && dd.LEADER.unitDatas.administration.Count > 0)
            {
                SkillConfig.SkillDataControl sdc = new SkillConfig.SkillDataControl();
                // The skill is looked up by id and given the leader's own power and value before
                // execution; a null result skips execution, but the scaling below still runs.
                var ss = sdc.AddSkillsId(dd.LEADER.unitDatas.administration[0].id);

                if (ss != null)
                {
                    ss.power = dd.LEADER.unitDatas.administration[0].power;
                    ss.value = dd.LEADER.unitDatas.administration[0].value;

                    UnityEngine.Debug.Log("内政スキルあり : sb = " + ss.name + " / power = " + ss.power.ToString() + " / value = " + ss.value.ToString());

                    // The executed skills receive the division and its leader; whatever the slots
                    // hold afterwards is scaled in place below.
                    FunctionDataSet.Instance.skillsControlF.InternalSkillExecCalc(sdc.skills, dd, dd.LEADER);
                }

                int WIS = dd.WIS;
                int dificulty = _user.gameData.difficulty;
                
                if (dd.work.CalcX001[0] > 0)
                {
                    UnityEngine.Debug.Log("dd.work.CalcX001[0] = dd.WIS(" + WIS + ") * dd.work.CalcX001[0](" + dd.work.CalcX001[0] + ") + ExtraConstants.COEFF_SKILL[" + dificulty + "][(int)DataSetDef.ENUM_BASEINFO_CATEGORY.農業](" + ExtraConstants.COEFF_SKILL[dificulty][DataSetDef.ENUM_BASEINFO_CATEGORY.農業] + ")");
                }
                // Each positive slot becomes WIS times the slot times the category skill
                // coefficient, truncated; zero and negative values pass through unchanged.
                // Example: WIS 30, slot 2 and coefficient 0.5 give 30. X001 to X006 pair with 農業,
                // 魔術, 工業, 商業, 軍事 and 医療 in that order.
                dd.work.CalcX001[0] = dd.work.CalcX001[0] > 0 ? (int)((float)(WIS * dd.work.CalcX001[0]) * ExtraConstants.COEFF_SKILL[dificulty][DataSetDef.ENUM_BASEINFO_CATEGORY.農業]) : dd.work.CalcX001[0];

                if (dd.work.CalcX002[0] > 0)
                {
                    UnityEngine.Debug.Log("dd.work.CalcX002[0] = dd.WIS(" + WIS + ") * dd.work.CalcX002[0](" + dd.work.CalcX002[0] + ") + ExtraConstants.COEFF_SKILL[" + dificulty + "][(int)DataSetDef.ENUM_BASEINFO_CATEGORY.魔術](" + ExtraConstants.COEFF_SKILL[dificulty][DataSetDef.ENUM_BASEINFO_CATEGORY.魔術] + ")");
                }
                dd.work.CalcX002[0] = dd.work.CalcX002[0] > 0 ? (int)((float)(WIS * dd.work.CalcX002[0]) * ExtraConstants.COEFF_SKILL[dificulty][DataSetDef.ENUM_BASEINFO_CATEGORY.魔術]) : dd.work.CalcX002[0];

                if (dd.work.CalcX003[0] > 0)
                {
                    UnityEngine.Debug.Log("dd.work.CalcX003[0] = dd.WIS(" + WIS + ") * dd.work.CalcX003[0](" + dd.work.CalcX003[0] + ") + ExtraConstants.COEFF_SKILL[" + dificulty + "][(int)DataSetDef.ENUM_BASEINFO_CATEGORY.工業](" + ExtraConstants.COEFF_SKILL[dificulty][DataSetDef.ENUM_BASEINFO_CATEGORY.工業] + ")");
                }
                dd.work.CalcX003[0] = dd.work.CalcX003[0] > 0 ? (int)((float)(WIS * dd.work.CalcX003[0]) * ExtraConstants.COEFF_SKILL[dificulty][DataSetDef.ENUM_BASEINFO_CATEGORY.工業]) : dd.work.CalcX003[0];

                if (dd.work.CalcX004[0] > 0)
                {
                    UnityEngine.Debug.Log("dd.work.CalcX004[0] = dd.WIS(" + WIS + ") * dd.work.CalcX004[0](" + dd.work.CalcX004[0] + ") + ExtraConstants.COEFF_SKILL[" + dificulty + "][(int)DataSetDef.ENUM_BASEINFO_CATEGORY.商業](" + ExtraConstants.COEFF_SKILL[dificulty][DataSetDef.ENUM_BASEINFO_CATEGORY.商業] + ")");
                }
                dd.work.CalcX004[0] = dd.work.CalcX004[0] > 0 ? (int)((float)(WIS * dd.work.CalcX004[0]) * ExtraConstants.COEFF_SKILL[dificulty][DataSetDef.ENUM_BASEINFO_CATEGORY.商業]) : dd.work.CalcX004[0];

                if (dd.work.CalcX005[0] > 0)
                {
                    UnityEngine.Debug.Log("dd.work.CalcX005[0] = dd.WIS(" + WIS + ") * dd.work.CalcX005[0](" + dd.work.CalcX005[0] + ") + ExtraConstants.COEFF_SKILL[" + dificulty + "][(int)DataSetDef.ENUM_BASEINFO_CATEGORY.軍事](" + ExtraConstants.COEFF_SKILL[dificulty][DataSetDef.ENUM_BASEINFO_CATEGORY.軍事] + ")");
                }
                dd.work.CalcX005[0] = dd.work.CalcX005[0] > 0 ? (int)((float)(WIS * dd.work.CalcX005[0]) * ExtraConstants.COEFF_SKILL[dificulty][DataSetDef.ENUM_BASEINFO_CATEGORY.軍事]) : dd.work.CalcX005[0];

                if (dd.work.CalcX006[0] > 0)
                {
                    UnityEngine.Debug.Log("dd.work.CalcX006[0] = dd.WIS(" + WIS + ") * dd.work.CalcX006[0](" + dd.work.CalcX006[0] + ") + ExtraConstants.COEFF_SKILL[" + dificulty + "][(int)DataSetDef.ENUM_BASEINFO_CATEGORY.医療](" + ExtraConstants.COEFF_SKILL[dificulty][DataSetDef.ENUM_BASEINFO_CATEGORY.医療] + ")");
                }
                dd.work.CalcX006[0] = dd.work.CalcX006[0] > 0 ? (int)((float)(WIS * dd.work.CalcX006[0]) * ExtraConstants.COEFF_SKILL[dificulty][DataSetDef.ENUM_BASEINFO_CATEGORY.医療]) : dd.work.CalcX006[0];
            }
            UnityEngine.Debug.Log("dd.work.CalcX001[0] = " + dd.work.CalcX001[0].ToString() + "dd.work.CalcX002[0] = " + dd.work.CalcX002[0].ToString() + "dd.work.CalcX003[0] = " + dd.work.CalcX003[0].ToString() + "dd.work.CalcX004[0] = " + dd.work.CalcX004[0].ToString() + "dd.work.CalcX005[0] = " + dd.work.CalcX005[0].ToString() + "dd.work.CalcX006[0] = " + dd.work.CalcX006[0].ToString());
        }

        /// <summary>
        /// RETすべての自軍師団の内政リーダーコマンド成果合算値をリストで返す
        /// </summary>
        /// <returns></returns>
        public List<int> GetInternalSkillValue()
        {
            UnityEngine.Debug.Log("GetInternalSkillValue()  各師団の内政スキル生産量を合算");
            // Sums every leader division's work slots as they stand, without recomputing them, so
            // the values are only current after InternalSkillExecCalc; X005 feeds 軍事 and X006
            // feeds 医療, matching the coefficients used in scaling.
            List<int> RET = DataSetDef.SetInitialize(DataSetDef.STR_BASEINFO_CATEGORY.Count, 0);
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                DivisionData dd = _user.divisions.player[i];
                if (dd.leader > DataSetDef.NONINDEX)
                {
                    UnityEngine.Debug.Log(dd.unique + "    リーダー：" + dd.LEADER.unique);
                    UnityEngine.Debug.Log("内政スキル値 = (" + dd.work.CalcX001[0].ToString() + ", " + dd.work.CalcX002[0].ToString() + ", " + dd.work.CalcX003[0].ToString() + ", " + dd.work.CalcX004[0].ToString() + ", " + dd.work.CalcX005[0].ToString() + ", " + dd.work.CalcX006[0].ToString() + ")");
                    RET[DataSetDef.ENUM_BASEINFO_CATEGORY.農業] += dd.work.CalcX001[0];
                    RET[DataSetDef.ENUM_BASEINFO_CATEGORY.魔術] += dd.work.CalcX002[0];
                    RET[DataSetDef.ENUM_BASEINFO_CATEGORY.工業] += dd.work.CalcX003[0];
                    RET[DataSetDef.ENUM_BASEINFO_CATEGORY.商業] += dd.work.CalcX004[0];
                    RET[DataSetDef.ENUM_BASEINFO_CATEGORY.医療] += dd.work.CalcX006[0];
                    RET[DataSetDef.ENUM_BASEINFO_CATEGORY.軍事] += dd.work.CalcX005[0];
                }
            }
            UnityEngine.Debug.Log("全師団内政スキル生産量の合計 = (" + RET[0].ToString() + ", " + RET[1].ToString() + ", " + RET[2].ToString() + ", " + RET[3].ToString() + ", " + RET[4].ToString() + ", " + RET[5].ToString() + ")");
            return RET;
        }

        public List<int> GetInternalDivisionCount()
        {
            // Counts each leader division once, under the first positive slot in the order X001 to
            // X006, so a division producing in several categories counts only for the earliest
            // one. The slots are read as they stand, so call this after InternalSkillExecCalc for
            // current values.
            List<int> RET = DataSetDef.SetInitialize(DataSetDef.STR_BASEINFO_CATEGORY.Count, 0);
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                if (_user.divisions.player[i].leader > DataSetDef.NONINDEX)
                {
                    if ( _user.divisions.player[i].work.CalcX001[0] > 0)
                    {
                        RET[0]++;
                        UnityEngine.Debug.Log(_user.divisions.player[i].unique + "    リーダー：" + _user.divisions.player[i].LEADER.unique + "    農業従事(" + _user.divisions.player[i].work.CalcX001[0] + ")");
                    }
                    else if (_user.divisions.player[i].work.CalcX002[0] > 0)
                    {
                        RET[1]++;
                        UnityEngine.Debug.Log(_user.divisions.player[i].unique + "    リーダー：" + _user.divisions.player[i].LEADER.unique + "    魔術従事(" + _user.divisions.player[i].work.CalcX002[0] + ")");
                    }
                    else if (_user.divisions.player[i].work.CalcX003[0] > 0)
                    {
                        RET[2]++;
                        UnityEngine.Debug.Log(_user.divisions.player[i].unique + "    リーダー：" + _user.divisions.player[i].LEADER.unique + "    工業従事(" + _user.divisions.player[i].work.CalcX003[0] + ")");
                    }
                    else if (_user.divisions.player[i].work.CalcX004[0] > 0)
                    {
                        RET[3]++;
                        UnityEngine.Debug.Log(_user.divisions.player[i].unique + "    リーダー：" + _user.divisions.player[i].LEADER.unique + "    商業従事(" + _user.divisions.player[i].work.CalcX004[0] + ")");
                    }
                    else if (_user.divisions.player[i].work.CalcX005[0] > 0)
                    {
                        // X005 is counted at index 5, and the X006 branch below counts at index 4.
                        RET[5]++;
                        UnityEngine.Debug.Log(_user.divisions.player[i].unique + "    リーダー：" + _user.divisions.player[i].LEADER.unique + "    軍事従事(" + _user.divisions.player[i].work.CalcX005[0] + ")");
                    }
                    else if (_user.divisions.player[i].work.CalcX006[0] > 0)
                    {
                        RET[4]++;
                        UnityEngine.Debug.Log(_user.divisions.player[i].unique + "    リーダー：" + _user.divisions.player[i].LEADER.unique + "    医療従事(" + _user.divisions.player[i].work.CalcX006[0] + ")");
                    }
                }
            }
            return RET;
        }

        /// <summary>
        /// 拠点コマンドでの生産量をリストで返す
        /// </summary>
        /// <returns></returns>
        public List<int> GetResourceAddCalc()
        {
            // Uses city[i] for category i, so city needs at least as many entries as there are
            // categories; baseCountValue is whatever DomesticDataUpdateDatas last stored.
            List<int> RET = DataSetDef.SetInitialize(DataSetDef.STR_BASEINFO_CATEGORY.Count, 0);
            for (int i = 0; i < DataSetDef.STR_BASEINFO_CATEGORY.Count; i++)
            {
                RET[i] = GetAddCalc(_user.forceData.domestic.city[i].rank, _user.forceData.domestic.city[i].baseCountValue, i);
            }
            return RET;
        }
        /*
        / 基礎値、拠点生産増加量(ret返し)
        */
        public int GetAddCalc(int rank, int baseCountValue, int idx)
        {
            UnityEngine.Debug.Log("GetAddCalc()  １ターンの拠点生産増加量  " + (idx == 0 ? "農業" : idx == 1 ? "魔術" : idx == 2 ? "工業" : idx == 3 ? "商業" : idx == 4 ? "軍事" : "医療"));
            // Example: base 10, rank bonus 2 and rank 3 give 16; with a baseCountValue of 25 and a
            // city coefficient of 0.4 the result is 16 + 10 = 26, the float sum truncated to int.
            int value = ExtraConstants.ADD_BASE[_user.gameData.difficulty][idx] + (ExtraConstants.RANKBOUNUS_DOMESTIC[_user.gameData.difficulty][idx] * rank);
            //増加量＝（難易度別基本増加量＋内政ボーナス×内政ランク）＋累計都市増加量×都市生産係数
            int RET = (int)((float)value + ((float)baseCountValue * ExtraConstants.COEFF_CITY[_user.gameData.difficulty][idx]));

            UnityEngine.Debug.Log("拠点生産増加量(" + (idx == 0 ? "農業" : idx == 1 ? "魔術" : idx == 2 ? "工業" : idx == 3 ? "商業" : idx == 4 ? "軍事" : "医療") + ") = 難度別基本増加量(" + ExtraConstants.ADD_BASE[_user.gameData.difficulty][idx] + ") + 内政ボーナス(" + ExtraConstants.RANKBOUNUS_DOMESTIC[_user.gameData.difficulty][idx] + ") * 内政ランク(" + rank + ") + 累計都市増加量(" + baseCountValue + ") * 都市生産係数(" + ExtraConstants.COEFF_CITY[_user.gameData.difficulty][idx] + ")    = " + RET);
            return RET;
        }

        /// <summary>
        /// ターン終了前の生産量
        /// </summary>
        /// <returns></returns>
        public List<int> GetProduction()
        {
            UnityEngine.Debug.Log("GetProduction()  １ターンでの総生産ベース（曜日昼夜による倍率は入っていない）");

            // RET is sized by the category count but filled up to resource.Count, so resource must
            // not have more entries than there are categories.
            List<int> RET = DataSetDef.SetInitialize(DataSetDef.STR_BASEINFO_CATEGORY.Count, 0);

		    // City counts and sums are refreshed first because GetResourceAddCalc reads
		    // baseCountValue from them.
		    DomesticDataUpdateDatas(_user.forceData.domestic);

		    //拠点生産増加量を求める
            List<int> WK_res = GetResourceAddCalc();

		    //拠点効果[内政リーダーコマンド]
		    List<int> WK_exe = InternalSkillExecCalc();

            for (int i = 0; i < _user.forceData.resource.Count; i++)
            {
                // The weekday rate is not applied here; TurnEndProc multiplies afterwards.
                RET[i] = WK_res[i] + WK_exe[i];
                // Indices 4 and up, labelled 軍事 and 医療 in the logs, are clamped between
                // MIN_BATTLESKILLWORK_X and MAX_RESOURCEDATA_NOW999; the first four are left
                // unbounded.
                if (i >= 4)
                {
                    RET[i] = Mathf.Min(DataSetDef.MAX_RESOURCEDATA_NOW999, Mathf.Max(DataSetDef.MIN_BATTLESKILLWORK_X, RET[i]));
                }

                UnityEngine.Debug.Log((i == 0 ? "農業" : i == 1 ? "魔術" : i == 2 ? "工業" : i == 3 ? "商業" : i == 4 ? "軍事" : "医療") + " = 拠点生産増加量(" + WK_res[i] + ") + 内政スキル生産量(" + WK_exe[i] + ")  = " + RET[i]);
            }
            return RET;
        }

        /// <summary>
        /// ターンエンドタイマー
        /// </summary>
        public void TurnEndProc()
        {
            // Production is recomputed here, so city data and every leader division's work slots
            // are refreshed as a side effect.
            List<int> value = GetProduction();                       //計算元
            _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.農業].add = value[(int)DataSetDef.ENUM_BASEINFO_CATEGORY.農業];     //格納先
            _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.魔術].add = value[(int)DataSetDef.ENUM_BASEINFO_CATEGORY.魔術];
            _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.工業].add = value[(int)DataSetDef.ENUM_BASEINFO_CATEGORY.工業];
            _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.商業].add = value[(int)DataSetDef.ENUM_BASEINFO_CATEGORY.商業];
            _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.軍事].add = value[(int)DataSetDef.ENUM_BASEINFO_CATEGORY.軍事];
            _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.医療].add = value[(int)DataSetDef.ENUM_BASEINFO_CATEGORY.医療];

		    //曜日ボーナス
            double[] dex = _user.gameData.GetTime;
            // The two time values are truncated to int to index the rate table; the rate is an
            // int, so a rate of 2 turns an add of 40 into 80.
            int rt = ExtraConstants.WEEK_RATE[(int)dex[0]][(int)dex[1]];

            // Only the first four categories get the weekday rate and are added to stock; 軍事 and
            // 医療 keep their unscaled add, which TurnEndProcHpExp reads after this.
            _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.農業].add *= rt;
            _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.魔術].add *= rt;
            _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.工業].add *= rt;
            _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.商業].add *= rt;

            _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.農業].now += _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.農業].add;
            _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.魔術].now += _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.魔術].add;
            _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.工業].now += _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.工業].add;
            _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.商業].now += _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.商業].add;

            //各師団HP,EXP計算 
            TurnEndProcHpExp();
        }

        /// <summary>
        /// 各師団HP,EXP計算 
        /// </summary>
        public void TurnEndProcHpExp()
        {
            // The 軍事 and 医療 add values from the latest TurnEndProc become the experience and HP
            // amounts, so this must run after those adds are set.
            int ADDExp = _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.軍事].add;
            int ADDHP = _user.forceData.resource[DataSetDef.ENUM_BASEINFO_CATEGORY.医療].add;

            RecoveryFunction rf = FunctionSet.Instance.recovery;
            // HealExp takes the HP amount first and experience second; enemy healing then uses the
            // recovery object's own HealEnemy value.
            rf.HealExp(ADDHP, ADDExp);
		    rf.HealUnitEnemy(rf.HealEnemy);
        }

    }
}
