/*
 * Pushes the surprise-attack formation shift onto the opposing division at battle start. The
 * method obtains the shared battle calculator and looks up the source division's slot with
 * formation mode on. When a valid slot comes back, it adds {power, value} into CalcQ001 of the
 * division at that same index on the other side. Each holder adds into the opponent's accumulator,
 * so the opponent's total reflects every attacker's Q001 power.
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
  /// Ｑ群パッシブスキル「奇襲戦法」戦闘開始時に相手の隊列のずらしを、自分のスキル総値÷１０ずらす。戦闘終了時にはＳＬＧの隊形に戻す。
  /// </summary>
  [Serializable, SkillClassSetup]
  public class Skill_Q001 : SkillBase
  {
    /// <summary>
    /// スキル情報定義呼び出し
    /// </summary>
    public override void setInfo()
    {
      //スキルのID
      id = "Q001";
      //下部のON/OFF設定とは異なり、起動時に実行される（staticスキルは対象−自軍sが全員OFFがあった時のために）
      type = SkillType.InitPassive;
      //パッシブスキルの中のパターン
      mode = SkillMode.Skill;
      //日本語名称
      name = "奇襲戦法";
      //性能値リセット
      power = 0;
      //階層（スキル定義文字列から解析されて取得、スキル名のみで読み込む場合は０）
      hierarchy = Hierarchy;
      //処理タイミング
      timing = SkillTiming.初期;
      //注釈
      comment = "味方全員の奇襲戦法スキル値の合計÷１０の隊列ずらしを敵に発生させる。（戦闘終了時にＳＬＧデータを戻す際には、元の隊列に戻す）";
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
        // 戦闘画面開始ターンのスキル発動時に、スキルパワーを相対する敵師団の値に加算する
        GetBattleCalcObj();
        // The true argument selects formation mode, and the returned index is then used directly
        // as an index into the opposite side's list.
        int div_pos = btlCalc.GetDivisionLocation(divFrom, true);  // フォーメーションモードON
        // The log line reads unitFrom.unique, so a unit must be attached when the skill is active.
        CDebug.Logx(CDEnum.SKILL, "Q001：奇襲戦法" + "    " + unitFrom.unique + "    divpos = " + div_pos.ToString() + "    dominion = " + divFrom.dominion.ToString() + "    power = " + power.ToString(), new object[0]);
        // A slot at or below NONINDEX means no placement, so nothing is recorded. Dominion 0
        // writes into BTL_Enemy, and any other value writes into BTL_Player.
        if (div_pos > DataSetDef.NONINDEX)
          DataSetDef.SetList2Val(divFrom.dominion == 0 ? btlCalc.BTL_Enemy[div_pos].work.CalcQ001 : btlCalc.BTL_Player[div_pos].work.CalcQ001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算,
            new int[] { power, value });
      }
      // Returns null on every path.
      return null;
    }
  }
}
