/*
 * Holds per-instance working state for battle skill handling: ability records, the chosen target,
 * tactics, critical tuning, damage and healing tallies, outcome flags, and a long series of
 * scratch slots grouped by skill code. BattleSkillWork is partial and derives from DataSetBase, so
 * the methods that read and write these fields sit in other parts of the class. This part has no
 * methods and imposes no call order itself. Every field except _prayer and _initiative carries
 * IgnoreDataMember. Most scratch slots are List<int> seeded with one element, so code can read or
 * overwrite index 0 on a fresh instance without adding first. The seed (-1, 0, 1 or 4) is what
 * such a read sees until a skill writes the slot.
 */
namespace DataSet
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using SkillConfig;

    public partial class BattleSkillWork : DataSetBase
    {
        /// <summary>
        /// Each instance gets its own AbilityBase from this initializer, so _status is non-null
        /// after normal construction. A serializer that skips constructors, such as
        /// DataContractSerializer, does not run field initializers, so a deserialized instance
        /// would start with null here and in every seeded list below.
        /// </summary>
        [IgnoreDataMember]
        private AbilityBase _status = new AbilityBase();
        /// <summary>
        /// The only protected field, so subclasses of BattleSkillWork can read and write it
        /// directly. Its type is DOUBLE rather than the built-in double, and it starts at 0.
        /// </summary>
        [IgnoreDataMember]
        protected DOUBLE _encMag = 0;
        /// <summary>
        /// A second AbilityBase instance, separate from _status, so writing one record never
        /// changes the other.
        /// </summary>
        [IgnoreDataMember]
        private AbilityBase _itemStatus = new AbilityBase();
        /// <summary>
        /// Plain int with no initializer, so it reads 0 until a value is stored.
        /// </summary>
        [IgnoreDataMember]    //選択中のターゲットを保管するのに利用
        private int _selectTarget;
        // skill 14 reset back up
        [IgnoreDataMember]
        private int _targetBackUp;
        /// <summary>
        /// Starts at 0 like the other int fields here. Its comment ties it to skill 40, as
        /// _targetBackUp above is tied to skill 14.
        /// </summary>
        [IgnoreDataMember] // skill 40 変更した対象のスキルの対象ターゲット
        private int _changeTargetSkill;
        /// <summary>
        /// No initializer, so code that reads it before assignment gets null, not an empty string,
        /// and string methods called on it would throw.
        /// </summary>
        [IgnoreDataMember]    //実行中のタクティクスを保管する
        private string _useTactics;
        /// <summary>
        /// Not created here, unlike _status, so it stays null until other code assigns a
        /// SkillsControl. Any member access before that throws NullReferenceException.
        /// </summary>
        [IgnoreDataMember]
        private SkillsControl _roundSkills;
        /// <summary>
        /// Int with default 0, grouped with _criticalDamageUP and _criticalMaxLimit, which also
        /// start at 0.
        /// </summary>
        [IgnoreDataMember]
        private int _criticalExpect;
        // critical damage up
        [IgnoreDataMember]
        private int _criticalDamageUP;
        // critical max ratio
        [IgnoreDataMember]
        private int _criticalMaxLimit;
        /// <summary>
        /// The only field marked NonSerialized instead of IgnoreDataMember. NonSerialized is
        /// honoured by formatters that work from [Serializable] field layouts, while
        /// IgnoreDataMember is read by data-contract style serializers. The two attributes exclude
        /// the field from different serializers.
        /// </summary>
        [NonSerialized]
        private int _initiative;

        // skill 30 hnのタクティクスが解除する前のHPの事も考える必要がある。
        [IgnoreDataMember]
        private int _backUpHP;

        /// <summary>
        /// Both skill 10 counters start at 0 on every new instance, and nothing in this part resets
        /// them between uses.
        /// </summary>
        [IgnoreDataMember]    //skill 10攻撃側の回数を数えとく
        private int _attDEF;
        [IgnoreDataMember]    //skill 10守り側の回数を数えとく
        private int _defDEF;

        /// <summary>
        /// Seeded with one empty string, so Count is 1 on a fresh instance. A check for an empty
        /// list by Count sees it as non-empty, while reading index 0 returns "" rather than
        /// throwing.
        /// </summary>
        [IgnoreDataMember]
        private List<string> _panelAtt = new List<string>() { "", };
        /// <summary>
        /// Same single empty-string seed as _panelAtt, so attack and defence panels both start with
        /// Count 1.
        /// </summary>
        [IgnoreDataMember]
        private List<string> _panelDef = new List<string>() { "", };
        /// <summary>
        /// Third panel list with the same seed. The three lists are separate objects, so adding to
        /// one does not lengthen the others.
        /// </summary>
        [IgnoreDataMember]
        private List<string> _panelEnv = new List<string>() { "", };

        /// <summary>
        /// Int counter starting at 0. Whether it holds an amount or a count is set by the code that
        /// writes it.
        /// </summary>
        [IgnoreDataMember]
        private int _absorption;

        /// <summary>
        /// _damages and _healings are separate int totals starting at 0. A long battle that adds to
        /// them past int.MaxValue would wrap in unchecked arithmetic.
        /// </summary>
        [IgnoreDataMember]
        private int _damages;
        /// <summary>
        /// Starts at 0 alongside _damages. The two are kept apart, so damage and healing never
        /// cancel in one field.
        /// </summary>
        [IgnoreDataMember]
        private int _healings;
        /// <summary>
        /// Int counter starting at 0. It is separate from _damages, so it can count events while
        /// _damages holds amounts.
        /// </summary>
        [IgnoreDataMember]
        private int _dmgCount;
        /// <summary>
        /// Uses the same DOUBLE type as _encMag and starts at its default value.
        /// </summary>
        [IgnoreDataMember]
        private DOUBLE _convergence;
        /// <summary>
        /// Bool defaulting to false, so an instance starts out not blocking until code sets it.
        /// </summary>
        [IgnoreDataMember]
        private bool _isBlock;

        /// <summary>
        /// Int starting at 0, separate from _healings.
        /// </summary>
        [IgnoreDataMember]
        private int _recoverys;

        /// <summary>
        /// Outcome flags from here to _friendly are bools defaulting to false, so a new instance
        /// reports none of these states until battle code sets them.
        /// </summary>
        [IgnoreDataMember]
        private bool _revive;
        /// <summary>
        /// Unlike the fields around it, _prayer carries no serialization attribute.
        /// </summary>
        private bool _prayer;
        /// <summary>
        /// Int starting at 0, placed between the _prayer and _death flags.
        /// </summary>
        [IgnoreDataMember]
        private int _resuscitation;

        /// <summary>
        /// Defaults to false, so a freshly built instance is not treated as dead.
        /// </summary>
        [IgnoreDataMember]
        private bool _death;

        /// <summary>
        /// _ailment and _cure start false together. Both can be true at once, since nothing here
        /// makes them exclusive.
        /// </summary>
        [IgnoreDataMember]
        private bool _ailment;
        /// <summary>
        /// Independent of _ailment. Each flag is its own field.
        /// </summary>
        [IgnoreDataMember]
        private bool _cure;
        /// <summary>
        /// _buff and _debuff are separate bools, so both can be set in the same step.
        /// </summary>
        [IgnoreDataMember]
        private bool _buff;
        /// <summary>
        /// Starts false like _buff.
        /// </summary>
        [IgnoreDataMember]
        private bool _debuff;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        [IgnoreDataMember]
        private bool _friendly;

        /// <summary>
        /// Skillを教えて
        ///   0：無し
        ///   1殴打
        ///   2斬撃
        ///   3刺突
        ///   4射撃
        ///   5魔法
        ///   6実霊
        ///   7固有
        /// </summary>
        [IgnoreDataMember]
        private List<bool> _CheckAttackSkill = new List<bool>() { false };

        /// <summary>
        /// Int mode value starting at 0. It sits between the attack list, seeded with one false,
        /// and the defence list, seeded with one -1.
        /// </summary>
        [IgnoreDataMember]
        private int _CheckAttackPatternMode;

        /// <summary>
        /// Seeded with -1 rather than 0, so a read of index 0 on a fresh instance yields -1. The
        /// attack-side list above instead holds a single bool.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CheckDefenceSkill = new List<int>() { -1 };

        /// <summary>
        /// Seeded with one new AbilityBase, so _trickAbility[0] is non-null on a new instance and
        /// can be modified without an Add.
        /// </summary>
        [IgnoreDataMember]
        private List<AbilityBase> _trickAbility = new List<AbilityBase>() { new AbilityBase() };
        /// <summary>
        /// Starts empty, unlike almost every list in this class. Reading _baseStatus[0] before an
        /// Add throws ArgumentOutOfRangeException.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _baseStatus = new List<int>();

        /// <summary>
        /// Int starting at 0.
        /// </summary>
        [IgnoreDataMember]
        private int _enableTacticsSkill;


        //////////////////////
        /// 戦闘データ管理領域 ///
        //////////////////////
        [IgnoreDataMember]
        private AbilityData _permanentStatus = new AbilityData(); //スキル戦闘中は変動させない事

        /// <summary>
        /// Int counter starting at 0.
        /// </summary>
        [IgnoreDataMember]
        private int _shiftCount; //シフトカウント

        /// <summary>
        /// Each of the three tactics status lists starts with a single 0. Nothing here keeps their
        /// lengths in step, so code that indexes them together must grow them together.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _divTacticsStatus = new List<int>() { 0 }; //タクティスのステータス変更値（倍率）
        [IgnoreDataMember]
        private List<int> _divTacticsStatusAdd = new List<int>() { 0 }; //タクティスのステータス変更値（加算式）
        [IgnoreDataMember]
        private List<int> _divTacticsStatusSub = new List<int>() { 0 }; //タクティスのステータス変更値（減算式）
        /// <summary>
        /// Three string slots, D001 to D003, all null until assigned. Comparing them with == is
        /// safe, but calling methods on them is not.
        /// </summary>
        [IgnoreDataMember]
        private string _divTacticsD001;
        /// <summary>
        /// Null until assigned, like _divTacticsD001.
        /// </summary>
        [IgnoreDataMember]
        private string _divTacticsD002;
        /// <summary>
        /// Null until assigned, like the other two.
        /// </summary>
        [IgnoreDataMember]
        private string _divTacticsD003;
        /// <summary>
        /// Int with default 0.
        /// </summary>
        [IgnoreDataMember]
        private int _divCure; //タクティスの治療量＊倍
        /// <summary>
        /// Int with default 0. Its comment ties it to turn-persistent tactics.
        /// </summary>
        [IgnoreDataMember]
        private int _divTacticsForce; //ターン持続型タクティスのターン保持

        //GetStatusSkillParam用Backup Area
        [IgnoreDataMember]
        private List<int> _CalcA001 = new List<int>() { -1 };//Status変化倍率
        /// <summary>
        /// In this A group, _CalcA001, _CalcA003 and _CalcA006 start at -1 and the rest at 0. The
        /// _CalcH001 to _CalcH007 group repeats the same seeds in the same order, so the two groups
        /// start identical.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcA002 = new List<int>() { 0 };//Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcA003 = new List<int>() { -1 };//Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcA004 = new List<int>() { 0 };//Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcA005 = new List<int>() { 0 };//Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcA006 = new List<int>() { -1 };//Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcA007 = new List<int>() { 0 };//Status変化倍率

        //GetStatusSkillParam(tagetDO:int, mode:int)用Backup Area
        [IgnoreDataMember]
        private List<int> _CalcB001 = new List<int>() { 0 }; //Status変化倍率(査定倍)
        /// <summary>
        /// In the B group only _CalcB005 is seeded with -1. The other thirteen slots, _CalcB001 to
        /// _CalcB014 apart from it, start at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB002 = new List<int>() { 0 }; //Status変化倍率(指定値加算)
        [IgnoreDataMember]
        private List<int> _CalcB003 = new List<int>() { 0 }; //レア率の補正値
        /// <summary>
        /// Seeded with 0, so before any clamp result is stored a read of index 0 returns 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB004 = new List<int>() { 0 }; //レア率のクランプ処理結果
        [IgnoreDataMember]
        private List<int> _CalcB005 = new List<int>() { -1 }; //Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcB006 = new List<int>() { 0 }; //Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcB007 = new List<int>() { 0 }; //Status変化倍率
        /// <summary>
        /// _CalcB008 to _CalcB010 share the same comment and seed of 0. They are three separate
        /// lists, not one list with three entries.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB008 = new List<int>() { 0 }; //ガのスキルステータス変化倍率追加
        [IgnoreDataMember]
        private List<int> _CalcB009 = new List<int>() { 0 }; //ガのスキルステータス変化倍率追加
        [IgnoreDataMember]
        private List<int> _CalcB010 = new List<int>() { 0 }; //ガのスキルステータス変化倍率追加
        /// <summary>
        /// Plain 0 seed like most of the B group.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB011 = new List<int>() { 0 }; //Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcB012 = new List<int>() { 0 }; //Status変化倍率査定時の％
        [IgnoreDataMember]
        private List<int> _CalcB013 = new List<int>() { 0 }; //Status変化倍率査定時の％
        [IgnoreDataMember]
        private List<int> _CalcB014 = new List<int>() { 0 }; //加算値のパラメータを変更させたいときに？

        //B040_せつこう用Backup Area
        [IgnoreDataMember]
        private List<int> _CalcC001 = new List<int>() { 0 };//積     基礎
        /// <summary>
        /// Twin of _CalcC001 with the same 0 seed. The _2 suffix marks a second independent list,
        /// so writing one never changes the other.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcC001_2 = new List<int>() { 0 };//積     基礎
        [IgnoreDataMember]
        private List<int> _CalcC002 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcC003 = new List<int>() { 0 };//減算    基礎
        [IgnoreDataMember]
        private List<int> _CalcC003_2 = new List<int>() { 0 };//総和    基礎
        [IgnoreDataMember]
        private List<int> _CalcC002003 = new List<int>() { 0 };//Backup   査定対象ログ
        /// <summary>
        /// The C group's settled markers are plain bools defaulting to false, not single-element
        /// lists like the value slots around them.
        /// </summary>
        [IgnoreDataMember]
        private bool _FlgC002; //査定地確定済みフラグ
        /// <summary>
        /// Also a bool defaulting to false, independent of _FlgC002.
        /// </summary>
        [IgnoreDataMember]
        private bool _FlgC003; //査定地確定済みフラグ
        /// <summary>
        /// Starts at 0, as do _CalcC004_2 below and the other C slots except _CalcC100.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcC004 = new List<int>() { 0 };//積     倍
        [IgnoreDataMember]
        private List<int> _CalcC004_2 = new List<int>() { 0 };//積     倍
        /// <summary>
        /// The only C-group slot seeded with 1. All other C slots start at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcC100 = new List<int>() { 1 };//査定

        // //D080なのりょし用Backup Area
        [IgnoreDataMember]
        private List<int> _CalcD001 = new List<int>() { 0 };//総和    基礎
        /// <summary>
        /// Every D-group slot, _CalcD001 to _CalcD004, starts at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcD002 = new List<int>() { 0 };//積     倍
        [IgnoreDataMember]
        private List<int> _CalcD003 = new List<int>() { 0 };//査定
        [IgnoreDataMember]
        private List<int> _CalcD004 = new List<int>() { 0 };//Backup

        // //D040_せつどう用Backup Area
        [IgnoreDataMember]
        private List<int> _CalcE001 = new List<int>() { 0 };//積     基礎
        /// <summary>
        /// In the E group almost every slot has a _2 twin seeded with the same value, giving two
        /// parallel sets of state that change independently.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE001_2 = new List<int>() { 0 };//積     基礎
        [IgnoreDataMember]
        private List<int> _CalcE002 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcE002_2 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcE003 = new List<int>() { 0 };//減算    基礎
        [IgnoreDataMember]
        private List<int> _CalcE003_2 = new List<int>() { 0 };//総和    基礎
        [IgnoreDataMember]
        private List<int> _CalcE004 = new List<int>() { 0 };//積     倍
        [IgnoreDataMember]
        private List<int> _CalcE004_2 = new List<int>() { 0 };//積     倍
        [IgnoreDataMember]
        private List<int> _CalcE005 = new List<int>() { 0 };//Backup   査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcE005_2 = new List<int>() { 0 };//Backup   査定対象ログ
        /// <summary>
        /// Seeded with 0 like its _2 twin below.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE006 = new List<int>() { 0 };//査定
        [IgnoreDataMember]
        private List<int> _CalcE006_2 = new List<int>() { 0 };//査定
        [IgnoreDataMember]
        private List<int> _CalcE007 = new List<int>() { 0 }; //査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcE007_2 = new List<int>() { 0 }; //査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcE008 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcE008_2 = new List<int>() { 0 };//査定対象ログ
        /// <summary>
        /// Starts at 0. Any code that divides by this slot before writing it would divide by zero.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE009 = new List<int>() { 0 };//査定比
        [IgnoreDataMember]
        private List<int> _CalcE009_2 = new List<int>() { 0 };//査定比
        [IgnoreDataMember]
        private List<int> _CalcE010 = new List<int>() { 0 }; //基礎値
        [IgnoreDataMember]
        private List<int> _CalcE010_2 = new List<int>() { 0 }; //基礎値
        /// <summary>
        /// Seeded with 0, so a fresh instance reads as not yet confirmed if 0 is taken to mean
        /// unset.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE011 = new List<int>() { 0 }; //基礎値確定フラグ
        [IgnoreDataMember]
        private List<int> _CalcE011_2 = new List<int>() { 0 }; //基礎値確定フラグ
        /// <summary>
        /// _CalcE100 and _CalcE101 are the only E slots seeded with 1. Every other E slot starts at
        /// 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE100 = new List<int>() { 1 };//倍率計算
        [IgnoreDataMember]
        private List<int> _CalcE101 = new List<int>() { 1 };//倍率計算

        // Global Value 用区画       
        [IgnoreDataMember]
        private List<int> _CalcF001 = new List<int>() { 0 };//積     倍
        /// <summary>
        /// In this F block, _CalcF003 starts at 1 and _CalcF005 at 4. The other seven slots start
        /// at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcF002 = new List<int>() { 0 };//積     倍
        [IgnoreDataMember]
        private List<int> _CalcF003 = new List<int>() { 1 };//積     倍
        [IgnoreDataMember]
        private List<int> _CalcF004 = new List<int>() { 0 };//積     倍
        /// <summary>
        /// The only list in the class seeded with 4, so a read of _CalcF005[0] on a new instance
        /// returns 4.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcF005 = new List<int>() { 4 };//積     倍
        [IgnoreDataMember]
        private List<int> _CalcF006 = new List<int>() { 0 };//積     倍
        [IgnoreDataMember]
        private List<int> _CalcF007 = new List<int>() { 0 };//積     倍
        [IgnoreDataMember]
        private List<int> _CalcF008 = new List<int>() { 0 };//積     倍
        [IgnoreDataMember]
        private List<int> _CalcF009 = new List<int>() { 0 };//積     倍

        //ガいじくり用Backup Area
        [IgnoreDataMember]
        private List<int> _CalcG001 = new List<int>() { 0 };//積     基礎
        /// <summary>
        /// The G group pairs most slots with a Unit twin. _CalcG005 and _CalcG006 start at -1 while
        /// _CalcG005Unit starts at 0, so twins do not always share a seed.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcG001Unit = new List<int>() { 0 };//積     基礎
        [IgnoreDataMember]
        private List<int> _CalcG002 = new List<int>() { 0 }; //査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcG002Unit = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcG003 = new List<int>() { 0 };//査定
        [IgnoreDataMember]
        private List<int> _CalcG003Unit = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcG004 = new List<int>() { 0 };//Backup
        [IgnoreDataMember]
        private List<int> _CalcG004Unit = new List<int>() { 0 };//査定対象ログ
        /// <summary>
        /// Seeded with -1, unlike G001 to G004 which start at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcG005 = new List<int>() { -1 };//Backup
        [IgnoreDataMember]
        private List<int> _CalcG005Unit = new List<int>() { 0 };//Backup
        /// <summary>
        /// Seeded with -1 and has no Unit twin, unlike G001 to G005.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcG006 = new List<int>() { -1 };//Backup  

        //ぬりヘー用Backup Area
        [IgnoreDataMember]
        private List<int> _CalcH001 = new List<int>() { -1 };//Status変化倍率
        /// <summary>
        /// H001 to H007 repeat the A group's seeds slot for slot: -1 at positions 1, 3 and 6, and 0
        /// elsewhere.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH002 = new List<int>() { 0 };//Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcH003 = new List<int>() { -1 };//Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcH004 = new List<int>() { 0 };//Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcH005 = new List<int>() { 0 };//Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcH006 = new List<int>() { -1 };//Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcH007 = new List<int>() { 0 };//Status変化倍率

        //とじょう
        [IgnoreDataMember]
        private List<int> _CalcH008 = new List<int>() { 0 };//査定
        /// <summary>
        /// Seeded with -1, so a read on a fresh instance gives -1, not 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcHStatus = new List<int>() { -1 };//対象HPStatus

        //なのスキル用
        [IgnoreDataMember]
        private List<int> _CalcH101 = new List<int>() { -1 };//査定対象ログ
        /// <summary>
        /// Of the H10x slots, _CalcH101, _CalcH105, _CalcH106, _CalcH107 and _CalcH10Status start
        /// at -1, while _CalcH103, _CalcH104 and _CalcH108 start at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH103 = new List<int>() { 0 }; //査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcH104 = new List<int>() { 0 }; //査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcH105 = new List<int>() { -1 }; //査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcH106 = new List<int>() { -1 }; //査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcH107 = new List<int>() { -1 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcH108 = new List<int>() { 0 };//査定対象ログ
        /// <summary>
        /// Seeded with -1, matching _CalcHStatus above.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH10Status = new List<int>() { -1 };

        // 治療量100%
        [IgnoreDataMember]
        private List<int> _CalcH013 = new List<int>() { -1 };//査定対象ログ
        /// <summary>
        /// _CalcH013 starts at -1. _CalcH014, _CalcH015 and _CalcH050 to _CalcH052 all start at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH014 = new List<int>() { 0 }; //査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcH015 = new List<int>() { 0 }; //査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcH050 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcH051 = new List<int>() { 0 }; //査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcH052 = new List<int>() { 0 }; //査定対象ログ

        // Hunted 戦闘開始時HP50%以下の場合追加ダメージと割合回怨復
        [IgnoreDataMember]
        private List<int> _CalcH114 = new List<int>() { -1 };//HことハンターのHP(現在のパーティーの中での最大値)
        /// <summary>
        /// Both Hunted slots, _CalcH114 and _CalcH115, start at -1.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH115 = new List<int>() { -1 }; //査定対象ログ
        

        //D003きまぐれ用Backup Area
        [IgnoreDataMember]
        private List<int> _CalcI001 = new List<int>() { 0 };//査定対象確定フラグ
        /// <summary>
        /// _CalcI002 to _CalcI005 share one comment and a 0 seed. They are four separate lists.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI002 = new List<int>() { 0 };//Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcI003 = new List<int>() { 0 };//Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcI004 = new List<int>() { 0 };//Status変化倍率
        [IgnoreDataMember]
        private List<int> _CalcI005 = new List<int>() { 0 };//Status変化倍率

        /// <summary>
        /// _CalcI010 to _CalcI028 form four blocks of the same shape: log slots seeded with 0, then
        /// a flag seeded with 0, then a slot seeded with -1 (I014, I018, I023, I028). _CalcI019 and
        /// _CalcI024 to _CalcI026 add extra 0 slots.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI010 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcI011 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcI012 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcI013 = new List<int>() { 0 };//回怨復確定フラグ
        [IgnoreDataMember]
        private List<int> _CalcI014 = new List<int>() { -1 };//査定対象ログ

        [IgnoreDataMember]
        private List<int> _CalcI015 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcI016 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcI017 = new List<int>() { 0 };//回怨復確定フラグ
        [IgnoreDataMember]
        private List<int> _CalcI018 = new List<int>() { -1 };//査定対象ログ  
        [IgnoreDataMember]
        private List<int> _CalcI019 = new List<int>() { 0 };

        [IgnoreDataMember]
        private List<int> _CalcI020 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcI021 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcI022 = new List<int>() { 0 };//回怨復確定フラグ
        [IgnoreDataMember]
        private List<int> _CalcI023 = new List<int>() { -1 };//査定対象ログ  
        [IgnoreDataMember]
        private List<int> _CalcI024 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcI025 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcI026 = new List<int>() { 0 };//査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcI027 = new List<int>() { 0 }; //回怨復確定フラグ
        [IgnoreDataMember]
        private List<int> _CalcI028 = new List<int>() { -1 };//査定対象ログ  
        /// <summary>
        /// _CalcI029 and its _2 twin both start at 0 and are separate lists.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI029 = new List<int>() { 0 };//査定対象確定フラグ
        [IgnoreDataMember]
        private List<int> _CalcI029_2 = new List<int>() { 0 };//査定対象確定フラグ

        /// <summary>
        /// Starts at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI032 = new List<int>() { 0 };//査定時に回復量ダウンのスキルを使ったかどうか（Ｚ074/Ｚ076)

        //きまぐれUG用リンク用ダメージ
        [IgnoreDataMember]
        private int _damageLinks;
        /// <summary>
        /// _damageLinks, _linkCount and _linkAttack are plain fields rather than lists: two ints
        /// starting at 0 and a bool starting false.
        /// </summary>
        [IgnoreDataMember]
        private int _linkCount;
        /// <summary>
        /// Bool defaulting to false.
        /// </summary>
        [IgnoreDataMember]
        private bool _linkAttack;

        //J000_する用Backup Area
        [IgnoreDataMember]
        private List<int> _CalcJ001 = new List<int>() { 0 };//積     基礎
        /// <summary>
        /// The J group pairs slots with Unit twins. J001 to J004 and all Unit twins start at 0,
        /// while J005, J006 and J007 start at -1.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ001Unit = new List<int>() { 0 };//積     基礎
        [IgnoreDataMember]
        private List<int> _CalcJ002 = new List<int>() { 0 }; //査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcJ002Unit = new List<int>() { 0 }; //査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcJ003 = new List<int>() { 0 };//査定
        [IgnoreDataMember]
        private List<int> _CalcJ003Unit = new List<int>() { 0 };//査定
        [IgnoreDataMember]
        private List<int> _CalcJ004 = new List<int>() { 0 };//Backup
        [IgnoreDataMember]
        private List<int> _CalcJ004Unit = new List<int>() { 0 };//Backup
        /// <summary>
        /// First J slot seeded with -1, while its Unit twin starts at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ005 = new List<int>() { -1 };//Backup
        [IgnoreDataMember]
        private List<int> _CalcJ005Unit = new List<int>() { 0 };//Backup
        [IgnoreDataMember]
        private List<int> _CalcJ006 = new List<int>() { -1 };//Backup
        [IgnoreDataMember]
        private List<int> _CalcJ006Unit = new List<int>() { 0 };//Backup
        [IgnoreDataMember]
        private List<int> _CalcJ007 = new List<int>() { -1 };//Backup
        [IgnoreDataMember]
        private List<int> _CalcJ007Unit = new List<int>() { 0 };//Backup 

        //HP回復固定値
        [IgnoreDataMember]
        private List<int> _CalcJ010 = new List<int>() { 0 };//積     基礎
        //HP回復固定値＋
        [IgnoreDataMember]
        private List<int> _CalcJ011 = new List<int>() { 0 };//積     基礎
        //HP回復固定値
        [IgnoreDataMember]
        private List<int> _CalcJ012 = new List<int>() { 0 }; //査定対象ログ
        //HP回復固定値＋
        [IgnoreDataMember]
        private List<int> _CalcJ013 = new List<int>() { 0 };//査定対象ログ
        //状態異常回復数
        [IgnoreDataMember]
        private List<int> _CalcJ014 = new List<int>() { 0 };//査定
        //状態異常回復数
        [IgnoreDataMember]
        private List<int> _CalcJ015 = new List<int>() { 0 };//査定
        /// <summary>
        /// _CalcJ016, _CalcJ017 and _CalcJ019 all start at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ016 = new List<int>() { 0 };//査定
        [IgnoreDataMember]
        private List<int> _CalcJ017 = new List<int>() { 0 };//査定
        [IgnoreDataMember]
        private List<int> _CalcJ019 = new List<int>() { 0 };//査定

        //状態異常回復（固有）
        [IgnoreDataMember]
        private List<int> _CalcJ020 = new List<int>() { 1 };//査定
        //ステータス変動付与（早発性ガンマ線症候群♂）
        [IgnoreDataMember]
        private List<int> _CalcJ021 = new List<int>() { 0 };//status
        /// <summary>
        /// _CalcJ022 and _CalcJ022_2 start at 0 and are separate lists.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ022 = new List<int>() { 0 };//status        
        [IgnoreDataMember]
        private List<int> _CalcJ022_2 = new List<int>() { 0 };//status        
        /// <summary>
        /// _CalcJ023 and _CalcJ024 start at -1 while their Unit twins start at 1, so on a new
        /// instance the flag reads -1 and the count reads 1.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ023 = new List<int>() { -1 };//確定フラグ
        [IgnoreDataMember]
        private List<int> _CalcJ023Unit = new List<int>() { 1 };//回数
        [IgnoreDataMember]
        private List<int> _CalcJ024 = new List<int>() { -1 };//確定フラグ
        [IgnoreDataMember]
        private List<int> _CalcJ024Unit = new List<int>() { 1 };//回数

        //機械のずるずる・回復固定値
        [IgnoreDataMember]
        private List<int> _CalcJ025 = new List<int>() { 0 };//積     基礎
        /// <summary>
        /// In this block _CalcJ028 and _CalcJ028_2 start at 1. _CalcJ025 to _CalcJ027_2,
        /// _CalcJ027028, _CalcJ029 and _CalcJ030 start at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ026 = new List<int>() { 0 }; //査定対象ログ
        [IgnoreDataMember]
        private List<int> _CalcJ027 = new List<int>() { 0 };//確定済みフラグ
        [IgnoreDataMember]
        private List<int> _CalcJ027_2 = new List<int>() { 0 };//確定済みフラグ
        /// <summary>
        /// Seeded with 1, so multiplying by it before any write leaves a value unchanged, whereas a
        /// 0 seed would zero it.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ028 = new List<int>() { 1 };//積     倍
        [IgnoreDataMember]
        private List<int> _CalcJ028_2 = new List<int>() { 1 };//積     倍
                                                              //状態異常回復5
        [IgnoreDataMember]
        private List<int> _CalcJ027028 = new List<int>() { 0 };//査定値
                                                               //機械のずるずる・回復値数値清算結果
        [IgnoreDataMember]
        private List<int> _CalcJ029 = new List<int>() { 0 };//清算結果0
                                                            //回怨
        [IgnoreDataMember]
        private List<int> _CalcJ030 = new List<int>() { 0 };//清算結果0
        /// <summary>
        /// Seeded with 1, one of the two values its comment allows. Nothing in this part checks
        /// writes against that range.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ031 = new List<int>() { 1 };//リンク回復フラグ0か1のみ
                                                            //きまたん
        [IgnoreDataMember]
        private List<int> _CalcJ032 = new List<int>() { 0 };//きまたんレベル
        /// <summary>
        /// Starts at 0, like _CalcJ032 above.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ033 = new List<int>() { 0 };//状態異常か戦闘不能を回復したかどうか初期化フラグ

        //新鰹用Backup
        [IgnoreDataMember]
        private List<int> _CalcJ034 = new List<int>() { 0 };//ステータス追加付与
        /// <summary>
        /// _CalcJ034 to _CalcJ042 all start at 0. _CalcJ039 and _CalcJ040 have no comment of their
        /// own.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ035 = new List<int>() { 0 };//ステータス対象選別（初期）
        [IgnoreDataMember]
        private List<int> _CalcJ036 = new List<int>() { 0 };//ステータス対象選別（査定倍直前）
        [IgnoreDataMember]
        private List<int> _CalcJ037 = new List<int>() { 0 };//ステータス変化対象確定（査定倍試行１回目）
        [IgnoreDataMember]
        private List<int> _CalcJ038 = new List<int>() { 0 };//ステータス変化対象確定（査定倍試行2回目）
        [IgnoreDataMember]
        private List<int> _CalcJ039 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcJ040 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcJ041 = new List<int>() { 0 };//スの確認確定フラグ
        [IgnoreDataMember]
        private List<int> _CalcJ042 = new List<int>() { 0 };//スの確認変化値

        /// <summary>
        /// Seeded with 0. It carries the same comment as _CalcJ042 but is a separate list.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcKSpecial = new List<int>() { 0 };//スの確認変化値

        //K060_Tribe
        [IgnoreDataMember]
        private List<int> _CalcLTribe = new List<int>() { 0 };//L060のステータスチェック状態かどうか

        //L010_Enhance / Regulate
        [IgnoreDataMember]
        private List<int> _CalcL1 = new List<int>() { 0 };//clamp（初期査定用）
        /// <summary>
        /// _CalcL1 and _CalcL1L start at 0. The M and N families repeat this pair as
        /// _CalcM1/_CalcM1L and _CalcN1/_CalcN1L, also seeded with 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcL1L = new List<int>() { 0 };//clamp（当人）

        //L030_Resist
        [IgnoreDataMember]
        private List<int> _CalcL030 = new List<int>() { 0 };//L030が作動条件をクリアしているかどうか
        /// <summary>
        /// _CalcL030 and _CalcL03Status match _CalcM030/_CalcM03Status and
        /// _CalcN030/_CalcN03Status, all starting at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcL03Status = new List<int>() { 0 };//L030が作動条件をクリアした上で、該当スキルだったかどうかの切り分けをやる

        /// <summary>
        /// _CalcLDivine, _CalcMDivine and _CalcNDivine are three separate 0-seeded flags, one per
        /// family.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcLDivine = new List<int>() { 0 };//L100_Divineが作動するかどうかのフラグ

        //L040_Hinder
        [IgnoreDataMember]
        private List<int> _CalcL04Status = new List<int>() { 0 };//L040が作動条件をクリアした上で、該当スキルだったかどうかの切り分けをやる

        //L050_Stigma
        [IgnoreDataMember]
        private List<int> _CalcL050 = new List<int>() { 0 };//L050が作動条件をクリアしているかどうか

        //L200_Sacrifice
        [IgnoreDataMember]
        private List<int> _CalcL200 = new List<int>() { 0 };//L200が作動条件をクリアしているかどうか
        /// <summary>
        /// _CalcL201 and _CalcL200 both start at 0. The M family has matching _CalcM200 and
        /// _CalcM201 slots.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcL201 = new List<int>() { 0 };//L200が作動条件をクリアしている時の治療時使用フラグ

        //M010_Enhance / Regulate
        [IgnoreDataMember]
        private List<int> _CalcMTribe = new List<int>() { 0 };//Mのステータスチェック状態かどうか

        //M010_Enhance / Regulate
        [IgnoreDataMember]
        private List<int> _CalcM1 = new List<int>() { 0 };//clamp（初期査定用）0カットヴァルキリー用

        //M010_Enhance / Regulate
        [IgnoreDataMember]
        private List<int> _CalcM1L = new List<int>() { 0 };//clamp（当人）

        //M030_Resist
        [IgnoreDataMember]
        private List<int> _CalcM030 = new List<int>() { 0 };//M030が作動条件をクリアしているかどうか
        /// <summary>
        /// Starts at 0, paired with _CalcM030 in the same way as the L and N families.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM03Status = new List<int>() { 0 };//M030が作動条件をクリアした上で、該当スキルだったかどうかの切り分けをやる

        /// <summary>
        /// Starts at 0 and is separate from the L and N Divine flags.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcMDivine = new List<int>() { 0 };//M200_Divineが作動するかどうかのフラグ

        //M040_Hinder
        [IgnoreDataMember]
        private List<int> _CalcM046 = new List<int>() { 0 };//M048が作動条件をクリアした上で、該当スキルだったかどうかの切り分けをやる
        /// <summary>
        /// _CalcM046 to _CalcM050 share one comment and a 0 seed, but each is its own list.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM047 = new List<int>() { 0 };//M048が作動条件をクリアした上で、該当スキルだったかどうかの切り分けをやる
        [IgnoreDataMember]
        private List<int> _CalcM048 = new List<int>() { 0 };//M048が作動条件をクリアした上で、該当スキルだったかどうかの切り分けをやる
        [IgnoreDataMember]
        private List<int> _CalcM049 = new List<int>() { 0 };//M048が作動条件をクリアした上で、該当スキルだったかどうかの切り分けをやる
        [IgnoreDataMember]
        private List<int> _CalcM050 = new List<int>() { 0 };//M048が作動条件をクリアした上で、該当スキルだったかどうかの切り分けをやる

        //M010_Enhance / Regulate
        [IgnoreDataMember]
        private List<int> _CalcM051 = new List<int>() { 0 };//自傷スキルを見るためのフラグ
        /// <summary>
        /// _CalcM051 and _CalcM052 are two separate 0-seeded slots under the same comment.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM052 = new List<int>() { 0 };//自傷スキルを見るためのフラグ

        //M053_MitakeSpecial
        [IgnoreDataMember]
        private List<int> _CalcM053 = new List<int>() { 0 };//MitakeSpecial

        //M054_DamageLimit
        [IgnoreDataMember]
        private List<int> _CalcM054 = new List<int>() { 0 };//M054確定フラグ

        /// <summary>
        /// The explicit false matches the default for bool. Like _flg_M056, this flag is a plain
        /// bool rather than a single-element list.
        /// </summary>
        [IgnoreDataMember]
        private bool _flg_M055 = false;//発動フラグ
        [IgnoreDataMember]
        private List<int> _CalcM055 = new List<int>() { 0 };//M054確定フラグ

        /// <summary>
        /// Plain bool starting false. Its comment requires status increases to finish before M056
        /// fires, so code setting it depends on that order.
        /// </summary>
        [IgnoreDataMember]
        private bool _flg_M056 = false;//終了発動フラグ M056はステータス上昇が終わってないと発動してはならないからだよ！
        /// <summary>
        /// The only public field in this part, so code outside the class can read and replace it
        /// directly. It is null until first assigned.
        /// </summary>
        [IgnoreDataMember]
        public string M056TribeBackup;//露見前のバフ対象Tribeを逐次登録してとっとく制御用
        /// <summary>
        /// Starts at 0, alongside the public M056TribeBackup string.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM056 = new List<int>() { 0 };//M056が作動条件をクリアした上で、該当スキルだったかどうかの切り分けをやる

        //M060_DamageAtk
        [IgnoreDataMember]
        private List<int> _CalcM060 = new List<int>() { 0 };//自傷回避フラグ

        //M061_Reity
        [IgnoreDataMember]
        private List<int> _CalcM061 = new List<int>() { 0 };//reityステ終了済みフラグ（一時）

        /// <summary>
        /// _CalcM062 to _CalcM064 are three 0-seeded backup slots that are independent of each
        /// other.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM062 = new List<int>() { 0 };//ライト性をバックアップ
        [IgnoreDataMember]
        private List<int> _CalcM063 = new List<int>() { 0 };//Light性をバックアップ
        [IgnoreDataMember]
        private List<int> _CalcM064 = new List<int>() { 0 };//soul性をバックアップ

        //M065_KazuyaAvoid
        [IgnoreDataMember]
        private List<int> _CalcM065 = new List<int>() { 0 };//回避させたスキルの名称をJp_Idで保持

        //M200_Sacrifice
        [IgnoreDataMember]
        private List<int> _CalcM200 = new List<int>() { 0 };//L200が作動条件をクリアしているかどうか
        /// <summary>
        /// Starts at 0 like _CalcM200.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM201 = new List<int>() { 0 };//L200が作動条件をクリアしている時の治療時使用フラグ

        //N010_Enhance / Regulate
        [IgnoreDataMember]
        private List<int> _CalcNTribe = new List<int>() { 0 };//Nのステータスチェック状態かどうか

        //N010_Enhance / Regulate
        [IgnoreDataMember]
        private List<int> _CalcN1 = new List<int>() { 0 };//clamp（初期査定用）

        //N010_Enhance / Regulate
        [IgnoreDataMember]
        private List<int> _CalcN1L = new List<int>() { 0 };//clamp（当人）

        //N030_Resist
        [IgnoreDataMember]
        private List<int> _CalcN030 = new List<int>() { 0 };//N030が作動条件をクリアしているかどうか
        /// <summary>
        /// Starts at 0, paired with _CalcN030 in the same way as the L and M families.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcN03Status = new List<int>() { 0 };//N030が作動条件をクリアした上で、該当スキルだったかどうかの切り分けをやる
        /// <summary>
        /// Starts at 0 and is separate from the L and M Divine flags.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcNDivine = new List<int>() { 0 };//N200_Divineが作動するかどうかのフラグ

        //O010_Sacrifice    
        [IgnoreDataMember]
        private List<int> _CalcO001 = new List<int>() { 0 };//O010_犠牲査定フラグ
        /// <summary>
        /// O-group slots _CalcO001 to _CalcO005, including _CalcO003_2, all start at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcO002 = new List<int>() { 0 };//O010_犠牲査定ヒロミHP
        [IgnoreDataMember]
        private List<int> _CalcO003 = new List<int>() { 0 };//スキル使用者HP
        [IgnoreDataMember]
        private List<int> _CalcO003_2 = new List<int>() { 0 };//O010_犠牲査定スキルGo者HP_バックアップ2
        /// <summary>
        /// Seeded with 0. Any code that divides by this slot before writing it would divide by
        /// zero.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcO004 = new List<int>() { 0 };//スキル使用者MAHP
        [IgnoreDataMember]
        private List<int> _CalcO005 = new List<int>() { 0 };//スキル使用者Attack

        //P010_Kakeru
        [IgnoreDataMember]
        private List<int> _CalcP001 = new List<int>() { 0 };//P010_かける確定フラグ
        /// <summary>
        /// _CalcP001 and _CalcP002 start at 0. _CalcP010 below is a third 0-seeded list under a
        /// comment that names both of them.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcP002 = new List<int>() { 0 };//P010_かけるリンクフラグ

        /// <summary>
        /// Separate list from _CalcP001 and _CalcP002, so writing it does not update either.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcP010 = new List<int>() { 0 };//状態異常回復Bone・P010_かける確定フラグ・P010_かけるリンクフラグ

        //P160_AfflictLink
        [IgnoreDataMember]
        private List<int> _CalcP100 = new List<int>() { 0 };//P160に使用フラグ
        /// <summary>
        /// _CalcP100 and _CalcP101 both start at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcP101 = new List<int>() { 0 };//状態異常判定フラグ

        //Q010_Enhance
        [IgnoreDataMember]
        private List<int> _CalcQ001 = new List<int>() { 0 };//もしかしようしたかどうか
        /// <summary>
        /// _CalcQ001 and _CalcQ002 both start at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcQ002 = new List<int>() { 0 };//敵が狙ったかどうか

        //R010_Enhance
        [IgnoreDataMember]
        private List<int> _CalcR001 = new List<int>() { 0 };//Rの範囲倍加演算
        /// <summary>
        /// R-group slots _CalcR001 to _CalcR006 all start at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcR002 = new List<int>() { 0 };//Revの範囲倍加演算
        [IgnoreDataMember]
        private List<int> _CalcR003 = new List<int>() { 0 };//Uのステータスを変化させる
        [IgnoreDataMember]
        private List<int> _CalcR004 = new List<int>() { 0 };//Cのステータス変化値
        [IgnoreDataMember]
        private List<int> _CalcR005 = new List<int>() { 0 };//Nのステータス変化値
        [IgnoreDataMember]
        private List<int> _CalcR006 = new List<int>() { 0 };//Dのステータス変化値

        //S010_回怨効率低下系パターン
        [IgnoreDataMember]
        private List<int> _CalcSStatus = new List<int>() { 0 };//回怨効率低下

        //T010_呪詛パターン
        [IgnoreDataMember]
        private List<int> _CalcT001 = new List<int>() { 0 };//呪詛確定
        /// <summary>
        /// _CalcT001 to _CalcT004 all start at 0. T003 and T004 have no comment of their own.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcT002 = new List<int>() { 0 };//呪詛リンク
        [IgnoreDataMember]
        private List<int> _CalcT003 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcT004 = new List<int>() { 0 };

        //X010_土下座
        [IgnoreDataMember]
        private List<int> _CalcX001 = new List<int>() { 1 };//Status変化倍率(査定倍)
        /// <summary>
        /// Every X slot, _CalcX001 to _CalcX006, starts at 1, making this the only group whose
        /// slots are all seeded with 1.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcX002 = new List<int>() { 1 };//Status変化倍率(指定値加算)
        [IgnoreDataMember]
        private List<int> _CalcX003 = new List<int>() { 1 };//Status変化倍率(査定倍)
        [IgnoreDataMember]
        private List<int> _CalcX004 = new List<int>() { 1 };//Status変化倍率(指定値加算)
        [IgnoreDataMember]
        private List<int> _CalcX005 = new List<int>() { 1 };//Status変化倍率(査定倍)
        [IgnoreDataMember]
        private List<int> _CalcX006 = new List<int>() { 1 };//Status変化倍率(指定値加算)

        //Y020_スイカアタック
        [IgnoreDataMember]
        private List<int> _CalcY001 = new List<int>() { 0 };

        //DTDer出気スワップ
        [IgnoreDataMember]
        private List<int> _CalcZ001 = new List<int>() { 0 };

        //Z008：ダメージ倍減士
        [IgnoreDataMember]
        private List<int> _CalcZ002 = new List<int>() { 0 };
        //Z009：はそ達人
        [IgnoreDataMember]
        private List<int> _CalcZ003 = new List<int>() { 0 };
        //乱なる：減退パフォーマンス
        [IgnoreDataMember]
        private List<int> _CalcZ004 = new List<int>() { 0 };
        //乱013：汚染されし女子高生	汚x生
        [IgnoreDataMember]
        private List<int> _CalcZ005 = new List<int>() { 0 };
        //乱016：痛恨の姿勢	痛姿勢
        [IgnoreDataMember]
        private List<int> _CalcZ006 = new List<int>() { 0 };
        //乱027：デブリ	
        [IgnoreDataMember]
        private List<int> _CalcZ007 = new List<int>() { 0 };
        //乱028：呪詛の生き魂	呪x生
        [IgnoreDataMember]
        private List<int> _CalcZ008 = new List<int>() { 0 };
        //乱029：辰駆アウトサイダー	辰駆
        [IgnoreDataMember]
        private List<int> _CalcZ009 = new List<int>() { 0 };
        //乱030：バノーバの機械竜	バノ竜
        [IgnoreDataMember]
        private List<int> _CalcZ010 = new List<int>() { 0 };
        //乱039：強襲姿勢	強姿勢
        [IgnoreDataMember]
        private List<int> _CalcZ011 = new List<int>() { 0 };
        //乱047：天変地災	天地
        [IgnoreDataMember]
        private List<int> _CalcZ012 = new List<int>() { 0 };
        //乱049：実体核バグ天使	実バグ
        [IgnoreDataMember]
        private List<int> _CalcZ013 = new List<int>() { 0 };
        //乱050：熱闘姿勢	熱姿勢
        [IgnoreDataMember]
        private List<int> _CalcZ014 = new List<int>() { 0 };
        //妃乱050：条件確認フラグ	条確f
        [IgnoreDataMember]
        private List<int> _CalcZ015 = new List<int>() { 0 };
        //乱051：愛戦士ロンパリン	愛戦
        [IgnoreDataMember]
        private List<int> _CalcZ016 = new List<int>() { 0 };
        //乱059：特選！ド楽招き	特選
        [IgnoreDataMember]
        private List<int> _CalcZ017 = new List<int>() { 0 };
        //乱060：	服務態度不良待機中
        [IgnoreDataMember]
        private List<int> _CalcZ018 = new List<int>() { 0 };
        //乱061：洒落たパウロフラワー	洒花
        [IgnoreDataMember]
        private List<int> _CalcZ019 = new List<int>() { 0 };
        //乱062：辱回怨喋狂者	辱狂
        [IgnoreDataMember]
        private List<int> _CalcZ020 = new List<int>() { 0 };
        //乱064：飛・スワンー！	飛ワ
        [IgnoreDataMember]
        private List<int> _CalcZ021 = new List<int>() { 0 };
        //乱065：スイカの逆襲	ス逆
        [IgnoreDataMember]
        private List<int> _CalcZ022 = new List<int>() { 0 };
        //乱066：パウロまん	ぱま
        [IgnoreDataMember]
        private List<int> _CalcZ023 = new List<int>() { 0 };
        //乱067：ニャイト・カチューシャ	ニャカ
        [IgnoreDataMember]
        private List<int> _CalcZ024 = new List<int>() { 0 };
        //乱070：原初の光	原初光
        [IgnoreDataMember]
        private List<int> _CalcZ025 = new List<int>() { 0 };
        //乱軍師：ひとこと	軍師ひこ
        [IgnoreDataMember]
        private List<int> _CalcZ026 = new List<int>() { 0 };
        //乱軍師：ウィッチ	軍師武
        [IgnoreDataMember]
        private List<int> _CalcZ027 = new List<int>() { 0 };
        //乱軍師：放神逸脱	軍師放
        [IgnoreDataMember]
        private List<int> _CalcZ028 = new List<int>() { 0 };
        //乱057：json・perfect	ｊｓｐ
        [IgnoreDataMember]
        private List<int> _CalcZ029 = new List<int>() { 0 };
        //乱 :	金剛
        [IgnoreDataMember]
        private List<int> _CalcZ030 = new List<int>() { 0 };
        //乱 :ビガロ	びが
        [IgnoreDataMember]
        private List<int> _CalcZ031 = new List<int>() { 0 };
        //革命の機械鯱	機鯱
        [IgnoreDataMember]
        private List<int> _CalcZ032 = new List<int>() { 0 };
        //ミスビハインド	スビこ
        [IgnoreDataMember]
        private List<int> _CalcZ033 = new List<int>() { 0 };
        //怨狂ゆうり	ゆうり
        [IgnoreDataMember]
        private List<int> _CalcZ034 = new List<int>() { 0 };
        //飛燕	飛燕
        [IgnoreDataMember]
        private List<int> _CalcZ035 = new List<int>() { 0 };
        //乱033：宮廷少女のふっくら御付	乱貫
        [IgnoreDataMember]
        private List<int> _CalcZ036 = new List<int>() { 0 };
        //乱033：宮廷少女のふっくら御付	乱貫
        [IgnoreDataMember]
        private List<int> _CalcZ037 = new List<int>() { 0 };
        //乱033：宮廷少女のふっくら御付	乱貫
        [IgnoreDataMember]
        private List<int> _CalcZ038 = new List<int>() { 0 };
        //乱033：宮廷少女のふっくら御付	乱貫
        [IgnoreDataMember]
        private List<int> _CalcZ039 = new List<int>() { 0 };
        //乱	妃乱070：インドの館のサムライガール	サム
        [IgnoreDataMember]
        private List<int> _CalcZ040 = new List<int>() { 0 };
        //軍師：当然の警鐘	hbkc
        [IgnoreDataMember]
        private List<int> _CalcZ041 = new List<int>() { 0 };
        //乱031_驚愕の死章_J
        [IgnoreDataMember]
        private List<int> _CalcZ042 = new List<int>() { 0 };//1=状態異常付与を行ったフラグとして使用する。
        //乱037_殉教の死章_J
        [IgnoreDataMember]
        private List<int> _CalcZ043 = new List<int>() { 0 };//1=状態異常付与を行ったフラグとして使用する
        //乱048_闘気の死章_J
        [IgnoreDataMember]
        private List<int> _CalcZ044 = new List<int>() { 0 };//1=状態異常付与を行ったフラグとして使用する
        //Jスキル3種連携切替①用
        [IgnoreDataMember]
        private List<int> _CalcZ045 = new List<int>() { 0 };//0=スキル非使用 1=乱031_驚愕の死章_J
        //Jスキル3種連携切替①用
        [IgnoreDataMember]
        private List<int> _CalcZ046 = new List<int>() { 0 };//0=スキル非使用 1=乱037_殉教の死章_J
        //Jスキル3種連携切替①用
        [IgnoreDataMember]
        private List<int> _CalcZ047 = new List<int>() { 0 };//0=スキル非使用 1=乱048_闘気の死章_J
        //虚勢
        [IgnoreDataMember]
        private List<int> _CalcZ048 = new List<int>() { 0 };
        //虚勢
        [IgnoreDataMember]
        private List<int> _CalcZ049 = new List<int>() { 0 };
        //虚勢
        [IgnoreDataMember]
        private List<int> _CalcZ050 = new List<int>() { 0 };
        //虚勢
        [IgnoreDataMember]
        private List<int> _CalcZ051 = new List<int>() { 0 };
        //虚勢_バフデバフ群
        [IgnoreDataMember]
        private List<int> _CalcZ052 = new List<int>() { 0 }; //虚勢_バフデバフ群属性
        //虚勢_バフデバフ群
        [IgnoreDataMember]
        private List<int> _CalcZ053 = new List<int>() { 0 }; //虚勢_バフデバフ群属性
        //虚勢_バフデバフ群
        [IgnoreDataMember]
        private List<int> _CalcZ054 = new List<int>() { 0 };
        /// <summary>
        /// Like every _CalcZ slot from _CalcZ001 to _CalcZ069, _CalcZ055 to _CalcZ063 start at 0
        /// and carry no comment of their own.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ055 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcZ056 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcZ057 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcZ058 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcZ059 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcZ060 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcZ061 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcZ062 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcZ063 = new List<int>() { 0 };
        //D037_極低空飛行
        [IgnoreDataMember]
        private List<int> _CalcZ064 = new List<int>() { 0 };
        //D047_じこかいふ　
        [IgnoreDataMember]
        private List<int> _CalcZ065 = new List<int>() { 0 };
        //Tokaido
        [IgnoreDataMember]
        private List<int> _CalcZ066 = new List<int>() { 0 };
        //ステータス上昇係数積算 妃乱053 熱血の死章
        [IgnoreDataMember]
        private List<int> _CalcZ067 = new List<int>() { 0 };
        //S007 kaho
        [IgnoreDataMember]
        private List<int> _CalcZ068 = new List<int>() { 0 };
        //S007 kaho
        [IgnoreDataMember]
        private List<int> _CalcZ069 = new List<int>() { 0 };

        /// <summary>
        /// Every slot in this TCS block starts at 0, including _CalcTCSTribe, _CalcTCSStatusUp and
        /// _CalcTCSStatusDown.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS000 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS010 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS011 = new List<int>() { 0 };
        /// <summary>
        /// Seeded with 0, the same as _CalcLTribe, _CalcMTribe and _CalcNTribe.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCSTribe = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS040 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS050 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS051 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS052 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS060 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS061 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS062 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS063 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS064 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS065 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS066 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS070 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS071 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS080 = new List<int>() { 0 };
        /// <summary>
        /// _CalcTCSStatusUp and _CalcTCSStatusDown are separate lists, so raising one never lowers
        /// the other.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCSStatusUp = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCSStatusDown = new List<int>() { 0 };
        /// <summary>
        /// _CalcTCS100 and _CalcTCS101 are the last slots in the class. Both start at 0.
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS100 = new List<int>() { 0 };
        [IgnoreDataMember]
        private List<int> _CalcTCS101 = new List<int>() { 0 };
    }
}
