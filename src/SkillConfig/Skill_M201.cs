/*
 * Describes a passive skill whose execCalac adds {power, value} to the CalcM200 list of each
 * non-null, living unit in divFrom, the holder included.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M201 : SkillBase
	{
		public override void setInfo()
		{
			id = "M201";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "危機管理";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"師団内ユニットの現在HPが本来の最大HPに対して50%以下になった場合、攻撃と防御がスキル値％上昇する。（累積上限100%";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			List<string> defEF = new List<string>();
			if(execActive == true)
			{
				foreach(DataSet.UnitData unitD in divFrom.unit)
				{
					if(unitD != null && unitD.DEATH == false)
					{
						// Uses CalcM200, the list Skill_M200 fills, so both skills add into one
						// list for a unit; the returned list stays empty.
						DataSetDef.SetList2Val(		unitD.work.CalcM200 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
					}
				}
				
			}
			return defEF;
		}
	}
}
