/*
 * Defines the ailments an attack puts on the opposing unit (H103 to H115) and the G005 guard
 * against them. Each ailment class only fills in its info through SetAilment and, by overriding
 * Slot, names the BattleSkillWork list it adds into. The adding itself is done by the inherited
 * SkillWorkSlot.execCalac, which adds power and value into two entries starting at Start. H110 to
 * H112 inherit H109's list and move Start on by two entries per stat. G005 overrides execCalac and
 * writes into its holder's division work, not the unit's.
 */
using System;
using System.Collections.Generic;
using DataSet;

// 状態異常（DataSetDef.TAGAILMENTNAME の異常攻撃が相手ユニットに付与する）と、異常を防ぐ G005
namespace SkillConfig
{
    /// <summary>
    /// 状態異常の共通部分：計算時（作業領域のクリア後）に、スキル値を異常の作業領域に加算する。
    /// 異常を参照するスキル（CHECK_H108 を見る強化スキル等）より先に実行されるよう Passive0 にする。
    /// </summary>
    [Serializable]
    public abstract class SkillAilment : SkillWorkSlot
    {
        /// <summary>
        /// Every ailment shares type Passive0, mode Abnormal and timing 計算, so subclasses give only
        /// the id, name and comment. SetInfo resets power to 0, so any other default must be set
        /// after this call.
        /// </summary>
        protected void SetAilment(string id, string name, string comment)
        {
            SetInfo(id, name, SkillType.Passive0, SkillMode.Abnormal, SkillTiming.計算, comment);
        }
    }

    #region H
    [Serializable]
    [SkillClassSetup]
    public class Skill_H103 : SkillAilment
    {
        public override void setInfo()
        {
            SetAilment("H103", "毒化", "毒に侵される。ラウンドごとに現在ＨＰのスキル値％（上限50％）のダメージを受ける。");
        }

        /// <summary>
        /// With Start 0, execCalac adds power into CalcH103[0] and value into CalcH103[1]; for
        /// example, power 20 and value 0 raise entry 0 by 20.
        /// </summary>
        protected override List<int> Slot(BattleSkillWork work) { return work.CalcH103; }
    }

    [Serializable]
    [SkillClassSetup]
    public class Skill_H104 : SkillAilment
    {
        public override void setInfo()
        {
            SetAilment("H104", "麻痺", "スキル値１で痺れる。スキル値２以上で麻痺し、回避・反撃ができず次の行動を失う。");
        }

        protected override List<int> Slot(BattleSkillWork work) { return work.CalcH104; }
    }

    //■スキル値を渡さない付与（攻撃による呪い・封印・解除・凍結・停止）でも効くよう、スキル値の初期値を１にする
    [Serializable]
    [SkillClassSetup]
    public class Skill_H105 : SkillAilment
    {
        public override void setInfo()
        {
            SetAilment("H105", "呪い", "呪われる。能力が下がり、回復と吸血を受けられない。");
            // This is set after SetAilment because SetInfo zeroes power; moved before that call,
            // the default of 1 would be lost.
            power = 1;
        }

        protected override List<int> Slot(BattleSkillWork work) { return work.CalcH105; }
    }

    [Serializable]
    [SkillClassSetup]
    public class Skill_H106 : SkillAilment
    {
        public override void setInfo()
        {
            SetAilment("H106", "魅了", "魅了される。スキル値１で攻撃できず、２以上で味方を攻撃する。");
        }

        protected override List<int> Slot(BattleSkillWork work) { return work.CalcH106; }
    }

    [Serializable]
    [SkillClassSetup]
    public class Skill_H107 : SkillAilment
    {
        public override void setInfo()
        {
            SetAilment("H107", "封印", "スキルと戦術を封印され、回復を受けられない。");
            power = 1;
        }

        protected override List<int> Slot(BattleSkillWork work) { return work.CalcH107; }
    }

    [Serializable]
    [SkillClassSetup]
    public class Skill_H108 : SkillAilment
    {
        public override void setInfo()
        {
            SetAilment("H108", "解除", "強化スキルの効果を解除される。");
            power = 1;
        }

        protected override List<int> Slot(BattleSkillWork work) { return work.CalcH108; }
    }

    //■削減：CalcH10Status は能力（攻撃・防御・速度・知力）ごとに２つずつ並ぶ
    [Serializable]
    [SkillClassSetup]
    public class Skill_H109 : SkillAilment
    {
        public override void setInfo()
        {
            SetAilment("H109", "攻撃削減", "攻撃がスキル値分下がる。");
        }

        /// <summary>
        /// Attack uses entries 0 and 1 of CalcH10Status; the derived reductions override only Start
        /// and their info, so they share this list.
        /// </summary>
        protected override List<int> Slot(BattleSkillWork work) { return work.CalcH10Status; }
    }

    [Serializable]
    [SkillClassSetup]
    public class Skill_H110 : Skill_H109
    {
        public override void setInfo()
        {
            SetAilment("H110", "防御削減", "防御がスキル値分下がる。");
        }

        /// <summary>
        /// Defence power and value go into entries 2 and 3; H111 uses 4 and 5, and H112 uses 6 and
        /// 7.
        /// </summary>
        protected override int Start { get { return 2; } }
    }

    [Serializable]
    [SkillClassSetup]
    public class Skill_H111 : Skill_H109
    {
        public override void setInfo()
        {
            SetAilment("H111", "速度削減", "速度がスキル値分下がる。");
        }

        protected override int Start { get { return 4; } }
    }

    [Serializable]
    [SkillClassSetup]
    public class Skill_H112 : Skill_H109
    {
        public override void setInfo()
        {
            SetAilment("H112", "知力削減", "知力がスキル値分下がる。");
        }

        protected override int Start { get { return 6; } }
    }

    [Serializable]
    [SkillClassSetup]
    public class Skill_H114 : SkillAilment
    {
        public override void setInfo()
        {
            SetAilment("H114", "凍結", "凍結する。ラウンドごとに現在ＨＰの10％のダメージを受け、35％の確率で行動できず、回避・反撃ができない。");
            power = 1;
        }

        protected override List<int> Slot(BattleSkillWork work) { return work.CalcH114; }
    }

    [Serializable]
    [SkillClassSetup]
    public class Skill_H115 : SkillAilment
    {
        public override void setInfo()
        {
            SetAilment("H115", "停止", "停止する。50％の確率で行動できず、回避・反撃ができない。");
            power = 1;
        }

        protected override List<int> Slot(BattleSkillWork work) { return work.CalcH115; }
    }
    #endregion

    #region G
    //■凍結治療：戦術「治療付与」が師団のユニットに１ラウンド付与する（BattleCalc.TacticsAilment）
    [Serializable]
    [SkillClassSetup]
    public class Skill_G005 : SkillWorkSlot
    {
        public override void setInfo()
        {
            SetInfo("G005", "凍結治療", SkillType.Passive3, SkillMode.Skill, SkillTiming.計算,
                "自軍師団への凍結の異常付与と、戦術による異常付与を無効化する。");
        }

        // G001〜G004 と同じく、所持ユニットの師団の作業領域に加算する
        public override List<string> execCalac()
        {
            // Adds only when the skill is active, its division exists and is enabled, and the
            // holding unit has an index above NONINDEX, is alive and passes CHECK_NoSeal;
            // otherwise the division work is left as it is.
            if (execActive && divFrom != null && divFrom.ENABLE && unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && !unitFrom.DEATH && unitFrom.work.CHECK_NoSeal)
            {
                // The amount comes from DataSetDef.MAX_BATTLESKILLWORK_G rather than from power or
                // value, and it goes into two entries from 0 of the division's CalcG005.
                DataSetDef.SetList2Val(divFrom.work.CalcG005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, DataSetDef.MAX_BATTLESKILLWORK_G);
            }
            return null;
        }
    }
    #endregion
}
