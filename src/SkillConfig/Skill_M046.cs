/*
 * Describes a passive skill in setInfo; execCalac, when execActive is true, calls GetBattleCalcObj
 * and then adds the pair {power, value} into the holder's CalcM046 list.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M046 : SkillBase
	{
		public override void setInfo()
		{
			id = "M046";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "竜歌覚醒";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"全ステータスがスキル％増加する（指揮枠）。自身の戦術スキルを使用すると、さらに全ステータスがスキル値分増加する。（活性枠）";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			if(execActive == true)
			{
				GetBattleCalcObj(null);
				DataSetDef.SetList2Val(unitFrom.work.CalcM046 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
				
			}
			// Returns null, not an empty list, so callers must handle null.
			return null;
		}
	}
}
