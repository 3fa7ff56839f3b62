/*
 * Describes a passive skill whose execCalac multiplies power by the division's CheckDeath count
 * and adds that, with value, to the holder's CalcM051 list; a set CHECK_H108 blocks it.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M051 : SkillBase
	{
		public override void setInfo()
		{
			id = "M051";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "報復の牙";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"自軍ユニットが倒されるたびに、スキル保有者の全能力値がスキル性能値％分、増加する。";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			if(execActive == true && unitFrom.work.CHECK_H108 == false)
			{
				// No cap applies: power 4 with CheckDeath 3 writes {12, value}, and zero deaths
				// writes {0, value}.
				DataSetDef.SetList2Val(		unitFrom.work.CalcM051 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power * divFrom.CheckDeath(), value });
				
			}
			return null;
		}
	}
}
