// The game's own DataSet.DataSetDef (missing from the first commit): the data model's constants, name lists, enums and list helpers.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// Shared definitions of the data model. DataSetBase derives from this class so that its
    /// subclasses (UnitData, DivisionData, BattleSkillWork, ...) use the members unqualified; other
    /// code writes DataSetDef.X. It is a DataContract with no data members because the saved
    /// classes derive from it and DataContractSerializer requires every base to be a contract.
    /// </summary>
    [DataContract]
    public class DataSetDef
    {
        #region Indexes and common values

        /// <summary>The empty-slot marker for indexes.</summary>
        public const int NONINDEX = -1;
        public const int MININDEX = 0;
        public const int MAXINDEX = 9999;
        /// <summary>The empty string marker; blank CSV strings and unset ids compare equal to it.</summary>
        public const string NULL = "";
        public const int ZERO = 0;
        public const int RATE100 = 100;
        public const int RATE1000 = 1000;
        /// <summary>The player's dominion; every other dominion is an enemy.</summary>
        public const int PLYER_DOMINION = 0;

        #endregion

        #region Unit master data (UnitDataSet): slot counts fixed by the CSV columns

        public const int UNITDATASET_DIVINE = 2;
        public const int UNITDATASET_SKILLBASE = 8;
        public const int UNITDATASET_LEADER = 2;
        public const int UNITDATASET_ADMINISTRATION = 1;
        public const int UNITDATASET_MOVEMENT = 1;
        public const int UNITDATASET_ASSIST = 1;
        public const int UNITDATASET_TACTICS = 5;
        public const int UNITDATASET_EQUIPID = 3;
        public const int UNITDATASET_ATTACK = 5;
        public const int UNITDATASET_SCRIPT = 5;
        public const int UNITDATASET_WINCOMM = 3;
        public const int UNITDATASET_EFFECTS = 2;
        public const int UNITDATASET_IMAGE1 = 6;
        public const int UNITDATASET_OFFSET = 2;

        public const int MIN_UNITDATASET_MOTHER = 0;
        public const int MAX_UNITDATASET_MOTHER = 9;
        public const int MIN_UNITDATASET_RANK = 0;
        public const int MAX_UNITDATASET_RANK = 99;
        /// <summary>-1: no policy (a division reads NONINDEX when it has no leader).</summary>
        public const int MIN_UNITDATASET_POLICY = -1;
        /// <summary>-1: no alignment (GetLeaderAlignmentBonusRate treats -1 as none).</summary>
        public const int MIN_UNITDATASET_ALIGNMENT = -1;
        public const int MIN_UNITDATASET_COST = 1;
        public const int MIN_UNITDATASET_EFFECTTYPE = 0;
        public const int MIN_UNITDATASET_EQUIPSLOT = 0;
        public const int MIN_UNITDATASET_SIZE = 0;
        public const int MIN_UNITDATASET_POLICYBONUS = 0;
        public const int MAX_UNITDATASET_POLICYBONUS = 20;
        public const int RATE_UNITDATASET_ALIGNMENTBONUS = 10;
        public const int MIN_JOB = 0;
        public const int MIN_PAY = 0;
        /// <summary>Divine slots hold 0..5 (pairs 0/1, 2/3, 4/5, see STR_DIVINE); -1 is none.</summary>
        public const int MIN_DIVINE = -1;
        public const int MAX_DIVINE = 5;
        public const int NON_DIVINE = -1;

        /// <summary>Rank labels, lowest first; a rank value at or above LIST_UNITDATASET_RANK[i] reads as label i.</summary>
        public static readonly List<string> STR_UNITDATASET_RANK = new List<string> { "E", "D", "C", "B", "A", "S", "SS", "SSS", "EX" };
        /// <summary>Rank thresholds, one per STR_UNITDATASET_RANK label, ascending.</summary>
        public static readonly List<int> LIST_UNITDATASET_RANK = new List<int> { 0, 10, 20, 30, 40, 50, 60, 70, 80 };
        /// <summary>
        /// Growth labels of the CSV growth column. LevelData looks a growth label up in
        /// STR_UNITDATASET_RANK, so both lists hold the same labels.
        /// </summary>
        public static readonly List<string> STR_UNITDATASET_GROWTHLEVEL = new List<string>(STR_UNITDATASET_RANK);
        /// <summary>Level cap for each growth label (same order).</summary>
        public static readonly List<int> LIST_UNITDATASET_GROWTHLEVEL = new List<int> { 20, 30, 40, 50, 60, 70, 80, 90, 99 };
        /// <summary>Unit types; UnitListFilterHandler labels its 13 type buttons from them.</summary>
        public static readonly List<string> STR_UNITDATASET_TYPE = new List<string>
        {
            "剣士", "槍兵", "弓兵", "魔術師", "重装兵", "斧兵", "騎兵", "飛兵", "僧兵", "忍者", "竜", "獣", "機兵",
        };
        /// <summary>[0] is the named-character category: such a unit always shows its dataset name and no rank.</summary>
        public static readonly List<string> STR_UNITDATASET_CATEGORY = new List<string> { "武将兵", "傭兵" };
        /// <summary>Leader policies in the order DivisionData.GetLeaderPolicyBonus switches on (0 進撃 ... 3 乱戦).</summary>
        public static readonly List<string> STR_UNITDATASET_POLICY = new List<string> { "進撃", "防備", "計略", "乱戦" };
        public static readonly List<int> LIST_UNITDATASET_POLICY_BONUS = new List<int> { 10, 10, 5, 5 };
        public static readonly List<string> STR_UNITDATASET_ALIGNMENT = new List<string> { "秩序", "中立", "混沌" };

        /// <summary>
        /// Tribes. Index 6 (星) is the one the N-series skip, 19 (夜) is the night tribe (NIGHT,
        /// STR_TIME[1]); the order is the special-attack order of BattleCalc.ConvertSpecialID2number.
        /// </summary>
        public static readonly List<string> STR_TRIBE = new List<string>
        {
            "男", "女", "人", "魔", "神", "獣", "星", "樹", "海", "器", "竜",
            "死", "蟲", "炎", "雷", "氷", "毒", "飛", "騎", "夜", "超",
        };
        /// <summary>Specials: the tribes plus 全 at index 21, which applies to every tribe.</summary>
        public static readonly List<string> STR_SPECIAL = new List<string>(STR_TRIBE) { "全" };
        /// <summary>The status names in ENUM_STATUS order.</summary>
        public static readonly List<string> STR_STATUS = new List<string> { "攻撃", "防御", "速度", "知力" };
        /// <summary>The six divinities; 0/1, 2/3 and 4/5 are pairs (BattleCalc.GetAilmentDivine).</summary>
        public static readonly List<string> STR_DIVINE = new List<string> { "日", "月", "火", "水", "木", "金" };
        /// <summary>Day and night, indexed by weekTime.time; [1] is also the night tribe tag.</summary>
        public static readonly List<string> STR_TIME = new List<string> { "昼", "夜" };

        #endregion

        #region Unit save data (UnitData, LevelData)

        public const int UNITDATA_DIVINE = 2;
        public const int UNITDATA_EQUIPS = 3;
        /// <summary>Two attachment skills per equipment slot (ITEMDATASET_ATTACH).</summary>
        public const int UNITDATA_SKILLITEM = UNITDATA_EQUIPS * ITEMDATASET_ATTACH;
        public const int UNITDATA_TITLES = 2;
        /// <summary>One title skill per title slot.</summary>
        public const int UNITDATA_SKILLTITLE = UNITDATA_TITLES;

        public const int INIT_ABILITYDATA_POW = 1;
        public const int INIT_ABILITYDATA_DEF = 1;
        public const int INIT_ABILITYDATA_SPD = 1;
        public const int INIT_ABILITYDATA_WIS = 1;
        public const int MAX_ABILITYDATA_POW = 9999;
        public const int MAX_ABILITYDATA_DEF = 9999;
        public const int MAX_ABILITYDATA_SPD = 9999;
        public const int MAX_ABILITYDATA_WIS = 9999;
        public const int MIN_HP = 1;
        public const int MAX_HP = 99999;

        /// <summary>A mercenary at the minimum loyalty is dismissed (UnitData.ForcedReject).</summary>
        public const int MIN_UNITDATA_LOYALTY = 0;
        public const int MAX_UNITDATA_LOYALTY = 100;
        public const int INIT_UNITDATA_LOYALTY = 25;
        public const int MIN_UNITDATA_VALOR = 0;
        public const int MAX_UNITDATA_VALOR = 99999;
        /// <summary>The neutral point of the valor bonus (valor - 25) / 2 / √cost, as SetUnitRankReset gives (valor = loyalty).</summary>
        public const int INIT_UNITDATA_VALOR = INIT_UNITDATA_LOYALTY;
        /// <summary>magnitude is a percent factor on the permanent status (SkillsControl.CalcStatusMagnitude: ×magnitude/100).</summary>
        public const int MIN_UNITDATA_MAGNITUDE = 0;
        public const int MAX_UNITDATA_MAGNITUDE = 200;
        public const int INIT_UNITDATA_MAGNITUDE = 100;
        public const int MIN_UNITDATA_ASSESS = 0;
        public const int MAX_UNITDATA_ASSESS = 99999;
        public const int MAX_UNITDATA_PARENT = MAXINDEX;
        /// <summary>standby: -1 none, 0 and 1 on standby.</summary>
        public const int MIN_STANDBY = -1;
        public const int MAX_STANDBY = 1;
        /// <summary>release: -1 not released, 0, 1 released (in the roster), 2 dismissed.</summary>
        public const int MIN_RELEASE = -1;
        public const int MAX_RELEASE = 2;
        /// <summary>employ value of a unit never hired.</summary>
        public const int INIT_EMPLOY = 0;

        public const int MIN_LEVELDATA_LEVEL = 1;
        public const int MAX_LEVELDATA_LEVEL = 99;
        public const int MIN_LEVELDATA_RANK = 0;
        /// <summary>Also passed as a level to SetGrowthExp for enemies, so it equals the level cap.</summary>
        public const int MAX_LEVELDATA_RANK = 99;
        /// <summary>Growth label given to units in trial mode.</summary>
        public const string TRIAL_MAX_LEVELDATA_GROWTH = "C";

        /// <summary>Job advantage multipliers: 1.0 normally, 1.5 against the job one's own job beats.</summary>
        public const double NON_JOB_CORRECT = 1.0;
        public const double MAX_JOB_CORRECT = 1.5;
        /// <summary>Damage multiplier of the loyalty penalty (UnitData.BTL_GetLoyaltyDamage).</summary>
        public const double DAMAGE_LOYALTY = 0.8;

        /// <summary>Critical chance in percent: at least 5, at most 95 (99 with I014).</summary>
        public const int MIN_CRITICAL_EXPECTED = 5;
        public const int MAX_NORMAL_CRITICAL_EXPECTED = 95;
        public const int MAX_BOOST_CRITICAL_EXPECTED = 99;
        public const int INIT_CRITICAL_EXPECTED = MIN_CRITICAL_EXPECTED;

        #endregion

        #region Items

        /// <summary>Status skills of an item row (POW, DEF, SPD, WIS).</summary>
        public const int ITEMDATASET_STATUS = 4;
        /// <summary>An item may carry at most two attachments.</summary>
        public const int ITEMDATASET_ATTACH = 2;
        public const int MIN_ITEMDATASET_FLAGS = 0;
        public const int MAX_ITEMDATASET_FLAGS = 255;
        /// <summary>-1: an item never obtained (ItemDrop unlocks the rank on the first one).</summary>
        public const int MIN_ITEMDATASET_MAX = -1;
        public const int MAX_ITEMDATASET_MAX = 999;
        public const int MIN_ITEMDATASET_RARE = 0;
        public const int MAX_ITEMDATASET_RARE = ITEM_RARE_COUNT;
        public const int MIN_ITEMDATASET_PRICE = 0;
        public const int MAX_ITEMDATASET_PRICE = 999999;
        public const int MIN_ITEMDATASET_LIMIT = 0;

        /// <summary>Rarity ranks of ingots, foodstuffs and medallions (1..ITEM_RARE_COUNT).</summary>
        public const int ITEM_RARE_COUNT = 6;
        /// <summary>Highest item type a drop rolls: 0..13 equipment and tools, 14 ingot, 15 foodstuff.</summary>
        public const int ITEM_DROP_COUNT = 15;
        /// <summary>Item type names by equip type id (14 ingot, 15 foodstuff, 17 medallion).</summary>
        public static readonly List<string> STR_EQUIPTYPE_NAME = new List<string>
        {
            "剣", "槍", "弓", "杖", "盾", "斧", "鎧", "兜", "靴", "指輪", "首飾り", "書", "護符", "道具",
            "インゴット", "食材", "素材", "メダリオン",
        };
        /// <summary>Material rank for each drop-rate step (index = step, 1..10; index 0 unused).</summary>
        public static readonly List<int> DROP14 = new List<int> { 1, 1, 1, 2, 2, 3, 3, 4, 4, 5, 6 };
        public const int LIMIT_FOODSTUFF_RATE = ITEM_RARE_COUNT;
        public const int LIMIT_FOODSTUFF_RATE2 = ITEM_RARE_COUNT;
        /// <summary>Percent chance per rarity (index = rarity - 1).</summary>
        public static readonly List<int> REM_FOODSTUFF_RATE = new List<int> { 60, 50, 40, 30, 20, 10 };
        public static readonly List<int> REM_CRUSHMONEY_RATE = new List<int> { 60, 50, 40, 30, 20, 10 };
        /// <summary>Base percent per medallion rarity; -1 skips it (rarity 0 drops through its own roll).</summary>
        public static readonly List<int> REM_MEDALLION_LISTRATE = new List<int> { -1, 30, 20, 10, 5, 1 };
        public const int MIN_MEDALLION_RATE = 0;
        public const int MAX_MEDALLION_RATE = 10;
        /// <summary>Skill id whose holders find foodstuffs after a battle.</summary>
        public const string STR_SKILL_CRUSHFOOD = "R007";

        #endregion

        #region Divisions

        /// <summary>Six unit slots per division: front row 0..2, back row 3..5.</summary>
        public const int DIVISIONDATASET_DIVS = 6;
        public const int MIN_DIVISIONDATASET_FRONT = 0;
        public const int MAX_DIVISIONDATASET_FRONT = 2;
        public const int MIN_DIVISIONDATASET_BACK = 3;
        public const int MAX_DIVISIONDATASET_BACK = 5;
        public const int NON_DIVISIONDATASET_POSITION = -1;
        public const int DIVISIONDATASET_IMAGE1 = 2;
        public const int MIN_DIVISIONDATASET_REINFORCEMENTS = 0;
        /// <summary>0 POW, 1 DEF, 2 SPD, 3 WIS, 4 HP, 5 battle max HP.</summary>
        public const int DIVISIONDATA_STATUS = 6;
        public const int DIVISIONDATA_ASSISTUNIT = 1;
        public const int NON_DIVISIONDATA_LEADER = -1;
        public const int MAX_DIVISIONDATA_LEADER = DIVISIONDATASET_DIVS - 1;
        public const int MIN_DIVISIONDATA_REINFORCEMENTS = 0;
        public const int MAX_DIVISIONDATA_REINFORCEMENTS = 9;
        /// <summary>
        /// target keeps the AI mode in its low byte and the commanded division/slot (each with a
        /// 0x80 marker) in bits 16..23 and 8..15, so the range covers 24 bits.
        /// </summary>
        public const int MIN_DIVISIONDATA_TARGET = 0;
        public const int MAX_DIVISIONDATA_TARGET = 0xFFFFFF;
        public const int MIN_DIVISIONDATA_FORCE = 0;
        public const int MAX_DIVISIONDATA_FORCE = 999;
        /// <summary>Invasion progress in percent.</summary>
        public const int MIN_DIVISIONDATA_PROGRESS = 0;
        public const int MAX_DIVISIONDATA_PROGRESS = 100;
        public const int MIN_DIVISIONDATA_STRATEGY = 0;
        public const int MAX_DIVISIONDATA_STRATEGY = 9;
        public const int MIN_DIVISIONDATA_STATE = 0;
        public const int MAX_DIVISIONDATA_STATE = 9;
        public const int MIN_DIVISIONDATA_BARRIER = 0;
        public const int MAX_DIVISIONDATA_BARRIER = 99999;
        /// <summary>0 is the player, 1..9 the enemy dominions (STR_DOMINIONS_NAME).</summary>
        public const int MIN_DOMINION = 0;
        public const int MAX_DOMINION = 9;
        public static readonly List<string> STR_DOMINIONS_NAME = new List<string>
        {
            "王国軍", "帝国軍", "教国軍", "蛮族", "魔族", "竜族", "海賊", "盗賊団", "反乱軍", "謎の軍勢",
        };
        public const int FORCE_TURN_COST = 10;
        public const int FORCE_TURN_RECOVERY = 10;
        public const int RESTART_FORCE = 10;
        public const int DIVIDATA_ITEMS = 3;
        /// <summary>-1 picks a random item by mission rank; other values are item indexes.</summary>
        public const int MIN_DIVIDATA_ITEMS = NONINDEX;
        public const int MAX_DIVIDATA_ITEMS = MAXINDEX;
        public const int MIN_DIVIDATA_LEVEL = 1;
        public const int MAX_DIVIDATA_LEVEL = 99;

        #endregion

        #region Battle

        /// <summary>Battle divisions 0..2 are the player's, 3..5 the enemy's.</summary>
        public const int BATTLECALC_BATTLEDIVISION_COUNT = 6;
        public const int BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE = 3;
        public const int MIN_BATTLECALC_BATTLEDIVISION_PLAYER = 0;
        public const int MAX_BATTLECALC_BATTLEDIVISION_PLAYER = 2;
        public const int MIN_BATTLECALC_BATTLEDIVISION_ENEMY = 3;
        public const int MAX_BATTLECALC_BATTLEDIVISION_ENEMY = 5;
        /// <summary>Opening-damage coefficient (100 + half the stat gap) in percent.</summary>
        public const int MIN_COEFF_START = 50;
        public const int MAX_COEFF_START = 200;
        /// <summary>Recovery coefficient (99 + WIS) in percent.</summary>
        public const int MIN_COEFF_RECOVERY = 100;
        public const int MAX_COEFF_RECOVERY = 200;
        public const int MAX_CHECKTARGETSKILL = 5;
        public const int MAX_LIMITBATTLESKILL_I020 = 100;
        public const int MAX_SKILL_L050 = 200;
        /// <summary>One entry per status (STR_STATUS).</summary>
        public const int BATTLESKILLWORK_DIVTACTICSSTATUS = 4;
        public const int CHECK_BATTLESKILLWORK_CALCL03STATUS_MEMBER = 3;
        /// <summary>One slot per rarity rank (Skill_R004 power 1..ITEM_RARE_COUNT).</summary>
        public const int COUNT_BATTLESKILLWORK_R004 = ITEM_RARE_COUNT;
        /// <summary>Percent rolls that keep a frozen (H114) or stopped (H115) unit from acting.</summary>
        public const int RAND_BATTLESKILLWORK_H114 = 35;
        public const int RAND_BATTLESKILLWORK_H115 = 50;
        public const int SUB_H105 = 50;
        /// <summary>Ambush bonus by time of day (STR_TIME: day, night).</summary>
        public static readonly List<int> BONUS_BATTLESKILLWORK_Q001 = new List<int> { 0, 20 };
        public const double INIT_ENCMAG = 1.0;

        /// <summary>
        /// Bounds of the BattleSkillWork tables (A..Z, TCS and per-skill ones). Values are percents
        /// or counts; H016 is a level gap and may be negative.
        /// </summary>
        public const int MIN_BATTLESKILLWORK_A = 0;
        public const int MAX_BATTLESKILLWORK_A = 9999;
        public const int MIN_BATTLESKILLWORK_B = 0;
        public const int MAX_BATTLESKILLWORK_B = 9999;
        public const int MIN_BATTLESKILLWORK_C = 0;
        public const int MAX_BATTLESKILLWORK_C = 9999;
        public const int MIN_BATTLESKILLWORK_D = 0;
        public const int MAX_BATTLESKILLWORK_D = 9999;
        public const int MIN_BATTLESKILLWORK_D003 = 0;
        public const int MIN_BATTLESKILLWORK_D004 = 0;
        public const int MAX_BATTLESKILLWORK_D004 = 9999;
        public const int MIN_BATTLESKILLWORK_E = 0;
        public const int MAX_BATTLESKILLWORK_E = 9999;
        public const int MIN_BATTLESKILLWORK_ENABLETACTICSSKILL = 0;
        public const int MAX_BATTLESKILLWORK_ENABLETACTICSSKILL = 1;
        public const int MIN_BATTLESKILLWORK_F = 0;
        public const int MAX_BATTLESKILLWORK_F = 9999;
        public const int MIN_BATTLESKILLWORK_G = 0;
        public const int MAX_BATTLESKILLWORK_G = 100;
        public const int MIN_BATTLESKILLWORK_H = 0;
        public const int MAX_BATTLESKILLWORK_H = 9999;
        public const int MIN_BATTLESKILLWORK_H001 = 0;
        public const int MAX_BATTLESKILLWORK_H001 = 9999;
        public const int MIN_BATTLESKILLWORK_H003 = 0;
        public const int MAX_BATTLESKILLWORK_H003 = 9999;
        public const int MIN_BATTLESKILLWORK_H004 = 0;
        public const int MAX_BATTLESKILLWORK_H004 = 9999;
        public const int MIN_BATTLESKILLWORK_H005 = 0;
        public const int MAX_BATTLESKILLWORK_H005 = 9999;
        public const int MIN_BATTLESKILLWORK_H006 = 0;
        public const int MAX_BATTLESKILLWORK_H006 = 9999;
        public const int MIN_BATTLESKILLWORK_H007 = 0;
        public const int MAX_BATTLESKILLWORK_H007 = 9999;
        public const int MIN_BATTLESKILLWORK_H008 = 0;
        public const int MAX_BATTLESKILLWORK_H008 = 9999;
        public const int MIN_BATTLESKILLWORK_H013 = 0;
        public const int MAX_BATTLESKILLWORK_H013 = 9999;
        public const int MIN_BATTLESKILLWORK_H015 = 0;
        public const int MAX_BATTLESKILLWORK_H015 = 9999;
        public const int MIN_BATTLESKILLWORK_H016 = -20;
        public const int MAX_BATTLESKILLWORK_H016 = 20;
        public const int MIN_BATTLESKILLWORK_H050 = 0;
        public const int MAX_BATTLESKILLWORK_H050 = 9999;
        public const int MIN_BATTLESKILLWORK_H051 = 0;
        public const int MAX_BATTLESKILLWORK_H051 = 9999;
        public const int MIN_BATTLESKILLWORK_H052 = 0;
        public const int MAX_BATTLESKILLWORK_H052 = 9999;
        public const int MIN_BATTLESKILLWORK_I = 0;
        public const int MAX_BATTLESKILLWORK_I = 9999;
        public const int MIN_BATTLESKILLWORK_I005 = 0;
        public const int MAX_BATTLESKILLWORK_I005 = 9999;
        public const int MIN_BATTLESKILLWORK_I010 = 0;
        public const int MAX_BATTLESKILLWORK_I010 = 9999;
        public const int MIN_BATTLESKILLWORK_I011 = 0;
        public const int MAX_BATTLESKILLWORK_I011 = 9999;
        public const int MIN_BATTLESKILLWORK_I012 = 0;
        public const int MAX_BATTLESKILLWORK_I012 = 9999;
        public const int MIN_BATTLESKILLWORK_I013 = 0;
        public const int MAX_BATTLESKILLWORK_I013 = 9999;
        public const int MIN_BATTLESKILLWORK_I014 = 0;
        public const int MAX_BATTLESKILLWORK_I014 = 9999;
        public const int MIN_BATTLESKILLWORK_I015 = 0;
        public const int MAX_BATTLESKILLWORK_I015 = 9999;
        public const int MIN_BATTLESKILLWORK_I016 = 0;
        public const int MAX_BATTLESKILLWORK_I016 = 100;
        public const int MIN_BATTLESKILLWORK_I017 = 0;
        public const int MAX_BATTLESKILLWORK_I017 = 9999;
        public const int MIN_BATTLESKILLWORK_I018 = 0;
        public const int MAX_BATTLESKILLWORK_I018 = 100;
        public const int MIN_BATTLESKILLWORK_I019 = 0;
        public const int MAX_BATTLESKILLWORK_I019 = 9999;
        public const int MIN_BATTLESKILLWORK_I020 = 0;
        public const int MAX_BATTLESKILLWORK_I020 = 9999;
        public const int MIN_BATTLESKILLWORK_I021 = 0;
        public const int MAX_BATTLESKILLWORK_I021 = 9999;
        public const int MIN_BATTLESKILLWORK_I022 = 0;
        public const int MAX_BATTLESKILLWORK_I022 = 9999;
        public const int MIN_BATTLESKILLWORK_I023 = 0;
        public const int MAX_BATTLESKILLWORK_I023 = 9999;
        public const int MIN_BATTLESKILLWORK_I024 = 0;
        public const int MAX_BATTLESKILLWORK_I024 = 9999;
        public const int MIN_BATTLESKILLWORK_I025 = 0;
        public const int MAX_BATTLESKILLWORK_I025 = 9999;
        public const int MIN_BATTLESKILLWORK_I026 = 0;
        public const int MAX_BATTLESKILLWORK_I026 = 9999;
        public const int MIN_BATTLESKILLWORK_I027 = 0;
        public const int MAX_BATTLESKILLWORK_I027 = 9999;
        public const int MIN_BATTLESKILLWORK_I028 = 0;
        public const int MAX_BATTLESKILLWORK_I028 = 9999;
        public const int MIN_BATTLESKILLWORK_I029 = 0;
        public const int MAX_BATTLESKILLWORK_I029 = 9999;
        public const int MIN_BATTLESKILLWORK_I032 = 0;
        public const int MIN_BATTLESKILLWORK_J = 0;
        public const int MAX_BATTLESKILLWORK_J = 9999;
        public const int MIN_BATTLESKILLWORK_J010 = 0;
        public const int MAX_BATTLESKILLWORK_J010 = 9999;
        public const int MIN_BATTLESKILLWORK_J011 = 0;
        public const int MAX_BATTLESKILLWORK_J011 = 9999;
        public const int MIN_BATTLESKILLWORK_J012 = 0;
        public const int MAX_BATTLESKILLWORK_J012 = 9999;
        public const int MIN_BATTLESKILLWORK_J013 = 0;
        public const int MAX_BATTLESKILLWORK_J013 = 9999;
        public const int MIN_BATTLESKILLWORK_J014 = 0;
        public const int MAX_BATTLESKILLWORK_J014 = 9999;
        public const int MIN_BATTLESKILLWORK_J015 = 0;
        public const int MAX_BATTLESKILLWORK_J015 = 9999;
        public const int MIN_BATTLESKILLWORK_J016 = 0;
        public const int MAX_BATTLESKILLWORK_J016 = 9999;
        public const int MIN_BATTLESKILLWORK_J017 = 0;
        public const int MAX_BATTLESKILLWORK_J017 = 9999;
        public const int MIN_BATTLESKILLWORK_J019 = 0;
        public const int MAX_BATTLESKILLWORK_J019 = 9999;
        public const int MIN_BATTLESKILLWORK_J020 = 0;
        public const int MAX_BATTLESKILLWORK_J020 = 9999;
        public const int MIN_BATTLESKILLWORK_J021 = 0;
        public const int MAX_BATTLESKILLWORK_J021 = 9999;
        public const int MIN_BATTLESKILLWORK_J022 = 0;
        public const int MAX_BATTLESKILLWORK_J022 = 9999;
        public const int MIN_BATTLESKILLWORK_J023 = 0;
        public const int MAX_BATTLESKILLWORK_J023 = 9999;
        public const int MIN_BATTLESKILLWORK_J024 = 0;
        public const int MAX_BATTLESKILLWORK_J024 = 9999;
        public const int MIN_BATTLESKILLWORK_J025 = 0;
        public const int MAX_BATTLESKILLWORK_J025 = 9999;
        public const int MIN_BATTLESKILLWORK_J026 = 0;
        public const int MAX_BATTLESKILLWORK_J026 = 9999;
        public const int MIN_BATTLESKILLWORK_J027 = 0;
        public const int MAX_BATTLESKILLWORK_J027 = 9999;
        public const int MIN_BATTLESKILLWORK_J028 = 0;
        public const int MAX_BATTLESKILLWORK_J028 = 9999;
        public const int MIN_BATTLESKILLWORK_J029 = 0;
        public const int MAX_BATTLESKILLWORK_J029 = 9999;
        public const int MIN_BATTLESKILLWORK_J030 = 0;
        public const int MAX_BATTLESKILLWORK_J030 = 9999;
        public const int MIN_BATTLESKILLWORK_J031 = 0;
        public const int MAX_BATTLESKILLWORK_J031 = 9999;
        public const int MIN_BATTLESKILLWORK_J032 = 0;
        public const int MAX_BATTLESKILLWORK_J032 = 9999;
        public const int MIN_BATTLESKILLWORK_J034 = 0;
        public const int MAX_BATTLESKILLWORK_J034 = 9999;
        public const int MIN_BATTLESKILLWORK_J040 = 0;
        public const int MAX_BATTLESKILLWORK_J040 = 9999;
        public const int MIN_BATTLESKILLWORK_K = 0;
        public const int MAX_BATTLESKILLWORK_K = 9999;
        public const int MIN_BATTLESKILLWORK_L = 0;
        public const int MAX_BATTLESKILLWORK_L = 9999;
        public const int MIN_BATTLESKILLWORK_M = 0;
        public const int MAX_BATTLESKILLWORK_M = 9999;
        public const int MIN_BATTLESKILLWORK_M046 = 0;
        public const int MAX_BATTLESKILLWORK_M046 = 9999;
        public const int MAX_BATTLESKILLWORK_M052 = 9999;
        public const int MAX_BATTLESKILLWORK_M056 = 9999;
        public const int MAX_BATTLESKILLWORK_M100 = 9999;
        public const int MIN_BATTLESKILLWORK_N = 0;
        public const int MAX_BATTLESKILLWORK_N = 9999;
        public const int MIN_BATTLESKILLWORK_O001 = 0;
        public const int MAX_BATTLESKILLWORK_O001 = 9999;
        public const int MIN_BATTLESKILLWORK_O002 = 0;
        public const int MAX_BATTLESKILLWORK_O002 = 9999;
        public const int MIN_BATTLESKILLWORK_O003 = 0;
        public const int MAX_BATTLESKILLWORK_O003 = 9999;
        public const int MIN_BATTLESKILLWORK_O004 = 0;
        public const int MAX_BATTLESKILLWORK_O004 = 9999;
        public const int MIN_BATTLESKILLWORK_O005 = 0;
        public const int MAX_BATTLESKILLWORK_O005 = 9999;
        public const int MIN_BATTLESKILLWORK_P = 0;
        public const int MAX_BATTLESKILLWORK_P = 9999;
        public const int MIN_BATTLESKILLWORK_P010 = 0;
        public const int MAX_BATTLESKILLWORK_P010 = 9999;
        public const int MIN_BATTLESKILLWORK_P100 = 0;
        public const int MAX_BATTLESKILLWORK_P100 = 9999;
        public const int MIN_BATTLESKILLWORK_P101 = 0;
        public const int MAX_BATTLESKILLWORK_P101 = 9999;
        public const int MIN_BATTLESKILLWORK_Q = 0;
        public const int MAX_BATTLESKILLWORK_Q = 50;
        public const int MIN_BATTLESKILLWORK_R001 = 0;
        public const int MAX_BATTLESKILLWORK_R001 = 9999;
        public const int MIN_BATTLESKILLWORK_R002 = 0;
        public const int MAX_BATTLESKILLWORK_R002 = 9999;
        public const int MIN_BATTLESKILLWORK_R003 = 0;
        public const int MAX_BATTLESKILLWORK_R003 = 9999;
        public const int MIN_BATTLESKILLWORK_R004 = 0;
        public const int MIN_BATTLESKILLWORK_R005 = 0;
        public const int MAX_BATTLESKILLWORK_R005 = 9999;
        public const int MIN_BATTLESKILLWORK_R006 = 0;
        public const int MAX_BATTLESKILLWORK_R006 = 9999;
        public const int MIN_BATTLESKILLWORK_S = 0;
        public const int MAX_BATTLESKILLWORK_S = 9999;
        public const int MIN_BATTLESKILLWORK_T = 0;
        public const int MAX_BATTLESKILLWORK_T = 9999;
        public const int MIN_BATTLESKILLWORK_TCS000 = 0;
        public const int MAX_BATTLESKILLWORK_TCS000 = 9999;
        public const int MIN_BATTLESKILLWORK_TCS010 = 0;
        public const int MAX_BATTLESKILLWORK_TCS010 = 9999;
        public const int MIN_BATTLESKILLWORK_TCS020 = 0;
        public const int MAX_BATTLESKILLWORK_TCS020 = 9999;
        public const int MIN_BATTLESKILLWORK_TCS050 = 0;
        public const int MAX_BATTLESKILLWORK_TCS050 = 9999;
        public const int MIN_BATTLESKILLWORK_TCS060 = 0;
        public const int MAX_BATTLESKILLWORK_TCS060 = 9999;
        public const int MIN_BATTLESKILLWORK_TCS061 = 0;
        public const int MAX_BATTLESKILLWORK_TCS061 = 9999;
        public const int MIN_BATTLESKILLWORK_TCS062 = 0;
        public const int MAX_BATTLESKILLWORK_TCS062 = 9999;
        public const int MIN_BATTLESKILLWORK_TCS063 = 0;
        public const int MAX_BATTLESKILLWORK_TCS063 = 9999;
        public const int MIN_BATTLESKILLWORK_TCS064 = 0;
        public const int MAX_BATTLESKILLWORK_TCS064 = 9999;
        public const int MIN_BATTLESKILLWORK_TCS065 = 0;
        public const int MAX_BATTLESKILLWORK_TCS065 = 9999;
        public const int MIN_BATTLESKILLWORK_TCS066 = 0;
        public const int MAX_BATTLESKILLWORK_TCS066 = 9999;
        public const int MIN_BATTLESKILLWORK_TCS070 = 0;
        public const int MAX_BATTLESKILLWORK_TCS070 = 9999;
        public const int MIN_BATTLESKILLWORK_TCS080 = 0;
        public const int MAX_BATTLESKILLWORK_TCS080 = 9999;
        public const int MIN_BATTLESKILLWORK_TCS090 = 0;
        public const int MAX_BATTLESKILLWORK_TCS090 = 9999;
        public const int MIN_BATTLESKILLWORK_TCS100 = 0;
        public const int MAX_BATTLESKILLWORK_TCS100 = 9999;
        public const int MIN_BATTLESKILLWORK_X = 0;
        public const int MAX_BATTLESKILLWORK_X = 9999;
        public const int MIN_BATTLESKILLWORK_Y = 0;
        public const int MAX_BATTLESKILLWORK_Y = 9999;
        public const int MIN_BATTLESKILLWORK_Z = 0;
        public const int MAX_BATTLESKILLWORK_Z = 9999;
        public const int MIN_BATTLESKILLWORK_Z038 = 0;
        public const int MAX_BATTLESKILLWORK_Z038 = 9999;
        public const int MIN_BATTLESKILLWORK_Z039 = 0;
        public const int MAX_BATTLESKILLWORK_Z039 = 9999;
        public const int MIN_BATTLESKILLWORK_Z044 = 0;
        public const int MAX_BATTLESKILLWORK_Z044 = 9999;
        public const int MIN_BATTLESKILLWORK_Z045 = 0;
        public const int MAX_BATTLESKILLWORK_Z045 = 9999;
        public const int MIN_BATTLESKILLWORK_Z046 = 0;
        public const int MAX_BATTLESKILLWORK_Z046 = 9999;
        public const int MIN_BATTLESKILLWORK_Z047 = 0;
        public const int MAX_BATTLESKILLWORK_Z047 = 9999;
        public const int MIN_BATTLESKILLWORK_Z048 = 0;
        public const int MAX_BATTLESKILLWORK_Z048 = 9999;
        public const int MIN_BATTLESKILLWORK_Z_TOTAL = 0;
        public const int MAX_BATTLESKILLWORK_Z_TOTAL = 100;

        #endregion

        #region Battle name lists

        /// <summary>Effect targets: enemy single, row, division, whole side, then the same four for allies (RANGE).</summary>
        public static readonly List<string> STR_EFFECT_TARGET = new List<string>
        {
            "敵単体", "敵横列", "敵師団", "敵全体", "味方単体", "味方横列", "味方師団", "味方全体",
        };
        /// <summary>Effect attributes in ENUM_EFFECT_ATTRIBUTE order.</summary>
        public static readonly List<string> STR_EFFECT_ATTRIBUTE = new List<string> { "火", "水", "風", "土", "光", "闇" };
        /// <summary>
        /// Attack skills counted by SkillsControl.GetAttackSkill: 0 double attack, 1..2 timed raids,
        /// 3 area attack, 4..8 the long attacks of CheckAttackPatternMode (ENUM_ATTACK_SKILL).
        /// </summary>
        public static readonly List<string> STR_CHECKATTACKSKILL = new List<string>
        {
            "大剣", "夜襲", "奇襲", "広域攻撃", "渾身の一撃", "閃きの一撃", "心の声", "天の声", "とどめの一撃",
        };
        /// <summary>Skill ids of STR_CHECKATTACKSKILL (same order).</summary>
        public static readonly List<string> STR_CHECKATTACKSKILLID = new List<string>
        {
            "I201", "I202", "I203", "I204", "I205", "I206", "I207", "I208", "I209",
        };
        /// <summary>
        /// Defence skills counted by GetDeffenceSkill: 0 against the double attack, 1 against raids,
        /// 2..5 against the long attacks, 6 against every attack skill.
        /// </summary>
        public static readonly List<string> STR_CHECKDEFENCESKILL = new List<string>
        {
            "連撃防御", "夜襲警戒", "渾身防御", "閃き防御", "心眼", "天啓防御", "鉄壁",
        };
        public static readonly List<string> STR_CHECKDEFENCESKILLID = new List<string>
        {
            "J201", "J202", "J203", "J204", "J205", "J206", "J207",
        };
        /// <summary>Cover flags (ENUM_CHECKTARGET_DEF plus two that block forward defence).</summary>
        public static readonly List<string> STR_CHECKTARGET_DEF = new List<string> { "標的後逸", "前進防御", "防御布陣", "不動", "孤高" };
        /// <summary>Skill ids of the cover flags; the extra slot 5 counts as slot 2.</summary>
        public static readonly List<string> STR_CHECKTARGET_DEF2 = new List<string> { "J301", "J302", "J303", "J304", "J305", "J306" };
        /// <summary>Names of the guard skills G001..G005 (poison, curse, paralysis, dispel, freeze): the classes' names, which SkillsControl.GetSkillG001005 matches.</summary>
        public static readonly List<string> STR_G001_005 = new List<string> { "解毒治療", "解呪治療", "麻痺治療", "削減治療", "凍結治療" };
        /// <summary>Names of the skills J001..J007.</summary>
        public static readonly List<string> STR_J001_007 = new List<string> { "堅守", "迎撃", "反撃", "護衛", "警戒", "看破", "金剛" };
        /// <summary>
        /// Ailment skill ids by ailment slot: 1 poison, 2 paralysis, 3 curse, 4 charm, 5 seal,
        /// 6 dispel, 7..10 POW/DEF/SPD/WIS down, 11 freeze, 12 stop.
        /// </summary>
        public static readonly List<string> STR_TAGAILMENT = new List<string>
        {
            "H113", "H103", "H104", "H105", "H106", "H107", "H108", "H109", "H110", "H111", "H112", "H114", "H115",
        };
        /// <summary>Ailments removed together by SkillsControl.DelAilment2.</summary>
        public static readonly List<string> STR_TAGAILMENT2 = new List<string> { "H103", "H104", "H105", "H106", "H107", "H114", "H115" };
        /// <summary>Ailment attack name to the ailment skill id it gives the target.</summary>
        public static readonly Dictionary<string, string> TAGAILMENTNAME = new Dictionary<string, string>
        {
            { "毒化攻撃", "H103" },
            { "麻痺攻撃", "H104" },
            { "呪の一撃", "H105" },
            { "魅了攻撃", "H106" },
            { "封印攻撃", "H107" },
            { "解除攻撃", "H108" },
            { "攻撃削減", "H109" },
            { "防御削減", "H110" },
            { "速度削減", "H111" },
            { "知力削減", "H112" },
            { "凍結攻撃", "H114" },
            { "停止攻撃", "H115" },
        };
        /// <summary>Tactics timing labels, indexed by TacticalData.timing (ENUM_TACTICALDATA_TIMING).</summary>
        public static readonly List<string> STR_TACTICALDATA_TIMING = new List<string> { "チャージ後即発動", "ラウンド開始時のみ", "ラウンド終了時のみ" };
        /// <summary>Names of ENUM_TACTICSDATASET_TIMING, indexed by TacticalData.timing and parsed back by name.</summary>
        public static readonly List<string> STR_TACTICSDATASET_TIMING = new List<string> { "使用時", "開戦時", "チャージ後" };
        /// <summary>Effect sounds under effectaudio/ (3 heal, 4 damage).</summary>
        public static readonly List<string> STR_BATTLE_SOUNDS = new List<string>
        {
            "se_battle_start", "se_battle_attack", "se_battle_cutin", "se_battle_heal", "se_battle_damage",
            "se_battle_death", "se_battle_motion", "se_battle_guard", "se_battle_skill", "se_battle_critical",
            "se_battle_miss", "se_battle_buff", "se_battle_debuff", "se_battle_ailment", "se_battle_prayer",
            "se_battle_explosion",
        };
        public const string STR_BGM1 = "bgm_battle1";
        public const string STR_BGM1E = "bgm_battle1e";
        public const string STR_BGM2 = "bgm_battle2";
        public const string STR_BGM2E = "bgm_battle2e";
        /// <summary>Chapter from which the second battle track plays.</summary>
        public const int BGM_LATTER_CHAPTER = 5;
        /// <summary>Enemy tracks that win over the others, highest priority first.</summary>
        public static readonly List<string> STR_PRIORITY_BGM = new List<string> { "bgm_boss_last", "bgm_boss", "bgm_rival" };

        #endregion

        #region Domestic affairs

        /// <summary>The six domestic categories in ENUM_BASEINFO_CATEGORY order.</summary>
        public static readonly List<string> STR_BASEINFO_CATEGORY = new List<string> { "農業", "魔術", "工業", "商業", "医療", "軍事" };
        public const int DOMESTICDATA_CITY = 6;
        public const int DOMESTICFUNCTION_DOMINION_COUNT = 4;
        public const int MAX_RESOURCEDATA_NOW999 = 999;

        /// <summary>Domestic categories as ints: the code uses them as list indexes without a cast.</summary>
        public static class ENUM_BASEINFO_CATEGORY
        {
            public const int 農業 = 0;
            public const int 魔術 = 1;
            public const int 工業 = 2;
            public const int 商業 = 3;
            public const int 医療 = 4;
            public const int 軍事 = 5;
        }

        #endregion

        #region Enums

        /// <summary>How SetList2Val / SetList2List combine a value with a slot.</summary>
        public enum ENUM_SETPOWVAL { 代入, 加算, 減算 }

        /// <summary>Statuses; 0..3 map to POW, DEF, SPD, WIS (STR_STATUS).</summary>
        public enum ENUM_STATUS { 攻撃, 防御, 速度, 知力 }

        /// <summary>Jobs; each job beats the one before it, ブレイダー beats デストロイヤー.</summary>
        public enum ENUM_JOB { ブレイダー, ランサー, シューター, キャスター, ガーダー, デストロイヤー }

        /// <summary>Battle results, valued as GameData.battleData.result (1 win, 2 draw win, -1 lose, -3 skip, 3 retreat).</summary>
        public enum ENUM_RESULT
        {
            skip勝利 = -3,
            完敗 = -1,
            戦闘中 = 0,
            完勝 = 1,
            勝利 = 2,
            撤退 = 3,
        }

        /// <summary>Sides of the battle field: the player is the left side, 0.</summary>
        public enum ENUM_BATTLE_SIDE
        {
            プレイヤー側 = 0,
            敵側 = 1,
            LEFT = 0,
            RIGHT = 1,
            player = 0,
        }

        public enum ENUM_BATTLE_SIDE_ATTDEF
        {
            無し = -1,
            攻撃側 = 0,
            防御側 = 1,
        }

        /// <summary>The long attacks, valued as their index in STR_CHECKATTACKSKILL (and ExtraConstants.CONVERGENCE).</summary>
        public enum ENUM_ATTACK_SKILL
        {
            大剣 = 0,
            渾身の一撃 = 4,
            閃きの一撃 = 5,
            心の声 = 6,
            天の声 = 7,
            とどめの一撃 = 8,
        }

        /// <summary>Attack pattern mode: an index into STR_CHECKATTACKSKILL, or -1 for a normal attack.</summary>
        public enum ENUM_CHECKATTACKSKILL
        {
            通常攻撃 = -1,
            大剣, 夜襲, 奇襲, 広域攻撃, 渾身の一撃, 閃きの一撃, 心の声, 天の声, とどめの一撃,
        }

        /// <summary>Cover flags, indexes into the per-unit flags of STR_CHECKTARGET_DEF.</summary>
        public enum ENUM_CHECKTARGET_DEF { 標的後逸, 前進防御, 防御布陣 }

        public enum ENUM_DIVISIONDATACONTROL_SIDE { 自軍, 敵軍 }

        /// <summary>AI target modes (the low byte of DivisionData.target); other values target by DEF and HP.</summary>
        public enum ENUM_DIVISIONDATA_TARGET { リーダー優先, コスト高順 }

        public enum ENUM_DOMINION { 味方 = PLYER_DOMINION }

        /// <summary>Effect attributes (STR_EFFECT_ATTRIBUTE).</summary>
        public enum ENUM_EFFECT_ATTRIBUTE { 火, 水, 風, 土, 光, 闇 }

        /// <summary>Tactics timing of a division (TacticalData.timing, STR_TACTICALDATA_TIMING).</summary>
        public enum ENUM_TACTICALDATA_TIMING { チャージ後即発動, ラウンド開始時のみ, ラウンド終了時のみ }

        /// <summary>Tactics timing of a tactics row; names equal STR_TACTICSDATASET_TIMING.</summary>
        public enum ENUM_TACTICSDATASET_TIMING { 使用時, 開戦時, チャージ後 }

        /// <summary>Effect ranges, indexes into STR_EFFECT_TARGET.</summary>
        public enum RANGE { 敵単体, 敵横列, 敵師団, 敵全体, 味方単体, 味方横列, 味方師団, 味方全体 }

        /// <summary>Slot of a turn-order table (ENUM_TURNORDER).</summary>
        public enum TIMING { JUST, NEXT }

        /// <summary>Named only by a using alias in BattleCalc.Tactics.</summary>
        public enum ENUM_EFFECT_ID { }

        /// <summary>Named only by a using alias in BattleCalc.Tactics.</summary>
        public enum ENUM_TARGETRANGE { }

        /// <summary>The turn orders: every timing table of BattleSkillWork holds one slot per entry.</summary>
        public static readonly TIMING[] ENUM_TURNORDER = { TIMING.JUST, TIMING.NEXT };

        #endregion

        #region Helpers

        /// <summary>A list of n new T, one instance per slot.</summary>
        public static List<T> SetInitialize<T>(int n) where T : new()
        {
            var list = new List<T>(Math.Max(0, n));
            for (int i = 0; i < n; i++)
            {
                list.Add(new T());
            }
            return list;
        }

        /// <summary>A list of n copies of value (a reference value is shared by every slot).</summary>
        public static List<T> SetInitialize<T>(int n, T value)
        {
            var list = new List<T>(Math.Max(0, n));
            for (int i = 0; i < n; i++)
            {
                list.Add(value);
            }
            return list;
        }

        /// <summary>Pads (with new T) or trims the list to n entries in place; a null list becomes a new one.</summary>
        public static List<T> SetList<T>(List<T> list, int n) where T : new()
        {
            list = list ?? new List<T>();
            Resize(list, n);
            while (list.Count < n)
            {
                list.Add(new T());
            }
            return list;
        }

        /// <summary>Pads (with value) or trims the list to n entries in place; a null list becomes a new one.</summary>
        public static List<T> SetList<T>(List<T> list, int n, T value)
        {
            list = list ?? new List<T>();
            Resize(list, n);
            while (list.Count < n)
            {
                list.Add(value);
            }
            return list;
        }

        private static void Resize<T>(List<T> list, int n)
        {
            if (n < 0)
            {
                n = 0;
            }
            if (list.Count > n)
            {
                list.RemoveRange(n, list.Count - n);
            }
        }

        /// <summary>A new list with the same elements (null stays null).</summary>
        public static List<T> ListCopy<T>(List<T> list)
        {
            return list == null ? null : new List<T>(list);
        }

        /// <summary>
        /// A new list with a copy of every element: made by the element's copy constructor T(T)
        /// when it has one, else a member-wise clone. Null elements stay null.
        /// </summary>
        public static List<T> ListClassCopy<T>(List<T> list)
        {
            if (list == null)
            {
                return null;
            }
            var result = new List<T>(list.Count);
            foreach (T item in list)
            {
                result.Add(CopyElement(item));
            }
            return result;
        }

        private static T CopyElement<T>(T item)
        {
            if (item == null)
            {
                return item;
            }
            Type type = item.GetType();
            ConstructorInfo copy = type.GetConstructor(new[] { type });
            if (copy != null)
            {
                return (T)copy.Invoke(new object[] { item });
            }
            MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            return (T)clone.Invoke(item, null);
        }

        /// <summary>
        /// Applies values to list[start .. start+count): slot start+k gets values[k % values.Length]
        /// (one value fills every slot, a pow/val pair fills pairs). A shorter list is first extended with 0
        /// up to start+count (e.g. BattleSkillWork.InitTacticsData sizes the one-slot tactics status lists to 4).
        /// </summary>
        public static void SetList2Val(List<int> list, int count, int start, ENUM_SETPOWVAL mode, params int[] values)
        {
            if (list == null || values == null || values.Length == 0)
            {
                return;
            }
            while (list.Count < start + count)
            {
                list.Add(0);
            }
            for (int k = 0; k < count; k++)
            {
                int i = start + k;
                if (i < 0)
                {
                    continue;
                }
                list[i] = Apply(list[i], values[k % values.Length], mode);
            }
        }

        /// <summary>A new list combining a and b slot by slot (a missing slot counts as 0; 代入 takes b's).</summary>
        public static List<int> SetList2List(List<int> a, List<int> b, ENUM_SETPOWVAL mode)
        {
            a = a ?? new List<int>();
            b = b ?? new List<int>();
            var result = new List<int>(Math.Max(a.Count, b.Count));
            for (int i = 0; i < Math.Max(a.Count, b.Count); i++)
            {
                int left = i < a.Count ? a[i] : 0;
                result.Add(i < b.Count ? Apply(left, b[i], mode) : left);
            }
            return result;
        }

        private static int Apply(int current, int value, ENUM_SETPOWVAL mode)
        {
            switch (mode)
            {
                case ENUM_SETPOWVAL.加算: return current + value;
                case ENUM_SETPOWVAL.減算: return current - value;
                default: return value;
            }
        }

        /// <summary>
        /// Clamps the list in place. Bounds are min, max pairs with the given stride: slot i uses
        /// bounds[2 * (i % stride)] and bounds[2 * (i % stride) + 1].
        /// </summary>
        public static void CompListInt(List<int> list, int stride, int[] bounds)
        {
            if (list == null || bounds == null || stride <= 0)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                int p = 2 * (i % stride);
                if (p + 1 >= bounds.Length)
                {
                    continue;
                }
                list[i] = Math.Min(bounds[p + 1], Math.Max(bounds[p], list[i]));
            }
        }

        /// <summary>A percent roll from min (0 by default) to 99.</summary>
        public static int Rand100(int min = 0)
        {
            return UnityEngine.Random.Range(min, RATE100);
        }

        /// <summary>A name as stored: control characters (line breaks, tabs) removed and the ends trimmed.</summary>
        public static string CheckStr(string str)
        {
            if (str == null)
            {
                return NULL;
            }
            var chars = new List<char>(str.Length);
            foreach (char c in str)
            {
                if (!char.IsControl(c))
                {
                    chars.Add(c);
                }
            }
            return new string(chars.ToArray()).Trim();
        }

        #endregion
    }
}
