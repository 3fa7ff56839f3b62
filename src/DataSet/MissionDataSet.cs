using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// A mission of the mission table. uid is its key (an integer), ident its scenario node; display, preScenario and
    /// openScenario are the conditions MissionConditions checks to list it. mapdata names the map of each
    /// phase (Resources "mapdatas/{name}"). limit: 0 no deadline, -1 the text advanceLimit, n the end of
    /// chapter n. moved is added to the action points when it starts; provision is the supply it grants.
    /// </summary>
    [DataContract]
    public class MissionDataSet : DataSetBase
    {
        [DataMember] public int index;
        [DataMember] public string uid;
        [DataMember] public string ident;
        [DataMember] public string name;
        [DataMember] public string display;
        [DataMember] public string preScenario;
        [DataMember] public string openScenario;
        [DataMember] public int category;
        [DataMember] public string comments;
        [DataMember] public string image;
        [DataMember] public string missionFace;
        [DataMember] public int limit;
        [DataMember] public string advanceLimit;
        [DataMember] public int moved;
        [DataMember] public int provision;
        [DataMember] public string challenge;
        [DataMember] public string winConditions;
        [DataMember] public string loseConditions;
        [DataMember] public string spConditions;
        [DataMember] public RewardData reward;
        [DataMember] public List<string> mapdata;

        public MissionDataSet()
        {
            index = DataSetDef.NONINDEX;
            // uid is read as an integer (DivisionDataControl.GetRandomRank), so a mission made in code gets "0".
            uid = "0";
            ident = DataSetDef.NULL;
            name = DataSetDef.NULL;
            display = DataSetDef.NULL;
            preScenario = DataSetDef.NULL;
            openScenario = DataSetDef.NULL;
            comments = DataSetDef.NULL;
            image = DataSetDef.NULL;
            missionFace = DataSetDef.NULL;
            advanceLimit = DataSetDef.NULL;
            challenge = DataSetDef.NULL;
            winConditions = DataSetDef.NULL;
            loseConditions = DataSetDef.NULL;
            spConditions = DataSetDef.NULL;
            reward = new RewardData();
            mapdata = DataSetDef.SetInitialize(3, DataSetDef.NULL);
        }
    }

    public class LDMissionDataSet : LDDataSetBase<LDMissionDataSet, MissionDataSet>
    {
    }
}
