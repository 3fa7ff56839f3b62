/*
 * Applies the frostbite accumulator at every timing. When the skill is active and a unit is
 * attached, the pair {power, value} goes through SetList2Val in 加算 mode into CalcP100_ on two
 * holders: the source division's work data and the source unit's work data. Each holder keeps its
 * own running total, and repeated copies add into both.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CustomizeOrder;
using DataSet;
using CDebug;

namespace SkillConfig
{
  /// <summary>
  /// 相対する敵師団のユニットの被ダメージを増加させ、与ダメージを減少させる効果を付与する。
  /// 性能値変動
  /// </summary>
  [Serializable, SkillClassSetup]
  public class Skill_P100 : SkillBase
  {
    /// <summary>
    /// スキル情報定義呼び出し
    /// </summary>
    public override void setInfo()
    {
      //スキルのID
      id = "P100";
      //下部のON/OFF設定とは異なり、起動時に実行される（staticスキルは対象−自軍sが全員OFFがあった時のために）
      type = SkillType.InitPassive;
      //パッシブスキルの中のパターン
      mode = SkillMode.Skill;
      //日本語名称
      name = "凍傷気流";
      //性能値リセット
      power = 0;
      //階層（スキル定義文字列から解析されて取得、スキル名のみで読み込む場合は０）
      hierarchy = Hierarchy;
      //処理タイミング
      timing = SkillTiming.オール;
      //注釈
      comment = "相対する敵師団のユニットに、被ダメージがスキル数値％増加し、与ダメージがスキル数値％減少する効果を付与。（累積上限30％）被ダメージは直接攻撃・開幕継続・戦術スキル・自爆など。種族「炎」または「氷」、スキル「血の起源」のいずれかを保有している場合、この影響を受けない。";
      //スキル発動するまでのカウント、エフェクトがあった場合は再生時間などを取得しておき、それが終了するまでスキルは発動しないカウント加算
      count = 1;
      //対象が師団スキルなら -1、自軍なら 0、敵軍なら 1
      dominion = -1;
      //パッシブスキルを参照して処理を飛ばす場合は、-1以外で処理する値を設定する。
      index = -1;
    }
    /// <summary>実行処理</summary>
    /// <returns>なし</returns>
    public override List<string> execCalac()
    {
      if (execActive)
      {
        // With no unit attached, the method returns before either accumulator is written,
        // including the division one.
        if (unitFrom == null)
        {
          return null;
        }
        // [2] 配列の [0] に加算
        DataSetDef.SetList2Val(divFrom.work.CalcP100_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
        // Written after the division copy, with an identical pair, so both totals grow by the same
        // amounts.
        DataSetDef.SetList2Val(unitFrom.work.CalcP100_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
      }
      // Returns null on every path.
      return null;
    }
  }
}
