/*
 * Describes a passive skill whose execCalac, when execActive is true, adds a fixed pair {1, 0} to
 * the holder's CalcM062 list.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M062 : SkillBase
	{
		public override void setInfo()
		{
			id = "M062";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "夜戦適応";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"種族｢夜｣がない場合で、地形効果補正を含む夜戦時のマイナス効果を受けない。夜戦中における【太陽信仰】のステータス減少効果を無効。";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			if(execActive == true)
			{
				// The pair ignores power and value, so changing either one does not change what is
				// written.
				DataSetDef.SetList2Val(		unitFrom.work.CalcM062 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { 1, 0 });
				
			}
			return null;
		}
	}
}
