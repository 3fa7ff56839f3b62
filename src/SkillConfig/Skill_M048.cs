/*
 * Describes a passive skill whose execCalac adds {power, value} to the holder's CalcM048 list, but
 * only while execActive is true and the holder's CHECK_H108 flag is false.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M048 : SkillBase
	{
		public override void setInfo()
		{
			id = "M048";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "狂戦士化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"戦術スキルが使えなくなる代わりに、攻撃・防御・速度がスキル値％増加し、知力が１になる。魅了攻撃・解除攻撃を無効化する。";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			// With CHECK_H108 set, nothing is written and the method still returns null.
			if(execActive == true && unitFrom.work.CHECK_H108 == false)
			{
				GetBattleCalcObj(null);
				DataSetDef.SetList2Val(		unitFrom.work.CalcM048 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
				
			}
			return null;
		}
	}
}
