// The game's own skill-id enum (missing from the first commit); BattleCalc passes (int)SKILLID.None in the value
// slot of AddSkillsId, where -1 or less keeps the skill's own value.
namespace SkillConfig
{
    public enum SKILLID
    {
        None = DataSet.DataSetDef.NONINDEX,
    }
}
