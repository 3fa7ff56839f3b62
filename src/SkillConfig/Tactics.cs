/*
 * Defines serializable tactics skills, each marked with SkillClassSetup, that fill the SkillBase
 * fields in setInfo and act in execCalac. The special-attack skills TCS021 to TCS041 and the
 * ailment skills TCS060 to TCS066 call GetBattleCalcObj and then pass their own fields to btlCalc:
 * TacticsSpecials for the first group, and TacticsAilment with a per-class string array for the
 * second. Each of these places the one message it gets back into the result list. The force skills
 * TCS050 to TCS052 instead change work.divTacticsForce on divFrom and on the divTo divisions
 * directly, and they return an empty list. Every execCalac does nothing when execActive is false,
 * and every setInfo starts power at 0, so the amount applied is whatever power holds when
 * execCalac runs.
 */
using CDebugExt;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig
{
/// <summary>
/// Special-attack skill TCS021. The other special-attack classes up to TCS041 copy this class line
/// for line except for id, name and comment.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS021 : SkillBase
{
    /// <summary>
    /// Fills the fields the rest of the skill system reads. type, mode, timing, count, dominion and
    /// index get the same values in every class in this file; only id, name and comment vary.
    /// </summary>
    public override void setInfo()
    {
        // The id string repeats the suffix of the class name, and it is passed on to btlCalc in
        // execCalac.
        id = "TCS021";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "女性特攻";
        // power starts at 0 and nothing else in this class assigns it, so the value handed to
        // TacticsSpecials is whatever power holds by the time execCalac runs.
        power = 0;
        // hierarchy copies the Hierarchy member inherited from SkillBase rather than a literal, so
        // all skills here take that shared value.
        hierarchy  = Hierarchy;
        // Every skill in this file uses this same timing member.
        timing = SkillTiming.チャージ後即発動;
        // The description string only states the intended effect; the effect itself is produced by
        // the TacticsSpecials call in execCalac.
        comment = "自軍陣営に威力値分の女性特攻を付与する。";
        count = MAXCOUNT;
        // dominion and index both start at -1. index is forwarded unchanged to TacticsSpecials, so
        // a skill whose index is never reassigned passes -1.
        dominion = -1;
        index = -1;
    }

    /// <summary>
    /// Returns a list with at most one entry: empty when execActive is false, otherwise the single
    /// string that TacticsSpecials returns.
    /// </summary>
    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            // GetBattleCalcObj is called immediately before btlCalc is used on the next line; keep
            // that order when editing this block.
            GetBattleCalcObj();
            // Passes the acting division and unit plus this skill's id, name, power, target, index
            // and timing. The returned string is the only output this class produces.
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS022 follows the TCS021 pattern exactly. Only the id and the category named in name and
/// comment change.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS022 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS022";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "人間特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の人間特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    /// <summary>
    /// Same gate as TCS021: when execActive is false, the empty list is returned and btlCalc is
    /// never touched.
    /// </summary>
    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS023, another copy of the special-attack pattern, with power again starting at 0.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS023 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS023";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "魔族特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の魔族特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            // The call order matches the other special-attack classes: GetBattleCalcObj first,
            // then the TacticsSpecials call.
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS024 differs from its siblings only in id, name and comment.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS024 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS024";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "神族特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の神族特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS025 follows the special-attack pattern; index -1 from setInfo reaches TacticsSpecials unless
/// it is reassigned before execCalac.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS025 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS025";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "獣族特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の獣族特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS026 is another special-attack copy, with a single message returned when active.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS026 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS026";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "樹霊特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の樹霊特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS027 is identical in structure to TCS021.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS027 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS027";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "海洋特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の海洋特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            // Unchanged from the other special-attack classes: obtain the calculation object, then
            // use it.
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS028 follows the special-attack pattern; count starts at MAXCOUNT, as in every class here.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS028 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS028";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "器兵特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の器兵特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS029 is a special-attack copy that shares the common timing and hierarchy values.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS029 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS029";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "竜族特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の竜族特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS030 differs from TCS021 only in its id and category text.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS030 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS030";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "死者特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の死者特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS031 uses the same special-attack layout.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS031 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS031";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "蟲族特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の蟲族特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS032 uses the same special-attack layout; dominion stays -1 as set in setInfo.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS032 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS032";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "炎霊特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の炎霊特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS033 is a special-attack copy.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS033 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS033";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "雷霊特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の雷霊特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS034 is a special-attack copy.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS034 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS034";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "氷霊特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の氷霊特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS035 is a special-attack copy.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS035 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS035";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "毒性特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の毒性特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS036 is a special-attack copy.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS036 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS036";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "飛行特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の飛行特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS037 is a special-attack copy.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS037 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS037";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "騎士特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の騎士特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS038 is a special-attack copy.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS038 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS038";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "夜行特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の夜行特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS039 is a special-attack copy.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS039 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS039";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "超越特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の超越特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS040 has the same code as the single-category skills; it differs only in its name and
/// description, and any wider effect would have to come from how TacticsSpecials treats this id or
/// name.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS040 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS040";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "全種特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の全種特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS041 is the last special-attack class; the ids then jump to TCS050.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS041 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS041";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "星天特攻";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の星天特攻を付与する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target,index, timing));
        }

        return retMsg;
    }
}

/// <summary>
/// Adds power to the acting division's force value directly, without calling GetBattleCalcObj or
/// btlCalc, and reports no message.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS050 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS050";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "ＦＰ増加";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍のフォースゲージを威力値分増加する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            // Only divFrom is changed; divTo is not read, so the gain is applied once per
            // execution however many enemy divisions exist.
            DivsionBase 部隊 = divFrom;
            int 増加値 = power;
            // No upper bound is applied here. For example, divTacticsForce 10 with power 3 becomes
            // 13; with power still at its initial 0 it stays 10.
            部隊.work.divTacticsForce += 増加値;
            // buff is set to true even when the amount added is 0.
            部隊.work.buff = true;
        }

        // The list is returned empty on both branches, so a caller gathering messages gets nothing
        // from this skill.
        return retMsg;
    }
}

/// <summary>
/// Subtracts power from the force value of every division in divTo, with no btlCalc call and no
/// message.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS051 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS051";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "ＦＰ減少";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "敵軍のフォースゲージを威力値分減少させる。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();
        
        if (execActive == true)
        {
            // Each target loses the full power independently of the others. An empty divTo changes
            // nothing and sets no flag.
            for(int i = 0; i < divTo.Count; i++)
            {
                DivsionBase 対象部隊 = divTo[i];
                int 減少値 = power;
                // No lower bound is applied: a value of 2 with power 5 ends at -3.
                対象部隊.work.divTacticsForce -= 減少値;
                // debuff is set on each visited target, even when the amount subtracted is 0.
                対象部隊.work.debuff = true;
            }
        }

        return retMsg;
    }
}

/// <summary>
/// Moves force from each target division to the acting division. Each transfer is capped by that
/// target's force field, and the values before and after are written to the SKILL debug log.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS052 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS052";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "ＦＰ吸収";
        power = 0;
        hierarchy  = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "敵軍のフォースゲージを威力値分減少させ、同量を自軍のフォースゲージに加算する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();
        
        if (execActive == true)
        {
            // The banner line here and the matching one after the loop bracket one execution in
            // the log. The next line records power and divFrom's force value before any transfer.
            CDebug.Logx(CDEnum.SKILL, "**********  TCS052(ＦＰ吸収)  ************************************************************", new object[0]);
            CDebug.Logx(CDEnum.SKILL, "power = " + power.ToString() + "    divFrom.work.divTacticsForce = " + divFrom.work.divTacticsForce.ToString(), new object[0]);
            for(int i = 0; i < divTo.Count; i++)
            {
                // The cap compares power with divTo[i].force, not with work.divTacticsForce. For
                // example, force 4 with power 6 gives 4, and force 10 with power 6 gives 6.
                int 吸収量 = (divTo[i].force < power) ? divTo[i].force : power;
                CDebug.Logx(CDEnum.SKILL, "divTo[" + i.ToString() + "].work.divTacticsForce" + divTo[i].work.divTacticsForce.ToString() + "    divTo[" + i.ToString() + "].force = " + divTo[i].force.ToString() + "    power = " + power.ToString() + "    absorption = " + 吸収量.ToString(), new object[0]);
                // The same amount is taken from the target and given to divFrom, so the sum of the
                // two values is unchanged for each pair.
                divTo[i].work.divTacticsForce -= 吸収量;
                divTo[i].work.debuff = true;
                // divFrom gains once per target. With two targets each yielding 6, divFrom rises
                // by 12 in one execution, and both buff and debuff flags end up true whenever
                // divTo is not empty.
                divFrom.work.divTacticsForce += 吸収量;
                divFrom.work.buff = true;
                // Logs the target's and divFrom's force values after this pair's transfer, for
                // comparison with the line written before it.
                CDebug.Logx(CDEnum.SKILL, "divTo[" + i.ToString() + "].work.divTacticsForce" + divTo[i].work.divTacticsForce.ToString() + "    divFrom.work.divTacticsForce = " + divFrom.work.divTacticsForce.ToString(), new object[0]);
            }
            CDebug.Logx(CDEnum.SKILL, "**********  TCS052(ＦＰ吸収)  ************************************************************", new object[0]);
        }

        // Like TCS050 and TCS051, this returns an empty list, so the log lines are the only trace
        // of the transfer.
        return retMsg;
    }
}

/// <summary>
/// Ailment skill. TacticsAilment receives the same arguments as TacticsSpecials plus a string array
/// that differs from class to class.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS060 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS060";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "毒化付与";
        power = 0;
        hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "対象に毒化の状態異常を威力値分付与する。異常治療で無効化可能。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            // This three-element array is the longest used by any ailment class. Its strings are
            // passed as-is, and their effect comes from TacticsAilment.
            retMsg.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target,index, timing, new string[] { "死", "毒", "超" }));
        }

        return retMsg;
    }
}


/// <summary>
/// TCS061 follows the TCS060 ailment pattern with a two-element array.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS061 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS061";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "麻痺付与";
        power = 0;
        hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "対象に麻痺の状態異常を威力値分付与する。異常治療で無効化可能。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            // "超" is the last entry in every array from TCS060 to TCS065; only the entries before
            // it differ between classes.
            retMsg.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target,index, timing, new string[] { "雷", "超" }));
        }

        return retMsg;
    }
}


/// <summary>
/// TCS062 is another ailment skill with a two-element array.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS062 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS062";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "呪い付与";
        power = 0;
        hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "対象に呪いの状態異常を威力値分付与する。異常治療で無効化可能。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            // The first entry differs from TCS061, and the rest of the call is the same.
            retMsg.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target,index, timing, new string[] { "神", "超" }));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS063 is another ailment skill with a two-element array.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS063 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS063";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "魅了付与";
        power = 0;
        hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "対象に魅了の状態異常を威力値分付与する。異常治療で無効化可能。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target,index, timing, new string[] { "炎", "超" }));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS064 is an ailment skill whose array holds only the shared entry.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS064 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS064";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "封印付与";
        power = 0;
        hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "対象に封印の状態異常を威力値分付与する。異常治療で無効化可能。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            // TCS064 and TCS065 pass equal one-element arrays, so their TacticsAilment calls
            // differ only in id and name.
            retMsg.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target,index, timing, new string[] { "超" }));
        }

        return retMsg;
    }
}

/// <summary>
/// TCS065 has the same code as TCS064 apart from id, name and comment.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS065 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS065";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "解除付与";
        power = 0;
        hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "対象に解除の状態異常を威力値分付与する。異常治療で無効化可能。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            retMsg.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target,index, timing, new string[] { "超" }));
        }

        return retMsg;
    }
}

/// <summary>
/// Its description speaks of removing ailments from the own side rather than inflicting one, yet it
/// calls the same TacticsAilment path as the inflicting skills.
/// </summary>
[Serializable]
[SkillClassSetup]
public class Skill_TCS066 : SkillBase
{
    public override void setInfo()
    {
        id = "TCS066";
        type = SkillType.Active0;
        mode = SkillMode.Skill;
        name = "治療付与";
        power = 0;
        hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営の全ての異常効果を無効化する。また、同ラウンド中は異常攻撃の全てを無効化する。";
        count = MAXCOUNT;
        dominion = -1;
        index = -1;
    }

    public override List<string> execCalac()
    {
        List<string> retMsg = new List<string>();

        if (execActive == true)
        {
            GetBattleCalcObj();
            // The array holds DataSetDef.NULL instead of a category string. Apart from id and
            // name, this is the only difference from the TCS064 and TCS065 calls.
            retMsg.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target,index, timing, new string[] { DataSetDef.NULL }));
        }

        return retMsg;
    }
}

}
