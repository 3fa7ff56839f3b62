using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// The user's save (one instance, UserDataSet.Save, written as its DataContract by
    /// CoreSystem.GameDatas) plus static access to the master tables. The tables forward to the
    /// loaded LD…DataSet instances; only enemyDivisions is set by the callers, because the enemy
    /// division table depends on the difficulty.
    /// </summary>
    [DataContract]
    public class UserDataSet
    {
        private static UserDataSet _save;
        private static LDDivisionDataSet _enemyDivisions;

        /// <summary>The current save; a new empty one is made on first use when none was loaded or created.</summary>
        public static UserDataSet Save
        {
            get { return _save ?? (_save = new UserDataSet()); }
            set { _save = value; }
        }

        public static LDUnitDataSet unitDataSet => LDUnitDataSet.Instance;
        public static LDItemDataSet itemDataSet => LDItemDataSet.Instance;
        public static LDTacticsDataSet tacticsDataSet => LDTacticsDataSet.Instance;
        public static LDTitleDataSet titleDataSet => LDTitleDataSet.Instance;
        public static LDPassiveDataSet passiveDataSet => LDPassiveDataSet.Instance;
        public static LDGeographDataSet geographDataSet => LDGeographDataSet.Instance;
        public static LDScriptEventDataSet scriptEventDataSet => LDScriptEventDataSet.Instance;

        /// <summary>
        /// The enemy division table in use ("dataset/LDDivisionDataSet_{difficulty}"). The mission
        /// setup sets it; when nothing has, the table of the save's difficulty is read.
        /// </summary>
        public static LDDivisionDataSet enemyDivisions
        {
            get
            {
                return _enemyDivisions ?? (_enemyDivisions = CoreSystem.AssetLoad.ReadDataSet<LDDivisionDataSet>(
                    "dataset/LDDivisionDataSet_" + Save.gameData.difficulty.ToString("0")));
            }
            set { _enemyDivisions = value; }
        }

        /// <summary>Skill lookups by id that need no owner.</summary>
        public static SkillConfig.SkillsControl skills = new SkillConfig.SkillsControl();

        /// <summary>Skill save strings collected per division index while skills are written (SkillSaveData).</summary>
        public static Dictionary<int, List<string>> skillsStrDic = new Dictionary<int, List<string>>();

        [DataMember] public GameData gameData;
        [DataMember] public MapDataControl mapData;
        [DataMember] public UnitDataControl unitData;
        [DataMember] public DivisionDataControl divisions;
        [DataMember] public ItemDataControl itemData;
        [DataMember] public ForceData forceData;
        /// <summary>The battle field of each side: 0 player, 1 enemy.</summary>
        [DataMember] public List<DivisionDataField> divisionField;
        [DataMember] public HeroineDataControl heroineData;

        /// <summary>The units' skills read from the save get their owner back (SkillDataControl.SetOwner).</summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            foreach (UnitData u in unitData.player)
                u?.skills.SetOwner(u);
            foreach (UnitData u in unitData.enemy)
                u?.skills.SetOwner(u);
        }

        public UserDataSet()
        {
            gameData = new GameData();
            mapData = new MapDataControl();
            unitData = new UnitDataControl();
            divisions = new DivisionDataControl();
            itemData = new ItemDataControl();
            forceData = new ForceData();
            divisionField = new List<DivisionDataField> { new DivisionDataField(), new DivisionDataField() };
            heroineData = new HeroineDataControl();
        }
    }
}
