/*
 * Runs the tactical attack. It points the shared battle calculator's targeting at the caster's
 * side, then has the caster's division expand the target pattern into per-division selections.
 * Each selection resolves to concrete units and a target division. That division is recorded in
 * targetDivision and passed to CalcO003004, and every living unit in it accumulates
 * GetTacticsDamage into BattleDamages. Damage is added to earlier totals, never replacing them.
 * The returned list holds a single label string.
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
  /// 戦術スキル「攻撃」</summary>
  [Serializable, SkillClassSetup]
  public class Skill_TCS000 : SkillBase
  {
    /// <summary>
    /// スキル情報定義呼び出し
    /// </summary>
    public override void setInfo()
    {
      //スキルのID
      id = "TCS000";
      //下部のON/OFF設定とは異なり、起動時に実行される（staticスキルは対象−自軍sが全員OFFがあった時のために）
      type = SkillType.Active0;
      //パッシブスキルの中のパターン
      mode = SkillMode.Skill;
      //日本語名称
      name = "攻撃";
      //性能値リセット
      power = 0;
      //階層（スキル定義文字列から解析されて取得、スキル名のみで読み込む場合は０）
      hierarchy = Hierarchy;
      //処理タイミング
      timing = SkillTiming.チャージ後即発動;
      //注釈
      comment = "対象にダメージを与える。【単体】でターゲットに、【一列】でターゲットを含む一列、【全体】で師団全員。";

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
        CDebug.Logx(CDEnum.SKILL, "<b>" + name + " ID=" + id + " pow=" + power.ToString() + " target=" + target + "</b>", new object[0]);
        // btlCalc is used only after this call. The next line picks LEFT when DOMINIONS is 0 and
        // RIGHT otherwise.
        GetBattleCalcObj();
        //発動者の情報から自軍が敵軍の位置取得
        btlCalc.Set2Target(divFrom.DOMINIONS == 0 ? ENUM_BATTLE_SIDE.LEFT : ENUM_BATTLE_SIDE.RIGHT, btlCalc.GetDivisionLocation(divFrom));

        //対象データを師団としてのデータに加工
        List<UnitData> udfAllTarget;
        // The caster's own side is passed first and the opposing side second. The aim indices come
        // from Player2EnemyTarget for player-side casters and from Enemy2PlayerTarget otherwise,
        // with element 0 first and element 1 second.
        List<BattleSelectTarget> bstAllTarget = divFrom.SetSelectTarget(divFrom.dominion == 0 ? btlCalc.BTL_Player : btlCalc.BTL_Enemy,
            divFrom.dominion == 0 ? btlCalc.BTL_Enemy : btlCalc.BTL_Player, target, btlCalc.GetDivisionLocation(divFrom), divFrom.GetUnitLocation(index),
            divFrom.dominion == 0 ? btlCalc.Player2EnemyTarget[0] : btlCalc.Enemy2PlayerTarget[0], divFrom.dominion == 0 ? btlCalc.Player2EnemyTarget[1] : btlCalc.Enemy2PlayerTarget[1], timing);

        List<DataSet.DivisionData> divsionPlayerS;
        List<DataSet.DivisionData> divsionEnemyS;
        //データの置く場所の初期化（変数確保
        if (divFrom.dominion == 0)
        {
          // The caster's side always goes into divsionPlayerS, so for an enemy caster the lists
          // are swapped before GetTargetUnitData sees them.
          divsionPlayerS = btlCalc.BTL_Player;
          divsionEnemyS = btlCalc.BTL_Enemy;
        }
        else
        {
          divsionPlayerS = btlCalc.BTL_Enemy;
          divsionEnemyS = btlCalc.BTL_Player;
        }
        // Logs how many division selections came back. An empty list skips the loop and only the
        // label is returned.
        CDebug.Logx(CDEnum.SKILL, "戦術攻撃-目標師団数：" + bstAllTarget.Count.ToString(), new object[0]);
        //ターゲットの数だけ処理を繰り返す
        DataSet.DivisionData divTo;
        // Each selection may resolve to a different division in divTo, so a whole-camp pattern
        // hits several divisions one after another.
        for (int i = 0; i < bstAllTarget.Count; i++)
        {
          //ターゲット判定を最初に行い、その師団ターゲットから数値加算判定を行う。
          udfAllTarget = bstAllTarget[i].GetTargetUnitData(divsionPlayerS, divsionEnemyS, out divTo);

          //数値集計
          if (udfAllTarget.Count != 0 && divTo.index != DataSetDef.NONINDEX && divTo != null)
          {
            // Recorded before the per-unit loop, so the division is listed even when every
            // selected unit in it is dead.
            btlCalc.targetDivision.Add(btlCalc.GetDivisionLocation(divTo, false));
            // Runs once per target division, before any unit's damage is added.
            btlCalc.CalcO003004(divTo);
            CDebug.Logx(CDEnum.SKILL, "udf.Count=" + udfAllTarget.Count.ToString(), new object[0]);
            //ダメージ用文字処理
            for (int j = 0; j < udfAllTarget.Count; j++)
            {
              //ダメージ計算
              if (!udfAllTarget[j].DEATH)
              {
                //「攻撃」と「回復」で計算が異なります。ここでは「攻撃」
                udfAllTarget[j].work.BattleDamages += btlCalc.GetTacticsDamage(divFrom, unitFrom, divTo, udfAllTarget[j], attribute, power);
                // The logged value is the cumulative BattleDamages, not just this hit. 40 already
                // taken plus 25 logs 65.
                CDebug.Logx(CDEnum.SKILL, "攻撃-師団内位置：" + udfAllTarget[j].location.ToString() + " 名称：" + udfAllTarget[j].unique + " ダメージ：" + udfAllTarget[j].work.BattleDamages.ToString(), new object[0]);
              }
            }
          }
        }
        //発動者の隣にターゲット領域テキストを出力
        string tex = "";
        // tex stays empty unless 陣営 appears in target after its first character.
        if (target.IndexOf("陣営") > 0)
        {
          tex = "陣営";
        }
        // Exactly one entry is added per active run, even when it is an empty string.
        retRes.Add(tex);
      }
      return retRes;
    }
  }
}
