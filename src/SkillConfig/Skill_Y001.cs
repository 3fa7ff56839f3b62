using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
	/// <summary>
	/// The normal attack every unit is given first (UnitData.SetAttackSkill: skill mode, round timing). In the
	/// round battle the acting unit's round skills run with the chosen target division and units
	/// (BattleCalc.SkillBattleUnit); this one plays the attack on them through BattleExec.SkillExecAttack
	/// ("攻撃行動(Y001)"), with the J031 flag BattleCalc set for this attack.
	/// </summary>
	[System.Serializable][SkillClassSetup]
	public class Skill_Y001 : SkillBase
	{
		public override void setInfo()
		{
			id = "Y001";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "通常攻撃";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.ラウンド;
			comment = "目標の部隊を攻撃する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (execActive == true)
			{
				GetBattleCalcObj(null);
				var exec = UnityEngine.Object.FindObjectOfType<BattleSystem.BattleExec>();
				return exec.SkillExecAttack(divFrom, divTo[0], unitFrom, unitTo, btlCalc.先陣の誉);
			}
			return null;
		}
	}
}
