/*
 * Describes a passive skill whose execCalac totals the deaths reported by each non-null division
 * on the side opposite the holder's dominion, caps that total, and adds power times the total,
 * with value, to the holder's CalcM052 list.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M052 : SkillBase
	{
		public override void setInfo()
		{
			id = "M052";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "狂奔の牙";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"敵軍ユニットが倒されるたびに、スキル保有者の全能力値がスキル性能値％分、増加する。";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			if(execActive == true)
			{
				GetBattleCalcObj(null);
				if(unitFrom.work.CHECK_H108 == false)
				{
					int deaths = 0;
					// A holder dominion of 0 reads BTL_Enemy; any other value reads BTL_Player.
					List<DataSet.DivisionData> targetDivs = unitFrom.dominion == 0 ?  btlCalc.BTL_Enemy : btlCalc.BTL_Player;
					for (int i = 0; i < targetDivs.Count; i++)
					{
						if(targetDivs[i] != null)
						{
							deaths += targetDivs[i].CheckDeath();
						}
					}
					// If the cap were 4, power 5 with 7 deaths would write {20, value}.
					if(deaths > DataSetDef.MAX_BATTLESKILLWORK_M052)
					{
						deaths = DataSetDef.MAX_BATTLESKILLWORK_M052;
					}
					DataSetDef.SetList2Val(		unitFrom.work.CalcM052 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power*deaths, value });
				}
			}
			return null;
		}
	}
}
