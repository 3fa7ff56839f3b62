using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M050 : SkillBase
	{
		public override void setInfo()
		{
			id = "M050";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "背水の陣";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"自軍ユニット合計が残り３体以下の場合、自軍ユニット全員の全ステータスがスキル性能値分増加する。蘇生などで４体以上になった場合、解除される。";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{

			List<string> defEF = new List<string>();
			if(execActive == true)
			{
				// This holds only while CheckAlive returns less than 4. When a unit comes back and
				// the count reaches 4, the next pass writes nothing.
				if(divFrom.CheckAlive() < 4)
				{
					foreach(DataSet.UnitData unitD in divFrom.unit)
					{
						// Null slots and units flagged CHECK_H108 are skipped. This method returns
						// an empty list, not null.
						if(unitD != null && unitD.work.CHECK_H108 == false)
						{
							DataSetDef.SetList2Val(		unitD.work.CalcM050 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
						}

					}
				}
			}
			return defEF;
		}
	}
}
