namespace FunctionSets
{
    /// <summary>Fills the mission view (MissionsData) from a row of the mission table.</summary>
    public class MissionJunctionFunction : FunctionSetBase
    {
        /// <summary>Copies src into dst; enableOrder tells whether the mission can be ordered now.</summary>
        public void GetData(MissionsData dst, DataSet.MissionDataSet src, bool enableOrder)
        {
            dst.index = src.index;
            dst.id = src.uid;
            dst.ident = src.ident;
            dst.name = src.name;
            dst.category = src.category;
            dst.comment = src.comments;
            dst.limit = src.limit;
            dst.advanceLimit = src.advanceLimit;
            dst.moved = src.moved;
            dst.winConditions = src.winConditions;
            dst.loseConditions = src.loseConditions;
            dst.spConditions = src.spConditions;
            dst.image = src.image;
            dst.missionFace = src.missionFace;
            dst.reward = src.reward;
            dst.challenge = src.challenge;
            dst.enableOrder = enableOrder;
        }
    }
}
