using System;
using System.Collections.Generic;
using UnityEngine;
using CustomizeOrder;
using DataSet;
using CDebug;

namespace SkillConfig
{
  /// <summary>
  /// Ｔ群パッシブスキル
  /// T001瞬間移動・　T002空路移動・　T003海路移動・　T004陸路移動は、師団の値に該当のスキル性能値を加算していく。
  /// 師団のスキル合計値で移動タイプを決定する。
  /// </summary>
  [Serializable, SkillClassSetup]
  public class Skill_T001 : SkillBase
  {
    /// <summary>
    /// スキル情報定義呼び出し
    /// </summary>
    public override void setInfo()
    {
      //スキルのID
      id = "T001";
      //下部のON/OFF設定とは異なり、起動時に実行される（staticスキルは対象−自軍sが全員OFFがあった時のために）
      type = SkillType.Passive0;
      //パッシブスキルの中のパターン
      mode = SkillMode.Map;
      //日本語名称
      name = "瞬間移動";
      //性能値リセット
      power = 0;
      //階層（スキル定義文字列から解析されて取得、スキル名のみで読み込む場合は０）
      hierarchy = Hierarchy;
      //処理タイミング
      timing = SkillTiming.オール;

      //注釈
      comment = "師団のスキル合計値で移動タイプを決定する。";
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
      // Runs only when the skill is active.
      if (execActive)
      {
        // Every holder in the division adds to the CalcT001 total, and the movement type is
        // decided later by comparing that total with the T002 to T004 totals. No alive check, so
        // dead units still count.
        DataSetDef.SetList2Val(divFrom.work.CalcT001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
      }
      // Returns null because this skill produces no display text.
      return null;
    }
  }
}
