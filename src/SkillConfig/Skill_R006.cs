/*
 * Declares the valor passive at reward timing. Executing it writes no work data and does not read
 * power. It returns an empty list whether or not the skill is active. The skill therefore acts
 * only through its registered id and settings.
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
  /// 師団の中で、勇猛果敢スキルを持っている場合、戦闘終了時の師団全体の士気増減値を＋１０する
  /// </summary>
  [Serializable, SkillClassSetup]
  public class Skill_R006 : SkillBase
  {
    /// <summary>
    /// スキル情報定義呼び出し
    /// </summary>
    public override void setInfo()
    {
      //スキルのID
      id = "R006";
      //下部のON/OFF設定とは異なり、起動時に実行される（staticスキルは対象−自軍sが全員OFFがあった時のために）
      type = SkillType.Passive0;
      //パッシブスキルの中のパターン
      mode = SkillMode.Skill;
      //日本語名称
      name = "勇猛果敢";
      //性能値リセット
      power = 0;
      //階層（スキル定義文字列から解析されて取得、スキル名のみで読み込む場合は０）
      hierarchy = Hierarchy;
      //処理タイミング
      timing = SkillTiming.報酬;
      //注釈
      comment = "戦闘完勝時の士気値増加量が＋１0上昇する。";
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
      // The list is created before the active check, so the result is non-null even when the skill
      // is inactive.
      List<string> retRes = new List<string>();
      if (execActive)
      {
        // CallbackResult.Call内で直接参照して処理を参照させているので、何もしない
      }
      // Always empty, since both branches add nothing.
      return retRes;
    }
  }
}
