/*
 * Marks the acting unit so that the enemy it targets loses its defensive stance. When the skill is
 * active and a unit is attached, it adds the fixed pair {1, 0} into the unit's CalcP010 work list
 * through SetList2Val in 加算 mode. Power is never read, so the mark counts skill copies rather than
 * skill strength.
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
  /// ターゲットしている敵の専守防衛（防御行動）を無効化する。
  /// ターゲット先の指定を若干いじるので、処理順としては早い方が望ましい。
  /// </summary>
  [Serializable, SkillClassSetup]
  public class Skill_P010 : SkillBase
  {
    /// <summary>
    /// スキル情報定義呼び出し
    /// </summary>
    public override void setInfo()
    {
      //スキルのID
      id = "P010";
      //下部のON/OFF設定とは異なり、起動時に実行される（staticスキルは対象−自軍sが全員OFFがあった時のために）
      type = SkillType.InitPassive;
      //パッシブスキルの中のパターン
      mode = SkillMode.Skill;
      //日本語名称
      name = "挑発行為";
      //性能値リセット
      power = 0;
      //階層（スキル定義文字列から解析されて取得、スキル名のみで読み込む場合は０）
      hierarchy = Hierarchy;
      //処理タイミング
      timing = SkillTiming.計算;
      //注釈
      comment = "ターゲットしている敵の専守防衛を無効化する。能動的なターゲットのみ有効。振替によるターゲットの変更では発動しない";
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
        // A call with no unit attached returns early and leaves CalcP010 untouched.
        if (unitFrom == null)
        {
          return null;
        }
        // Each call adds 1 to the first slot and 0 to the second, whatever the skill value is.
        int[] calcvalue = new int[] { 1, 0 };
        DataSetDef.SetList2Val(unitFrom.work.CalcP010, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, calcvalue);
      }
      // Returns null on every path.
      return null;

    }
  }
}
