/*
 * Describes a passive skill whose execCalac adds a fixed {1, 0} pair to the division-level
 * CalcM065 list of divFrom rather than to the holder itself.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M065 : SkillBase
	{
		public override void setInfo()
		{
			id = "M065";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "夜戦赦免";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"所属する師団メンバー全てに夜戦適応の効果を付与する。";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			// The && chain short-circuits, so the null tests guard the ENABLE, index and DEATH
			// reads; a dead holder or a disabled division writes nothing.
			if (execActive == true && 
			    divFrom != null && divFrom.ENABLE == true && 
			    unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false
			)
			{
				DataSetDef.SetList2Val(		divFrom.work.CalcM065 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { 1, 0 });
			}
			return null;
		}
	}
}
