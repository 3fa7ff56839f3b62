/*
 * Describes an InitPassive skill; when execActive is true and CHECK_H108 is false, execCalac adds
 * {power, value} to the holder's CalcM054 list, runs SkillExecM1 and SkillExecL1 on divFrom with
 * DataSetDef.NULL in place of a tribe string, then SkillExecN1 on the divTo entry found for the
 * holder's division at half power.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M054 : SkillBase
	{
		public override void setInfo()
		{
			id = "M054";
			type = SkillType.InitPassive;
			mode = SkillMode.Skill;
			name = "英雄覇気";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"師団活性＋師団指揮＋師団支配の効果";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			if(execActive == true && unitFrom.work.CHECK_H108 == false)
			{
				DataSetDef.SetList2Val(		unitFrom.work.CalcM054 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
				GetBattleCalcObj(null);
				btlCalc.SkillExecM1(divFrom , unitFrom , DataSetDef.NULL , power , value);
				
				btlCalc.SkillExecL1(divFrom , unitFrom , DataSetDef.NULL , power , value);
				int temp = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				if(temp > DataSetDef.NONINDEX)
				{
					// Integer halving: power 5 becomes 2, power 1 becomes 0.
					btlCalc.SkillExecN1(divTo[temp] , unitFrom , DataSetDef.NULL , power/2 , value);
				}
			}
			return null;
		}
	}
}
