/*
 * Adds the holy-war buff to the source division. When the skill is active and a unit is attached,
 * the pair {power, power} is added into the division's CalcP101_ accumulator through SetList2Val
 * in 加算 mode. Both slots take the same skill value, so power 10 adds 10 to each of the two slots.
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
  /// 師団のユニットの被ダメージを減少させ、与ダメージを増加させる効果を付与する。
  /// </summary>
  [Serializable, SkillClassSetup]
  public class Skill_P101 : SkillBase
  {
    /// <summary>
    /// スキル情報定義呼び出し
    /// </summary>
    public override void setInfo()
    {
      //スキルのID
      id = "P101";
      //下部のON/OFF設定とは異なり、起動時に実行される（staticスキルは対象−自軍sが全員OFFがあった時のために）
      type = SkillType.InitPassive;
      //師団パッシブ
      mode = SkillMode.Skill;
      //日本語名称
      name = "聖戦の導";

      //性能値リセット
      power = 0;
      //階層（スキル定義文字列から解析されて取得、スキル名のみで読み込む場合は０）
      hierarchy = Hierarchy;
      //処理タイミング
      timing = SkillTiming.オール;
      //注釈
      comment = "師団のユニットに、被ダメージがスキル数値％減少し、与ダメージがスキル数値％増加する効果を付与。（累積上限30％）被ダメージは直接攻撃・開幕継続・戦術スキル・自爆など";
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
        // With no unit attached, the method returns null and the division accumulator stays as it
        // was.
        if (unitFrom == null)
        {
          return null;
        }
        // [2] 配列の [0] に加算
        DataSetDef.SetList2Val(divFrom.work.CalcP101_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, power });
      }
      // Returns null on every path, so there is no display text.
      return null;
    }
  }
}
