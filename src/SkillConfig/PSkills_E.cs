/*
 * Defines passive battle skills, one class per skill id, each with a setInfo that fills fixed
 * descriptor fields and an execCalac override that acts only when execActive is true. The E and G
 * skills compute nothing themselves: they pass a pair of numbers through DataSetDef.SetList2Val in
 * 加算 mode into named Calc lists on the holder's or the division's work object, and other battle
 * code reads those lists. The F skills call GetBattleCalcObj to obtain btlCalc, then call its
 * healing methods on the units they choose. Many E skills also record their id once in the
 * holder's PanelEnv list, and every execCalac returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataSet;



namespace SkillConfig
{
	/// <summary>
	/// 対術反射
	/// スキル値％軽減したダメージは反射として自分以外の師団に当たる
	/// Ｅ：防御
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_E003 : SkillBase
	{
		/// <summary>
		/// Sets only constants. Power starts at 0 and dominion and index at -1, so the pair that
		/// execCalac adds has 0 as its first element unless power is assigned after this runs.
		/// </summary>
		public override void setInfo()
		{
			this.id			= "E003";                       // 必ず設定すること
			this.type		= SkillType.Passive1;           // スキル発動タイプ
			this.mode		= SkillMode.Skill;              // スキルモード
			this.name		= "対術反射";                   // 必ず設定すること
			this.power		= 0;							// スキルの威力
			this.hierarchy	= this.Hierarchy;               // スキルの発動優先順位
			this.timing		= SkillTiming.継続;         // スキルのエフェクトタイミング
			this.comment	= "自分への毒以外の継続ダメージスキルの威力を性能値％軽減し、軽減したダメージを敵軍ターゲットへのダメージとして扱う。対術障壁や対術結界の計算を行う前に処理される";
			this.count		= MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion	= -1;							// スキルの固有値所属師団番号
			this.index		= -1;
		}
		// 発動処理
		public override List<string> execCalac()
		{
			// Runs only when the skill is active, entry 5 of the first target unit's ailment array
			// is not 1, and the holder's CHECK_H106_2 flag is false. Because it reads unitTo[0],
			// unitTo must hold at least one unit or the indexer throws before any list is touched.
			if (execActive == true && this.unitTo[0].skills.skills.GetAilment()[5] != 1 && (unitFrom.work.CHECK_H106_2) == false)
			{
				// Adds the holder's power and value as one pair to CalcE003 on the holder's own
				// work object in 加算 mode, so each holder that passes the gate contributes its own
				// pair to the same list.
				DataSetDef.SetList2Val(unitFrom.work.CalcE003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				//バトル用発動作業者チェック判定
				if (unitFrom.work.PanelEnv.FindIndex(x => x == this.id) == -1)
				{
					// The FindIndex guard keeps PanelEnv free of duplicate ids. If two E003 copies
					// pass the gate in one pass, the first adds the id, and the second finds it at
					// an index other than -1 and adds nothing.
					unitFrom.work.PanelEnv.Add(this.id);
				}
			}
			// Nothing is returned. The effect exists only in CalcE003 and PanelEnv for whatever
			// code reads them later.
			return null;
		}

	}

	/// <summary>
	/// 対術吸収
	/// スキル値％軽減したダメージは自分の師団の最大ＨＰに等分した値が回復値になる
	/// Ｅ：防御
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_E004 : SkillBase
	{
		/// <summary>
		/// Same descriptor shape as E003 with timing 継続; only id, name and comment text differ.
		/// </summary>
		public override void setInfo()
		{
			this.id			= "E004";                       // 必ず設定すること
			this.type		= SkillType.Passive1;           // スキル発動タイプ
			this.mode		= SkillMode.Skill;              // スキルモード
			this.name		= "対術吸収";                   // 必ず設定すること
			this.power		= 0;							// スキルの威力
			this.hierarchy	= this.Hierarchy;               // スキルの発動優先順位
			this.timing		= SkillTiming.継続;         // スキルのエフェクトタイミング
			this.comment	= "自分への毒以外の継続ダメージスキルの威力を性能値％軽減し、軽減したダメージを師団全体へ等分割値を回復値として扱う。対術障壁や対術結界の計算を行う前に処理される";
			this.count		= MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion	= -1;							// スキルの固有値所属師団番号
			this.index		= -1;
		}
		// 発動処理
		public override List<string> execCalac()
		{
			// Same gate as E003, including the read of unitTo[0] instead of the holder's own
			// ailment array.
			if (execActive == true && this.unitTo[0].skills.skills.GetAilment()[5] != 1 && (unitFrom.work.CHECK_H106_2) == false)
			{
				// Feeds CalcE004, a list separate from CalcE003, so a unit holding both skills
				// fills both lists independently.
				DataSetDef.SetList2Val(unitFrom.work.CalcE004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				//バトル用発動作業者チェック判定
				if (unitFrom.work.PanelEnv.FindIndex(x => x == this.id) == -1)
				{
					// Adds the id at most once, even when several E004 copies run.
					unitFrom.work.PanelEnv.Add(this.id);
				}
			}
			return null;
		}

	}

	/// <summary>
	/// 砲撃障壁
	/// スキル値％軽減
	/// Ｅ：防御
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_E005 : SkillBase
	{
		public override void setInfo()
		{
			this.id			= "E005";                       // 必ず設定すること
			this.type		= SkillType.Passive1;           // スキル発動タイプ
			this.mode		= SkillMode.Skill;              // スキルモード
			this.name		= "砲撃障壁";                   // 必ず設定すること
			this.power		= 0;							// スキルの威力
			this.hierarchy	= this.Hierarchy;               // スキルの発動優先順位
			// Timing 開幕 here, against 継続 for E003 and E004.
			this.timing		= SkillTiming.開幕;         // スキルのエフェクトタイミング
			this.comment	= "自分への毒以外の開幕ダメージスキルの威力を性能値％軽減する。対術結界との累積は積算で可能";
			this.count		= MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion	= -1;							// スキルの固有値所属師団番号
			this.index		= -1;
		}
		// 発動処理
		public override List<string> execCalac()
		{
			// Unlike E003, E004, E007 and E008, the ailment check reads the holder's own ailment
			// array, so this path never touches unitTo.
			if (execActive == true && this.unitFrom.skills.skills.GetAilment()[5] != 1 && (unitFrom.work.CHECK_H106_2) == false)
			{
				// Writes CalcE005. E100 does not write this list, in contrast to CalcE006.
				DataSetDef.SetList2Val(unitFrom.work.CalcE005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				//バトル用発動作業者チェック判定
				if (unitFrom.work.PanelEnv.FindIndex(x => x == this.id) == -1)
				{
					// Registers E005 once in PanelEnv, whatever the number of copies.
					unitFrom.work.PanelEnv.Add(this.id);
				}
			}
			return null;
		}

	}

	/// <summary>
	/// 砲撃結界
	/// スキル値％軽減
	/// Ｅ：防御
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_E006 : SkillBase
	{
		public override void setInfo()
		{
			this.id			= "E006";                       // 必ず設定すること
			this.type		= SkillType.Passive1;           // スキル発動タイプ
			this.mode		= SkillMode.Skill;              // スキルモード
			this.name		= "砲撃結界";                   // 必ず設定すること
			this.power		= 0;							// スキルの威力
			this.hierarchy	= this.Hierarchy;               // スキルの発動優先順位
			// Timing 開幕, matching E005.
			this.timing		= SkillTiming.開幕;         // スキルのエフェクトタイミング
			this.comment	= "師団への毒以外の開幕ダメージスキルの威力を性能値％軽減する。対術障壁との累積は積算で可能。同ユニット所持加算、他ユニット所持積算";
			this.count		= MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion	= -1;							// スキルの固有値所属師団番号
			this.index		= -1;
		}
		// 発動処理
		public override List<string> execCalac()
		{
			// Same holder-based gate as E005.
			if (execActive == true && this.unitFrom.skills.skills.GetAilment()[5] != 1 && (unitFrom.work.CHECK_H106_2) == false)
			{
				// CalcE006 also receives a pair from every active E100 on the same holder. A unit
				// holding both E006 and E100 therefore ends up with two pairs in this list, one
				// from each skill.
				DataSetDef.SetList2Val(unitFrom.work.CalcE006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				//バトル用発動作業者チェック判定
				if (unitFrom.work.PanelEnv.FindIndex(x => x == this.id) == -1)
				{
					// PanelEnv records only E006's own id. E100 adds none, even though it also
					// writes CalcE006.
					unitFrom.work.PanelEnv.Add(this.id);
				}
			}
			return null;
		}

	}

	/// <summary>
	/// 砲撃反射
	/// スキル値％軽減したダメージは反射として自分以外の師団に当たる
	/// Ｅ：防御
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_E007 : SkillBase
	{
		public override void setInfo()
		{
			this.id			= "E007";                       // 必ず設定すること
			this.type		= SkillType.Passive1;           // スキル発動タイプ
			this.mode		= SkillMode.Skill;              // スキルモード
			this.name		= "砲撃反射";                   // 必ず設定すること
			this.power		= 0;							// スキルの威力
			this.hierarchy	= this.Hierarchy;               // スキルの発動優先順位
			// Timing is 開幕, while the gate below uses the unitTo[0] form of E003.
			this.timing		= SkillTiming.開幕;         // スキルのエフェクトタイミング
			this.comment	= "自分への毒以外の継続ダメージスキルの威力を性能値％軽減し、軽減したダメージを敵軍ターゲットへのダメージとして扱う。対術障壁や対術結界の計算を行う前に処理される";
			this.count		= MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion	= -1;							// スキルの固有値所属師団番号
			this.index		= -1;
		}
		// 発動処理
		public override List<string> execCalac()
		{
			// Needs at least one entry in unitTo, as with E003.
			if (execActive == true && this.unitTo[0].skills.skills.GetAilment()[5] != 1 && (unitFrom.work.CHECK_H106_2) == false)
			{
				// Pair goes to CalcE007, separate from CalcE003's list.
				DataSetDef.SetList2Val(unitFrom.work.CalcE007, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				//バトル用発動作業者チェック判定
				if (unitFrom.work.PanelEnv.FindIndex(x => x == this.id) == -1)
				{
					// One PanelEnv entry per id.
					unitFrom.work.PanelEnv.Add(this.id);
				}
			}
			return null;
		}

	}

	/// <summary>
	/// 砲撃吸収
	/// スキル値％軽減したダメージは自分の師団の最大ＨＰに等分した値が回復値になる
	/// Ｅ：防御
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_E008 : SkillBase
	{
		public override void setInfo()
		{
			this.id			= "E008";                       // 必ず設定すること
			this.type		= SkillType.Passive1;           // スキル発動タイプ
			this.mode		= SkillMode.Skill;              // スキルモード
			this.name		= "砲撃吸収";                   // 必ず設定すること
			this.power		= 0;							// スキルの威力
			this.hierarchy	= this.Hierarchy;               // スキルの発動優先順位
			// Timing 開幕, as with E007.
			this.timing		= SkillTiming.開幕;         // スキルのエフェクトタイミング
			this.comment	= "自分への毒以外の継続ダメージスキルの威力を性能値％軽減し、軽減したダメージを師団全体へ等分割値を回復値として扱う。対術障壁や対術結界の計算を行う前に処理される";
			this.count		= MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion	= -1;							// スキルの固有値所属師団番号
			this.index		= -1;
		}
		// 発動処理
		public override List<string> execCalac()
		{
			// Gate reads unitTo[0] like E007, so an empty unitTo throws here.
			if (execActive == true && this.unitTo[0].skills.skills.GetAilment()[5] != 1 && (unitFrom.work.CHECK_H106_2) == false)
			{
				// Pair goes to CalcE008.
				DataSetDef.SetList2Val(unitFrom.work.CalcE008, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				//バトル用発動作業者チェック判定
				if (unitFrom.work.PanelEnv.FindIndex(x => x == this.id) == -1)
				{
					unitFrom.work.PanelEnv.Add(this.id);
				}
			}
			return null;
		}

	}

	/// <summary>
	/// 解毒抗体
	/// Ｅ：防御
	/// スキル値％軽減
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_E009 : SkillBase
	{
		public override void setInfo()
		{
			this.id			= "E009";                       // 必ず設定すること
			this.type		= SkillType.Passive1;           // スキル発動タイプ
			this.mode		= SkillMode.Skill;              // スキルモード
			this.name		= "解毒抗体";                   // 必ず設定すること
			this.power		= 0;							// スキルの威力
			this.hierarchy	= this.Hierarchy;               // スキルの発動優先順位
			// Timing 開幕継続, unlike the single-timing E skills above.
			this.timing		= SkillTiming.開幕継続;         // スキルのエフェクトタイミング
			this.comment	= "自分への毒の開幕ダメージと継続ダメージをスキル値％軽減する。";
			this.count		= MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion	= -1;							// スキルの固有値所属師団番号
			this.index		= -1;
		}
		// 発動処理
		public override List<string> execCalac()
		{
			// Holder-based gate, the same as E005 and E006.
			if (execActive == true && this.unitFrom.skills.skills.GetAilment()[5] != 1 && (unitFrom.work.CHECK_H106_2) == false)
			{
				// Pair goes to CalcE009.
				DataSetDef.SetList2Val(unitFrom.work.CalcE009, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				//バトル用発動作業者チェック判定
				if (unitFrom.work.PanelEnv.FindIndex(x => x == this.id) == -1)
				{
					// PanelEnv gets E009 only once.
					unitFrom.work.PanelEnv.Add(this.id);
				}
			}
			return null;
		}

	}

	/// <summary>
	/// 酸化抗体
	/// Ｅ：防御
	/// スキル値％軽減
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_E010 : SkillBase
	{
		public override void setInfo()
		{
			this.id			= "E010";                       // 必ず設定すること
			this.type		= SkillType.Passive1;           // スキル発動タイプ
			this.mode		= SkillMode.Skill;              // スキルモード
			this.name		= "酸化抗体";                   // 必ず設定すること
			this.power		= 0;							// スキルの威力
			this.hierarchy	= this.Hierarchy;               // スキルの発動優先順位
			// Same 開幕継続 timing as E009.
			this.timing		= SkillTiming.開幕継続;         // スキルのエフェクトタイミング
			this.comment	= "自分への酸の開幕ダメージと継続ダメージをスキル値％軽減する。";
			this.count		= MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion	= -1;							// スキルの固有値所属師団番号
			this.index		= -1;
		}
		// 発動処理
		public override List<string> execCalac()
		{
			// Holder-based gate again.
			if (execActive == true && this.unitFrom.skills.skills.GetAilment()[5] != 1 && (unitFrom.work.CHECK_H106_2) == false)
			{
				// Pair goes to CalcE010, kept apart from CalcE009.
				DataSetDef.SetList2Val(unitFrom.work.CalcE010, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				//バトル用発動作業者チェック判定
				if (unitFrom.work.PanelEnv.FindIndex(x => x == this.id) == -1)
				{
					unitFrom.work.PanelEnv.Add(this.id);
				}
			}
			return null;
		}

	}

	/// <summary>
	/// 万能抗体
	/// Ｅ：防御
	/// スキル値％軽減
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_E011 : SkillBase
	{
		public override void setInfo()
		{
			this.id			= "E011";                       // 必ず設定すること
			this.type		= SkillType.Passive1;           // スキル発動タイプ
			this.mode		= SkillMode.Skill;              // スキルモード
			this.name		= "万能抗体";                   // 必ず設定すること
			this.power		= 0;							// スキルの威力
			this.hierarchy	= this.Hierarchy;               // スキルの発動優先順位
			this.timing		= SkillTiming.開幕継続;         // スキルのエフェクトタイミング
			// The setInfo comment text covers both ailments that E009 and E010 handle separately,
			// but the code writes only its own CalcE011 list.
			this.comment	= "自分への毒および酸の開幕ダメージと継続ダメージをスキル値％軽減する。";
			this.count		= MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion	= -1;							// スキルの固有値所属師団番号
			this.index		= -1;
		}
		// 発動処理
		public override List<string> execCalac()
		{
			// Holder-based gate.
			if (execActive == true && this.unitFrom.skills.skills.GetAilment()[5] != 1 && (unitFrom.work.CHECK_H106_2) == false)
			{
				// Only CalcE011 is written. CalcE009 and CalcE010 are left untouched by this
				// skill.
				DataSetDef.SetList2Val(unitFrom.work.CalcE011, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				//バトル用発動作業者チェック判定
				if (unitFrom.work.PanelEnv.FindIndex(x => x == this.id) == -1)
				{
					unitFrom.work.PanelEnv.Add(this.id);
				}
			}
			return null;
		}

	}
	/// <summary>
	/// 四法結界
	/// Ｅ：防御
	/// 術式結界・砲撃結界・戦術結界・自爆結界の効果を併せ持つ。
	/// スキル値％軽減
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_E100 : SkillBase
	{
		public override void setInfo()
		{
			this.id			= "E100";                       // 必ず設定すること
			this.type		= SkillType.Passive1;           // スキル発動タイプ
			this.mode		= SkillMode.Skill;              // スキルモード
			this.name		= "四法結界";                   // 必ず設定すること
			this.power		= 0;							// スキルの威力
			this.hierarchy	= this.Hierarchy;               // スキルの発動優先順位
			// Timing 開幕ラウンド継続.
			this.timing		= SkillTiming.開幕ラウンド継続; // スキルのエフェクトタイミング
			this.comment	= "術式結界・砲撃結界・戦術結界・自爆結界の効果を併せ持つ。それぞれの結界も別に持つ場合は、加算関係にある。";
			this.count		= MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion	= -1;							// スキルの固有値所属師団番号
			this.index		= -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			// Only execActive is tested. There is no ailment or CHECK_H106_2 check, and no
			// PanelEnv entry, unlike the E skills above.
			if (execActive == true)
			{
				// Records the pair under CalcE100, then repeats the same pair into four more
				// lists, so one E100 counts toward each of those skills too. For example, with
				// power 10 and value 3, each of CalcE100, CalcE002, CalcE006, CalcJ028 and
				// CalcO004 receives the pair {10, 3}.
				DataSetDef.SetList2Val(unitFrom.work.CalcE100, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				DataSetDef.SetList2Val(unitFrom.work.CalcE002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				DataSetDef.SetList2Val(unitFrom.work.CalcE006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				DataSetDef.SetList2Val(unitFrom.work.CalcJ028, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				DataSetDef.SetList2Val(unitFrom.work.CalcO004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}

	}
	/// <summary>
	/// 結界の歪
	/// 正面の敵師団が所持する結界防御スキルの達成値を減算する
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_E101 : SkillBase
	{
		public override void setInfo()
		{
			// Same descriptor fields as the E skills, with timing 開幕ラウンド継続.
			this.id = "E101";                       // 必ず設定すること
			this.type = SkillType.Passive1;           // スキル発動タイプ
			this.mode = SkillMode.Skill;              // スキルモード
			this.name = "結界の歪";                   // 必ず設定すること
			this.power = 0;							// スキルの威力
			this.hierarchy = this.Hierarchy;               // スキルの発動優先順位
			this.timing = SkillTiming.開幕ラウンド継続; // スキルのエフェクトタイミング
			this.comment = "自師団の正面に位置する敵師団に所属するユニットが所持する術式結界・砲撃結界・戦術結界・自爆結界といった結界防御スキルの達成値を減算する。（上限２５％）";
			this.count = MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion = -1;						// スキルの固有値所属師団番号
			this.index = -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			// Gated only by execActive, like E100.
			if (execActive == true)
			{
				// The pair goes only to CalcE101 on the holder. Other code must read that list and
				// apply it against the opposing division.
				DataSetDef.SetList2Val(unitFrom.work.CalcE101, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}

	}
	/// <summary>
	/// 自己治癒
	/// 自分の継続ダメージで回復扱い
	/// skill[1] 100 = 100％使用
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_F001 : SkillBase
	{
		/// <summary>
		/// Passive2 with timing 継続, which every F healer here shares except F009.
		/// </summary>
		public override void setInfo()
		{
			this.id = "F001";                       // 必ず設定すること
			this.type = SkillType.Passive2;           // スキル発動タイプ
			this.mode = SkillMode.Skill;              // スキルモード
			this.name = "自己治癒";                   // 必ず設定すること
			this.power = 0;							// スキルの威力
			this.hierarchy = this.Hierarchy;               // スキルの発動優先順位
			this.timing = SkillTiming.継続;         // スキルのエフェクトタイミング
			this.comment = "自分を回復。ただし、呪いの状態異常を受けた者には効かない";
			this.count = MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion = -1;						// スキルの固有値所属師団番号
			this.index = -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			if (execActive == true)
			{
				// btlCalc is obtained here, so this call must come before any btlCalc use. Every F
				// skill makes it first.
				GetBattleCalcObj();
				// Holder and target are logged with the same unique value because the holder heals
				// itself.
				CDebug.Logx(CDEnum.SKILL, this.id + " "+this.name+"[" + power.ToString() + "] 所持：" + this.unitFrom.unique + " 目標：" + this.unitFrom.unique);
				//自分 = 自分にスキル効果を加算する
				btlCalc.SkillHeeling(this.unitFrom, this.unitFrom, this.power, this.name);
			}
			return null;
		}

	}

	/// <summary>
	/// 対象治癒
	/// ターゲット範囲内に所属する味方
	/// skill[1] 100 = 100％使用
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_F002 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "F002";                       // 必ず設定すること
			this.type = SkillType.Passive2;           // スキル発動タイプ
			this.mode = SkillMode.Skill;              // スキルモード
			this.name = "対象治癒";                   // 必ず設定すること
			this.power = 0;							// スキルの威力
			this.hierarchy = this.Hierarchy;               // スキルの発動優先順位
			this.timing = SkillTiming.継続;         // スキルのエフェクトタイミング
			this.comment = "ターゲットされている味方を回復。ただし、「死」の種族属性を持つ者、呪いの状態異常を受けた者には効かない";
			this.count = MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion = -1;						// スキルの固有値所属師団番号
			this.index = -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			// Builds the heal target set from the battle layout at the moment of the call.
			if (execActive == true)
			{
				// Must precede the reads of BTL_Player, BTL_Enemy and the target arrays below.
				GetBattleCalcObj();
				//スキルの所属する師団情報
				List<DivisionData> divsSelf;
				List<DivisionData> divsTarget;

				// dominion picks the sides. When it equals 味方, the holder's own divisions come
				// from BTL_Player and the opposing ones from BTL_Enemy; any other value swaps the
				// two lists.
				divsSelf = this.dominion == (int)DataSetDef.ENUM_DOMINION.味方 ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
				divsTarget = this.dominion == (int)DataSetDef.ENUM_DOMINION.味方 ? btlCalc.BTL_Enemy : btlCalc.BTL_Player;
				// indexa is the holder division's location as given by GetDivisionLocation. indexu
				// is the holder's position inside its division, found from this.index.
				int indexa = btlCalc.GetDivisionLocation(this.divFrom);
				int indexu = this.divFrom.GetDivsIndex(this.index);
				//使用者と敵軍との最小ターゲット値を取得
				int[] tgs = new int[2] { DataSetDef.NONINDEX, DataSetDef.NONINDEX };

				// Both branches call Set2Target for the opposite side at indexa and then copy the
				// two entries it filled into tgs. tgs keeps NONINDEX only if Set2Target leaves
				// those entries so.
				if (this.dominion == (int)DataSetDef.ENUM_DOMINION.味方)
				{
					// For the 味方 case the enemy side is set, and Enemy2PlayerTarget is read back.
					btlCalc.Set2Target(DataSetDef.ENUM_BATTLE_SIDE.敵側, indexa, true);
					tgs[0] = btlCalc.Enemy2PlayerTarget[0];
					tgs[1] = btlCalc.Enemy2PlayerTarget[1];
				}
				else
				{
					// Mirror case: the player side is set, and Player2EnemyTarget is read.
					btlCalc.Set2Target(DataSetDef.ENUM_BATTLE_SIDE.プレイヤー側, indexa, true);
					tgs[0] = btlCalc.Player2EnemyTarget[0];
					tgs[1] = btlCalc.Player2EnemyTarget[1];
				}
				// STR_EFFECT_TARGET[4] selects the targeting rule. The result may hold several
				// selections, and each one resolves to units through GetTargetUnitData.
				List<BattleSelectTarget> lbt = this.divFrom.SetSelectTarget(divsSelf, divsTarget, DataSetDef.STR_EFFECT_TARGET[4], indexa, indexu, tgs[0], tgs[1], this.timing);
				foreach (BattleSelectTarget bt in lbt)
				{
					// A unit can appear in more than one selection. No check here stops it from
					// being healed once per selection that lists it.
					foreach (UnitData ud in bt.GetTargetUnitData(divsSelf, divsTarget))
					{
						//生存味方に効果を加算する　死属性除く
						if (!ud.tribe.NTCompareStr("死") && !ud.DEATH)
						{
							// Reached only for units whose tribe is not 死 and whose DEATH flag is
							// false. A living 死 tribe ally inside the range is skipped.
							btlCalc.SkillHeeling(this.unitFrom, ud, this.power, this.name);
						}
					}
				}
			}
			return null;
		}

	}
	/// <summary>
	/// 全体治癒
	/// 師団全体味方
	/// skill[1] 100 = 100％使用
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_F003 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "F003";                       // 必ず設定すること
			this.type = SkillType.Passive2;           // スキル発動タイプ
			this.mode = SkillMode.Skill;              // スキルモード
			this.name = "全体治癒";                   // 必ず設定すること
			this.power = 0;							// スキルの威力
			this.hierarchy = this.Hierarchy;               // スキルの発動優先順位
			this.timing = SkillTiming.継続;         // スキルのエフェクトタイミング
			this.comment = "師団全体を回復。ただし、「死」の種族属性を持つ者、呪いの状態異常を受けた者には効かない";
			this.count = MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion = -1;						// スキルの固有値所属師団番号
			this.index = -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			if (execActive == true)
			{
				GetBattleCalcObj();
				// Units come from the holder's own division through GetAliveUnitData. Unlike F002,
				// the loop applies no DEATH test of its own, and an empty list heals nobody.
				List<UnitData> lud = this.divFrom.GetAliveUnitData();
				for (int i = 0; i < lud.Count; i++)
				{
					// The 死 tribe test is the only filter. F004 drops it and heals every listed
					// unit.
					if (!lud[i].tribe.NTCompareStr("死"))
					{
						//生存味方に効果を加算する　死属性除く
						btlCalc.SkillHeeling(this.unitFrom, lud[i], this.power, this.name);
					}
				}
			}
			return null;
		}

	}

	/// <summary>
	/// 平等治癒
	/// 師団全体味方
	/// skill[1] 100 = 100％使用
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_F004 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "F004";                       // 必ず設定すること
			this.type = SkillType.Passive2;           // スキル発動タイプ
			this.mode = SkillMode.Skill;              // スキルモード
			this.name = "平等治癒";                   // 必ず設定すること
			this.power = 0;							// スキルの威力
			this.hierarchy = this.Hierarchy;               // スキルの発動優先順位
			this.timing = SkillTiming.継続;         // スキルのエフェクトタイミング
			this.comment = "師団全体を回復。呪いの状態異常を受けた者には効かない";
			this.count = MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion = -1;						// スキルの固有値所属師団番号
			this.index = -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			if (execActive == true)
			{
				GetBattleCalcObj();
				// Same source list as F003 but with no tribe filter, so 死 tribe units are healed
				// too.
				List<UnitData> lud = this.divFrom.GetAliveUnitData();
				for (int i = 0; i < lud.Count; i++)
				{
					//対象師団全体に効果を加算する
					btlCalc.SkillHeeling(this.unitFrom, lud[i], this.power, this.name);
				}
			}
			return null;
		}

	}
	/// <summary>
	/// 魔族医療
	/// 師団内魔族全員を回復
	/// skill[1] 100 = 100％使用
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_F005 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "F005";                       // 必ず設定すること
			this.type = SkillType.Passive2;           // スキル発動タイプ
			this.mode = SkillMode.Skill;              // スキルモード
			this.name = "魔族医療";                   // 必ず設定すること
			this.power = 0;							// スキルの威力
			this.hierarchy = this.Hierarchy;               // スキルの発動優先順位
			this.timing = SkillTiming.継続;         // スキルのエフェクトタイミング
			this.comment = "「魔」または「死」の種族属性を持った味方全体を回復する。呪いの状態異常を受けた者には効かない";
			this.count = MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion = -1;						// スキルの固有値所属師団番号
			this.index = -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			if (execActive == true)
			{
				GetBattleCalcObj();
				List<UnitData> lud = this.divFrom.GetAliveUnitData();
				for (int i = 0; i < lud.Count; i++)
				{
					// Passes both 魔 and 死 to NTCompareStr. This contrasts with F003, which
					// excludes 死: here tribe membership is what admits a unit.
					if (lud[i].tribe.NTCompareStr("魔", "死"))
					{
						//師団内魔族に効果を加算する
						btlCalc.SkillHeeling(this.unitFrom, lud[i], this.power, this.name);
					}
				}
			}
			return null;
		}

	}

	/// <summary>
	/// 軍団治癒
	/// 自軍レギオン全体を回復
	/// skill[1] 100 = 100％使用
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_F006 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "F006";                       // 必ず設定すること
			this.type = SkillType.Passive2;           // スキル発動タイプ
			this.mode = SkillMode.Skill;              // スキルモード
			this.name = "軍団治癒";                   // 必ず設定すること
			this.power = 0;							// スキルの威力
			this.hierarchy = this.Hierarchy;               // スキルの発動優先順位
			this.timing = SkillTiming.継続;         // スキルのエフェクトタイミング
			this.comment = "自軍レギオン全体を回復する。呪いの状態異常を受けた者には効かない。効果は平等治癒に準拠";
			this.count = MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion = -1;						// スキルの固有値所属師団番号
			this.index = -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			if (execActive == true)
			{
				GetBattleCalcObj();
				//自軍レギオンに効果を増加させる
				CDebug.Logx(CDEnum.SKILL, this.id + " " + this.name+"[" + power.ToString() + "] 所持：" + this.unitFrom.unique + " 目標：" + this.unitFrom.unique);
				// SkillHeelingF006 receives only the holder, power and name, so target choice
				// across the army happens inside btlCalc.
				btlCalc.SkillHeelingF006(this.unitFrom, this.power, this.name);
			}
			return null;
		}

	}
	/// <summary>
	/// 日中再生
	/// ＦＩ時昼に自分を回復
	/// skill[1] 100 = 100％使用
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_F007 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "F007";                       // 必ず設定すること
			this.type = SkillType.Passive2;           // スキル発動タイプ
			this.mode = SkillMode.Skill;              // スキルモード
			this.name = "日中再生";                   // 必ず設定すること
			this.power = 0;							// スキルの威力
			this.hierarchy = this.Hierarchy;               // スキルの発動優先順位
			this.timing = SkillTiming.継続;         // スキルのエフェクトタイミング
			this.comment = "昼に自分を回復。呪いの状態異常を受けた者には効かない";
			this.count = MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion = -1;						// スキルの固有値所属師団番号
			this.index = -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			if (execActive == true)
			{
				GetBattleCalcObj();
				// Returns early when weekTime.Day is false; in daytime the holder heals itself.
				// F008 uses the opposite test, so for a holder of both, exactly one of the two
				// passes on any call.
				if (this.gameD.weekTime.Day == false)
				{
					return null;
				}
				btlCalc.SkillHeeling(this.unitFrom, this.unitFrom, this.power, this.name);
			}
			return null;
		}

	}
	/// <summary>
	/// 夜間再生
	/// ＦＩ時夜に自分を回復
	/// skill[1] 100 = 100％使用
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_F008 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "F008";                       // 必ず設定すること
			this.type = SkillType.Passive2;           // スキル発動タイプ
			this.mode = SkillMode.Skill;              // スキルモード
			this.name = "夜間再生";                   // 必ず設定すること
			this.power = 0;							// スキルの威力
			this.hierarchy = this.Hierarchy;               // スキルの発動優先順位
			this.timing = SkillTiming.継続;         // スキルのエフェクトタイミング
			this.comment = "夜に自分を回復。呪いの状態異常を受けた者には効かない";
			this.count = MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion = -1;						// スキルの固有値所属師団番号
			this.index = -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			if (execActive == true)
			{
				GetBattleCalcObj();
				// Returns early in daytime, the inverse of F007's check.
				if (this.gameD.weekTime.Day == true)
				{
					return null;
				}
				// Self-heal, the same call as F001 and F007.
				btlCalc.SkillHeeling(this.unitFrom, this.unitFrom, this.power, this.name);

			}
			return null;
		}

	}

	/// <summary>
	/// 回帰治癒
	/// Ｆ０：防御
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_F009 : SkillBase
	{
		public override void setInfo()
		{
			this.id			= "F009";                       // 必ず設定すること
			// Passive0 with timing 無し, unlike the Passive2 healers above.
			this.type		= SkillType.Passive0;           // スキル発動タイプ
			this.mode		= SkillMode.Skill;              // スキルモード
			this.name		= "回帰治癒";                   // 必ず設定すること
			this.power		= 0;							// スキルの威力
			this.hierarchy	= this.Hierarchy;               // スキルの発動優先順位
			this.timing		= SkillTiming.無し;             // スキルのエフェクトタイミング
			this.comment	= "被ダメージをスキル値％分軽減する。ターンエンドダメージ集計開始時にＨＰがスキル値％未満かつ１以上の場合、スキル値％までの回復値を得る。この回復効果は敵師団に加速進化がある場合、無効化される。このスキルはスキル値が最大のものだけが適用される";
			this.count		= MAXCOUNT;                     // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion	= -1;							// スキルの固有値所属師団番号
			this.index		= -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			if (execActive == true)
			{
				// Marks each run in the skill log before any check.
				CDebug.Logx(CDEnum.SKILL, "**************************************** Skill_F009.execCalac()");
				GetBattleCalcObj();
				//相手の師団情報
				List<DivisionData> divsTarget = this.dominion == (int)DataSetDef.ENUM_DOMINION.味方 ? btlCalc.BTL_Enemy : btlCalc.BTL_Player;
				//等速以上でなければ回復する
				bool canHeal = true;
				// Each opposing division is tested in turn. A division with no units, one that is
				// disabled, or one whose CheckM053 is not positive is skipped. The first division
				// passing all three tests blocks the heal. For example, with two enemy divisions
				// where the first is disabled and the second is enabled with units and CheckM053
				// of 1, the second one sets canHeal false. An empty list leaves canHeal true.
				foreach (DivisionData DA in divsTarget)
				{
					//非配置以下
					if (DA.CheckUnit() <= 0 || !DA.ENABLE || DA.CheckM053() <= 0)
					{
						continue;
					}
					//等速以上
					canHeal = false;
					// One blocking division is enough, so the loop stops at the first.
					break;
				}
				//使用者が存在し続ける場合なら回復できる
				if (canHeal == true && !this.unitFrom.DEATH)
				{
					//敵が加速進化が存在しない場合なら有効
					btlCalc.RegressionHealing(this.unitFrom, this.unitFrom, this.power, this.name);
				}
			}
			return null;
		}

	}
	/// <summary>
	/// グルメ魂
	/// skill[1] 100 = 100％使用
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_F010 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "F010";                       // 必ず設定すること
			this.type = SkillType.Passive2;           // スキル発動タイプ
			this.mode = SkillMode.Skill;              // スキルモード
			this.name = "グルメ魂";                   // 必ず設定すること
			this.power = 0;							// スキルの威力
			this.hierarchy = this.Hierarchy;               // スキルの発動優先順位
			this.timing = SkillTiming.継続;         // スキルのエフェクトタイミング
			this.comment = "師団全体を回復する。呪いの状態異常を受けた者には効かない。また、敵を撃破した際にスキル値と同レベルの食材を落とすようになる。複数所持していても加算されず、所持数分のドロップ判定処理を行う。";
			this.count = MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion = -1;						// スキルの固有値所属師団番号
			this.index = -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			if (execActive == true)
			{
				GetBattleCalcObj();
				// Clamps power into the range 1 to ITEM_RARE_COUNT. Power 0 or 1 gives 1, and any
				// power at or above ITEM_RARE_COUNT gives ITEM_RARE_COUNT.
				int powt = this.power <= 1 ? 1 : this.power >= DataSetDef.ITEM_RARE_COUNT ? DataSetDef.ITEM_RARE_COUNT : this.power;
				// Shifts to a zero-based index, so SKILL_F010_POWER needs at least ITEM_RARE_COUNT
				// entries. Power 0 reads entry 0, and power 3 (when it is within the cap) reads
				// entry 2.
				powt -= 1;
				//師団全体に効果を加算する
				List<UnitData> lud = this.divFrom.GetAliveUnitData();
				for (int i = 0; i < lud.Count; i++)
				{
					// Heals every listed unit with the table value, not with power, and applies no
					// tribe filter.
					btlCalc.SkillHeeling(this.unitFrom, lud[i], ExtraConstants.SKILL_F010_POWER[powt], this.name);
				}
			}
			return null;
		}

	}
	/// <summary>
	/// 解毒治療
	/// ＧＩ時製造抗体を踏まえて解毒抗体が無ければ次ターから被する
	/// ＧＪ時製造抗体を踏まえて解毒抗体が無ければ次ターから被する
	/// skill[1] 100 = 100％使用
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_G001 : SkillBase
	{
		public override void setInfo()
		{
			this.id			= "G001";						// 必ず設定すること
			// Passive3 with timing 計算, which all the G skills here share.
			this.type		= SkillType.Passive3;           // スキル発動タイプ
			this.mode		= SkillMode.Skill;              // スキルモード
			this.name		= "解毒治療";                   // 必ず設定すること
			this.power		= 0;							// スキルの威力
			this.hierarchy	= this.Hierarchy;               // スキルの発動優先順位
			this.timing		= SkillTiming.計算;         // スキルのエフェクトタイミング
			this.comment	= "自軍師団への毒化の異常付与を無効化する。毒の開幕継続ダメージを半減する";
			this.count		= MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion	= -1;							// スキルの固有値所属師団番号
			this.index		= -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			// The conditions are evaluated left to right, so divFrom and unitFrom are null-checked
			// before their members are read. It further requires an enabled division, a holder
			// index above NONINDEX, a holder not marked DEATH, and CHECK_NoSeal true.
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE && this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && !this.unitFrom.DEATH && this.unitFrom.work.CHECK_NoSeal)
			{
				// Writes to the division's work object rather than the unit's, so every qualifying
				// holder in one division adds to the same CalcG001. Both pair elements are
				// MAX_BATTLESKILLWORK_G, so power has no effect on the result.
				DataSetDef.SetList2Val(this.divFrom.work.CalcG001
					, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G });
			}
			return null;
		}

	}
	/// <summary>
	/// 解呪治療
	/// ＧＩ時製造抗体を踏まえて解毒抗体が無ければ次ターから被する
	/// ＧＪ時製造抗体を踏まえて解毒抗体が無ければ次ターから被する
	/// skill[1] 100 = 100％使用
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_G002 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "G002";						// 必ず設定すること
			this.type = SkillType.Passive3;           // スキル発動タイプ
			this.mode = SkillMode.Skill;              // スキルモード
			this.name = "解呪治療";                   // 必ず設定すること
			this.power = 0;							// スキルの威力
			this.hierarchy = this.Hierarchy;               // スキルの発動優先順位
			this.timing = SkillTiming.計算;         // スキルのエフェクトタイミング
			this.comment = "自軍師団への呪いの異常付与を無効化する";
			this.count = MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion = -1;						// スキルの固有値所属師団番号
			this.index = -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			// Same guard chain as G001, with the null checks placed first.
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE && this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && !this.unitFrom.DEATH && this.unitFrom.work.CHECK_NoSeal)
			{
				// Same constant pair as G001, added to the division's CalcG002.
				DataSetDef.SetList2Val(this.divFrom.work.CalcG002
					, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G });
			}
			return null;
		}

	}
	/// <summary>
	/// 麻痺治療
	/// ＧＩ時製造抗体を踏まえて麻痺抗体が無ければ次ターから被する
	/// ＧＪ時製造抗体を踏まえて麻痺抗体が無ければ次ターから被する
	/// skill[1] 100 = 100％使用
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_G003 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "G003";						// 必ず設定すること
			this.type = SkillType.Passive3;           // スキル発動タイプ
			this.mode = SkillMode.Skill;              // スキルモード
			this.name = "麻痺治療";                   // 必ず設定すること
			this.power = 0;							// スキルの威力
			this.hierarchy = this.Hierarchy;               // スキルの発動優先順位
			this.timing = SkillTiming.計算;         // スキルのエフェクトタイミング
			this.comment = "自軍師団への麻痺の異常付与を無効化する";
			this.count = MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion = -1;						// スキルの固有値所属師団番号
			this.index = -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			// Same guard chain as G001.
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE && this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && !this.unitFrom.DEATH && this.unitFrom.work.CHECK_NoSeal)
			{
				// Same constant pair, added to the division's CalcG003.
				DataSetDef.SetList2Val(this.divFrom.work.CalcG003
					, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G });
			}
			return null;
		}

	}
	/// <summary>
	/// 削減治療
	/// ＧＩ時製造抗体を踏まえて削減抗体が無ければ次ターから被する
	/// ＧＪ時製造抗体を踏まえて削減抗体が無ければ次ターから被する
	/// skill[1] 100 = 100％使用
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_G004 : SkillBase
	{
		public override void setInfo()
		{
			this.id = "G004";						// 必ず設定すること
			this.type = SkillType.Passive3;           // スキル発動タイプ
			this.mode = SkillMode.Skill;              // スキルモード
			this.name = "削減治療";                   // 必ず設定すること
			this.power = 0;							// スキルの威力
			this.hierarchy = this.Hierarchy;               // スキルの発動優先順位
			this.timing = SkillTiming.計算;         // スキルのエフェクトタイミング
			this.comment = "自軍師団への削減と解除の異常付与を無効化";
			this.count = MAXCOUNT; // 効果の残存残り(MAXCOUNTは残りカウントなしの永続効果)
			this.dominion = -1;						// スキルの固有値所属師団番号
			this.index = -1;
		}
		// ダメージ計算処理
		public override List<string> execCalac()
		{
			// Same guard chain as G001.
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE && this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && !this.unitFrom.DEATH && this.unitFrom.work.CHECK_NoSeal)
			{
				// Same constant pair, added to the division's CalcG004. Power plays no part here
				// either.
				DataSetDef.SetList2Val(this.divFrom.work.CalcG004
					, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G });
			}
			return null;
		}

	}
}
