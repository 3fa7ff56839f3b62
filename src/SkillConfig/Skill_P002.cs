/*
 * Records the round-reduction passive for the acting unit at battle start. When the skill is
 * active, its power is added into the first slot of the unit's CalcP002 work array. Several copies
 * of P002 on one unit stack by plain addition and never overwrite each other.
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
  /// 戦闘ラウンド数を、パッシブスキルの性能値分だけ減少させる
  /// 性能値変動
  /// </summary>
  [Serializable, SkillClassSetup]
  public class Skill_P002 : SkillBase
  {
    /// <summary>
    /// スキル情報定義呼び出し
    /// </summary>
    public override void setInfo()
    {
      //スキルのID
      id = "P002";
      //下部のON/OFF設定とは異なり、起動時に実行される（staticスキルは対象−自軍sが全員OFFがあった時のために）
      type = SkillType.InitPassive;
      //師団パッシブ
      mode = SkillMode.Skill;
      //日本語名称
      name = "行動阻害";
      //性能値リセット
      power = 0;
      //階層（スキル定義文字列から解析されて取得、スキル名のみで読み込む場合は０）
      hierarchy = Hierarchy;
      //処理タイミング
      timing = SkillTiming.初期;
      //注釈
      comment = "戦闘ラウンド数を、スキル性能値分減少させる。ラウンドの最低値は1";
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
        // Adds rather than assigns, so two copies with power 2 and 3 leave slot 0 at 5 when it
        // started at 0; a negative power lowers the total.
        unitFrom.work.CalcP002[0] += power;
      }
      // Returns null on every path, so there is no display text to show.
      return null;
    }
  }
}
