/*
 * Describes a passive skill whose execCalac adds {power, value} to the holder's CalcM060 list
 * whenever execActive is true.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M060 : SkillBase
	{
		public override void setInfo()
		{
			id = "M060";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "太陽信仰";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"昼戦中は４種ステータスがスキル性能値％増加。夜戦中は４種ステータスがスキル性能値％減少";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			if(execActive == true)
			{
				// Nothing here reads the battle phase; the pair is written the same way in every
				// pass.
				DataSetDef.SetList2Val(		unitFrom.work.CalcM060 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
				
			}
			return null;
		}
	}
}
