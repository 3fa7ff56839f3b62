/*
 * Describes a passive skill whose execCalac adds {power, value} to the holder's CalcM053 list when
 * execActive is true and CHECK_H108 is false, without touching btlCalc.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M053 : SkillBase
	{
		public override void setInfo()
		{
			id = "M053";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "加速進化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"１ラウンド毎にスキル値％分、与ダメージと能力値が上昇する。敵師団の回帰治癒の再生効果を無効化。";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			if(execActive == true && unitFrom.work.CHECK_H108 == false)
			{
				DataSetDef.SetList2Val(		unitFrom.work.CalcM053 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
				
			}
			// Returns null whether or not the write happened.
			return null;
		}
	}
}
