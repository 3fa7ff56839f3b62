/*
 * Describes a passive skill whose execCalac adds {power, value} to the holder's CalcM200 list
 * while execActive is true.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M200 : SkillBase
	{
		public override void setInfo()
		{
			id = "M200";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "火事場力";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"現在HPが本来の最大HPに対して50%以下になった場合、攻撃と防御がスキル値％上昇する。（累積上限100%";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			if(execActive == true)
			{
				// No HP test is made here; the pair is written on every active pass, and
				// Skill_M201 writes into this same list.
				DataSetDef.SetList2Val(		unitFrom.work.CalcM200 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
			}
			return null;
		}
	}
}
