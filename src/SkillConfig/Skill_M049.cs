/*
 * Describes a passive skill whose execCalac, when execActive is true, adds the same {power, value}
 * pair to two places: the holder's own CalcM049 list and its division's CalcM049 list.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M049 : SkillBase
	{
		public override void setInfo()
		{
			id = "M049";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "竜歌共鳴";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"竜歌覚醒の効果を内包しつつ、師団内にいる竜歌覚醒所持者の活性枠を戦術スキルを使用しなくても自動で発動させる効果。";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			if(execActive == true)
			{
				GetBattleCalcObj(null);
				DataSetDef.SetList2Val(		unitFrom.work.CalcM049 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
				// Each call builds its own array, so the two lists never share one array instance.
				DataSetDef.SetList2Val(		divFrom.work.CalcM049 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
				
			}
			return null;
		}
	}
}
