/*
 * Records the source division's surprise-alert value at battle start. It adds {power, value} into
 * the division's own CalcQ002 accumulator through SetList2Val in 加算 mode. Q001 writes the
 * attacker's value into the defender's CalcQ001, so both totals end up stored on the defending
 * division.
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
  /// Ｑ群パッシブスキル「奇襲警戒」を持つ師団は、奇襲戦法スキルの達成値を減算する。
  /// </summary>
  [Serializable, SkillClassSetup]
  public class Skill_Q002 : SkillBase
  {
    /// <summary>
    /// スキル情報定義呼び出し
    /// </summary>
    public override void setInfo()
    {
      //スキルのID
      id = "Q002";
      //下部のON/OFF設定とは異なり、起動時に実行される（staticスキルは対象−自軍sが全員OFFがあった時のために）
      type = SkillType.InitPassive;
      //パッシブスキルの中のパターン
      mode = SkillMode.Skill;
      //日本語名称
      name = "奇襲警戒";
      //性能値リセット
      power = 0;
      //階層（スキル定義文字列から解析されて取得、スキル名のみで読み込む場合は０）
      hierarchy = Hierarchy;
      //処理タイミング
      timing = SkillTiming.初期;
      //注釈
      comment = "敵から受けた奇襲戦法のスキル達成値を、奇襲警戒の性能値だけ差し引く";
      //スキル発動するまでのカウント、エフェクトがあった場合は再生時間などを取得しておき、それが終了するまでスキルは発動しないカウント加算
      count = SkillBase.MAXCOUNT;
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
        // 事前スキル値のマイナス補正
        CDebug.Logx(CDEnum.SKILL, "Q002：奇襲警戒" + "    " + unitFrom.unique + "    power = " + power.ToString(), new object[0]);
        // Unlike Q001, this writes to divFrom itself and needs no position lookup or battle
        // calculator, so the write cannot be skipped by an invalid slot.
        DataSetDef.SetList2Val(divFrom.work.CalcQ002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
      }
      // Returns null on every path.
      return null;
    }
  }
}
