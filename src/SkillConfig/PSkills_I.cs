/*
 * Provides SkillWorkSlot, the base that fills in a skill's info and adds its power and value into
 * a work list of the holding unit, together with the skills that support skills grant to allied
 * units. SetInfo sets every info field and resets power to 0 and count to MAXCOUNT. A subclass
 * picks the target list by overriding Slot and its offset by overriding Start. Skills that keep
 * the null Slot, such as I011, I030 and I031, add nothing during execCalac and carry only their
 * holding and skill value.
 */
using System;
using System.Collections.Generic;
using DataSet;

// 支援スキル（Z050〜Z058・Z063・Z067〜Z069）が味方ユニットに付与するスキル
namespace SkillConfig
{
    /// <summary>
    /// 付与・異常スキルの共通部分：スキル値（power, value）を所持ユニットの作業領域 Slot に加算する。
    /// Slot の無いスキルは所持（GetSkillIdActiveCount）とスキル値だけを参照される。
    /// </summary>
    [Serializable]
    public abstract class SkillWorkSlot : SkillBase
    {
        /// <summary>
        /// Writes the whole info of a skill. Power is reset to 0, so a subclass that needs another
        /// starting value sets it after this call, as H105 does.
        /// </summary>
        protected void SetInfo(string id, string name, SkillType type, SkillMode mode, SkillTiming timing, string comment)
        {
            this.id = id;
            this.type = type;
            this.mode = mode;
            this.name = name;
            power = 0;
            // hierarchy is taken from the instance's Hierarchy property rather than passed in.
            hierarchy = Hierarchy;
            this.timing = timing;
            this.comment = comment;
            // count starts at MAXCOUNT, and dominion and index both start at -1 for each skill set
            // up here.
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }

        /// <summary>加算先の作業領域（null は加算しない）</summary>
        protected virtual List<int> Slot(BattleSkillWork work) { return null; }

        /// <summary>加算先の位置（ステータス別の領域で使う）</summary>
        protected virtual int Start { get { return 0; } }

        //■スキル効果を計算に加える
        public override List<string> execCalac()
        {
            // Adds nothing when the skill is inactive, no holding unit is set or Slot gives null.
            // Slot is evaluated again for the add, so an override should return the same list on
            // each call.
            if (execActive && unitFrom != null && Slot(unitFrom.work) != null)
            {
                // Adds power into Slot[Start] and value into Slot[Start + 1]; for example, I016
                // with power 30 and value 5 raises CalcI016[0] by 30 and CalcI016[1] by 5.
                DataSetDef.SetList2Val(Slot(unitFrom.work), 2, Start,
                DataSetDef.ENUM_SETPOWVAL.加算, new int[2] { power, value });
            }

            // The result is null whether or not anything was added.
            return null;
        }
    }

    #region I
    //■遠隔攻撃：所持を攻撃・反撃・回避の判定が参照する
    [Serializable]
    [SkillClassSetup]
    public class Skill_I011 : SkillWorkSlot
    {
        public override void setInfo()
        {
            // With no Slot override, execCalac adds nothing for this skill.
            SetInfo("I011", "遠隔攻撃", SkillType.Passive1, SkillMode.Skill, SkillTiming.無し,
                "遠隔から攻撃する。敵師団に遠隔防衛が無ければ反撃を受けない。");
        }
    }

    //■確率追撃：イニシアチブ作成時（BattleCalc.SetI013）にIDで実行される
    [Serializable]
    [SkillClassSetup]
    public class Skill_I013 : SkillWorkSlot
    {
        public override void setInfo()
        {
            SetInfo("I013", "確率追撃", SkillType.Passive1, SkillMode.Skill, SkillTiming.無し,
                "スキル値％の確率で追撃する（スキル値100ごとに追撃１回）。");
        }

        // CalcI013 は補正込みの写しを返すので、保存値（CalcI013_）に加算する
        protected override List<int> Slot(BattleSkillWork work) { return work.CalcI013_; }
    }

    //■必殺増加
    [Serializable]
    [SkillClassSetup]
    public class Skill_I014 : SkillWorkSlot
    {
        public override void setInfo()
        {
            SetInfo("I014", "必殺増加", SkillType.Passive1, SkillMode.Skill, SkillTiming.計算,
                "クリティカル率の上限を上げ、クリティカル率にスキル値を加算する。");
        }

        // CalcI014 は補正込みの写しを返すので、保存値（CalcI014_）に加算する
        protected override List<int> Slot(BattleSkillWork work) { return work.CalcI014_; }
    }

    //■次元斬撃
    [Serializable]
    [SkillClassSetup]
    public class Skill_I016 : SkillWorkSlot
    {
        public override void setInfo()
        {
            SetInfo("I016", "次元斬撃", SkillType.Passive1, SkillMode.Skill, SkillTiming.計算,
                "反撃とパリングを受けず、防御側の防御をスキル値％下げる。");
        }

        protected override List<int> Slot(BattleSkillWork work) { return work.CalcI016; }
    }

    //■致命必殺
    [Serializable]
    [SkillClassSetup]
    public class Skill_I017 : SkillWorkSlot
    {
        public override void setInfo()
        {
            SetInfo("I017", "致命必殺", SkillType.Passive1, SkillMode.Skill, SkillTiming.計算,
                "クリティカル時、防御側の防御を75％にし、クリティカルのダメージ増加にスキル値を加算する。");
        }

        protected override List<int> Slot(BattleSkillWork work) { return work.CalcI017; }
    }

    //■カブト割：ラウンド攻撃の直前にクリアされ（ClearI018I022）、通常攻撃（Y001）より先に実行される
    [Serializable]
    [SkillClassSetup]
    public class Skill_I018 : SkillWorkSlot
    {
        public override void setInfo()
        {
            SetInfo("I018", "カブト割", SkillType.Passive1, SkillMode.Skill, SkillTiming.ラウンド,
                "攻撃時、防御側の防御をスキル値％下げる。");
        }

        protected override List<int> Slot(BattleSkillWork work) { return work.CalcI018; }
    }

    //■全力攻撃：カブト割と同じくラウンド攻撃ごと
    [Serializable]
    [SkillClassSetup]
    public class Skill_I020 : SkillWorkSlot
    {
        public override void setInfo()
        {
            SetInfo("I020", "全力攻撃", SkillType.Passive1, SkillMode.Skill, SkillTiming.ラウンド,
                "攻撃時、失ったＨＰの分も込めて攻撃し、ダメージをスキル値％上げる。");
        }

        protected override List<int> Slot(BattleSkillWork work) { return work.CalcI020; }
    }

    //■反撃耐性：カブト割と同じくラウンド攻撃ごと
    [Serializable]
    [SkillClassSetup]
    public class Skill_I021 : SkillWorkSlot
    {
        public override void setInfo()
        {
            SetInfo("I021", "反撃耐性", SkillType.Passive1, SkillMode.Skill, SkillTiming.ラウンド,
                "攻撃時、受ける反撃のダメージをスキル値％下げる。");
        }

        protected override List<int> Slot(BattleSkillWork work) { return work.CalcI021; }
    }

    //■乾坤一擲：スキル値を攻撃が参照する（SkillsControl.GetValueI030）
    [Serializable]
    [SkillClassSetup]
    public class Skill_I030 : SkillWorkSlot
    {
        public override void setInfo()
        {
            // There is no Slot override, so execCalac adds nothing and only the skill value itself
            // is read.
            SetInfo("I030", "乾坤一擲", SkillType.Passive1, SkillMode.Skill, SkillTiming.無し,
                "追撃を行わず、ダメージを(スキル値＋確率追撃)％上げる。");
        }
    }

    //■疾風迅雷：スキル値を攻撃が参照する（SkillsControl.GetValueI031）
    [Serializable]
    [SkillClassSetup]
    public class Skill_I031 : SkillWorkSlot
    {
        public override void setInfo()
        {
            // Like I030, this skill keeps the null Slot.
            SetInfo("I031", "疾風迅雷", SkillType.Passive1, SkillMode.Skill, SkillTiming.無し,
                "ダメージを(スキル値＋確率追撃－相手の追撃阻止)％上げる。");
        }
    }

    //■連携攻撃
    [Serializable]
    [SkillClassSetup]
    public class Skill_I032 : SkillWorkSlot
    {
        public override void setInfo()
        {
            SetInfo("I032", "連携攻撃", SkillType.Passive1, SkillMode.Skill, SkillTiming.計算,
                "既に攻撃を受けたユニットへの攻撃ダメージをスキル値％上げる。");
        }

        /// <summary>
        /// Adds into entries 0 and 1 of CalcI032 at calculation timing.
        /// </summary>
        protected override List<int> Slot(BattleSkillWork work) { return work.CalcI032; }
    }
    #endregion

    #region J
    //■決戦領域
    [Serializable]
    [SkillClassSetup]
    public class Skill_J024 : SkillWorkSlot
    {
        public override void setInfo()
        {
            SetInfo("J024", "決戦領域", SkillType.Passive1, SkillMode.Skill, SkillTiming.計算,
                "両軍の地形効果を無効化し、愚者の嘘で相手側に付く優劣を打ち消す。所持ユニットは恐怖の瞳を受けない。");
        }

        /// <summary>
        /// The add goes into entries 0 and 1 of the holding unit's own CalcJ024.
        /// </summary>
        protected override List<int> Slot(BattleSkillWork work) { return work.CalcJ024; }
    }
    #endregion
}
