using System;
using System.Collections.Generic;
using UnityEngine;
using CustomizeOrder;
using DataSet;
using CDebug;

namespace SkillConfig
{
  /// <summary>
  /// 称号や装備についたパッシブスキル能力で、能力が増減するのを制御している。
  /// Ｓ００１は攻撃増減　（装備なら装備側、称号なら基本側の能力値にスキル値を加算する）
  /// Ｓ００２は防御増減　（装備なら装備側、称号なら基本側の能力値にスキル値を加算する）
  /// Ｓ００３は速度増減　（装備なら装備側、称号なら基本側の能力値にスキル値を加算する）
  /// Ｓ００４は知力増減　（装備なら装備側、称号なら基本側の能力値にスキル値を加算する）
  /// </summary>
  [Serializable, SkillClassSetup]
  public class Skill_S001 : SkillBase
  {
    /// <summary>
    /// スキル情報定義呼び出し
    /// </summary>
    public override void setInfo()
    {
      //スキルのID
      id = "S001";
      //下部のON/OFF設定とは異なり、起動時に実行される（staticスキルは対象−自軍sが全員OFFがあった時のために）
      type = SkillType.Passive0;
      //パッシブスキルの中のパターン
      mode = SkillMode.Title;
      //日本語名称
      name = "攻撃増減";
      //性能値リセット
      power = 0;
      //階層（スキル定義文字列から解析されて取得、スキル名のみで読み込む場合は０）
      hierarchy = Hierarchy;
      //処理タイミング
      timing = SkillTiming.オール;
      //注釈
      comment = "称号/装備による攻撃値の増減を行う。";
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
        // setInfo sets mode to Title, so the Item branch is reached only when mode has been
        // changed afterwards for equipment.
        if (mode == SkillMode.Item)
        {
          // Item skills add to itemStatus so equipment bonuses stay apart from base stats; power
          // may be negative.
          unitFrom.work.itemStatus.pow += power;
        }
        else
        {
          // Title and other modes add to the base status.
          unitFrom.work.status.pow += power;
        }
      }
      // Each execution adds again, so running it twice doubles the change; returns null.
      return null;
    }
  }
}
