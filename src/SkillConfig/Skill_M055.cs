/*
 * Describes a legion passive skill whose execCalac adds {power, value} to the holder's CalcM055
 * list, sets flg_M055, and calls SkillExecL1L on divFrom with DataSetDef.NULL in place of a tribe
 * string.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M055 : SkillBase
	{
		public override void setInfo()
		{
			id = "M055";
			type = SkillType.LegionPassive0;
			mode = SkillMode.Skill;
			name = "血の起源";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"自分の保有する種族に関係なく、全種族を保有しているかのように活性・指揮・支配のプラスの恩恵を受けることが出来る。また、スキル数値分の師団活性の効果も持つ。";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			if(execActive == true && unitFrom.work.CHECK_H108 == false)
			{
				
				DataSetDef.SetList2Val(		unitFrom.work.CalcM055 , 2  , 0 , DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
				// Skill_M056 skips its write while this flag is true, so the flag only affects it
				// if this method has already run.
				unitFrom.work.flg_M055 = true;
				GetBattleCalcObj(null);
				btlCalc.SkillExecL1L(divFrom , unitFrom , DataSetDef.NULL , power , value, false);
				
			}
			return null;
		}
	}
}
