/*
 * Counts extra-material drops by level for the division. Each living holder whose power is within
 * range increments exactly one counter in CalcR004, and the power picks which counter. Holders
 * with equal power share a counter rather than summing their powers, so two holders at power 2
 * raise counter index 1 by 2.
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
  /// Ｒ群パッシブスキル「撃破金運」 敵を撃破した時に追加で素材を落とす
  /// </summary>
  [Serializable, SkillClassSetup]
  public class Skill_R004 : SkillBase
  {
    /// <summary>
    /// スキル情報定義呼び出し
    /// </summary>
    public override void setInfo()
    {
      //スキルのID
      id = "R004";
      //下部のON/OFF設定とは異なり、起動時に実行される（staticスキルは対象−自軍sが全員OFFがあった時のために）
      type = SkillType.Passive0;
      //パッシブスキルの中のパターン
      mode = SkillMode.Skill;
      //日本語名称
      name = "撃破金運";
      //性能値リセット
      power = 0;
      //階層（スキル定義文字列から解析されて取得、スキル名のみで読み込む場合は０）
      hierarchy = Hierarchy;
      //処理タイミング
      timing = SkillTiming.報酬;
      //注釈
      comment = "敵を撃破した際に、追加でスキル値と同レベルの素材を落とすようになる。複数所持していても加算されず、所持数分のドロップ判定処理を行う。";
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
        // Power 0 exits at once. Negative powers and powers above COUNT_BATTLESKILLWORK_R004 fall
        // through to the range check and are ignored. Power 3 increments index 2, because level 1
        // maps to index 0.
        if (power == 0)//値がなければ何もしない
        {
          // Returns before unitFrom is read, so a zero-power entry needs no attached unit.
          return null;
        }
        //素材のレベルはスキルの性能値で指定される。
        if (unitFrom.DEATH == false && power >= 1 && power <= DataSetDef.COUNT_BATTLESKILLWORK_R004)//生存している場合のみ、かつ範囲内の性能値
        {
          // Unit.LotdDrops内でR004の取得を取得しているので、ここでは値だけ変動させる。
          divFrom.work.CalcR004[power - 1]++;//R004P1＝値１が、インデックス０であることに注意
        }
      }
      // Returns null on every path.
      return null;
    }
  }
}
