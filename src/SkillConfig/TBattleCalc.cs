/*
 * Defines battle skills of the J, K and L groups, each a SkillBase subclass whose setInfo fills in
 * fixed metadata and whose execCalac applies the skill only while execActive is set. The J skills
 * do not change the battle directly: they add their power and value pair into a list on
 * unitFrom.work that is named after the skill, and other battle code reads those lists. The K
 * skills first call GetBattleCalcObj, then check that the division is enabled and the unit is
 * indexed and not dead, and then pass one tribe string plus power and value to btlCalc.SkillExecK.
 * The single L skill calls btlCalc.SkillExecL1 in the same way, but without those checks. Every
 * execCalac here returns null on every path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using Newtonsoft.Json;
using SkillConfig;


namespace SkillConfig
{
    #region J
    //■両軍の地形効果を無視する
    [Serializable]
    [SkillClassSetup]
    public class Skill_J035 : SkillBase
    {
        /// <summary>
        /// Only assigns metadata. It reads no unitFrom, divFrom or btlCalc, so it does not depend
        /// on any battle state being attached yet.
        /// </summary>
        public override void setInfo()
        {
            // The id matches both the class-name suffix and the CalcJ035 list that execCalac
            // writes to, which keeps the skill and its list paired.
            id = "J035";
            // Passive1 is the type for most J skills in this file; J038 is Passive0 and J041 is
            // Passive2.
            type = SkillBase.SkillType.Passive1;
            mode = SkillBase.SkillMode.Skill;
            name = "地形無効";
            // power starts at 0. Unless something raises it later, the first slot of the pair that
            // execCalac adds is 0.
            power = 0;
            // hierarchy is copied from Hierarchy rather than set to a literal, so every skill here
            // takes the same value from that member.
            hierarchy = Hierarchy;
            // 開幕計算 is shared with J036 and J042; most other skills in this file use 計算 instead.
            timing = SkillBase.SkillTiming.開幕計算;
            comment = "両軍の地形効果を無効化する";
            // count is set to MAXCOUNT in every skill in this file; no skill here picks a smaller
            // count.
            count = MAXCOUNT;
            // dominion and index are both -1 here, as in every setInfo in this file.
            dominion = -1; index = -1;
        }

        //■スキル効果を計算に加える
        public override List<string> execCalac()
        {
            // When execActive is false nothing is written, and the method still falls through to
            // return null.
            if (execActive)
            {
                // This guard is needed because the next call dereferences unitFrom.work; without a
                // source unit the skill adds nothing and ends quietly.
                if (unitFrom == null) { return null; }

                // Adds the pair {power, value} into CalcJ035 in 加算 mode. For example, if power is
                // still 0 from setInfo and value is 3, the array passed is {0, 3}.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ035, 2, 0,
                DataSetDef.ENUM_SETPOWVAL.加算, new int[2] { power, value });
            }

            // Both the inactive path and the active path return null, so callers never receive a
            // list from this skill.
            return null;
        }
    }
    #endregion

    #region J
    /// <summary>
    /// The description text is word for word the same as J035's. This class still has its own id
    /// and name, and it accumulates into CalcJ036 rather than CalcJ035.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_J036 : SkillBase
    {
        /// <summary>
        /// Differs from J035's setInfo only in id and name; type, mode, timing and count are the
        /// same.
        /// </summary>
        public override void setInfo()
        {
            id = "J036";
            type = SkillBase.SkillType.Passive1;
            mode = SkillBase.SkillMode.Skill;
            name = "正々堂々";
            power = 0;
            hierarchy = Hierarchy;
            // Uses 開幕計算 like J035, so both skills are set up for the same timing slot.
            timing = SkillBase.SkillTiming.開幕計算;
            comment = "両軍の地形効果を無効化する";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }

        //■スキル効果を計算に加える
        public override List<string> execCalac()
        {
            // With execActive false, CalcJ036 is left untouched.
            if (execActive)
            {
                // Without this check, the access to unitFrom.work below would throw when no source
                // unit is set.
                if (unitFrom == null) { return null; }

                // The pair goes into CalcJ036, not J035's list, so the two skills' contributions
                // land in separate lists even though their descriptions match.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ036, 2, 0,
                DataSetDef.ENUM_SETPOWVAL.加算, new int[2] { power, value });
            }

            // Returns null whether or not the pair was added.
            return null;
        }
    }
    #endregion

    #region J
    //■カブト割の効果をスキル値分低減する
    [Serializable]
    [SkillClassSetup]
    public class Skill_J037 : SkillBase
    {
        /// <summary>
        /// Metadata for J037. Unlike J035 and J036, it is set to the 計算 timing.
        /// </summary>
        public override void setInfo()
        {
            id = "J037";
            type = SkillBase.SkillType.Passive1;
            mode = SkillBase.SkillMode.Skill;
            name = "受け流し";
            power = 0;
            hierarchy = Hierarchy;
            // 計算 is the timing shared by J037, J039, J040, J041, every K skill and K100.
            timing = SkillBase.SkillTiming.計算;
            // The description speaks of a reduction by the skill value, but execCalac computes no
            // reduction; it only stores the pair in CalcJ037.
            comment = "カブト割の効果をスキル値分低減する。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }

        //■スキル効果を計算に加える
        public override List<string> execCalac()
        {
            // An inactive skill leaves CalcJ037 as it was.
            if (execActive)
            {
                // This guard protects the dereference of unitFrom.work on the next statement.
                if (unitFrom == null) { return null; }

                // Adds {power, value} to CalcJ037 in 加算 mode. With power 0 and value 10, the pair
                // is {0, 10}.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ037, 2, 0,
                DataSetDef.ENUM_SETPOWVAL.加算, new int[2] { power, value });
            }

            // Null is returned on both paths.
            return null;
        }
    }
    #endregion

    #region J
    //■自師団・敵味方師団の間に敵師団がいる場合、敵師団に所属するユニットの確率追撃発生値をスキル値分減らす
    //■自師団内に所属しているユニットの中で最も確率追撃値か高いもののみ適用される
    [Serializable]
    [SkillClassSetup]
    public class Skill_J038 : SkillBase
    {
        /// <summary>
        /// Sets up J038, the only J skill here that uses Passive0 and the ラウンド timing.
        /// </summary>
        public override void setInfo()
        {
            id = "J038";
            // Passive0 here, whereas most J skills in this file use Passive1.
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "追撃阻止";
            power = 0;
            hierarchy = Hierarchy;
            // ラウンド appears only in this skill within this file.
            timing = SkillBase.SkillTiming.ラウンド;
            comment = "所属する師団の前にいる敵師団に所属するユニットの確率追撃の数値を減らす。師団内の最大値所有のユニットのみ適用される。（疾風迅雷のダメージボーナス効果も減らすことが出来る）";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }

        //■スキル効果を計算に加える
        public override List<string> execCalac()
        {
            // Nothing is recorded unless execActive is true.
            if (execActive)
            {
                // A missing source unit ends the method before unitFrom.work is touched.
                if (unitFrom == null) { return null; }

                // Only records the pair. Neither the choice of the division's highest unit nor any
                // check of the enemy division's position happens in this method.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ038, 2, 0,
                DataSetDef.ENUM_SETPOWVAL.加算, new int[2] { power, value });
            }

            // Returns null after the optional write.
            return null;
        }
    }
    #endregion

    #region J
    //■自師団に竜鱗守護の効果をもたらす
    //■稼働時竜種以外の竜鱗守護効果のみ適用される
    [Serializable]
    [SkillClassSetup]
    public class Skill_J039 : SkillBase
    {
        /// <summary>
        /// Metadata for J039, which uses Passive1 and the 計算 timing like J037.
        /// </summary>
        public override void setInfo()
        {
            id = "J039";
            type = SkillBase.SkillType.Passive1;
            mode = SkillBase.SkillMode.Skill;
            name = "竜王守護";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            // The description's rule against overlapping with 竜 or 竜鱗守護 is not checked in
            // execCalac, which only adds to a list.
            comment = "竜鱗守護と同等の効果を持ち竜鱗守護に加算される。師団内ユニットの竜の吐息によるダメージを半減する。「竜」または「竜鱗守護」を保持しているユニットの半減効果とは重複しない。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }

        //■スキル効果を計算に加える
        public override List<string> execCalac()
        {
            {
                // The extra braces around this body only open a nested block and do not change
                // control flow.
                if (execActive)
                {
                    // This guard is required before the CalcJ020 write below dereferences
                    // unitFrom.work. J039 has no CalcJ039 list of its own; its pair is added into
                    // J020's list, so whatever reads CalcJ020 sees both skills' values summed
                    // there.
                    if (unitFrom == null) { return null; }

                    //J020と共通
                    DataSetDef.SetList2Val(unitFrom.work.CalcJ020, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, new int[2] { power, value });
                }

                // Returns null whether or not anything was added to CalcJ020.
                return null;
            }
        }
    }
    #endregion

    #region J
    //■攻撃・防御時にスキル値％の確率で敵からのダメージを受けない
    [Serializable]
    [SkillClassSetup]
    public class Skill_J040 : SkillBase
    {
        /// <summary>
        /// Metadata for J040; it uses Passive1 and 計算.
        /// </summary>
        public override void setInfo()
        {
            id = "J040";
            type = SkillBase.SkillType.Passive1;
            mode = SkillBase.SkillMode.Skill;
            name = "恐怖の瞳";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            // The description names a 50% cap and several exempt tribes and skills, but execCalac
            // applies neither the cap nor the exemptions before writing.
            comment = "攻撃または防御時にスキル数値％の確率で、敵からのダメージを受けない。（上限50％）種族「夜」「狂戦士化」「勇猛果敢」「恐怖の瞳」「英雄覇気」のいずれかを持つユニットには効果がない。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }

        //■スキル効果を計算に加える
        public override List<string> execCalac()
        {
            {
                // When execActive is false, CalcJ040_ is not touched.
                if (execActive)
                {
                    // With no source unit, the method returns before reaching unitFrom.work.
                    if (unitFrom == null) { return null; }

                    // The target list name ends in an underscore, CalcJ040_, and any code reading
                    // this skill's values must use that exact name. A value of 70 is stored as is,
                    // with no clamp to 50.
                    DataSetDef.SetList2Val(unitFrom.work.CalcJ040_, 2, 0,
                    DataSetDef.ENUM_SETPOWVAL.加算, new int[2] { power, value });
                }

                // Returns null after the optional write.
                return null;
            }
        }
    }
    #endregion

    #region J
    //■敵味方状態不問で攻撃・反撃でHPが0になった際に稼働する
    //■使用後蘇生スキルの発動条件を満たしていない場合ユニットは戦闘不能状態どなる
    //■この場合ユニットは残存兵力には含まれない（師団兵力及び軍団兵力にはカウントされる）
    [Serializable]
    [SkillClassSetup]
    public class Skill_J041 : SkillBase
    {
        /// <summary>
        /// Metadata for J041; it is the only skill in this file with type Passive2.
        /// </summary>
        public override void setInfo()
        {
            id = "J041";
            // Passive2 is used by no other skill here.
            type = SkillBase.SkillType.Passive2;
            mode = SkillBase.SkillMode.Skill;
            name = "終の奇跡";
            power = 0;
            hierarchy = Hierarchy;
            // Uses 計算 like the other damage-related J skills, even though its description speaks
            // of the moment HP reaches 0.
            timing = SkillBase.SkillTiming.計算;
            comment = "ラウンド中。攻撃または反撃でHPが0になったとき、平等治癒と同等の効果を師団内にもたらす。蘇生効果はない。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }

        //■スキル効果を計算に加える
        public override List<string> execCalac()
        {
            // The pair is only recorded while execActive is set.
            if (execActive)
            {
                // This check is needed before unitFrom.work is accessed on the next statement.
                if (unitFrom == null) { return null; }

                // Stores {power, value} in CalcJ041. No healing or HP check happens here; the
                // method only adds to the list.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ041, 2, 0,
                DataSetDef.ENUM_SETPOWVAL.加算, new int[2] { power, value });
            }

            // Returns null on both paths.
            return null;
        }
    }
    #endregion

    #region J
    //■正面師団の地形効果のマイナス効果を２倍にする
    [Serializable]
    [SkillClassSetup]
    public class Skill_J042 : SkillBase
    {
        /// <summary>
        /// Metadata for J042, which uses 開幕計算 like J035 and J036.
        /// </summary>
        public override void setInfo()
        {
            id = "J042";
            type = SkillBase.SkillType.Passive1;
            mode = SkillBase.SkillMode.Skill;
            name = "罠の領域";
            power = 0;
            hierarchy = Hierarchy;
            // Shares 開幕計算 with J035, the skill its description says cannot cancel it.
            timing = SkillBase.SkillTiming.開幕計算;
            // Nothing in this class looks for J035; the claim that 地形無効 cannot cancel it depends
            // on code that reads CalcJ042.
            comment = "正面師団に地形効果のマイナス効果を２倍にする。地形無効で無効化できない。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }

        //■スキル効果を計算に加える
        public override List<string> execCalac()
        {
            // When execActive is false, CalcJ042 receives nothing.
            if (execActive)
            {
                // Returns early when no source unit is set, before the dereference of
                // unitFrom.work.
                if (unitFrom == null) { return null; }

                // Adds the pair to CalcJ042. The doubling named in the description is not computed
                // here.
                DataSetDef.SetList2Val(unitFrom.work.CalcJ042, 2, 0,
                DataSetDef.ENUM_SETPOWVAL.加算, new int[2] { power, value });
            }

            // Returns null after the optional write.
            return null;
        }
    }
    #endregion

    #region K
    //男性特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K001 : SkillBase
    {
        /// <summary>
        /// Metadata for K001. Every K skill in this file uses Passive0, 計算, MAXCOUNT and -1 for
        /// dominion and index.
        /// </summary>
        public override void setInfo()
        {
            id = "K001";
            // Passive0 is the type for every K skill here, including K100.
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "男性特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「男」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        /// <summary>
        /// Unlike the J skills, this applies its effect through btlCalc.SkillExecK instead of
        /// storing a pair on unitFrom.work.
        /// </summary>
        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    // This must run first, because btlCalc is read in the SkillExecK call below.
                    GetBattleCalcObj();
                    // All five conditions must hold: divFrom is non-null and ENABLE, and unitFrom
                    // is non-null, has an index above NONINDEX, and has DEATH false. If any fails,
                    // nothing is applied and null is returned.
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Targets STR_TRIBE[0]. power and value are passed through unchanged.
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[0], power, value);
                    }
                }
                // Returns null whether or not SkillExecK was called.
                return null;
            }
        }
    }
    #endregion

    #region K
    //女性特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K002 : SkillBase
    {
        /// <summary>
        /// Metadata for K002; it is the same as K001 apart from id, name and description.
        /// </summary>
        public override void setInfo()
        {
            id = "K002";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "女性特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「女」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    // btlCalc is only read after this call.
                    GetBattleCalcObj();
                    // A disabled division, an unindexed unit or a dead unit skips the effect
                    // entirely.
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[1], the index after K001's.
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[1], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //人間特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K003 : SkillBase
    {
        /// <summary>
        /// Metadata for K003, with the same type and timing as the other K skills.
        /// </summary>
        public override void setInfo()
        {
            id = "K003";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "人間特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「人」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    // Runs before btlCalc is used, as in every K skill.
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[2].
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[2], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //魔族特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K004 : SkillBase
    {
        /// <summary>
        /// Metadata for K004.
        /// </summary>
        public override void setInfo()
        {
            id = "K004";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "魔族特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「魔」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }

        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    // The same five-part check as the other K skills; a unit with DEATH true never
                    // reaches SkillExecK.
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[3].
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[3], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //神族特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K005 : SkillBase
    {
        /// <summary>
        /// Metadata for K005.
        /// </summary>
        public override void setInfo()
        {
            id = "K005";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "神族特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「神」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[4].
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[4], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //獣族特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K006 : SkillBase
    {
        /// <summary>
        /// Metadata for K006.
        /// </summary>
        public override void setInfo()
        {
            id = "K006";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "獣族特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「獣」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[5]. The next index, 6, belongs to K100 rather than K007.
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[5], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //樹霊特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K007 : SkillBase
    {
        /// <summary>
        /// Metadata for K007.
        /// </summary>
        public override void setInfo()
        {
            id = "K007";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "樹霊特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「樹」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[7]; index 6 is taken by K100 further down.
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[7], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //海洋特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K008 : SkillBase
    {
        /// <summary>
        /// Metadata for K008.
        /// </summary>
        public override void setInfo()
        {
            id = "K008";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "海洋特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「海」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[8].
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[8], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //竜族特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K009 : SkillBase
    {
        /// <summary>
        /// Metadata for K009.
        /// </summary>
        public override void setInfo()
        {
            id = "K009";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "竜族特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「竜」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[10], so K009 and K010 do not follow the order of their
                        // ids: K009 takes 10 and K010 takes 9.
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[10], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //器兵特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K010 : SkillBase
    {
        /// <summary>
        /// Metadata for K010.
        /// </summary>
        public override void setInfo()
        {
            id = "K010";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "器兵特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            // This description begins with a tab escape (\t), which becomes part of the stored
            // string; the other descriptions here have none.
            comment = "\t種族属性「器」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[9], one below K009's index 10.
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[9], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //死者特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K011 : SkillBase
    {
        /// <summary>
        /// Metadata for K011.
        /// </summary>
        public override void setInfo()
        {
            id = "K011";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "死者特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「死」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[11]. From here through K020, each id's number matches its
                        // STR_TRIBE index.
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[11], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //蟲族特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K012 : SkillBase
    {
        /// <summary>
        /// Metadata for K012.
        /// </summary>
        public override void setInfo()
        {
            id = "K012";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "蟲族特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「蟲」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[12].
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[12], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //炎霊特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K013 : SkillBase
    {
        /// <summary>
        /// Metadata for K013.
        /// </summary>
        public override void setInfo()
        {
            id = "K013";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "炎霊特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「炎」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[13].
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[13], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //雷霊特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K014 : SkillBase
    {
        /// <summary>
        /// Metadata for K014.
        /// </summary>
        public override void setInfo()
        {
            id = "K014";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "雷霊特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「霊」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }

        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[14].
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[14], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //氷霊特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K015 : SkillBase
    {
        /// <summary>
        /// Metadata for K015.
        /// </summary>
        public override void setInfo()
        {
            id = "K015";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "氷霊特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「氷」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }

        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[15].
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[15], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //毒性特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K016 : SkillBase
    {
        /// <summary>
        /// Metadata for K016.
        /// </summary>
        public override void setInfo()
        {
            id = "K016";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "毒性特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「毒」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[16].
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[16], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //飛行特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K017 : SkillBase
    {
        /// <summary>
        /// Metadata for K017.
        /// </summary>
        public override void setInfo()
        {
            id = "K017";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "飛行特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「飛」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[17].
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[17], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //騎士特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K018 : SkillBase
    {
        /// <summary>
        /// Metadata for K018.
        /// </summary>
        public override void setInfo()
        {
            id = "K018";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "騎士特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「騎」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[18].
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[18], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //夜行特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K019 : SkillBase
    {
        /// <summary>
        /// Metadata for K019.
        /// </summary>
        public override void setInfo()
        {
            id = "K019";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "夜行特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「夜」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }

        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[19].
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[19], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //超越特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K020 : SkillBase
    {
        /// <summary>
        /// Metadata for K020.
        /// </summary>
        public override void setInfo()
        {
            id = "K020";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "超越特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「超」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[20], the highest STR_TRIBE index used in this file.
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[20], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //全種特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K021 : SkillBase
    {
        /// <summary>
        /// Metadata for K021. Its description is the only K description that names no single tribe.
        /// </summary>
        public override void setInfo()
        {
            id = "K021";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "全種特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "全種族に対してスキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }


        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // The only K skill that reads DataSetDef.STR_SPECIAL instead of STR_TRIBE,
                        // at index 21.
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_SPECIAL[21], power, value);
                    }
                }
                return null;
            }
        }
    }
    #endregion

    #region K
    //星天特攻（文字列型Xnn(数値)％）
    [Serializable]
    [SkillClassSetup]
    public class Skill_K100 : SkillBase
    {
        /// <summary>
        /// Metadata for K100, whose id breaks the K001 to K021 run.
        /// </summary>
        public override void setInfo()
        {
            id = "K100";
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "星天特攻";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillBase.SkillTiming.計算;
            comment = "種族属性「星」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }



        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    GetBattleCalcObj();
                    if (divFrom != null && divFrom.ENABLE &&
                        unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false)
                    {
                        // Uses STR_TRIBE[6], the index skipped between K006 and K007.
                        btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[6], power, value);
                    }
                }
                // Returns null whether or not SkillExecK ran.
                return null;
            }
        }
    }
    #endregion

    #region L
    //男性活性・文字列型
    [Serializable]
    [SkillClassSetup]
    public class Skill_L001 : SkillBase
    {
        /// <summary>
        /// Metadata for L001. Its timing is オール, used by no other skill in this file.
        /// </summary>
        public override void setInfo()
        {
            id = "L001";
            // Passive0, like the K skills.
            type = SkillBase.SkillType.Passive0;
            mode = SkillBase.SkillMode.Skill;
            name = "男性活性";
            power = 0;
            hierarchy = Hierarchy;
            // オール appears only here.
            timing = SkillBase.SkillTiming.オール;
            // The description's conditions, that the owner must be alive and gains nothing itself,
            // are not checked in execCalac.
            comment = "種族「男」を持つ味方の各能力値をスキル値分強化する。（所持者が生存している場合のみ、本人は効果がない）";
            count = MAXCOUNT;
            dominion = -1; index = -1;
        }

        /// <summary>
        /// Applies the effect through btlCalc.SkillExecL1 rather than SkillExecK.
        /// </summary>
        public override List<string> execCalac()
        {
            {
                if (execActive)
                {
                    // Must come before the SkillExecL1 call, which reads btlCalc.
                    GetBattleCalcObj();

                    // No null, ENABLE, index or DEATH check comes before this call, unlike the K
                    // skills. divFrom and unitFrom reach SkillExecL1 as they are, along with
                    // STR_TRIBE[0], the same tribe string K001 uses.
                    btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[0], power, value);
                }
                // Returns null whether or not the skill was active.
                return null;
            }
        }
    }
    #endregion

}
