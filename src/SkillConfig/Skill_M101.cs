/*
 * Describes a legion passive skill whose execCalac calls SkillExecM1L, with DataSetDef.NULL in
 * place of a tribe string, on each non-null battle division on divFrom's side.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable][SkillClassSetup]
	public class Skill_M101 : SkillBase
	{
		public override void setInfo()
		{
			id = "M101";
			type = SkillType.LegionPassive0;
			mode = SkillMode.Skill;
			name = "軍団指揮";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = @"レギオンの４種ステータスを性能値の数値％分強化する。（所持者が生存している場合のみ、本人は効果がない）";
			count = MAXCOUNT; // 回数
			dominion = -1; // 支配属性の場合に使用。基本使用しない。
			index = -1;// 戦場で何個目のスキルか
		}

		public override List<string> execCalac()
		{
			if(execActive == true)
			{
				GetBattleCalcObj(null);
				// PLAYER picks the side's first slot, and the loop covers
				// BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE consecutive slots, so with start S and
				// count N it visits S through S+N-1.
				int startIndex = divFrom.PLAYER ? DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_PLAYER : DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY;
				for (int i = 0; i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; i++)
				{
					if(btlCalc.battleDivision[startIndex+i] != null)
					{
						btlCalc.SkillExecM1L(btlCalc.battleDivision[startIndex+i] , unitFrom , DataSetDef.NULL , power , value, false);
					}
				}
				
			}
			return null;
		}
	}
}
