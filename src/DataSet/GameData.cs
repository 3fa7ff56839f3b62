using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>Game modes (gameData.gameMode); none is also the "no mother" parent index of enemy units.</summary>
    public static class MPN
    {
        public const int none = DataSetDef.NONINDEX;
        public const int tutorial = 1;
    }

    /// <summary>
    /// The campaign state: chapter, route and alignment, difficulty, the mission in progress with its
    /// map-turn count, the calendar, the battle being fought and the results gathered for the
    /// mission's final result screen.
    /// </summary>
    [DataContract]
    public class GameData : DataSetBase
    {
        [DataMember] public int chapter;
        [DataMember] public int route;
        [DataMember] public int law;
        [DataMember] public int chaos;
        /// <summary>Number of times the game has been cleared.</summary>
        [DataMember] public int clear;
        [DataMember] public int difficulty;
        /// <summary>Berserk level.</summary>
        [DataMember] public int difficulty2;
        [DataMember] public int gameMode;
        /// <summary>Campaign progress shown as tens and units on the mission screen.</summary>
        [DataMember] public int progress;
        [DataMember] public string storyLog;

        /// <summary>Action points; a mission adds its (usually negative) moved value.</summary>
        [DataMember] public int moved;
        /// <summary>Map turns played over the campaign.</summary>
        [DataMember] public int turn;
        /// <summary>Map turns of the mission in progress.</summary>
        [DataMember] public int missions;
        /// <summary>The ident of the mission in progress.</summary>
        [DataMember] public string mission;
        [DataMember] public MissionDataSet missionData;

        [DataMember] public WeekTime weekTime;
        [DataMember] public BattleData battleData;
        /// <summary>Rounds of the current battle, and rounds left (battleCount counts down to 1).</summary>
        [DataMember] public int battleRound;
        [DataMember] public int battleCount;
        /// <summary>Battles fought in the current map turn.</summary>
        [DataMember] public int countBattle;

        /// <summary>The battle was started from the battle selector (debug), not from the map.</summary>
        [DataMember] public bool selecter;
        /// <summary>The battle scene was started on its own (test start).</summary>
        [DataMember] public bool directStarter;
        /// <summary>No divine tactics in battle.</summary>
        [DataMember] public bool atheist;
        [DataMember] public bool eventBattle;

        /// <summary>Battle scripts already seen, by script id.</summary>
        [DataMember] public ScriptFlags scripts;

        /// <summary>[0] enemy divisions wiped out, [1] battles won, [2] battles lost or left, [3] map turns of the mission.</summary>
        [DataMember] public List<int> missionBattleDatas;
        /// <summary>Pairs of (first enemy division, result code), one pair per battle.</summary>
        [DataMember] public List<int> resultBattle;
        /// <summary>Rewards paid in resources 0-3, damage dealt, damage taken.</summary>
        [DataMember] public List<int> finalRewardList;
        [DataMember] public List<string> finalItemList;
        [DataMember] public List<string> finalViewList;

        public GameData()
        {
            chapter = 1;
            difficulty = 1;
            gameMode = MPN.none;
            storyLog = NULL;
            mission = NULL;
            missionData = new MissionDataSet();
            weekTime = new WeekTime();
            battleData = new BattleData();
            scripts = new ScriptFlags();
            InitMissionBattleDatas();
        }

        /// <summary>The force data of the save.</summary>
        [IgnoreDataMember] public ForceData forceData => UserDataSet.Save.forceData;

        [IgnoreDataMember] public bool Day => weekTime.Day;

        /// <summary>{weekday, time}: the row and column of ExtraConstants.WEEK_RATE.</summary>
        [IgnoreDataMember] public double[] GetTime => new double[] { weekTime.week, weekTime.time };

        [IgnoreDataMember] public string GetWeekS => weekTime.GetWeekS;

        [IgnoreDataMember] public string GetTimeS => weekTime.GetTimeS;

        /// <summary>Clears the results gathered for a mission's final result screen.</summary>
        public void InitMissionBattleDatas()
        {
            missionBattleDatas = SetInitialize(4, 0);
            resultBattle = new List<int>();
            finalRewardList = SetInitialize(6, 0);
            finalItemList = new List<string>();
            finalViewList = new List<string>();
        }

        public void InitCountBattle()
        {
            countBattle = 0;
        }

        public void IncCountBattle()
        {
            countBattle++;
        }

        public void SetBattleCount()
        {
            battleCount = battleRound;
        }

        public void DecBattleCount()
        {
            battleCount--;
        }

        /// <summary>A finished mission advances the campaign progress by one.</summary>
        public void IncTurn()
        {
            progress++;
        }

        /// <summary>Flags by script id; an id never set reads false.</summary>
        public class ScriptFlags : Dictionary<int, bool>
        {
            public new bool this[int id]
            {
                get { return TryGetValue(id, out bool seen) && seen; }
                set { base[id] = value; }
            }
        }
    }

    /// <summary>
    /// The calendar: six weekdays named after the attributes (火 水 風 土 光 闇, so the weekday is
    /// also an attribute 0-5) and two times of day (昼 0, 夜 1). A map turn is half a day.
    /// </summary>
    [DataContract]
    public class WeekTime : DataSetBase
    {
        /// <summary>Bonus, in percent, for each of a unit's divines that matches the weekday.</summary>
        private const int WEEK_DIVINE_BONUS = 10;

        [DataMember] public int week;
        [DataMember] public int time;

        [IgnoreDataMember] public bool Day => time == 0;

        [IgnoreDataMember] public string GetWeekS => ((ENUM_EFFECT_ATTRIBUTE)week).ToString();

        [IgnoreDataMember] public string GetTimeS => time >= 0 && time < STR_TIME.Count ? STR_TIME[time] : time.ToString();

        /// <summary>Day to night, then night to the next weekday's day.</summary>
        public void IncTime()
        {
            time++;
            if (time >= STR_TIME.Count)
            {
                time = 0;
                week = (week + 1) % Enum.GetValues(typeof(ENUM_EFFECT_ATTRIBUTE)).Length;
            }
        }

        /// <summary>A unit's weekday factor in percent: 100, plus the bonus for each divine equal to the weekday.</summary>
        public int GetWeekCoef(List<int> divine)
        {
            int coef = RATE100;
            if (divine != null)
            {
                foreach (int d in divine)
                {
                    if (d == week)
                        coef += WEEK_DIVINE_BONUS;
                }
            }
            return coef;
        }
    }

    /// <summary>
    /// The battle to fight or just fought: the divisions of each side (indexes into the division
    /// lists, -1 empty, three slots), the field (index into the geograph table), who attacks
    /// (0 player, 1 enemy), main battle (mode true) or encounter, the base name and the result
    /// (negative: the player won; see BattleCalc.CheckResult).
    /// </summary>
    [DataContract]
    public class BattleData : DataSetBase
    {
        [DataMember] public List<int> player;
        [DataMember] public List<int> enemy;
        [DataMember] public int battleField;
        [DataMember] public int attacker;
        [DataMember] public bool mode;
        [DataMember] public string baseName;
        [DataMember] public int result;

        public BattleData()
        {
            player = SetInitialize(BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE, NONINDEX);
            enemy = SetInitialize(BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE, NONINDEX);
            battleField = NONINDEX;
            baseName = NULL;
        }
    }
}
