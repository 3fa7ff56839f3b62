/*
 * Recruits, retires and re-recruits player units, working on employData and the shared save in
 * UserDataSet.Save. GetCost turns the chosen medals, the unit's recipe requirements and the medals
 * held into a bill. ErrorCheck tests that bill against holdings, and CreatePayed takes it out of
 * the save. Each action has two forms: one changes employData.selectUnit and then calls
 * UpdateEmployData to rebuild cost and status, and a check form runs the same steps on a new
 * UnitData built from the given unit and returns it. SetEmployStatus builds its preview through
 * that check form of OnCreateUnit.
 */
using CoreSystem;
using DataSet;
using System.Collections.Generic;
using UnityEngine;

namespace FunctionSets
{
    public class EmployFunction : FunctionSetBase
    {
        /// <summary>
        /// Shared selection state: selectUnit, medal slots, titles, heroineData, rank, cost and
        /// status. GetCost, EmployCost, the create and reject flows and CreatePayed all read or
        /// write it, so it must be filled before they are called.
        /// </summary>
        public EmployData employData = new EmployData();

        // 退役ボタンクリック時の確認メッセージ
        public string OnRejectUnitDialog = "退役させますか？";
        public EmployFunction()
        {

        }

        /// <summary>
        /// Runs two unlock passes over the save: items whose opener item is open become open, then
        /// locked units whose recipe opener is open become available.
        /// </summary>
        public void OnOpenCheck()
        {
            Debug.Log("LDRecipeDataSet.Instance = " + LDRecipeDataSet.Instance);
            // Maps item id to item, skipping empty ids. A second item with the same non-empty id
            // makes Dictionary.Add throw.
            Dictionary<string, ItemData> dictionary = new Dictionary<string, ItemData>();
            for (int i = 0; i < UserDataSet.Save.itemData.Count; i++)
            {
                ItemData itemData = UserDataSet.Save.itemData[i];
                if (!itemData.id.IsEmpty())
                {
                    dictionary.Add(itemData.id, itemData);
                }
            }
            // Keeps the first recipe for each index, so later recipes that repeat an index are
            // ignored.
            Dictionary<int, RecipeDataSet> dictionary2 = new Dictionary<int, RecipeDataSet>();
            for (int j = 0; j < LDRecipeDataSet.Instance.Count; j++)
            {
                RecipeDataSet recipeDataSet = LDRecipeDataSet.Instance[j];
                if (!dictionary2.ContainsKey(recipeDataSet.index))
                {
                    dictionary2.Add(recipeDataSet.index, recipeDataSet);
                }
            }
            // One pass in list order. If B opens C and B is opened earlier in this same loop, C
            // opens too. If C comes before B, C waits for the next call. Any openItem must name an
            // item in the save, or the dictionary lookup throws.
            for (int k = 0; k < UserDataSet.Save.itemData.Count; k++)
            {
                ItemData itemData2 = UserDataSet.Save.itemData[k];
                if (!itemData2.open && !itemData2.openItem.IsEmpty() && dictionary[itemData2.openItem].open)
                {
                    itemData2.open = true;
                }
            }
            // Runs after the item pass, so items opened above already count here. Release -1 marks
            // a locked unit, and 0 marks one that can be employed.
            for (int l = 0; l < UserDataSet.Save.unitData.player.Count; l++)
            {
                UnitData unitData = UserDataSet.Save.unitData.player[l];
                if (unitData.release == -1 && dictionary2.ContainsKey(unitData.index))
                {
                    RecipeDataSet recipeDataSet2 = dictionary2[unitData.index];
                    if (!recipeDataSet2.openItem.IsEmpty() && dictionary[recipeDataSet2.openItem].open)
                    {
                        unitData.release = 0;
                    }
                }
            }
        }
        public int GetEvaluation(UnitData ud)
        {
            int result = -1;

            return result;
        }

        /// <summary>
        /// A null unit gets an empty EmployCost. Otherwise medal needs are summed per medal id,
        /// checked against stock, and turned into medal, debt, pay and lp figures.
        /// </summary>
        public EmployData.EmployCost GetCost(UnitData ud)
        {
            EmployData.EmployCost employCost = new EmployData.EmployCost();
            if (ud != null)
            {
                // Indexed by medal id 0 to 40. Slot 0 collects the E17-01 medals that stand in for
                // shortages.
                int[] array = new int[41];
                // Each of the two medal slots that is filled adds one medal of its id.
                for (int i = 0; i < 2; i++)
                {
                    if (this.employData.medal[i] != null)
                    {
                        int medalId = EmployData.GetMedalId(this.employData.medal[i]);
                        array[medalId]++;
                    }
                }
                // Recipe magna is added by position, so magna[j] is the need for medal id j. Zero
                // and negative entries add nothing.
                RecipeDataSet recipeDataSet = LDRecipeDataSet.Instance.Find((RecipeDataSet a) => a.index == ud.index);
                if (recipeDataSet != null)
                {
                    for (int j = 0; j < recipeDataSet.magna.Count; j++)
                    {
                        if (recipeDataSet.magna[j] > 0)
                        {
                            array[j] += recipeDataSet.magna[j];
                        }
                    }
                }
                int addcost = 0;
                // Starts at 1 because slot 0 is not looked up here and becomes addmedal below. The
                // item id is k+1 padded to two digits: k=1 gives E17-02 and k=40 gives E17-41.
                for (int k = 1; k < array.Length; k++)
                {
                    string medalItemId = $"E17-{k + 1:00}";
                    // Every medal item from E17-02 to E17-41 must exist in the save; a missing one
                    // leaves medal null and the next line throws.
                    ItemData medal = UserDataSet.Save.itemData.Find((ItemData a) => a.id == medalItemId);
                    // The part of a requirement above what the player holds spills into E17-01
                    // medals and also adds price per missing medal to addcost. Example: need 5,
                    // hold 3, price 100 gives array[0] += 2 and addcost += 200.
                    if (array[k] > medal.max)
                    {
                        int shortage = array[k] - medal.max;
                        array[0] += shortage;
                        addcost += shortage * medal.price;
                    }
                    // AddMedalCost gets the full need along with the amount held. An unopened
                    // medal raises submedal, which ErrorCheck rejects as error003.
                    if (array[k] > 0)
                    {
                        employCost.AddMedalCost(medal.id, array[k], medal.max);
                        if (!medal.open)
                        {
                            employCost.submedal++;
                        }
                    }
                }
                employCost.addmedal = array[0]; // 大英雄の徽章の追加
                employCost.addcost = addcost; // 徽章の追加負債
                // Pay comes from EmployCost, which reads employData.titles and selectUnit, not ud.
                // It is skipped when ud.pay is -1.
                employCost.addpay = ((ud.pay != -1) ? EmployCost() : 0);
                employCost.addpaytype = ud.unitDatas.pay;
                employCost.addlp = ud.cost; // コスト
                Debug.Log("ret.addpaytype=" + employCost.addpaytype);
            }
            return employCost;
        }
        
        /// <summary>
        /// The unit's growth grade caps which item rarities it accepts: S takes rare below 10, and
        /// A through E take up to 6, 5, 4, 3 and 2. Any other grade, including null, accepts every
        /// item. Example: grade C with rare 5 gives false.
        /// </summary>
        public bool GetEmployGrowth(UnitData ud, ItemData im)
        {
            bool result = false;
            switch (ud.unitDatas.growth)
            {
                case "S":
                    result = (im.rare < 10);
                    break;
                case "A":
                    result = (im.rare <= 6);
                    break;
                case "B":
                    result = (im.rare <= 5);
                    break;
                case "C":
                    result = (im.rare <= 4);
                    break;
                case "D":
                    result = (im.rare <= 3);
                    break;
                case "E":
                    result = (im.rare <= 2);
                    break;
                default:
                    result = true;
                    break;
            }
            return result;
        }

        // スポーンのメーターの状態値を取得
        public int GetEmployState(int n)
        {
            // Maps spawn count to a meter step: 0–4 gives 0, 5–10 gives 1, 11–15 gives 2, 16–20
            // gives 3 and 21 or more gives 4. Chaos overrides the count with 5. Example: count 12
            // gives 2. This overload reads the heroine at index n from _user.
            int result = 0;
            if (_user.heroineData[n].spawns.chaos)
            {
                result = 5;
            }
            else if (_user.heroineData[n].spawns.count >= 21)
            {
                result = 4;
            }
            else if (_user.heroineData[n].spawns.count >= 16)
            {
                result = 3;
            }
            else if (_user.heroineData[n].spawns.count >= 11)
            {
                result = 2;
            }
            else if (_user.heroineData[n].spawns.count >= 5)
            {
                result = 1;
            }
            return result;
        }
        /// <summary>
        /// Same thresholds as the index overload, read from the given heroine.
        /// </summary>
        public int GetEmployState(HeroineData hd)
        {
            int result = 0;
            if (hd.spawns.chaos)
            {
                result = 5;
            }
            else if (hd.spawns.count >= 21)
            {
                result = 4;
            }
            else if (hd.spawns.count >= 16)
            {
                result = 3;
            }
            else if (hd.spawns.count >= 11)
            {
                result = 2;
            }
            else if (hd.spawns.count >= 5)
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// The rank is 10 plus the rank of each title that is set. It is stored in employData.rank
        /// without the +5 below, and status and CreatePayed read it from there. employData.titles
        /// must be non-null.
        /// </summary>
        public int EmployCost()
        {
            int rank = 10; // 基準値
            for (int i = 0; i < employData.titles.Length; i++)
            {
                if (employData.titles[i] != null)
                {
                    rank += employData.titles[i].rank;
                }
            }
            employData.rank = rank;
            Debug.Log("産卵ユニットの等級値：" + employData.rank);

            // Cost is (rank+5)·(unit cost+2)². Example: title ranks 3 and 2 give rank 15, stored
            // as 15. With unit cost 4 the result is 20·6·6 = 720.
            rank += 5;
            int costBase = employData.selectUnit.cost + 2;
            Debug.Log("雇用コスト：" + rank * costBase * costBase);
            return rank * costBase * costBase;
        }

        public void CalcStatus(UnitData ud)
        {
            ud.GetStatusRefresh(ud.dominion);
        }

        private int GetMotherIndex(UnitData ud)
        {
            return GetMotherIndex(ud, employData.heroineData.mother);
        }
        private int GetMotherIndex(UnitData ud, int heroinIndex)
        {
            return DataSetDef.NONINDEX;
        }
        public int SetMotherBonus(UnitData ud)
        {
            return DataSetDef.NONINDEX;
        }
        public int SetMotherBonus(UnitData ud, int heroinIndex)
        {
            return DataSetDef.NONINDEX;
        }
        /// <summary>
        /// Clears the mother bonus and parent link on the selected unit. The overload below does
        /// the same for a given unit.
        /// </summary>
        private void ResetMotherBonus()
        {
            employData.selectUnit.motherBonus = 0;
            employData.selectUnit.parent = DataSetDef.NONINDEX;
        }
        private void ResetMotherBonus(UnitData ud)
        {
            ud.motherBonus = 0;
            ud.parent = DataSetDef.NONINDEX;
        }

        /// <summary>
        /// Clears every title skill first so reapplying does not stack. Titles are applied only
        /// when there are at most two. Each one goes into the skill slot matching its array
        /// position, and null entries leave that slot empty.
        /// </summary>
        private void SetTitle(UnitData ud)
        {
            ud.DelSkillTitleAll();
            if (employData.titles != null && employData.titles.Length <= 2)
            {
                for (int i = 0; i < employData.titles.Length; i++)
                {
                    SkillTitleDataSet skillTitleDataSet = employData.titles[i];
                    if (skillTitleDataSet != null)
                    {
                        ud.SetSkillTitleSkill(i, skillTitleDataSet.index, skillTitleDataSet);
                    }
                }
            }
        }
        private void ResetTitle()
        {
            employData.selectUnit.DelSkillTitleAll();
        }
        private void ResetTitle(UnitData ud)
        {
            ud.DelSkillTitleAll();
        }

        // employData.selectUnit を産卵する
        public void OnCreateUnit()
        {
            CDebug.Logx(CDEnum.UNIT, "雇用", new object[0]);
            // The unit changes first, then cost and status are rebuilt so they describe its new
            // state.
            OnCreateUnitProc(employData.selectUnit);
            UpdateEmployData();
        }

        // 産卵のチェック用
        public UnitData OnCreateUnit(UnitData ud)
        {
            CDebug.Logx(CDEnum.UNIT, "雇用チェック= " + ud.unique, new object[0]);
            // The steps run on a new UnitData built from ud, and that object is returned.
            UnitData unitData = new UnitData(ud);
            OnCreateUnitProc(unitData);
            return unitData;
        }
        
        // 産卵時の処理
        private void OnCreateUnitProc(UnitData ud)
        {
            // Release 1 marks the unit as employed.
            ud.SetRelease(1);
            ud.unique = employData.unique;
            employData.unique = ud.unique;
            // Loyalty is set only while employ still equals INIT_EMPLOY. Because employ is raised
            // below, later re-employs keep the unit's loyalty.
            if (ud.employ == DataSetDef.INIT_EMPLOY)
            {
                ud.loyalty = ExtraConstants.INIT_VALOR;
            }
            ud.SetValor();
            // Titles go on before CalcStatus so the refreshed status includes them.
            SetTitle(ud);
            ud.employ++;
            ud.hp.SetNow1();
            CalcStatus(ud);
            CDebug.Logx(CDEnum.UNIT, "standby= {0} release= {1}", new object[]
            {
            ud.standby,
            ud.release
            });
        }

        // employData.selectUnit を退役させる
        public void OnRejectUnit()
        {
            CDebug.Logx(CDEnum.UNIT, "退役", new object[0]);
            OnRejectUnitProc(employData.selectUnit);
            UpdateEmployData();
        }

        // 退役のチェック用
        public UnitData OnRejectUnit(UnitData ud)
        {
            CDebug.Logx(CDEnum.UNIT, "退役チェック", new object[0]);
            UnitData unitData = new UnitData(ud);
            OnRejectUnitProc(unitData);
            return unitData;
        }

        /// <summary>
        /// Takes the unit out of its division, restores hp, sets release back to 0, removes titles
        /// and equipment, and resets level rank to the unit's base rank before refreshing status.
        /// </summary>
        public void OnRejectUnitProc(UnitData ud)
        {
            FunctionSet.Instance.division.RejectUnitDivision(ud.index);
            ud.hp.ClearBattleMax();
            ud.hp.Full();
            ud.SetRelease(0);
            ResetTitle(ud);
            FunctionSet.Instance.equip.OnRejectUnitEquip(ud);
            ud.levelData.rank = ud.unitDatas.rank;
            ud.GetStatusRefresh(ud.dominion);

        }

        // employData.selectUnit を再雇用する
        public void OnRejectUnitCreate()
        {
            CDebug.Logx(CDEnum.UNIT, "再雇用", new object[0]);
            OnRejectUnitProcCreate(employData.selectUnit);
            UpdateEmployData();
        }

        // 再雇用のチェック用
        public UnitData OnRejectUnitCreate(UnitData ud)
        {
            CDebug.Logx(CDEnum.UNIT, "再雇用チェック= " + ud.unique, new object[0]);
            UnitData unitData = new UnitData(ud);
            OnCreateUnitProc(unitData);
            return unitData;
        }

        /// <summary>
        /// Re-employs in place by rejecting and creating the same unit, while keeping its division,
        /// slot, leadership and equipment.
        /// </summary>
        public void OnRejectUnitProcCreate(UnitData ud)
        {
            // Placement and leadership are read before OnRejectUnitProc, which removes the unit
            // from its division.
            int location = ud.location;
            int division = ud.division;
            int leader = -1;
            // The unit counts as leader when its location equals the division's leader value.
            // Division -1 skips the lookup.
            if (division != -1 && location == UserDataSet.Save.divisions.player[division].leader)
            {
                leader = location;
            }
            var equips = new ItemData[DataSetDef.UNITDATA_EQUIPS];
            for (int i = 0; i < DataSetDef.UNITDATA_EQUIPS; i++)
            {
                // Find runs at once inside each iteration, so the captured i is the current slot.
                // Equipment that is not in the save stays null and is not re-equipped.
                equips[i] = UserDataSet.Save.itemData.Find((ItemData a) => a.index == ud.equips[i].index);
            }
            OnRejectUnitProc(ud);
            OnCreateUnitProc(ud);
            // Each remembered item goes back into the slot it came from, because the reject step
            // unequips the unit.
            for (int j = 0; j < DataSetDef.UNITDATA_EQUIPS; j++)
            {
                if (equips[j] != null)
                {
                    FunctionSet.Instance.equip.OnDropEquip(j, ud, equips[j]);
                }
            }
            // The division is restored only when both location and division were set. Leadership
            // is written back afterwards.
            if (location != -1 && division != -1)
            {
                FunctionSet.Instance.division.SetUnitDivision(ud.index, division, location);
                if (leader != -1)
                {
                    _user.divisions.player[division].leader = leader;
                }
            }
            // Refreshes after re-equipping so equipment counts in the status.
            ud.GetStatusRefresh(ud.dominion);
        }
        public void UpdateEmployDataCost()
        {
            employData.cost = GetCost(employData.selectUnit);
        }

        // employData.selectUnit
        public void UpdateEmployData()
        {
            UpdateEmployDataProc(employData.selectUnit);
        }

        /// <summary>
        /// Cost must come before status. GetCost sets employData.rank through EmployCost when pay
        /// is not -1, and SetEmployStatus reads that rank before calling EmployCost itself.
        /// </summary>
        private void UpdateEmployDataProc(UnitData ud)
        {
            employData.cost = GetCost(ud);
            employData.status = SetEmployStatus(ud);
        }

        /// <summary>
        /// Previews the created unit's stats through the check form of OnCreateUnit. A null unit
        /// gives an empty status.
        /// </summary>
        private EmployData.EmployStatus SetEmployStatus(UnitData ud)
        {
            EmployData.EmployStatus employStatus = new EmployData.EmployStatus();
            if (ud != null)
            {
                UnitData unitData = OnCreateUnit(ud);
                if (unitData != null)
                {
                    employStatus.divine = unitData.divine.ToArray();
                    employStatus.rank = employData.rank;
                    employStatus.pow = unitData.POW;
                    employStatus.def = unitData.DEF;
                    employStatus.spd = unitData.SPD;
                    employStatus.wis = unitData.WIS;
                    employStatus.special = unitData.special;
                    employStatus.cost = EmployCost();
                }
            }
            return employStatus;
        }

        // 母のエラーチェック
        public bool ErrorCheckParentMother()
        {
            // True when a unit and a heroine are selected and the unit's parent differs from the
            // heroine's mother.
            return employData.selectUnit != null & employData.heroineData != null && employData.selectUnit.parent != employData.heroineData.mother;
        }
        public bool ErrorCheckParent()
        {
            // Requires a selected unit with release 0, meaning available but not employed. The
            // overload below accepts any release value n.
            return employData.selectUnit != null && employData.selectUnit.release == 0;
        }

        public bool ErrorCheckParent(int n)
        {
            return employData.selectUnit != null && employData.selectUnit.release == n;
        }

        /// <summary>
        /// True when ErrorCheck returns the empty string.
        /// </summary>
        public bool ErrorPreCheck(int n)
        {
            return ErrorCheck(n).IsEmpty();
        }

        /// <summary>
        /// Passing the unit's own release makes the release test pass, so only the cost tests can
        /// fail. selectUnit must be non-null because its release is read first.
        /// </summary>
        public string ErrorCheckRelease()
        {
            return ErrorCheck(employData.selectUnit.release);
        }

        // 雇用時に何らかのエラーがあるかをチェック
        public string ErrorCheck(int n = 0)
        {
            // Tests run in a fixed order and the first failure decides the error key: release
            // state, unopened medals, E17-01 stock against addmedal, resource 2 against medal
            // debt, then resources 0–3 against the totals. The key is turned into text through
            // TextResource, and an empty string means no error.
            string errData = "";
            // Totals come from employData.cost, so UpdateEmployData or UpdateEmployDataCost must
            // have run for the current unit.
            int[] array = employData.cost.GetTotal();
            if (!ErrorCheckParent(n))
            {
                errData = "error001";
            }
            else if (employData.cost.submedal > 0)
            {
                errData = "error003";
            }
            else if (UserDataSet.Save.itemData.Find((ItemData a) => a.id == "E17-01").max < employData.cost.addmedal)
            {
                errData = "error003";
            }
            else if (UserDataSet.Save.forceData.resource[2].now < employData.cost.addcost)
            {
                errData = "error004";
            }
            else if (UserDataSet.Save.forceData.resource[0].now < array[0])
            {
                errData = "error005";
            }
            else if (UserDataSet.Save.forceData.resource[1].now < array[1])
            {
                errData = "error005";
            }
            else if (UserDataSet.Save.forceData.resource[2].now < array[2])
            {
                errData = "error005";
            }
            else if (UserDataSet.Save.forceData.resource[3].now < array[3])
            {
                errData = "error005";
            }
            if (!string.IsNullOrEmpty(errData))
            {
                return TextResource.Get("scene_employ", errData, false);
            }
            return "";
        }

        // ヒロインのスポーンのポイントを担うlpを入れる
        public void SetPointNow(int lp)
        {
            // Sets pointNow to lp for every heroine returned by GetHeroine(false), whether its
            // spawns are open or not.
            HeroineData[] heroine = UserDataSet.Save.heroineData.GetHeroine(false);
            foreach (var item in heroine)
            {
                item.spawns.pointNow = lp;
            }
        }

        // ターン毎のlp回復か消費を入れる
        public void TurnPointNowAdd(int lp)
        {
            HeroineData[] heroine = UserDataSet.Save.heroineData.GetHeroine(false);
            foreach (var item in heroine)
            {
                // Only heroines with open spawns get the per-turn change.
                if(item.spawns.open == true)
                    item.spawns.TurnPointNowAdd(lp);
            }
        }

        // ユニットの雇用時に使うmt等を更新
        public void CreatePayed()
        {
            // Deducts the bill from employData.cost from the save, so GetCost must have run for
            // the current selection.
            int i;
            for (i = 0; i < employData.cost.medals.Count; i++)
            {
                ItemData medal = UserDataSet.Save.itemData.Find((ItemData a) => a.id == employData.cost.medals[i].id);
                // Each medal stock is cut by its pay and held at zero. Example: max 3 and pay 5
                // leave 0.
                medal.max = ((medal.max < employData.cost.medals[i].pay) ? 0 : (medal.max - employData.cost.medals[i].pay));
            }
            // E17-01 is reduced without holding at zero. ErrorCheck's E17-01 test keeps it
            // non-negative when it is run first.
            UserDataSet.Save.itemData.Find((ItemData a) => a.id == "E17-01").max -= employData.cost.addmedal;
            int[] array = employData.cost.GetTotal();
            // Resources 0–3 are reduced by the totals without holding at zero, matching the four
            // resource tests in ErrorCheck.
            for (i = 0; i < 4; i++)
            {
                UserDataSet.Save.forceData.resource[i].now -= array[i];
            }
            // The heroine's lp and spawn count change only when a heroine is attached to the
            // employ.
            if (employData.IsheroineData)
            {
                employData.heroineData.spawns.pointNow -= employData.cost.addlp;
            }
            if (employData.IsheroineData)
            {
                employData.heroineData.spawns.count++;
            }
            // The unit takes the rank EmployCost last stored, which excludes its +5.
            employData.selectUnit.levelData.rank = employData.rank;
        }

        public void UpdataEmployParent()
        {
            UpdataEmployParent(0, new string[]
            {
            "m0006",
            "m0021",
            "m0056",
            "m0176",
            "m0284",
            "m0354",
            "m0365",
            "m0014",
            "m0067",
            "m0036",
            "m0013",
            "m0000",
            "m0043",
            "m0044",
            "m0028",
            "m0037"
            });
        }
        
        /// <summary>
        /// A listed unit changes only when it is unlocked (release &gt; -1), never employed (employ
        /// 0) and without a parent. Ids not found are skipped, and repeat calls leave
        /// already-parented units unchanged.
        /// </summary>
        private void UpdataEmployParent(int parent, params string[] upid)
        {
            for (int i = 0; i < upid.Length; i++)
            {
                UnitData unitData = UserDataSet.Save.unitData.player.Find((UnitData a) => a.id == upid[i]);
                if (unitData != null && unitData.release > -1 && unitData.employ == 0 && unitData.parent == DataSetDef.NONINDEX)
                {
                    unitData.employ = 1;
                    unitData.parent = parent;
                }
            }
        }

    }
}
