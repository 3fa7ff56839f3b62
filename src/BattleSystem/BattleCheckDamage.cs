/*
 * Sets up a one-unit player division and a one-unit enemy division in the save data, then runs one
 * skill step of the battle calculator to test damage. CreateDivisionData sets the player unit's
 * level and HP percentage, or builds the enemy side from a player unit's id. CheckDamageCalc
 * orders initiative, keeps only side 0 entries and runs the first one. It returns the damage on
 * the first enemy unit and a flag for the player's critical bonus.
 */
using BattleSystem;
using CoreSystem;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
    public class BattleCheckDamage : MonoBehaviour
    {
        [SerializeField] public BattleCalc calc = null;
        [SerializeField] public BattleExec exec = null;

        /// <summary>
        /// Kept across calls and passed by reference to SkillBattleUnitProc; it holds two entries.
        /// </summary>
        List<DataSet.DivisionData> backDiv = DataSetDef.SetInitialize<DataSet.DivisionData>(2);

        public List<int> CheckDamageCalc()
        {
            // If calc is null, both entries stay as SetInitialize built them from -1.
            List<int> retList = DataSetDef.SetInitialize<int>(2,-1);
            bool executed = false;
            if (!calc.IsNull())
            {
                calc.GetInitiative();
                RemoveInitiativeEnemy();
                calc.currentInitiative++;
                // Runs the first remaining entry; if no side 0 entry is left, indexing [0] throws
                // ArgumentOutOfRangeException.
                calc.SkillBattleUnitProc(calc.initiativeList[0], ref backDiv, ref executed, false);

                retList[0] = calc.BTL_Enemy[0].unit[0].work.BattleDamages;
                // Gives 1 when the player's first unit has any criticalDamageUP above zero,
                // otherwise 0.
                retList[1] = (calc.BTL_Player[0].unit[0].work.criticalDamageUP > 0)?1:0;
            }

            return retList;
        }
        void RemoveInitiativeEnemy()
        {
            // Drops every entry whose side is not 0, so only player-side units remain in the
            // order.
            calc.initiativeList.RemoveAll(x => x.side != 0);
        }


        public void CreateDivisionData(int pIndex, int plvl, int pHPPer,int eIndex,int elvl,int eHPPer)
        {
            CreateDivisionData(0, pIndex, plvl, pHPPer);
            CreateDivisionData(1, eIndex, elvl, eHPPer);
        }
        void SetUnitData(int dom, int unitIndex, int lvl, int hpPer)
        {
            List<DataSet.UnitData> tgtUnit = (dom == 0) ? UserDataSet.Save.unitData.player : UserDataSet.Save.unitData.enemy;
            // An index at or below NONINDEX or past the end of the list leaves every unit
            // unchanged.
            if (unitIndex > DataSetDef.NONINDEX && unitIndex < tgtUnit.Count)
            {
                DataSet.UnitData unitData = tgtUnit[unitIndex];
                // Growth is set to the top rank before lvl is applied through SetExp. CalcStatus
                // runs last, so the derived stats see both the level and the HP percentage.
                unitData.levelData.SetGrowthExp(DataSetDef.MAX_LEVELDATA_RANK);
                unitData.levelData.SetExp(lvl);

                unitData.hp.SetMaxPer((float)hpPer);
                unitData.CalcStatus();
                unitData.EnemyDivision = (dom == 0) ? false : true;
            }
        }
        public void CreateDivisionData(int dom, int unitIndex, int lvl, int hpPer)
        {
            // Only the allied unit is adjusted here; the enemy unit is built by CreateEnemyUnits
            // below and gets its HP percentage after it.
            if (dom == 0)
            {
                SetUnitData(dom, unitIndex, lvl, hpPer);
            }


            DataSet.DivisionData dd = new DataSet.DivisionData();
            List<string> iname = new List<string> { "ダメージテスト自軍", "ダメージテスト敵軍" };
            dd.divs[0] = unitIndex;
            dd.force = 0;
            dd.leader = 0;
            dd.index = 0;


            if (dom == 0)
            {
                dd.dominion = 0;
                dd.unique = iname[0];
                // Clear followed by Add leaves exactly one player division.
                UserDataSet.Save.divisions.player.Clear();
                UserDataSet.Save.divisions.player.Add(dd);
            }
            else
            {
                dd.dominion = 1;
                dd.unique = iname[1];
                UserDataSet.enemyDivisions = new DataSet.LDDivisionDataSet();
                UserDataSet.enemyDivisions.Add(new DataSet.DivisionDataSet());
                // The enemy's first slot reuses the id of the player roster unit at unitIndex,
                // with the requested level.
                UserDataSet.enemyDivisions[0].divs[0].id = UserDataSet.Save.unitData.GetPlayer(unitIndex).id;
                UserDataSet.enemyDivisions[0].divs[0].level = lvl;
                UserDataSet.Save.divisions.enemy.Clear();
                UserDataSet.Save.divisions.enemy.Add(dd);
                UserDataSet.Save.divisions.CreateEnemyUnits(dd, 0);
                // HP is set after CreateEnemyUnits, on the enemy unit at dd.divs[0].
                UserDataSet.Save.unitData.enemy[dd.divs[0]].hp.SetMaxPer(hpPer);
            }
        }


        // Start is called before the first frame update
        void Start()
        {
        }
    }
}
