// The game's own skill base class (missing from the first commit). It sits in the global namespace because
// SkillsControl.cs names it `global::SkillBase`; the 160 skill classes in namespace SkillConfig derive from it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using DataSet;
using SkillConfig;

/// <summary>
/// スキル基底クラス。生成時に setInfo() で既定値を設定し、実行前に setBase() で発動元・対象を受け取り、
/// execCalac() で効果を計算する。保存されるのは値のフィールドだけで、発動元・対象・BattleCalc は保存しない。
/// </summary>
[DataContract]
[KnownType(nameof(GetKnownTypes))]
public abstract class SkillBase : DataSetBase
{
    /// <summary>永続効果のカウント。RoundEnd で減っても RefreshCount で戻る。</summary>
    public const int MAXCOUNT = 999;
    /// <summary>このカウント以上は戦闘中ずっと続くスキルとして MAXCOUNT に戻される。</summary>
    public const int CHECKCOUNT = 900;
    /// <summary>RoundEnd でこのカウント以下になったスキルは削除される。</summary>
    public const int MINCOUNT = 0;

    /// <summary>
    /// 発動タイプ。Passive0..9 は Create と Status の間にある（オールの実行は Create..Status を対象にする）。
    /// InitPassive と LegionPassive0 はその外にあり、専用の実行でだけ動く。
    /// </summary>
    public enum SkillType
    {
        /// <summary>
        /// Members take implicit values from 0 in this order (Create 0, Passive0 1 to Passive9 10,
        /// Status 11), so inserting a member shifts every later value; Hierarchy relies on Passive0
        /// to Passive9 staying consecutive.
        /// </summary>
        Create,
        Passive0,
        Passive1,
        Passive2,
        Passive3,
        Passive4,
        Passive5,
        Passive6,
        Passive7,
        Passive8,
        Passive9,
        Status,
        Active0,
        Active1,
        Active2,
        Active3,
        Active4,
        /// <summary>
        /// InitPassive is 17 and LegionPassive0 is 18, both past Status (11), so a range check from
        /// Create to Status leaves them out.
        /// </summary>
        InitPassive,
        LegionPassive0,
    }

    /// <summary>
    /// スキルモード。UnitData は int から変換する：0 称号ステータス、1 装備ステータス、2 基本・リーダースキル、
    /// 3 称号付与スキル、4 装備付与スキル、12 アシスト。
    /// </summary>
    public enum SkillMode
    {
        /// <summary>
        /// Values are explicit because UnitData converts plain ints into this enum; Assist is 12,
        /// and no member has 9 to 11.
        /// </summary>
        Normal = 0,
        Item = 1,
        Skill = 2,
        Title = 3,
        ItemSkill = 4,
        Map = 5,
        Internal = 6,
        Abnormal = 7,
        Enhance = 8,
        Assist = 12,
    }

    /// <summary>
    /// 処理タイミング。0（無し）は検索で「全タイミング」を表す。継続するタイミングだけが値の 2 のビットを持つ
    /// （RoundContinue の実行は (int)timing &amp; 2 で選ぶ）。
    /// 戦術の使用時・開戦時・チャージ後は TacticalData.timing の 0/1/2 で、戦闘側の
    /// チャージ後即発動・ラウンド開始時のみ・ラウンド終了時のみ（ENUM_TACTICALDATA_TIMING の 0/1/2）と同じ値。
    /// </summary>
    public enum SkillTiming
    {
        /// <summary>
        /// Example of the bit test: ラウンド継続 is 18, and 18 &amp; 2 is 2, so it counts as continuing;
        /// ラウンド開始時のみ is 20, and 20 &amp; 2 is 0, so it does not.
        /// </summary>
        無し = 0,
        オール = 1,
        継続 = 2,
        計算 = 4,
        初期 = 8,
        初期２ = 9,
        開幕 = 12,
        開幕計算 = 13,
        開幕継続 = 14,
        開幕ラウンド継続 = 15,
        ラウンド = 16,
        ラウンド継続 = 18,
        ラウンド開始時のみ = 20,
        ラウンド終了時のみ = 21,
        戦術全タイミング = 24,
        チャージ後即発動 = 25,
        報酬 = 28,
        /// <summary>
        /// These three are aliases with the same numbers as the members they name, so a stored 使用時
        /// is equal to チャージ後即発動 and the two cannot be told apart.
        /// </summary>
        使用時 = チャージ後即発動,
        開戦時 = ラウンド開始時のみ,
        チャージ後 = ラウンド終了時のみ,
    }

    /// <summary>発動優先順位（SkillsControl.Sort は数値の昇順に並べる）。</summary>
    public enum SkillHierarchy
    {
        /// <summary>
        /// Values run 0 to 9. Hierarchy gets them by subtracting SkillType.Passive0 from type.
        /// </summary>
        Passive0,
        Passive1,
        Passive2,
        Passive3,
        Passive4,
        Passive5,
        Passive6,
        Passive7,
        Passive8,
        Passive9,
    }

    [DataMember] public string id = DataSetDef.NULL;
    [DataMember] public string name = DataSetDef.NULL;
    [DataMember] public string comment = DataSetDef.NULL;
    [DataMember] public SkillType type = SkillType.Create;
    [DataMember] public SkillMode mode = SkillMode.Normal;
    [DataMember] public SkillTiming timing = SkillTiming.無し;
    [DataMember] public SkillHierarchy hierarchy = SkillHierarchy.Passive0;
    /// <summary>
    /// power and value get their defaults in setInfo; the longest setBase overload can replace
    /// power.
    /// </summary>
    [DataMember] public int power;
    [DataMember] public int value;
    /// <summary>残りカウント（MAXCOUNT は永続）。</summary>
    [DataMember] public int count = MAXCOUNT;
    /// <summary>所属陣営（-1 は師団スキル）。</summary>
    [DataMember] public int dominion = DataSetDef.NONINDEX;
    /// <summary>スキルを持つユニットの index（検索用）。</summary>
    [DataMember] public int index = DataSetDef.NONINDEX;
    /// <summary>効果対象の範囲（STR_EFFECT_TARGET の文字列）。</summary>
    [DataMember] public string target = DataSetDef.NULL;
    /// <summary>戦術の属性。</summary>
    [DataMember] public string attribute = DataSetDef.NULL;
    /// <summary>
    /// Switched only by SetExecActive and LockExecActive. It is read by CheckAssistSkillExec when
    /// checkActive is true.
    /// </summary>
    [DataMember] public bool execActive = true;
    /// <summary>支援元師団の戦場位置（NONINDEX は支援による付与ではない、または発動待ちでない）。</summary>
    [DataMember] public int assistDiv = DataSetDef.NONINDEX;
    /// <summary>支援元ユニットの師団内位置。</summary>
    [DataMember] public int assistUnit = DataSetDef.NONINDEX;

    /// <summary>
    /// These runtime links carry no DataMember, so they are not saved. They must be given again
    /// through setBase or GetBattleCalcObj after a load.
    /// </summary>
    public DivisionData divFrom;
    public List<DivisionData> divTo;
    public UnitData unitFrom;
    public List<UnitData> unitTo;
    public BattleSystem.BattleCalc btlCalc;

    protected SkillBase()
    {
        // A virtual call from the base constructor: the derived class's field initializers have
        // already run, but its constructor body has not, so that body can overwrite what setInfo
        // set.
        setInfo();
    }

    /// <summary>発動元ユニット（unitFrom と同じ）。</summary>
    public UnitData from
    {
        get { return unitFrom; }
    }

    /// <summary>type から決まる階層。Passive0..9 はそれぞれの階層、それ以外は Passive0。</summary>
    public SkillHierarchy Hierarchy
    {
        get
        {
            // Example: type Passive3 (4) minus Passive0 (1) gives 3, which is
            // SkillHierarchy.Passive3. Create, Status and the Active types all fall back to
            // Passive0.
            return (type >= SkillType.Passive0 && type <= SkillType.Passive9)
                ? (SkillHierarchy)(type - SkillType.Passive0)
                : SkillHierarchy.Passive0;
        }
    }

    /// <summary>スキルデータ設定（コンストラクタから呼ばれる）。</summary>
    public abstract void setInfo();

    /// <summary>スキル計算実行。表示用の文字列を返す（無い場合は null か空のリスト）。</summary>
    public abstract List<string> execCalac();

    /// <summary>
    /// 発動元・対象を設定する。null の引数は設定済みの値を残す（発動元を渡さない実行でも、
    /// 付与時の発動元が使われる）。index が未設定なら発動元ユニットの index を持つ。
    /// </summary>
    public void setBase(DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d)
    {
        // Because a null argument keeps the old value, this method cannot clear a link.
        if (fd != null) divFrom = fd;
        if (td != null) divTo = td;
        if (f != null) unitFrom = f;
        if (d != null) unitTo = d;
        // The index is taken only while it is still unset, so a later call with another unit keeps
        // the first unit's index.
        if (f != null && index <= DataSetDef.NONINDEX) index = f.index;
    }

    public void setBase(DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d, int count)
    {
        // count is always overwritten, even when every link argument is null.
        setBase(fd, td, f, d);
        this.count = count;
    }

    public void setBase(DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d, int count, int power)
    {
        // power is written after count, through the same chain.
        setBase(fd, td, f, d, count);
        this.power = power;
    }

    /// <summary>全項目を src からコピーする（対象リストは新しいリストにする）。</summary>
    public void Set(SkillBase src)
    {
        id = src.id;
        name = src.name;
        comment = src.comment;
        type = src.type;
        mode = src.mode;
        timing = src.timing;
        hierarchy = src.hierarchy;
        power = src.power;
        value = src.value;
        count = src.count;
        dominion = src.dominion;
        index = src.index;
        target = src.target;
        attribute = src.attribute;
        execActive = src.execActive;
        assistDiv = src.assistDiv;
        assistUnit = src.assistUnit;
        // The source unit, division and BattleCalc are shared references, not copies. The target
        // lists are new lists that hold the same elements, so adding to or removing from them
        // leaves src's lists unchanged.
        divFrom = src.divFrom;
        divTo = src.divTo != null ? new List<DivisionData>(src.divTo) : null;
        unitFrom = src.unitFrom;
        unitTo = src.unitTo != null ? new List<UnitData>(src.unitTo) : null;
        btlCalc = src.btlCalc;
    }

    /// <summary>
    /// リストから外される直前に呼ばれる。基底では何もしない：SkillsControl.DelNotExecActive は GetSkillId が返した
    /// ユニット所持中のスキルそのものにも呼ぶため、ここで状態を変えるとユニット側のスキルまで変わる。
    /// </summary>
    public virtual void Del()
    {
    }

    /// <summary>セーブ文字列から値を読み込む。階層は読み込んだ type から決め直す。</summary>
    public void LoadSet(SkillSaveData dat)
    {
        dat.SBStrToSkillBase(this);
        // The saved hierarchy is ignored; it is always rebuilt from the type that was just read.
        hierarchy = Hierarchy;
    }

    /// <summary>クラスの完全名（SkillListControl.GetClassFindType で再生成できる名前）。</summary>
    public string GetTypeName()
    {
        // FullName includes the namespace, for example a name that starts with "SkillConfig." for
        // the skill classes.
        return GetType().FullName;
    }

    public void SetExecActive()
    {
        execActive = true;
    }

    public void LockExecActive()
    {
        execActive = false;
    }

    public void SetMode(SkillMode mode)
    {
        this.mode = mode;
    }

    public void SetTiming(SkillTiming timing)
    {
        this.timing = timing;
    }

    public void SetDominion(int dominion)
    {
        this.dominion = dominion;
    }

    public void SetAttribute(string attribute)
    {
        this.attribute = attribute;
    }

    public void SetTarget(string target)
    {
        this.target = target;
    }

    public void SetCount(int count)
    {
        this.count = count;
    }

    /// <summary>
    /// アシストで付与されたスキルが、まだ発動できるかを返す。付与でないスキル（assistDiv が NONINDEX）は常に true。
    /// 付与されたスキルは、支援元師団の支援ユニットと myDiv のリーダーが生きている間だけ true。
    /// checkActive が true なら、ロック中のスキルも false にする。
    /// </summary>
    public bool CheckAssistSkillExec(bool checkActive, DivisionData myDiv)
    {
        // The lock check comes first, so a locked skill returns false even when it was not given
        // by assist.
        if (checkActive && !execActive)
            return false;
        if (assistDiv <= DataSetDef.NONINDEX || myDiv == null)
            return true;
        // This may look up the scene's BattleCalc as a side effect, so the result of a later call
        // can depend on it.
        GetBattleCalcObj();
        // When no BattleCalc exists, for example outside battle, the assisted skill is treated as
        // still able to run.
        if (btlCalc == null)
            return true;
        return btlCalc.CheckAssistSkillExec(dominion, myDiv, assistDiv);
    }

    /// <summary>
    /// btlCalc を戦闘シーンの BattleCalc に結び付ける。calc を渡せばそれを使い、無ければ保持中のもの、
    /// それも無い（破棄された）ときはシーンから探す。
    /// </summary>
    public void GetBattleCalcObj(BattleSystem.BattleCalc calc = null)
    {
        // A calc that is passed in always replaces the stored one. Unity's == treats a destroyed
        // BattleCalc as null, which starts a new scene search.
        if (calc != null)
            btlCalc = calc;
        else if (btlCalc == null)
            btlCalc = UnityEngine.Object.FindObjectOfType<BattleSystem.BattleCalc>();
    }

    // DataContract の既知型：SkillListControl に登録された全スキルクラス
    static IEnumerable<Type> GetKnownTypes()
    {
        // The DataContract serializer calls this through KnownType. It takes the runtime type of
        // each instance the skill list returns, so every subclass registered there can be
        // deserialized.
        return SkillDataControl.SkillList.GetClassAllInstance().Select(a => a.GetType());
    }
}
