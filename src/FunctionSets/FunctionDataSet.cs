// The game's own holder of shared function objects (missing from the first commit): DomesticFunction runs a
// leader's domestic skills through FunctionDataSet.Instance.skillsControlF.
using System.Collections.Generic;
using DataSet;
using SkillConfig;

namespace FunctionSets
{
    public class FunctionDataSet
    {
        public static FunctionDataSet Instance { get; } = new FunctionDataSet();

        public readonly SkillsControlFunction skillsControlF = new SkillsControlFunction();
    }

    /// <summary>スキルリストを外から渡して実行する。</summary>
    public class SkillsControlFunction
    {
        /// <summary>sc の内政スキルを fromDiv のワーク（CalcX001..006）に計算する。</summary>
        public List<string> InternalSkillExecCalc(SkillsControl sc, DivisionData fromDiv, UnitData fromUnit)
        {
            return sc.InternalSkillExecCalc(fromDiv, fromUnit);
        }
    }
}
