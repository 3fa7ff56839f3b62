/*
 * Describes a passive skill whose execCalac, when execActive is true, locates the holder's
 * division with GetDivisionLocation and calls SkillExecN1 on the divTo entry at that index,
 * filtered by STR_TRIBE[3], with power and value.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_N004 : SkillBase
	{
		public override void setInfo()
		{
			id = "N004";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "魔族弱体";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"種族属性「魔」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			List<string> defEF = new List<string>();
			if(execActive == true)
			{
				GetBattleCalcObj(null);
				int temp = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// An index at or below NONINDEX skips the call, and the returned list is empty
				// either way.
				if(temp > DataSetDef.NONINDEX)
				{
					btlCalc.SkillExecN1(divTo[temp] , unitFrom , DataSetDef.STR_TRIBE[3] , power , value);
				}
			}
			return defEF;
		}
	}
}
