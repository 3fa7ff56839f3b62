/*
 * Runs the tactical revive, with the same targeting and side handling as recovery, but it
 * processes dead units as well as living ones. Recovery is subtracted from BattleDamages for every
 * selected unit. When the resulting total is non-zero, the unit's current death state is copied
 * into work.Death. A dead unit then gets Recoverys set to the negated total and Resuscitation set
 * to 1. Example: a dead unit at 0 damage receiving 80 ends at -80, giving Recoverys 80.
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
  /// 戦術スキル「蘇生」</summary>
  [Serializable, SkillClassSetup]
  public class Skill_TCS011 : SkillBase
  {
    /// <summary>
    /// スキル情報定義呼び出し
    /// </summary>
    public override void setInfo()
    {
      //スキルのID
      id = "TCS011";
      //下部のON/OFF設定とは異なり、起動時に実行される（staticスキルは対象−自軍sが全員OFFがあった時のために）
      type = SkillType.Active0;
      //パッシブスキルの中のパターン
      mode = SkillMode.Skill;
      //日本語名称
      name = "蘇生";
      //性能値リセット
      power = 0;
      //階層（スキル定義文字列から解析されて取得、スキル名のみで読み込む場合は０）
      hierarchy = Hierarchy;
      //処理タイミング
      timing = SkillTiming.チャージ後即発動;
      //注釈
      comment = "自軍死亡した対象を蘇生し、回復する。生存している場合は回復のみ行う";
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
        //発動者の情報から自軍が敵軍の位置取得
        GetBattleCalcObj();
        // Chooses LEFT when DOMINIONS is 1 and passes true, matching recovery, so revive aims at
        // the caster's own camp.
        btlCalc.Set2Target(divFrom.DOMINIONS == 1 ? ENUM_BATTLE_SIDE.LEFT : ENUM_BATTLE_SIDE.RIGHT, btlCalc.GetDivisionLocation(divFrom),true);
        // The log shows the aim pair read from the other side's array, the same pair used in the
        // SetSelectTarget call below.
        if (divFrom.dominion == 0)
        {
          CDebug.Logx(CDEnum.SKILL, "自軍蘇生[" + btlCalc.BTL_Position(unitFrom).ToString() + "]" + "-セットターゲット(※敵軍目標参照)【" + btlCalc.Enemy2PlayerTarget[0].ToString() + "組" + btlCalc.Enemy2PlayerTarget[1].ToString() + "番】", new object[0]);
        }
        else
        {
          CDebug.Logx(CDEnum.SKILL, "敵軍蘇生[" + btlCalc.BTL_Position(unitFrom).ToString() + "]" + "-セットターゲット(※自軍目標参照)【" + btlCalc.Player2EnemyTarget[0].ToString() + "組" + btlCalc.Player2EnemyTarget[1].ToString() + "番】", new object[0]);
        }

        //対象データを師団としてのデータに加工
        List<UnitData> udfAllTarget;
        // The aim pair is picked as in recovery: Enemy2PlayerTarget for a player caster and
        // Player2EnemyTarget otherwise.
        List<BattleSelectTarget> bstAllTarget = divFrom.SetSelectTarget(divFrom.dominion == 0 ? btlCalc.BTL_Player : btlCalc.BTL_Enemy,
            divFrom.dominion == 0 ? btlCalc.BTL_Enemy : btlCalc.BTL_Player, target, btlCalc.GetDivisionLocation(divFrom), divFrom.GetUnitLocation(index),
            divFrom.dominion == 0 ? btlCalc.Enemy2PlayerTarget[0] : btlCalc.Player2EnemyTarget[0], divFrom.dominion == 0 ? btlCalc.Enemy2PlayerTarget[1] : btlCalc.Player2EnemyTarget[1], timing);
        //回復スキルでの味方師団と敵師団の値は逆になる
        List<DataSet.DivisionData> divsionPlayerS;
        List<DataSet.DivisionData> divsionEnemyS;
        // The caster's own side always goes into divsionPlayerS, whichever side the caster is on.
        if (divFrom.dominion == 0)
        {
          divsionPlayerS = btlCalc.BTL_Player;
          divsionEnemyS = btlCalc.BTL_Enemy;
        }
        else
        {
          divsionPlayerS = btlCalc.BTL_Enemy;
          divsionEnemyS = btlCalc.BTL_Player;
        }

        //ターゲットの数だけ処理を繰り返す
        DataSet.DivisionData divTo;
        // An empty selection list skips all revive bookkeeping, and only the label is returned.
        for (int i = 0; i < bstAllTarget.Count; i++)
        {
          //ターゲット判定を最初に行い、その師団ターゲットから数値加算判定を行う。
          udfAllTarget = bstAllTarget[i].GetTargetUnitData(divsionPlayerS, divsionEnemyS, out divTo);

          //数値集計
          if (udfAllTarget.Count != 0 && divTo.index != DataSetDef.NONINDEX && divTo != null)
          {
            // Recorded for every resolved division that has at least one selected unit, whether
            // alive or dead.
            btlCalc.targetDivision.Add(btlCalc.GetDivisionLocation(divTo, false));
            // Called once per target division, before its units are processed.
            btlCalc.CalcO003004(divTo);
            CDebug.Logx(CDEnum.SKILL, "udf.Count=" + udfAllTarget.Count.ToString(), new object[0]);
            //ダメージ用文字処理
            for (int j = 0; j < udfAllTarget.Count; j++)
            {
              //「攻撃」と「回復」で計算が異なります。ここでは「回復」
              udfAllTarget[j].work.BattleDamages -= btlCalc.GetTacticsRecovery(unitFrom, divTo, udfAllTarget[j], attribute, power);
              //回復量がある場合、死亡していれば蘇生として回復量と蘇生フラグを記録する。
              if (udfAllTarget[j].work.BattleDamages != 0)
              {
                // Only units with a non-zero net total reach this line. A total of exactly 0, such
                // as 30 damage cancelled by 30 recovery, skips the death copy, the revive fields
                // and the log.
                udfAllTarget[j].work.Death = udfAllTarget[j].DEATH;
                // The flag is taken from DEATH as it stands now, so a living unit is only healed
                // and its revive fields stay unchanged.
                if (udfAllTarget[j].work.Death)
                {
                  // Negation turns the net total into a positive amount. A dead unit with 30 prior
                  // damage and 80 recovery ends at -50, so Recoverys becomes 50.
                  udfAllTarget[j].work.Recoverys = - udfAllTarget[j].work.BattleDamages;
                  // Set to 1 only for units that were dead when processed, never for living ones.
                  udfAllTarget[j].work.Resuscitation = 1;
                }
                // Logs the net BattleDamages after subtraction, which is negative for a revived
                // unit that had no prior damage.
                CDebug.Logx(CDEnum.SKILL, "蘇生-師団内位置：" + udfAllTarget[j].location.ToString() + " 名称：" + udfAllTarget[j].unique + " ダメージ：" + udfAllTarget[j].work.BattleDamages.ToString(), new object[0]);
              }
            }
          }
        
        }
        //発動者の隣にターゲット領域テキストを出力
        string tex = "";
        // tex becomes 陣営 only when that text appears in target after its first character.
        if (target.IndexOf("陣営") > 0)
        {
          tex = "陣営";
        }
        // Exactly one label is added per active run, possibly an empty one.
        retRes.Add(tex);
      }
      return retRes;
    }
  }
}
