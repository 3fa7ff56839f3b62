/*
 * Runs the male-slayer tactical skill by handing everything to the battle calculator's
 * TacticsSpecials. It passes the caster's division and unit, the skill id and name, power, target
 * pattern, index and timing. The string that comes back is the only entry in the result list. When
 * the skill is inactive, the list is returned empty instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CustomizeOrder;
using DataSet;
using CDebug;
using static DataSet.DataSetDef;
using VEventFlow;

namespace SkillConfig
{
  /// <summary>
  /// 戦術スキル「男性特攻」</summary>
  [Serializable, SkillClassSetup]
  public class Skill_TCS020 : SkillBase
  {
    /// <summary>
    /// スキル情報定義呼び出し
    /// </summary>
    public override void setInfo()
    {
      //スキルのID
      id = "TCS020";
      //下部のON/OFF設定とは異なり、起動時に実行される（staticスキルは対象−自軍sが全員OFFがあった時のために）
      type = SkillType.Active0;
      //パッシブスキルの中のパターン
      mode = SkillMode.Skill;
      //日本語名称
      name = "男性特攻";
      //性能値リセット
      power = 0;
      //階層（スキル定義文字列から解析されて取得、スキル名のみで読み込む場合は０）
      hierarchy = Hierarchy;
      //処理タイミング
      timing = SkillTiming.チャージ後即発動;
      //注釈
      comment = "自軍陣営に威力値分の男性特攻を付与する。";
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
      List<string> retRes = new List<string>();
      if (execActive)
      {
        // btlCalc is read on the next line, only after this call.
        GetBattleCalcObj();
        // The id is passed along with the name, so this single call carries everything the
        // calculator receives about the skill.
        retRes.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id,name, power, target, index, timing));
      }
      return retRes;
    }
  }
}
