/*
 * Describes a passive skill whose execCalac, when execActive is true, calls btlCalc.SkillExecM1 on
 * divFrom, filtered by the tribe string STR_TRIBE[6], with power and value.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M100 : SkillBase
	{
		public override void setInfo()
		{
			id = "M100";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "星天指揮";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"種族「星」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			if(execActive == true)
			{
				// Must run before btlCalc is used on the next line.
				GetBattleCalcObj(null);
				btlCalc.SkillExecM1(divFrom , unitFrom , DataSetDef.STR_TRIBE[6] , power , value);
			}
			return null;
		}
	}
}
