/*
 * Defines assist skills and two helpers: a registry that finds skill classes by reflection, and a
 * string codec for saving skills. When an assist target division is set, each assist skill acts on
 * the living units of its own side. It copies its power into its division's work slot, and for
 * most skills adds the square root of the division's WISALIVE total with a clamp. It then either
 * attaches a follow-up skill to each unit or adds to a unit work list. SkillListControl scans
 * loaded assemblies for the SkillClassSetup attribute and builds fresh instances by full type
 * name, id or name. SkillSaveData packs a skill into one ';'-separated string, files it under the
 * source's index, and reads it back by position.
 */
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;
using System.Reflection;
using CommonCalc;
using OEBattleRenderer;
using CBattleScene;
using SaveDataDef;

// スキルクラスファイルのソース詳細記載
namespace SkillConfig
{
    #region 支援スキルクラス

    /// <summary>
    /// Assist skill whose run attaches skill J036 to every living unit of each qualifying division
    /// on its own side. The only number it passes on is its raw power, with no wisdom term added.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z064 : SkillBase
    {
        /// <summary>
        /// スキルデータ設定
        /// </summary>
        public override void setInfo()
        {
            id = "Z064";
            type = SkillType.Passive0;
            mode = SkillMode.Assist;
            name = "正々堂々";
            power = 0;
            hierarchy = Hierarchy; // スキルハイラーキーレベル追加
            timing = SkillTiming.初期;
            comment = "【正々堂々】を攻撃師団に付与する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1; // スキル検索インデックス
        }

        /// <summary>
        /// スキル計算実行
        /// </summary>
        public override List<string> execCalac()
        {
            // Nothing happens while execActive is false, and assistDiv is then left untouched.
            if (execActive)
            {
                // assistDiv above NONINDEX marks a requested target. CheckAssistSkillExec below
                // receives it to decide which divisions qualify.
                if (assistDiv > DataSetDef.NONINDEX) // 支援対象師団設定あり
                {
                    // Called before btlCalc is read for the side lists and checks below.
                    GetBattleCalcObj(null);
                    // The power is staged in the division's work slot and read back from there as
                    // the first parameter of the attached skill.
                    divFrom.work.CalcZ064[0] = power;
                    // Picks the list for the supporting division's own side, so this skill only
                    // reaches divisions of that side.
                    List<DataSet.DivisionData> td = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int di = 0; di < td.Count; di++)
                    {
                        if (td[di].ENABLE) // 生存師団
                        {
                            // Each enabled division is tested separately, so several divisions can
                            // receive the skill in one run.
                            if (btlCalc.CheckAssistSkillExec(dominion, td[di], assistDiv)) // 実行確認
                            {
                                // Only units returned by GetAliveUnitData are touched, so a
                                // division with none gains nothing.
                                List<DataSet.UnitData> tdun = td[di].GetAliveUnitData();
                                for (int tdi = 0; tdi < tdun.Count; tdi++)
                                {
                                    // 【正々堂々】付与
                                    SkillBase sb = tdun[tdi].skills.AddSkillsId("J036", new int[] { divFrom.work.CalcZ064[0], 0, tdun[tdi].index, divFrom.dominion, MAXCOUNT });
                                    // setBase links the new skill to this skill's source division
                                    // and unit, and to the single target division and unit. The
                                    // two assist fields then record the supporting division's
                                    // location and the source unit's location.
                                    sb.setBase(divFrom, new() { td[di] }, unitFrom, new() { tdun[tdi] });
                                    sb.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                                    sb.assistUnit = unitFrom.location;
                                }
                            }
                        }
                    }
                }
                // Cleared whether or not a target was set, so a later call does nothing until
                // assistDiv is assigned again.
                assistDiv = DataSetDef.NONINDEX;
            }
            // Returns null on every path. The effects live only in the units' skills and work
            // data.
            return null;
        }
    }

    /// <summary>
    /// Same flow as Z064, but instead of attaching a skill it adds a wisdom-scaled amount to each
    /// target unit's CalcJ037 work list.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z065 : SkillBase
    {
        /// <summary>
        /// スキルデータ設定
        /// </summary>
        public override void setInfo()
        {
            id = "Z065";
            type = SkillType.Passive0;
            mode = SkillMode.Assist;
            name = "受け流し";
            power = 0;
            hierarchy = Hierarchy; // スキルハイラーキーレベル追加
            timing = SkillTiming.初期;
            comment = "【受け流し】を攻撃師団に付与する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1; // スキル検索インデックス
        }

        /// <summary>
        /// スキル計算実行
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX) // 支援対象師団設定あり
                {
                    GetBattleCalcObj(null);
                    divFrom.work.CalcZ065[0] = power;

                    // 支援師団の知力合計から求められた値
                    DOUBLE tm = divFrom.WISALIVE;
                    // Example: a power of 3 and a WISALIVE whose Sqrt is 20 give 23. Any
                    // fractional part of the root is dropped by the int cast.
                    int wrAdd = divFrom.work.CalcZ065[0] + (int)tm.Sqrt;
                    // Clamped between the MIN and MAX total constants, so a large wisdom total
                    // cannot push the amount past MAX.
                    wrAdd = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, wrAdd));
                    List<DataSet.DivisionData> td = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int di = 0; di < td.Count; di++)
                    {
                        if (td[di].ENABLE) // 生存師団
                        {
                            if (btlCalc.CheckAssistSkillExec(dominion, td[di], assistDiv)) // 実行確認
                            {
                                List<DataSet.UnitData> tdun = td[di].GetAliveUnitData();
                                for (int tdi = 0; tdi < tdun.Count; tdi++)
                                {
                                    // SetList2Val is called with 2, 0 and the 加算 mode, plus the
                                    // pair of wrAdd and this skill's value.
                                    DataSetDef.SetList2Val(tdun[tdi].work.CalcJ037, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new[] { wrAdd, value });
                                }
                            }
                        }
                    }
                }
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }

    /// <summary>
    /// Identical to Z065, except that the work slot is CalcZ066 and the amount goes into each
    /// unit's CalcJ040_ list.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z066 : SkillBase
    {
        /// <summary>
        /// スキルデータ設定
        /// </summary>
        public override void setInfo()
        {
            id = "Z066";
            type = SkillType.Passive0;
            mode = SkillMode.Assist;
            name = "恐怖の瞳";
            power = 0;
            hierarchy = Hierarchy; // スキルハイラーキーレベル追加
            timing = SkillTiming.初期;
            comment = "【恐怖の瞳】を攻撃師団に付与する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1; // スキル検索インデックス
        }

        /// <summary>
        /// スキル計算実行
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX) // 支援対象師団設定あり
                {
                    GetBattleCalcObj(null);
                    divFrom.work.CalcZ066[0] = power;

                    // 支援師団の知力合計から求められた値
                    DOUBLE tm = divFrom.WISALIVE;
                    int wrAdd = divFrom.work.CalcZ066[0] + (int)tm.Sqrt;
                    wrAdd = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, wrAdd));
                    List<DataSet.DivisionData> td = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int di = 0; di < td.Count; di++)
                    {
                        if (td[di].ENABLE) // 生存師団
                        {
                            if (btlCalc.CheckAssistSkillExec(dominion, td[di], assistDiv)) // 実行確認
                            {
                                List<DataSet.UnitData> tdun = td[di].GetAliveUnitData();
                                for (int tdi = 0; tdi < tdun.Count; tdi++)
                                {
                                    DataSetDef.SetList2Val(tdun[tdi].work.CalcJ040_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new[] { wrAdd, value });
                                }
                            }
                        }
                    }
                }
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }

    /// <summary>
    /// Passive1 assist skill that computes the same clamped wisdom amount as Z065. It then attaches
    /// skill I030, carrying that amount, to each qualifying living unit.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z067 : SkillBase
    {
        /// <summary>
        /// スキルデータ設定
        /// </summary>
        public override void setInfo()
        {
            id = "Z067";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "乾坤一擲";
            power = 0;
            hierarchy = Hierarchy; // スキルハイラーキーレベル追加
            timing = SkillTiming.初期;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【乾坤一擲】として師団に加算。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1; // スキル検索インデックス
        }

        /// <summary>
        /// スキル計算実行
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX) // 支援対象師団設定あり
                {
                    GetBattleCalcObj(null);
                    divFrom.work.CalcZ067[0] = power;

                    // 支援師団の知力合計から求められた値
                    DOUBLE tm = divFrom.WISALIVE;
                    int wrAdd = divFrom.work.CalcZ067[0] + (int)tm.Sqrt;
                    wrAdd = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, wrAdd));
                    List<DataSet.DivisionData> td = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int di = 0; di < td.Count; di++)
                    {
                        if (td[di].ENABLE) // 生存師団
                        {
                            if (btlCalc.CheckAssistSkillExec(dominion, td[di], assistDiv)) // 実行確認
                            {
                                List<DataSet.UnitData> tdun = td[di].GetAliveUnitData();
                                for (int tdi = 0; tdi < tdun.Count; tdi++)
                                {
                                    // 【乾坤一擲】付与
                                    SkillBase sb = tdun[tdi].skills.AddSkillsId("I030", new int[] { wrAdd, 0, tdun[tdi].index, divFrom.dominion, MAXCOUNT });
                                    sb.setBase(divFrom, new() { td[di] }, unitFrom, new() { tdun[tdi] });
                                    sb.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                                    sb.assistUnit = unitFrom.location;
                                }
                            }
                        }
                    }
                }
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }

    /// <summary>
    /// Same as Z067, but it stages power in CalcZ068 and attaches I031.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z068 : SkillBase
    {
        /// <summary>
        /// スキルデータ設定
        /// </summary>
        public override void setInfo()
        {
            id = "Z068";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "疾風迅雷";
            power = 0;
            hierarchy = Hierarchy; // スキルハイラーキーレベル追加
            timing = SkillTiming.初期;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【疾風迅雷】として師団に加算。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1; // スキル検索インデックス
        }

        /// <summary>
        /// スキル計算実行
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX) // 支援対象師団設定あり
                {
                    GetBattleCalcObj(null);
                    divFrom.work.CalcZ068[0] = power;

                    // 支援師団の知力合計から求められた値
                    DOUBLE tm = divFrom.WISALIVE;
                    int wrAdd = divFrom.work.CalcZ068[0] + (int)tm.Sqrt;
                    wrAdd = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, wrAdd));
                    List<DataSet.DivisionData> td = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int di = 0; di < td.Count; di++)
                    {
                        if (td[di].ENABLE) // 生存師団
                        {
                            if (btlCalc.CheckAssistSkillExec(dominion, td[di], assistDiv)) // 実行確認
                            {
                                List<DataSet.UnitData> tdun = td[di].GetAliveUnitData();
                                for (int tdi = 0; tdi < tdun.Count; tdi++)
                                {
                                    // 【疾風迅雷】付与
                                    SkillBase sb = tdun[tdi].skills.AddSkillsId("I031", new int[] { wrAdd, 0, tdun[tdi].index, divFrom.dominion, MAXCOUNT });
                                    sb.setBase(divFrom, new() { td[di] }, unitFrom, new() { tdun[tdi] });
                                    sb.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                                    sb.assistUnit = unitFrom.location;
                                }
                            }
                        }
                    }
                }
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }

    /// <summary>
    /// Same as Z067, but it stages power in CalcZ069 and attaches I032.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z069 : SkillBase
    {
        /// <summary>
        /// スキルデータ設定
        /// </summary>
        public override void setInfo()
        {
            id = "Z069";
            type = SkillType.Passive1;
            mode = SkillMode.Assist;
            name = "連携攻撃";
            power = 0;
            hierarchy = Hierarchy; // スキルハイラーキーレベル追加
            timing = SkillTiming.初期;
            comment = "(スキル値＋√支援師団知力合計※上限25)を【連携攻撃】として師団に加算。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1; // スキル検索インデックス
        }

        /// <summary>
        /// スキル計算実行
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive)
            {
                if (assistDiv > DataSetDef.NONINDEX) // 支援対象師団設定あり
                {
                    GetBattleCalcObj(null);
                    divFrom.work.CalcZ069[0] = power;

                    // 支援師団の知力合計から求められた値
                    DOUBLE tm = divFrom.WISALIVE;
                    int wrAdd = divFrom.work.CalcZ069[0] + (int)tm.Sqrt;
                    wrAdd = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z_TOTAL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z_TOTAL, wrAdd));
                    List<DataSet.DivisionData> td = divFrom.PLAYER ? btlCalc.BTL_Player : btlCalc.BTL_Enemy;
                    for (int di = 0; di < td.Count; di++)
                    {
                        if (td[di].ENABLE) // 生存師団
                        {
                            if (btlCalc.CheckAssistSkillExec(dominion, td[di], assistDiv)) // 実行確認
                            {
                                List<DataSet.UnitData> tdun = td[di].GetAliveUnitData();
                                for (int tdi = 0; tdi < tdun.Count; tdi++)
                                {
                                    // 【連携攻撃】付与
                                    SkillBase sb = tdun[tdi].skills.AddSkillsId("I032", new int[] { wrAdd, 0, tdun[tdi].index, divFrom.dominion, MAXCOUNT });
                                    sb.setBase(divFrom, new() { td[di] }, unitFrom, new() { tdun[tdi] });
                                    sb.assistDiv = btlCalc.GetDivisionLocation(divFrom);
                                    sb.assistUnit = unitFrom.location;
                                }
                            }
                        }
                    }
                }
                assistDiv = DataSetDef.NONINDEX;
            }
            return null;
        }
    }
    #endregion

    /// <summary>
    /// スキルリストコントロール XMLのみのセーブ
    /// </summary>
    [Serializable]
    public class SkillListControl
    {
        /// <summary>
        /// NonSerialized keeps both lists out of serialized output. AddClassType fills them
        /// together, so index i of each refers to the same class, and lookups by id or name rely on
        /// that pairing.
        /// </summary>
        [NonSerialized]
        readonly List<Type> datas; // スキルクラスタイプデータ
        /// <summary>
        /// Prototypes used to read id and name. Lookups by type, id or name return a new instance
        /// rather than these objects.
        /// </summary>
        [NonSerialized]
        readonly List<SkillBase> sbdatas; // スキルクラス比較用データ
        /// <summary>
        /// Counts registered types, including any added later through AddClassType.
        /// </summary>
        public int ListCount
        {
            get { return datas.Count; }
        }

        /// <summary>
        /// The lists are created before SetClassData fills them. Constructing a control therefore
        /// scans every loaded assembly.
        /// </summary>
        public SkillListControl()
        {
            datas = new List<Type>();
            sbdatas = new List<SkillBase>();
            SetClassData();
        }

        // スキルクラスデータ登録
        public void SetClassData()
        {
            // Only assemblies already loaded into the current AppDomain are searched. Skill
            // classes in an assembly loaded later are not registered.
            Assembly[] assems = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly as1 in assems)
            {
                foreach (Type t1 in as1.GetTypes())
                {
                    // IsDefined looks for SkillClassSetupAttribute, which each skill class above
                    // carries.
                    var flg = Attribute.IsDefined(t1, typeof(SkillClassSetupAttribute)); // クラス属性取得
                    if (flg)
                    {
                        AddClassType(t1);
                    }
                }
            }
            CDebug.Logx(CDEnum.SKILL, string.Format("[SkillListControl インスタンスの作成]　スキルクラスデータ数：{0}　クラスサーチ用：{1}", datas.Count, sbdatas.Count));
        }
        /// <summary>
        /// Adds the type and a prototype built with its parameterless constructor. The cast
        /// requires the type to derive from SkillBase. Registering the same type twice adds a
        /// second entry, and lookups return the first match.
        /// </summary>
        public void AddClassType(Type t)
        {
            datas.Add(t);
            sbdatas.Add((SkillBase)Activator.CreateInstance(t));
        }

        // 指定Typeスキルベースインスタンスの取得
        public SkillBase GetClassFindType(string s)
        {
            // Matches on FullName, so the string must include the namespace, e.g.
            // SkillConfig.Skill_Z064. Returns null when nothing matches.
            foreach (Type item in datas)
            {
                if (item.FullName == s)
                {                 
                    return (SkillBase)Activator.CreateInstance(item);
                }
            }
            return null;
        }
        public SkillBase GetClassFindType(string s, object[] d)
        {
            foreach (Type item in datas)
            {
                if (item.FullName == s)
                {                 
                    // The object array selects the constructor whose parameters fit those
                    // arguments. CreateInstance throws if no constructor does.
                    return (SkillBase)Activator.CreateInstance(item, d);
                }
            }
            return null;
        }
        // 指定idスキルベースインスタンスの取得
        public SkillBase GetClassFindId(string s)
        {
            // Searches prototypes in registration order and builds a new instance of the paired
            // type at the same index. Callers therefore get an object separate from the prototype.
            for (int i = 0; i < sbdatas.Count; i++)
            {
                if (sbdatas[i].id == s)
                {                 
                    // Matches only if the prototype's parameterless construction already left id
                    // set.
                    return (SkillBase)Activator.CreateInstance(datas[i]);
                }
            }
            return null;
        }
        public SkillBase GetClassFindId(string s, object[] d)
        {
            for (int i = 0; i < sbdatas.Count; i++)
            {
                if (sbdatas[i].id == s)
                {                 
                    return (SkillBase)Activator.CreateInstance(datas[i], d);
                }
            }
            return null;
        }
        public SkillBase GetClassFindId(string s, DataSet.DivisionData fd, List<DataSet.DivisionData> td, DataSet.UnitData f, List<DataSet.UnitData> d)
        {
            // When no class matches, setBase is skipped and null is passed back.
            SkillBase sb = GetClassFindId(s);
            sb?.setBase(fd, td, f, d);
            return sb;
        }
        public SkillBase GetClassFindId(string s, DataSet.DivisionData fd, List<DataSet.DivisionData> td, DataSet.UnitData f, List<DataSet.UnitData> d, int p)
        {
            // Same as the overload above, with p forwarded to the setBase overload that takes it.
            SkillBase sb = GetClassFindId(s);
            sb?.setBase(fd, td, f, d, p);
            return sb;
        }
        // 指定名スキルベースインスタンスの取得
        public SkillBase GetClassFindName(string s)
        {
            // Same search as by id, but on name. If names repeat, the first registered prototype
            // wins.
            for (int i = 0; i < sbdatas.Count; i++)
            {
                if (sbdatas[i].name == s)
                {                 
                    return (SkillBase)Activator.CreateInstance(datas[i]);
                }
            }
            return null;
        }
        public SkillBase GetClassFindName(string s, DataSet.DivisionData fd, List<DataSet.DivisionData> td, DataSet.UnitData f, List<DataSet.UnitData> d)
        {
            SkillBase sb = GetClassFindName(s);
            sb?.setBase(fd, td, f, d);
            return sb;
        }
        public SkillBase GetClassFindName(string s, DataSet.DivisionData fd, List<DataSet.DivisionData> td, DataSet.UnitData f, List<DataSet.UnitData> d, int p)
        {
            SkillBase sb = GetClassFindName(s);
            sb?.setBase(fd, td, f, d, p);
            return sb;
        }
        public SkillBase[] GetClassAllInstance()
        {
            // ToArray copies the list but not the prototypes. Changes to the returned skills are
            // therefore seen by later id and name lookups.
            return sbdatas.ToArray();
        }
    }
    #region スキルセーブ・ロード

    /// <summary>
    /// スキルセーブデータ
    /// </summary>
    [DataContract]
    public class SkillSaveData : DataSetBase
    {
        /// <summary>
        /// Only this field is a data member. The sb_Str property is ignored, so the value is not
        /// written twice.
        /// </summary>
        [DataMember]
        string _sb_Str;
        [IgnoreDataMember]
        public string sb_Str
        {
            get { return _sb_Str; }
            set { _sb_Str = value; }
        }

        // 文字結合用区切り文字
        const char SEPARATOR_STR = ';';

        /// <summary>
        /// Holds DataSetDef.NULL until a skill is encoded or another save is copied in.
        /// </summary>
        public SkillSaveData()
        {
            _sb_Str = DataSetDef.NULL;
        }
        public SkillSaveData(SkillBase o)
        {
            // Encodes o and, as a side effect, appends the string to the shared
            // UserDataSet.skillsStrDic entry for o's source.
            SetDataObject(o);
        }
        public SkillSaveData(SkillSaveData dat)
        {
            Set(dat);
        }

        public void Set(SkillSaveData dat)
        {
            _sb_Str = dat.sb_Str;
        }

        /// <summary>
        /// スキルベースを文字列に変換
        /// </summary>
        /// <param name="sb">スキルベース</param>
        public void SkillBaseToSBStr(SkillBase sb)
        {
            string fromIndex;
            // With no source, the first field is empty and the string starts with the separator.
            // Later positions therefore still match ENUM_Locate.
            if (sb.from == null)
            {
                fromIndex = SEPARATOR_STR.ToString();
                CDebug.Logx(CDEnum.DATASET, "<b>[sb.from == null]</b> sb.id=" + sb.id + " /index=" + sb.index + " /dominion=" + sb.dominion);
            }
            else
            {
                fromIndex = sb.from.index + SEPARATOR_STR.ToString();
            }
            // Written order is fromIndex, id, type, mode, timing, name, power, value, target, count,
            // dominion, index, execActive. Enums are written by name and the bool as True or
            // False.
            string str = fromIndex;
            str += sb.id + SEPARATOR_STR;
            // Only id and target, both strings, are joined directly to the char. Elsewhere the
            // separator goes through ToString, because an int or enum plus a char would be added
            // as numbers instead of concatenated.
            str += sb.type + SEPARATOR_STR.ToString();
            str += sb.mode + SEPARATOR_STR.ToString();
            str += sb.timing + SEPARATOR_STR.ToString() + sb.name + SEPARATOR_STR;
            str += sb.power + SEPARATOR_STR.ToString();
            str += sb.value + SEPARATOR_STR.ToString();
            str += sb.target + SEPARATOR_STR;
            str += sb.count + SEPARATOR_STR.ToString();
            str += sb.dominion + SEPARATOR_STR.ToString();
            str += sb.index + SEPARATOR_STR.ToString();
            str += sb.execActive;
            // Example: source index 4, id Z064, Passive0, Assist, 初期 and power 0 start the string
            // as 4;Z064;Passive0;Assist;初期;正々堂々;0; and it ends with the execActive field.
            sb_Str = str;
        }
        /// <summary>
        /// 文字列をスキルベースに代入
        /// </summary>
        /// <param name="sb">スキルベース</param>
        public void SBStrToSkillBase(SkillBase sb)
        {
            // Split must yield at least 13 parts or the indexing below throws. A ';' inside name
            // or target would shift every later field.
            string[] sbSt = sb_Str.Split(SEPARATOR_STR);
            // Field 0 (source index) and field 5 (name) are not read back, so the target skill
            // keeps its own values for those.
            sb.id = sbSt[1];
            // Passing true makes Enum.Parse ignore case. It throws if the text names no member.
            sb.type = (SkillBase.SkillType)Enum.Parse(typeof(SkillBase.SkillType), sbSt[2], true);
            sb.mode = (SkillBase.SkillMode)Enum.Parse(typeof(SkillBase.SkillMode), sbSt[3], true);
            sb.timing = (SkillBase.SkillTiming)Enum.Parse(typeof(SkillBase.SkillTiming), sbSt[4], true);
            // int.Parse throws on text that is not a plain integer.
            sb.power = int.Parse(sbSt[6]);
            sb.value = int.Parse(sbSt[7]);
            sb.target = sbSt[8];
            sb.count = int.Parse(sbSt[9]);
            sb.dominion = int.Parse(sbSt[10]);
            sb.index = int.Parse(sbSt[11]);
            sb.execActive = bool.Parse(sbSt[12]);
        }

        /// <summary>
        /// 一時保存スキルセーブリストへ追加
        /// </summary>
        /// <param name="idx">セーブ用師団インデックス</param>
        /// <param name="str">追加文字列</param>
        public void AddSkillsStrDic(int idx, string str)
        {
            // Only indices already present as keys receive the string. For any other idx, nothing
            // is stored and no error is raised.
            if (UserDataSet.skillsStrDic.ContainsKey(idx)) // ディクショナリ辞書登録済み
            {
                UserDataSet.skillsStrDic[idx].Add(str);
            }
        }

        /// <summary>
        /// スキルデータ登録処理
        /// </summary>
        public void SetDataObject(SkillBase o)
        {
            SkillBaseToSBStr(o);
            // A skill without a source is filed under NONINDEX.
            AddSkillsStrDic((o.from != null ? o.from.index : DataSetDef.NONINDEX), sb_Str);
        }

        /// <summary>
        /// 指定箇所へ文字列を挿入
        /// </summary>
        /// <param name="startLocate">開始場所を示す列挙値</param>
        /// <param name="changeLocate">存在する文字列へ変更を行う場合index指定</param>
        /// <param name="changeStr">挿入文字列</param>
        public string ExchangeStr(ENUM_Locate startLocate, ENUM_Locate changeLocate, string changeStr)
        {
            // The helper's result replaces sb_Str and is also returned. The ENUM_Locate casts
            // supply the field positions within the separated string.
            return sb_Str = MyStringExtensions.NTInsertCountIndexOf(sb_Str, SEPARATOR_STR, (int)startLocate, (int)changeLocate, changeStr);
        }

        /// <summary>
        /// セーブ文字列内の項目位置
        /// </summary>
        public enum ENUM_Locate : int
        {
            /// <summary>
            /// Each value is the Split index of its field, matching the write order in
            /// SkillBaseToSBStr and the indices read in SBStrToSkillBase. Renumbering a member
            /// moves the position ExchangeStr edits.
            /// </summary>
            fromIndex = 0,
            id = 1,
            type = 2,
            mode = 3,
            timing = 4,
            name = 5,
            power = 6,
            value = 7,
            target = 8,
            count = 9,
            dominion = 10,
            index = 11,
            execActive = 12,
        }
    }

    #endregion
}
