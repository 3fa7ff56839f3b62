using System.Runtime.Serialization;
using Constants;
using CoreSystem.AdvSystem;
using DataSet;

namespace CoreSystem
{
    /// <summary>
    /// The data kept across all saves: system flags (options, clears) and the gallery logs of the
    /// scenario player.
    /// </summary>
    [DataContract]
    public class SystemDataSet
    {
        private static SystemDataSet _save;

        public static SystemDataSet Save
        {
            get { return _save ?? (_save = new SystemDataSet()); }
            set { _save = value; }
        }

        [DataMember] public DataFlagSet Flg;
        [DataMember] public AdvDataControl advDataControl;

        public SystemDataSet()
        {
            Flg = new DataFlagSet();
            advDataControl = new AdvDataControl();
        }
    }

    /// <summary>The data of one game kept beside UserDataSet: the user control data and the scenario player's state.</summary>
    [DataContract]
    public class GameDataSaveSet
    {
        private static GameDataSaveSet _instance;

        public static GameDataSaveSet Instance
        {
            get { return _instance ?? (_instance = new GameDataSaveSet()); }
            set { _instance = value; }
        }

        [DataMember] public UserControlDataSet userControlDataSet;
        [DataMember] public AdvDataControlUser advDataControlUser;

        public GameDataSaveSet()
        {
            userControlDataSet = new UserControlDataSet();
            advDataControlUser = new AdvDataControlUser();
            // a new game holds the flags that scripts (<set>, UnitUnchanging) only update where they exist
            userControlDataSet.Flg[DataConstants.FlgKey.OPEN_INDIV_SCENARIO] = false;
            userControlDataSet.Flg[DataConstants.FlgKey.UNIT_UNCHANGING] = false;
        }
    }
}
