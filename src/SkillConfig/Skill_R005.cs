/*
 * Adds the resource-saving payout reduction to the division. When the skill is active and the
 * source unit is alive, {power, value} is added into divFrom's CalcR005 accumulator through
 * SetList2Val in 加算 mode. Living holders' values stack, so 20 and 15 contribute 35 in total.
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
  /// Ｒ群パッシブスキル「資源工面」 戦闘終了後の各ユニットに支払う報酬量のスキル％分軽減する。
  /// </summary>
  [Serializable, SkillClassSetup]
  public class Skill_R005 : SkillBase
  {
    /// <summary>
    /// スキル情報定義呼び出し
    /// </summary>
    public override void setInfo()
    {
      //スキルのID
      id = "R005";
      //下部のON/OFF設定とは異なり、起動時に実行される（staticスキルは対象−自軍sが全員OFFがあった時のために）
      type = SkillType.Passive0;
      //パッシブスキルの中のパターン
      mode = SkillMode.Skill;
      //日本語名称
      name = "資源工面";
      //性能値リセット
      power = 0;
      //階層（スキル定義文字列から解析されて取得、スキル名のみで読み込む場合は０）
      hierarchy = Hierarchy;
      //処理タイミング
      timing = SkillTiming.報酬;
      //注釈
      comment = "戦闘終了後の各ユニットに支払う報酬量をスキル％分軽減する。（最大で75％）";
      //スキル発動するまでのカウント、エフェクトがあった場合は再生時間などを取得しておき、それが終了するまでスキルは発動しないカウント加算
      count = SkillBase.MAXCOUNT;        //「自軍カウント」：スキルのエフェクト再生時間に調整したカウント等。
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
        // Only living units contribute. DEATH is read when this runs, so a holder that fell during
        // battle adds nothing.
        if (unitFrom.DEATH == false)
        {
          DataSetDef.SetList2Val(divFrom.work.CalcR005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
        }
      }
      // Returns null on every path.
      return null;
    }
  }
}
