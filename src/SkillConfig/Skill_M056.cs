/*
 * Describes a Passive2 skill whose execCalac adds {power, value} to the holder's CalcM056 list
 * unless the holder's flg_M055 is already true.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M056 : SkillBase
	{
		public override void setInfo()
		{
			id = "M056";
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "無貌の血";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"このスキルを持つ場合、そのユニットは種族を全て失っているものとして扱う。「血の起源」と同時保有している場合は、「血の起源」が優先される。";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			// CHECK_H108 is not tested here; only execActive and flg_M055 decide the write.
			if(execActive == true && unitFrom.work.flg_M055 == false)
			{
				
				DataSetDef.SetList2Val(		unitFrom.work.CalcM056 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
				
			}
			return null;
		}
	}
}
