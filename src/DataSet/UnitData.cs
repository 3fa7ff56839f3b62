/*
 * Keeps the saved state of one unit and the combat arithmetic that reads and changes it. Many
 * values come from a shared UnitDataSet entry, reached through unitDatas by _baseIndex. Its own
 * fields are clamped on read, and most getters write the clamped value back. A unit is built in
 * one of three ways: empty, copied through Set, or filled from a UnitDataSet through
 * SetUnitDataSet. SetBaseSkill then rebuilds the skill control from the entry, the titles and the
 * equipment, and recalculates status. The BTL_ methods read per-battle counters in work and apply
 * one damage or chance step each, adding skill ids to panel lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace DataSet
{
    /// <summary>
    /// Only the fields marked DataMember go through DataContract serialization, and every public
    /// property is IgnoreDataMember. A saved unit therefore holds raw values, and each clamp or
    /// fallback below is applied again the next time a property is read.
    /// </summary>
    [DataContract]
    public class UnitData : DataSetBase
    {
        /// <summary>
        /// Position of this unit's entry in unitDS; unitDatas, and everything read from it, depends
        /// on this being in range.
        /// </summary>
        [DataMember]
        private int _baseIndex;
        /// <summary>
        /// The unit's own index, separate from _baseIndex: SetUnitDataSet sets it to the entry's
        /// index only when given NONINDEX. LEADER compares against it, and GetStandby uses it to
        /// find the unit's saved division.
        /// </summary>
        [DataMember]
        private int _index;
        /// <summary>
        /// Holding NULL here makes the id getter fall back to the entry's id and store that.
        /// </summary>
        [DataMember]
        private string _id;
        /// <summary>
        /// Display name; for units whose entry category matches STR_UNITDATASET_CATEGORY[0], the
        /// entry name always replaces it on read.
        /// </summary>
        [DataMember]
        private string _unique;
        /// <summary>
        /// Stored as given; the parent getter clamps it into [NONINDEX, MAX_UNITDATA_PARENT].
        /// </summary>
        [DataMember]
        private int _parent;
        [DataMember]
        private bool _favorite;
        [DataMember]
        private bool _barracks;
        /// <summary>
        /// Rank, experience and growth; LEVEL, MAXLEVEL, EXPLEVE and CALCMAXHP all read through it.
        /// </summary>
        [DataMember]
        private LevelData _levelData;
        [DataMember]
        private int _pay;
        /// <summary>
        /// Only the first two entries are rewritten by ChangeDivine, from equipped titles or from
        /// the entry.
        /// </summary>
        [DataMember]
        private List<int> _divine;
        /// <summary>
        /// SetStatusBasic overwrites this from the entry, skill calculation modifies it, and some
        /// battle steps write status.def directly.
        /// </summary>
        [DataMember]
        private AbilityData _status;
        /// <summary>
        /// Current, maximum and battle HP; the maximum is reset from CALCMAXHP every time hp is
        /// read.
        /// </summary>
        [DataMember]
        private HPMPBTL _hp;
        [DataMember]
        private RankingData _ranking;
        [DataMember]
        private int _loyalty;
        [DataMember]
        private int _valor;
        [DataMember]
        private string _tribe;
        /// <summary>
        /// Built by AddTitleSpecial as the entry's special string followed by the specials of the
        /// first two titles.
        /// </summary>
        [DataMember]
        private string _special;
        [DataMember]
        private int _assess;
        [DataMember]
        private int _magnitude;
        /// <summary>
        /// Two slots per equipment slot: equipment slot n owns entries 2n and 2n+1, filled by
        /// SetSkillEquip and cleared by DelSkillEquip.
        /// </summary>
        [DataMember]
        private List<SkillData> _skillItem;
        [DataMember]
        private List<EquipData> _equips;
        /// <summary>
        /// Parallel to _titles by index; SetSkillTitleSkill copies each title's attached skill into
        /// the same position here.
        /// </summary>
        [DataMember]
        private List<SkillData> _skillTitle;
        [DataMember]
        private List<TitleData> _titles;
        /// <summary>
        /// Cleared and rebuilt by SetBaseSkill; every skill added or removed in this class goes
        /// through it.
        /// </summary>
        [DataMember]
        private SkillConfig.SkillDataControl _skills;
        [DataMember]
        private List<int> _savedSkill;
        [DataMember]
        private int _standby;
        [DataMember]
        private int _release;
        [DataMember]
        private int _motherBonus;
        [DataMember]
        private int _employ;
        [DataMember]
        private bool _EnemyDivision;
        /// <summary>
        /// Battle counters (Calc* lists, flags, panels) that are not serialized; a loaded unit gets
        /// a fresh one from the work getter.
        /// </summary>
        [IgnoreDataMember]
        private BattleSkillWork _work;

        /// <summary>
        /// Returns null when _baseIndex is NONINDEX or below, when unitDS is null, or when the
        /// index is past its end. script, attack, winComm, comment, movement, assist and tactics
        /// check for null and fall back; members such as cost, job and TYPE read it directly and
        /// need a valid entry.
        /// </summary>
        [IgnoreDataMember]
        public UnitDataSet unitDatas
        {
            get
            {
                if (_baseIndex <= NONINDEX || unitDS == null || _baseIndex >= unitDS.Count)
                    return null;
                return unitDS[_baseIndex];
            }
        }

        /// <summary>
        /// Clamps into [NONINDEX, MAXINDEX] and stores the result back, so a stored value below
        /// NONINDEX becomes NONINDEX on first read.
        /// </summary>
        [IgnoreDataMember]
        public int baseIndex
        {
            get
            {
                return _baseIndex = Math.Min(MAXINDEX, Math.Max(NONINDEX, _baseIndex));
            }
        }

        [IgnoreDataMember]
        public int index
        {
            get
            {
                return _index = Math.Min(MAXINDEX, Math.Max(NONINDEX, _index));
            }
        }

        /// <summary>
        /// The getter stores its fallback, so once _id is NULL the first read copies the entry's id
        /// into _id for good.
        /// </summary>
        [IgnoreDataMember]
        public string id
        {
            get
            {
                return _id = _id == NULL ? unitDatas.id : _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Three cases: when the entry's category equals STR_UNITDATASET_CATEGORY[0], the entry
        /// name is returned and stored. A null _unique becomes NULL. Anything else passes through
        /// CheckStr. For that first category a value set here is replaced at the next read.
        /// </summary>
        [IgnoreDataMember]
        public string unique
        {
            get
            {
                return _unique =
                    unitDatas.category == STR_UNITDATASET_CATEGORY[0] ? unitDatas.name
                    : _unique == null ? NULL : CheckStr(_unique);
            }
            set
            {
                _unique = value;
            }
        }

        /// <summary>
        /// Clamps into [NONINDEX, MAX_UNITDATA_PARENT] and stores back; SetParent feeds it only
        /// NONINDEX or a value above it.
        /// </summary>
        [IgnoreDataMember]
        public int parent
        {
            get
            {
                return _parent = Math.Min(MAX_UNITDATA_PARENT, Math.Max(NONINDEX, _parent));
            }
            set
            {
                _parent = value;
            }
        }

        [IgnoreDataMember]
        public bool favorite
        {
            get
            {
                return _favorite;
            }
            set
            {
                _favorite = value;
            }
        }

        [IgnoreDataMember]
        public bool barracks
        {
            get
            {
                return _barracks;
            }
            set
            {
                _barracks = value;
            }
        }

        /// <summary>
        /// division, location, dominion and divisionEnable each look up DIVISION afresh on every
        /// read. With no division they give NONINDEX, or true for divisionEnable, so a unit outside
        /// any division counts as enabled.
        /// </summary>
        [IgnoreDataMember]
        public int division
        {
            get
            {
                DivisionData dd = DIVISION;
                if (dd == null)
                    return NONINDEX;
                return dd.index;
            }
        }

        [IgnoreDataMember]
        public int location
        {
            get
            {
                DivisionData dd = DIVISION;
                if (dd == null)
                    return NONINDEX;
                return dd.GetUnitLocation(this);
            }
        }

        [IgnoreDataMember]
        public int dominion
        {
            get
            {
                DivisionData dd = DIVISION;
                if (dd == null)
                    return NONINDEX;
                return dd.dominion;
            }
        }

        [IgnoreDataMember]
        public bool divisionEnable
        {
            get
            {
                DivisionData dd = DIVISION;
                return dd == null ? true : dd.enable;
            }
        }

        /// <summary>
        /// Position of the entry's category string in STR_UNITDATASET_CATEGORY, or -1 from
        /// FindIndex when absent; ForcedReject only acts when this is above 0.
        /// </summary>
        [IgnoreDataMember]
        public int category
        {
            get
            {
                return STR_UNITDATASET_CATEGORY.FindIndex(s => s == unitDatas.category);
            }
        }

        /// <summary>
        /// Created on first read when missing, so callers such as LEVEL never see null.
        /// </summary>
        [IgnoreDataMember]
        public LevelData levelData
        {
            get
            {
                return _levelData != null ? _levelData : _levelData = new LevelData();
            }
            set
            {
                _levelData = value;
            }
        }

        [IgnoreDataMember]
        public int cost
        {
            get
            {
                return unitDatas.cost;
            }
        }

        [IgnoreDataMember]
        public int job
        {
            get
            {
                return unitDatas.job;
            }
        }

        /// <summary>
        /// Each read overwrites _pay with the entry's pay, so a value given to the setter only
        /// lasts until the next read. Payment treats a pay of -1 as free.
        /// </summary>
        [IgnoreDataMember]
        public int pay
        {
            get
            {
                return _pay = unitDatas.pay;
            }
            set
            {
                _pay = value;
            }
        }

        /// <summary>
        /// SetList is given the length UNITDATA_DIVINE and MIN_DIVINE, and each entry is then
        /// clamped into [MIN_DIVINE, MAX_DIVINE] in place. The returned list is the stored field
        /// itself, so ChangeDivine's writes through it persist.
        /// </summary>
        [IgnoreDataMember]
        public List<int> divine
        {
            get
            {
                _divine = SetList(_divine, UNITDATA_DIVINE, MIN_DIVINE);
                for (int i = 0; i < _divine.Count; i++)
                    _divine[i] = Math.Min(MAX_DIVINE, Math.Max(MIN_DIVINE, _divine[i]));
                return _divine;
            }
            set
            {
                _divine = value;
            }
        }

        /// <summary>
        /// All four stats are clamped on every read, with INIT_ABILITYDATA_* as the floor rather
        /// than a MIN_ value. Because POW, DEF, SPD and WIS all come through here, a battle step
        /// that writes a stat below its INIT value sees it raised again on the next read.
        /// </summary>
        [IgnoreDataMember]
        public AbilityData status
        {
            get
            {
                if (_status == null)
                    _status = new AbilityData();
                _status.pow = Math.Min(MAX_ABILITYDATA_POW, Math.Max(INIT_ABILITYDATA_POW, _status.pow));
                _status.def = Math.Min(MAX_ABILITYDATA_DEF, Math.Max(INIT_ABILITYDATA_DEF, _status.def));
                _status.spd = Math.Min(MAX_ABILITYDATA_SPD, Math.Max(INIT_ABILITYDATA_SPD, _status.spd));
                _status.wis = Math.Min(MAX_ABILITYDATA_WIS, Math.Max(INIT_ABILITYDATA_WIS, _status.wis));
                return _status != null ? _status : _status = new AbilityData();
            }
            set
            {
                _status = value;
            }
        }

        /// <summary>
        /// Calling SetMax(CALCMAXHP) on each read keeps the maximum in step with the current level
        /// and the entry's HP, with no separate refresh step.
        /// </summary>
        [IgnoreDataMember]
        public HPMPBTL hp
        {
            get
            {
                if (_hp == null)
                    _hp = new HPMPBTL();
                _hp.SetMax(CALCMAXHP);
                return _hp;
            }
            set
            {
                _hp = value;
            }
        }

        [IgnoreDataMember]
        public RankingData ranking
        {
            get
            {
                return _ranking != null ? _ranking : _ranking = new RankingData();
            }
            set
            {
                _ranking = value;
            }
        }

        /// <summary>
        /// Clamps into [MIN_UNITDATA_LOYALTY, MAX_UNITDATA_LOYALTY] and stores back; CalcLoyalty
        /// adds through the setter unclamped and relies on this getter to bound it.
        /// </summary>
        [IgnoreDataMember]
        public int loyalty
        {
            get
            {
                return _loyalty = Math.Min(MAX_UNITDATA_LOYALTY, Math.Max(MIN_UNITDATA_LOYALTY, _loyalty));
            }
            set
            {
                _loyalty = value;
            }
        }

        /// <summary>
        /// Read-only clamp of _valor; SetValor and CalcFeatsOfArms write _valor directly, so they
        /// can leave it out of range until this is read.
        /// </summary>
        [IgnoreDataMember]
        public int valor
        {
            get
            {
                return _valor = Math.Min(MAX_UNITDATA_VALOR, Math.Max(MIN_UNITDATA_VALOR, _valor));
            }
        }

        /// <summary>
        /// Always derived from the entry's tribe checked against STR_TRIBE and stored in _tribe, so
        /// the setter's value does not survive a read.
        /// </summary>
        [IgnoreDataMember]
        public string tribe
        {
            get
            {
                return _tribe = unitDatas.tribe.NTCheckStr(STR_TRIBE);
            }
            set
            {
                _tribe = value;
            }
        }

        /// <summary>
        /// Unlike tribe, this reads the unit's own _special, which AddTitleSpecial composes; the
        /// checked string is returned but not stored back.
        /// </summary>
        [IgnoreDataMember]
        public string special
        {
            get
            {
                return _special.NTCheckStr(STR_SPECIAL);
            }
            set
            {
                _special = value;
            }
        }

        [IgnoreDataMember]
        public int assess
        {
            get
            {
                return _assess = Math.Min(MAX_UNITDATA_ASSESS, Math.Max(MIN_UNITDATA_ASSESS, _assess));
            }
            set
            {
                _assess = value;
            }
        }

        [IgnoreDataMember]
        public int magnitude
        {
            get
            {
                return _magnitude = Math.Min(MAX_UNITDATA_MAGNITUDE, Math.Max(MIN_UNITDATA_MAGNITUDE, _magnitude));
            }
            set
            {
                _magnitude = value;
            }
        }

        /// <summary>
        /// With no entry, script, attack and winComm return a new list of NULL strings sized by
        /// their UNITDATASET_ constant, so changes to it are not kept.
        /// </summary>
        [IgnoreDataMember]
        public List<string> script
        {
            get
            {
                if (unitDatas == null)
                    return SetInitialize(UNITDATASET_SCRIPT, NULL);
                return unitDatas.script;
            }
        }
        [IgnoreDataMember]
        public List<string> attack
        {
            get
            {
                if (unitDatas == null)
                    return SetInitialize(UNITDATASET_ATTACK, NULL);
                return unitDatas.attack;
            }
        }
        [IgnoreDataMember]
        public List<string> winComm
        {
            get
            {
                if (unitDatas == null)
                    return SetInitialize(UNITDATASET_WINCOMM, NULL);
                return unitDatas.winComm;
            }
        }

        [IgnoreDataMember]
        public string comment
        {
            get
            {
                if (unitDatas == null)
                    return NULL;
                return unitDatas.comment;
            }
        }

        /// <summary>
        /// skillItem, equips, skillTitle and titles pass their stored list through SetList with the
        /// UNITDATA_ size, and store the result so later code sees the same list.
        /// </summary>
        [IgnoreDataMember]
        public List<SkillData> skillItem
        {
            get
            {
                return _skillItem = SetList(_skillItem, UNITDATA_SKILLITEM);
            }
            set
            {
                _skillItem = value;
            }
        }

        [IgnoreDataMember]
        public List<EquipData> equips
        {
            get
            {
                return _equips = SetList(_equips, UNITDATA_EQUIPS);
            }
            set
            {
                _equips = value;
            }
        }

        [IgnoreDataMember]
        public List<SkillData> skillTitle
        {
            get
            {
                return _skillTitle = SetList(_skillTitle, UNITDATA_SKILLTITLE);
            }
            set
            {
                _skillTitle = value;
            }
        }

        [IgnoreDataMember]
        public List<TitleData> titles
        {
            get
            {
                return _titles = SetList(_titles, UNITDATA_TITLES);
            }
            set
            {
                _titles = value;
            }
        }

        /// <summary>
        /// movement, assist and tactics return a new list of empty entries when there is no entry,
        /// otherwise the entry's list.
        /// </summary>
        [IgnoreDataMember]
        public List<SkillData> movement
        {
            get
            {
                if (unitDatas == null)
                    return SetInitialize<SkillData>(UNITDATASET_MOVEMENT);
                return unitDatas.movement;
            }
        }

        [IgnoreDataMember]
        public List<SkillData> assist
        {
            get
            {
                if (unitDatas == null)
                    return SetInitialize<SkillData>(UNITDATASET_ASSIST);
                return unitDatas.assist;
            }
        }

        [IgnoreDataMember]
        public List<TacticsData> tactics
        {
            get
            {
                if (unitDatas == null)
                    return SetInitialize<TacticsData>(UNITDATASET_TACTICS);
                return unitDatas.tactics;
            }
        }

        /// <summary>
        /// Created on demand so skill calls made before SetBaseSkill do not meet null.
        /// </summary>
        [IgnoreDataMember]
        public SkillConfig.SkillDataControl skills
        {
            get
            {
                return _skills != null ? _skills : _skills = new SkillConfig.SkillDataControl();
            }
            set
            {
                _skills = value;
            }
        }

        /// <summary>
        /// Created on demand; Set copies it with ListCopy.
        /// </summary>
        [IgnoreDataMember]
        public List<int> savedSkill
        {
            get
            {
                return _savedSkill != null ? _savedSkill : _savedSkill = new List<int>();
            }
            set
            {
                _savedSkill = value;
            }
        }

        [IgnoreDataMember]
        public int standby
        {
            get
            {
                return _standby = Math.Min(MAX_STANDBY, Math.Max(MIN_STANDBY, _standby));
            }
            set
            {
                _standby = value;
            }
        }

        [IgnoreDataMember]
        public int release
        {
            get
            {
                return _release = Math.Min(MAX_RELEASE, Math.Max(MIN_RELEASE, _release));
            }
            set
            {
                _release = value;
            }
        }

        [IgnoreDataMember]
        public int motherBonus
        {
            get
            {
                return _motherBonus;
            }
            set
            {
                _motherBonus = value;
            }
        }

        [IgnoreDataMember]
        public int employ
        {
            get
            {
                return _employ;
            }
            set
            {
                _employ = value;
            }
        }

        [IgnoreDataMember]
        public bool EnemyDivision
        {
            get
            {
                return _EnemyDivision;
            }
            set
            {
                _EnemyDivision = value;
            }
        }

        [IgnoreDataMember]
        public BattleSkillWork work
        {
            get
            {
                return _work != null ? _work : _work = new BattleSkillWork();
            }
            set
            {
                _work = value;
            }
        }

        /// <summary>
        /// Enemies read STRENGTH_ENEMY in rows of five per difficulty: difficulty 2 uses elements
        /// 10 to 14. Player units get STRENGTH_PLAYER in all five places. PLAYER is worked out from
        /// the unit's division on each read.
        /// </summary>
        [IgnoreDataMember]
        public AbilityBase strength
        {
             get
            {
                if (!PLAYER)
                    return new AbilityBase(ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5],
                        ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5 + 1],
                        ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5 + 2],
                        ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5 + 3],
                        ExtraConstants.STRENGTH_ENEMY[gameD.difficulty * 5 + 4]);
                return new AbilityBase(ExtraConstants.STRENGTH_PLAYER,
                    ExtraConstants.STRENGTH_PLAYER,
                    ExtraConstants.STRENGTH_PLAYER,
                    ExtraConstants.STRENGTH_PLAYER,
                    ExtraConstants.STRENGTH_PLAYER);             
            }
        }

        /// <summary>
        /// Same row layout as strength, but each factor is scaled by 100 and truncated to an int,
        /// so a factor of 1.25 becomes 125.
        /// </summary>
        [IgnoreDataMember]
        public AbilityBase strengthMagnitude
        {
            get
            {
                if (!PLAYER)
                    return new AbilityBase((int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5] * 100d),
                        (int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5 + 1] * 100d),
                        (int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5 + 2] * 100d),
                        (int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5 + 3] * 100d),
                        (int)(ExtraConstants.STRENGTHMAGNITUD_ENEMY[gameD.difficulty * 5 + 4] * 100d));
                return new AbilityBase((int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER * 100d), 
                    (int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER * 100d),
                    (int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER * 100d),
                    (int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER * 100d),
                    (int)(ExtraConstants.STRENGTHMAGNITUDE_PLAYER * 100d));
            }
        }

        /// <summary>
        /// Created on demand; its field is declared below and is not serialized.
        /// </summary>
        [IgnoreDataMember]
        public AbilityData statusBase
        {
            get
            {
                return _statusBase != null ? _statusBase : _statusBase = new AbilityData();
            }
            set
            {
                _statusBase = value;
            }
        }

        [IgnoreDataMember]
        public List<string> image1
        {
            get
            {
                return unitDatas.image1;
            }
        }

        /// <summary>
        /// Not a DataMember, so it is neither saved nor copied by Set.
        /// </summary>
        [IgnoreDataMember]
        private AbilityData _statusBase;

        [IgnoreDataMember]
        public string TYPE
        {
            get
            {
                return unitDatas.type;
            }
        }

        /// <summary>
        /// Tests the raw _standby, not the clamped standby property.
        /// </summary>
        [IgnoreDataMember]
        public bool IsStandBy
        {
            get
            {
                return _standby != 0;
            }
        }

        /// <summary>
        /// A fixed 100.
        /// </summary>
        [IgnoreDataMember]
        public int CoeffBalance
        {
            get
            {
                return 100;
            }
        }

        [IgnoreDataMember]
        public int POW
        {
            get
            {
                return status.pow;
            }
        }

        [IgnoreDataMember]
        public int DEF
        {
            get
            {
                return status.def;
            }
        }

        [IgnoreDataMember]
        public int SPD
        {
            get
            {
                return status.spd;
            }
        }

        [IgnoreDataMember]
        public int WIS
        {
            get
            {
                return status.wis;
            }
        }

        [IgnoreDataMember]
        public int HP
        {
            get
            {
                return hp.now;
            }
        }

        [IgnoreDataMember]
        public int MAXHP
        {
            get
            {
                return hp.max;
            }
        }

        [IgnoreDataMember]
        public int MAXHPBATTLE
        {
            get
            {
                return hp.battleMax;
            }
        }

        /// <summary>
        /// The order is POW, DEF, SPD, WIS, MAXHP, HP; GetStatus, GetStatusRefresh and CalcStatus
        /// return this list. Reading MAXHP and HP goes through the hp getter, which resets the
        /// maximum first.
        /// </summary>
        [IgnoreDataMember]
        public List<int> STATUS
        {
            get
            {
                var list = new List<int>();
                list.Add(POW);
                list.Add(DEF);
                list.Add(SPD);
                list.Add(WIS);
                list.Add(MAXHP);
                list.Add(HP);
                return list;
            }
        }

        /// <summary>
        /// Max HP grows by a quarter of the entry's HP per level above 1, truncated and clamped to
        /// [MIN_HP, MAX_HP]. For example LEVEL 5 with entry HP 40 gives (1 + 4 * 0.25) * 40 = 80,
        /// and LEVEL 1 gives the entry's HP.
        /// </summary>
        [IgnoreDataMember]
        public int CALCMAXHP
        {
            get
            {
                // Uses the class's DOUBLE type and casts to double before truncation.
                DOUBLE hp = 1f + (LEVEL - 1) * 0.25;
                hp *= unitDatas.HP;
                return Math.Min(MAX_HP, Math.Max(MIN_HP, (int)(double)hp));
            }
        }

        [IgnoreDataMember]
        public bool DEATH
        {
            get
            {
                return hp.Death;
            }
        }

        [IgnoreDataMember]
        public int UNITFORCE
        {
            get
            {
                return HP * DEF;
            }
        }

        /// <summary>
        /// The current experience share from NowExpPer divided by RATE1000.
        /// </summary>
        [IgnoreDataMember]
        public DOUBLE EXPLEVE
        {
            get
            {
                return (double)levelData.NowExpPer() / RATE1000;
            }
        }

        [IgnoreDataMember]
        public int MAXLEVEL
        {
            get
            {
                return levelData.MaxLevel;
            }
        }

        [IgnoreDataMember]
        public int LEVEL
        {
            get
            {
                return levelData.level;
            }
        }

        [IgnoreDataMember]
        public int POLICY
        {
            get
            {
                return unitDatas.policy;
            }
        }

        [IgnoreDataMember]
        public int ALIGNMENT
        {
            get
            {
                return unitDatas.alignment;
            }
        }

        /// <summary>
        /// True when the tribe string contains STR_TRIBE[19] at least once.
        /// </summary>
        [IgnoreDataMember]
        public bool NIGHT
        {
            get
            {
                return tribe.NTCountStr(STR_TRIBE[19]) > 0;
            }
        }

        /// <summary>
        /// True when the division's LEADER has this unit's index; it reads DIVISION without a null
        /// check.
        /// </summary>
        [IgnoreDataMember]
        public bool LEADER
        {
            get
            {
                return DIVISION.LEADER.index == index;
            }
        }

        /// <summary>
        /// Fetched from divisionD on every access, not cached on the unit.
        /// </summary>
        [IgnoreDataMember]
        public DivisionData DIVISION
        {
            get
            {
                return divisionD.GetDivisionData(this);
            }
        }

        /// <summary>
        /// Player side is any dominion of 0 or less, enemy any dominion above 0; DOMINIONS turns
        /// this into 0 or 1.
        /// </summary>
        [IgnoreDataMember]
        public bool PLAYER
        {
            get { return dominion <= 0; }
        }

        [IgnoreDataMember]
        public bool ENEMY
        {
            get { return dominion > 0; }
        }

        [IgnoreDataMember]
        public int DOMINIONS
        {
            get { return PLAYER ? 0 : 1; }
        }

        /// <summary>
        /// Sets every serialized field to its initial or empty value and creates fresh lists and
        /// objects. It does not call SetBaseSkill, so skills stay empty until the unit is given an
        /// entry.
        /// </summary>
        public UnitData()
        {
            _index = NONINDEX;
            _baseIndex = NONINDEX;
            _id = NULL;
            _unique = NULL;
            _parent = NONINDEX;
            _barracks = false;
            _favorite = false;
            _levelData = new LevelData();
            _pay = MIN_PAY;
            _divine = SetInitialize(UNITDATA_DIVINE, MIN_DIVINE);
            _status = new AbilityData();
            _hp = new HPMPBTL();
            _ranking = new RankingData();
            _loyalty = INIT_UNITDATA_LOYALTY;
            _valor = INIT_UNITDATA_VALOR;
            _tribe = NULL;
            _special = NULL;
            _assess = MIN_UNITDATA_ASSESS;
            _magnitude = INIT_UNITDATA_MAGNITUDE;
            _skillItem = SetInitialize<SkillData>(UNITDATA_SKILLITEM);
            _equips = SetInitialize<EquipData>(UNITDATA_EQUIPS);
            _skillTitle = SetInitialize<SkillData>(UNITDATA_SKILLTITLE);
            _titles = SetInitialize<TitleData>(UNITDATA_TITLES);
            _skills = new SkillConfig.SkillDataControl();
            _savedSkill = new List<int>();
            _standby = MIN_STANDBY;
            _release = MIN_RELEASE;
            _motherBonus = 0;
            _employ = INIT_EMPLOY;
            _EnemyDivision = false;
            _work = new BattleSkillWork();
        }

        /// <summary>
        /// Copies through Set, so the new unit shares no lists or objects with dat.
        /// </summary>
        public UnitData(UnitData dat)
        {
            Set(dat);
        }

        /// <summary>
        /// Reads mostly through dat's public getters, so the copy holds clamped and fallback values
        /// (for example id and pay from the entry) rather than dat's raw fields. _favorite is the
        /// one value read directly from the field. Every list and object is newly built, and status
        /// is rebuilt from dat's clamped POW, DEF, SPD and WIS.
        /// </summary>
        public void Set(UnitData dat)
        {
            _index = dat.index;
            _baseIndex = dat.baseIndex;
            _id = dat.id;
            _unique = dat.unique;
            _parent = dat.parent;
            _barracks = dat.barracks;
            _favorite = dat._favorite;
            _levelData = new LevelData(dat.levelData);
            _pay = dat.pay;
            _divine = ListCopy(dat.divine);
            _status = new AbilityData(dat.POW, dat.DEF, dat.SPD, dat.WIS);
            _hp = new HPMPBTL(dat.hp);
            _ranking = new RankingData(dat.ranking);
            _loyalty = dat.loyalty;
            _valor = dat.valor;
            _tribe = dat.tribe;
            _special = dat.special;
            _assess = dat.assess;
            _magnitude = dat.magnitude;
            _skillItem = ListClassCopy(dat.skillItem);
            _equips = ListClassCopy(dat.equips);
            _skillTitle = ListClassCopy(dat.skillTitle);
            _titles = ListClassCopy(dat.titles);
            _skills = new SkillConfig.SkillDataControl(dat.skills);
            _savedSkill = ListCopy(dat.savedSkill);
            _standby = dat.standby;
            _release = dat.release;
            _motherBonus = dat.motherBonus;
            _employ = dat.employ;
            _EnemyDivision = dat.EnemyDivision;
            _work = new BattleSkillWork(dat.work);
        }

        /// <summary>
        /// Moves progress from dat onto this unit. This unit takes dat's barracks flag and dat is
        /// set to true. Rank, exp, growth, current HP, loyalty, valor, magnitude, titles, standby
        /// and release come across. dat's first three equipment slots move here. dat ends with
        /// standby 0 and release 2, and this unit's skills are rebuilt with SetBaseSkill at the
        /// end.
        /// </summary>
        public void SetSwitch(UnitData dat)
        {
            barracks = dat.barracks;
            dat.barracks = true;
            levelData.rank = dat.levelData.rank;
            levelData.exp = dat.levelData.exp;
            levelData.growth = dat.levelData.growth;
            _hp.now = dat._hp.now;
            _loyalty = dat.loyalty;
            _valor = dat.valor;
            _magnitude = dat.magnitude;
            // The item indexes are captured before RemoveEquipAll takes dat's equipment off. dat
            // must have at least three equipment slots.
            var eql = new List<int>() { dat.equips[0].index, dat.equips[1].index, dat.equips[2].index };
            // SetEquip(int, int) below ignores indexes at or below NONINDEX, so an empty slot of
            // dat leaves the same slot here unchanged.
            dat.RemoveEquipAll();
            SetEquip(0, eql[0]);
            SetEquip(1, eql[1]);
            SetEquip(2, eql[2]);
            _skillTitle = new List<SkillData>();
            foreach (var v in dat._skillTitle)
                _skillTitle.Add(new SkillData(v));
            _titles = new List<TitleData>();
            foreach (var v in dat._titles)
                _titles.Add(new TitleData(v));
            // Raw _standby and _release are copied before dat's values are overwritten, so the
            // original values move over.
            _standby = dat._standby;
            _release = dat._release;
            dat.standby = 0;
            dat.release = 2;
            // The titles above replace the lists without removing their old skills. SetBaseSkill
            // clears the whole skill control and adds titles and equipment again, so the skills
            // end up matching the new lists.
            SetBaseSkill(unitDatas, -1);
        }

        /// <summary>
        /// Fills from the entry, then sets the parent through SetParent so negative indexes become
        /// NONINDEX.
        /// </summary>
        public UnitData(UnitDataSet dat, int unitIndex, int parentIndex)
        {
            SetUnitDataSet(dat, unitIndex);
            SetParent(parentIndex);
        }

        public UnitData(UnitDataSet dat)
        {
            SetUnitDataSet(dat, NONINDEX);
        }

        /// <summary>
        /// Turns an entry into a new unit. The level starts at the entry's rank with 0 exp, HP is
        /// full at the entry's basic HP, and other stats start at their INIT or MIN values. Every
        /// list is fresh. SetBaseSkill runs last, because it needs _skills and the lists already in
        /// place.
        /// </summary>
        public void SetUnitDataSet(UnitDataSet dat, int unitIndex)
        {
            // Passing NONINDEX gives the unit the entry's own index; any other value is kept as
            // the unit index while _baseIndex still points at the entry.
            _index = unitIndex == NONINDEX ? dat.index : unitIndex;
            _baseIndex = dat.index;
            _id = dat.id;
            _unique = dat.name;
            _parent = NONINDEX;
            _barracks = false;
            _favorite = false;
            // Exp starts at 0; InitLevelData later applies the same reset, with a fixed growth in
            // trial mode.
            _levelData = new LevelData(dat.rank, 0, dat.growth);
            _pay = dat.pay;
            _divine = ListCopy(dat.divine);
            _status = new AbilityData(dat.POW, dat.DEF, dat.SPD, dat.WIS);
            // Current and maximum HP both start at basic.hp; the hp getter later replaces the
            // maximum with CALCMAXHP.
            _hp = new HPMPBTL(dat.basic.hp, dat.basic.hp, 0);
            _ranking = new RankingData();
            _loyalty = INIT_UNITDATA_LOYALTY;
            _valor = INIT_UNITDATA_VALOR;
            _tribe = dat.tribe;
            _special = dat.special;
            _assess = MIN_UNITDATA_ASSESS;
            _magnitude = INIT_UNITDATA_MAGNITUDE;
            _skillItem = SetInitialize<SkillData>(UNITDATA_SKILLITEM);
            _equips = SetInitialize<EquipData>(UNITDATA_EQUIPS);
            _skillTitle = SetInitialize<SkillData>(UNITDATA_SKILLTITLE);
            _titles = SetInitialize<TitleData>(UNITDATA_TITLES);
            _skills = new SkillConfig.SkillDataControl();
            _savedSkill = new List<int>();
            _standby = MIN_STANDBY;
            _release = MIN_RELEASE;
            _motherBonus = 0;
            _employ = INIT_EMPLOY;
            _EnemyDivision = false;
            _work = new BattleSkillWork();
            SetBaseSkill(dat, -1);
        }

        /// <summary>
        /// Same reset as SetUnitDataSet except for identity: index, base index, id, name, parent,
        /// barracks and favorite are kept, so this re-bases an existing unit on dat's values.
        /// </summary>
        public void SetUpdata(UnitDataSet dat, int unitIndex)
        {
            _levelData = new LevelData(dat.rank, 0, dat.growth);
            _pay = dat.pay;
            _divine = ListCopy(dat.divine);
            _status = new AbilityData(dat.POW, dat.DEF, dat.SPD, dat.WIS);
            _hp = new HPMPBTL(dat.basic.hp, dat.basic.hp, 0);
            _ranking = new RankingData();
            _loyalty = INIT_UNITDATA_LOYALTY;
            _valor = INIT_UNITDATA_VALOR;
            _tribe = dat.tribe;
            _special = dat.special;
            _assess = MIN_UNITDATA_ASSESS;
            _magnitude = INIT_UNITDATA_MAGNITUDE;
            _skillItem = SetInitialize<SkillData>(UNITDATA_SKILLITEM);
            _equips = SetInitialize<EquipData>(UNITDATA_EQUIPS);
            _skillTitle = SetInitialize<SkillData>(UNITDATA_SKILLTITLE);
            _titles = SetInitialize<TitleData>(UNITDATA_TITLES);
            _skills = new SkillConfig.SkillDataControl();
            _savedSkill = new List<int>();
            _standby = MIN_STANDBY;
            _release = MIN_RELEASE;
            _motherBonus = 0;
            _employ = INIT_EMPLOY;
            _EnemyDivision = false;
            _work = new BattleSkillWork();
            SetBaseSkill(dat, -1);
        }

        public void UpdateSet(UnitDataSet dat)
        {
            if (index == dat.index && id == dat.id)
            {
            }
        }

        //生命維持コストを取得
        public int GetHealthCost(DOUBLE per)
        {
            // If the missing HP times per truncates to 0 the cost is 0; otherwise that product is
            // multiplied by cost and truncated. For example 40 HP missing, per 0.5 and cost 3
            // gives 20 * 3 = 60. With per 0.01, 0.4 truncates to 0, so the cost is 0.
            if ((int)((float)hp.DiffMaxNow * per) == 0)
                return 0;
            return (int)((float)hp.DiffMaxNow * per * cost);
        }

        //HPの回復
        public void Heal(DOUBLE per)
        {
            hp.Heal(per);
        }

        public void Heal(int add)
        {
            hp.Heal(add);
        }

        //経験値の加算
        public void AddExp(int val)
        {
            // Adds straight to levelData.exp; any level change is left to LevelData.
            levelData.exp += val;
        }

        /// <summary>
        /// Any index at or below NONINDEX is stored as NONINDEX, and the parent getter then caps
        /// the upper end.
        /// </summary>
        public void SetParent(int parentIndex)
        {
            parent = parentIndex > NONINDEX ? parentIndex : NONINDEX;
        }

        /// <summary>
        /// Copies the raw loyalty into valor, unclamped until valor is read.
        /// </summary>
        public int SetValor()
        {
            return SetValor(_loyalty);
        }

        public int SetValor(int val)
        {
            return _valor = val;
        }

        public int GetLevel(int ex)
        {
            return levelData.GetLevel(ex);
        }

        /// <summary>
        /// Trial mode 1 swaps the entry's growth for TRIAL_MAX_LEVELDATA_GROWTH; both paths restart
        /// at the entry's rank with 0 exp.
        /// </summary>
        public void InitLevelData()
        {
            if (Trial == 1)
                levelData.Set(unitDatas.rank, 0, TRIAL_MAX_LEVELDATA_GROWTH);
            else
                levelData.Set(unitDatas.rank, 0, unitDatas.growth);
        }

        public void SetInitiative()
        {
            // UnityEngine.Random.Range with ints excludes the upper bound, so each draw is 0 to
            // spd + 4. With spd 10 the initiative falls between 10 and 38.
            work.initiative = status.spd + UnityEngine.Random.Range(0, status.spd + 5) + UnityEngine.Random.Range(0, status.spd + 5);
        }

        public void SetExecActiveAll()
        {
            skills.skills.SetExecActiveAll();
        }

        /// <summary>
        /// Walks the first cnt entries of the entry's skillBase and locks the first active copy of
        /// each one. NULL ids are skipped. The loop ends early at the list end, or at the first id
        /// with no active skill, so later entries are not locked.
        /// </summary>
        public void LockExecActiveBase(int cnt)
        {
            for (int i = 0; i < cnt; i++)
            {
                if (i >= unitDatas.skillBase.Count)
                    break;
                if (unitDatas.skillBase[i].id != DataSetDef.NULL)
                {
                    List<SkillBase> ls = skills.skills.GetSkillIdActive(new string[] { unitDatas.skillBase[i].id });
                    if (ls == null || ls.Count <= 0)
                        break;
                    ls[0].LockExecActive();
                }
            }
        }

        public void LogSkill()
        {
            for (int i = 0; i < skills.skills.skill.Count; i++)
            {
            }
        }

        /// <summary>
        /// Resets stats from the entry, rebuilds all skills for the given dominion, runs the base
        /// status calculation, and returns the STATUS list.
        /// </summary>
        public List<int> GetStatusRefresh(int dominion)
        {
            SetStatusBasic();
            SetBaseSkill(unitDatas, dominion);
            skills.skills.StatusExecCalcBase(this);
            return STATUS;
        }

        /// <summary>
        /// Like GetStatusRefresh but without rebuilding skills: stats are reset from the entry and
        /// the existing skills are applied again.
        /// </summary>
        public List<int> GetStatus()
        {
            SetStatusBasic();
            skills.skills.StatusExecCalcBase(this);
            return STATUS;
        }

        /// <summary>
        /// Overwrites any skill or battle change to status with the entry's raw values; the status
        /// getter clamps them on the next read.
        /// </summary>
        public void SetStatusBasic()
        {
            status.pow = unitDatas.POW;
            status.def = unitDatas.DEF;
            status.spd = unitDatas.SPD;
            status.wis = unitDatas.WIS;
        }

        public void SetStatusAll()
        {
            skills.skills.StatusExecCalc(this);
        }

        public void SetBattleStatus2(DivisionData divFrom, DivisionData divTo, List<DivisionData> divAll)
        {
            skills.skills.Status2ExecCalc(divFrom, divTo, this, divAll);
        }

        /// <summary>
        /// H100 counters are cleared before the battle calculation, so values from an earlier pass
        /// are not added again.
        /// </summary>
        public void SetBattleStatusAll(DivisionData divFrom, DivisionData divTo, List<DivisionData> divAll)
        {
            work.ClearH100();
            skills.skills.BattleStatusExecCalc(divFrom, divTo, this, divAll);
        }

        //地形の場合 攻撃側 
        public int GetGeographEffect(bool j023, bool 罠の領域)
        {
            // Starts from 100 (no change) and returns 100 unclamped when no battle field is set.
            int ret = 100;
            // A battle field index at or below NONINDEX means no terrain; otherwise the geographDS
            // entry gives per-tribe effects.
            GeographDataSet gd = gameD.battleData.battleField > NONINDEX ? geographDS[gameD.battleData.battleField] : null;
            if (gd != null)
            {
                // The tribe string is turned into a per-tribe count list, and each terrain effect
                // is weighted by how many times that tribe appears.
                List<int> list = tribe.NTGetStrListIndex(STR_TRIBE);
                CDebug.Logx(CDEnum.DATASET, $"＋地形効果算出[{list.Count}] [罠の領域:{罠の領域}] [兵士運搬:{j023}]");
                for (int i = 0; i < list.Count; i++)
                {
                    // Three modes: the 罠の領域 flag doubles negative effects and keeps positive ones.
                    // j023, or an active M063 by day or M062 by night, keeps only positive
                    // effects. Otherwise all effects are added. For example an effect of -10 with
                    // count 2 under 罠の領域 turns 100 into 60.
                    if (罠の領域)
                    {
                        if (gd.effect[i] < 0)
                        {
                            ret += gd.effect[i] * list[i] * 2;
                            CDebug.Logx(CDEnum.DATASET, $"[罠の領域] {STR_TRIBE[i]}: {gd.effect[i]} ({list[i]}個) マイナス効果2倍：{gd.effect[i] * list[i] * 2}");
                        }
                        else if (gd.effect[i] > 0)
                        {
                            ret += gd.effect[i] * list[i];
                            CDebug.Logx(CDEnum.DATASET, $"[罠の領域] {STR_TRIBE[i]}: {gd.effect[i]} ({list[i]}個) プラス効果等倍：{gd.effect[i] * list[i]}");
                        }
                    }
                    else if (j023 || (gameD.Day && work.CalcM063[0] > 0) || (!gameD.Day && work.CalcM062[0] > 0))
                    {
                        if (gd.effect[i] > 0)
                        {
                            ret += gd.effect[i] * list[i];
                        }
                    }
                    else
                    {
                        ret += gd.effect[i] * list[i];
                    }
                }
                // Results are held between 1 and 199, so terrain never reduces a value to zero or
                // more than doubles it.
                ret = Math.Min(199, Math.Max(1, ret));
            }
            return ret;
        }

        //神性の場合 自分 
        public int GetWeekCorrection()
        {
            // Passes the divine list to the current week time and returns its coefficient.
            return gameD.weekTime.GetWeekCoef(divine);
        }

        /// <summary>
        /// Returns 90 while CalcH105[0] is positive, otherwise 100.
        /// </summary>
        public int GetCurseCorrection()
        {
            //呪われた武具
            if (work.CalcH105[0] > 0)
                return 90;
            return 100;
        }

        /// <summary>
        /// Does not reset stats from the entry first, so the calculation applies on top of whatever
        /// status holds now.
        /// </summary>
        public List<int> CalcStatus()
        {
            skills.skills.StatusExecCalcBase(this);
            return STATUS;
        }

        public void InitBattle()
        {
            work.Init2();
        }

        /// <summary>
        /// Runs the I029 check on work first, then marks the unit friendly when either H106_2 or
        /// I029 is set, and returns that flag.
        /// </summary>
        public bool CheckFriendlyAttack()
        {
            work.CheckFriendlyAttackCalcI029();
            work.friendly = work.CHECK_H106_2 || work.CHECK_I029;
            return work.friendly;
        }

        public bool CheckLegionSkill()
        {
            return skills.CheckLegionSkill();
        }

        /// <summary>
        /// Builds a fresh all-false list sized by STR_CHECKATTACKSKILL and copies enableEffect over
        /// its start. enableEffect must not be longer than that list. A chkatt value of 0 or more
        /// turns on one more slot.
        /// </summary>
        public void SetCheckAttackSkill(List<bool> enableEffect, ENUM_CHECKATTACKSKILL chkatt)
        {
            work.CheckAttackSkill = SetInitialize<bool>(STR_CHECKATTACKSKILL.Count, false);
            for (int i = 0; i < enableEffect.Count; i++)
                work.CheckAttackSkill[i] = enableEffect[i];
            if ((int)chkatt > -1)
                work.CheckAttackSkill[(int)chkatt] = true;
        }

        /// <summary>
        /// Returns a filtered copy, so removing entries from the result leaves tactics untouched.
        /// </summary>
        public List<TacticsData> GetTacticsData()
        {
            return tactics.ToList().FindAll(a => a.id != DataSetDef.NULL);
        }

        /// <summary>
        /// 兵士登録・除名時、再入隊時のワーク初期化用
        /// </summary>
        public void SetUnitRankReset()
        {
            // Order matters: loyalty is reset before SetValor copies it, so valor ends up equal to
            // INIT_UNITDATA_LOYALTY.
            InitLevelData();
            loyalty = INIT_UNITDATA_LOYALTY;
            SetValor();
        }

        /// <summary>
        /// 戦闘開始時の初期化　flg_M056LostTribeは戻さない注意
        /// </summary>
        public void BTL_InitBattleRoundStart()
        {
            // The HP backup is taken after work.Init2, so it records the HP at the start of the
            // round.
            work.Init2();
            //マルスロキャラならチャレンジ側の消耗数値を記憶
            BTL_BackUpHPNow();
        }

        public void BTL_BackUpHPNow()
        {
            work.backUpHP = HP;
        }

        /// <summary>
        /// 戦闘画面に戻ったタイミングで種族復活
        /// </summary>
        public void BTL_M056LostTribeBackup()
        {
            // The flag is cleared before restoring, so a second call does nothing. The restored
            // string goes into the entry's tribe, which is the value the tribe getter reads.
            if (work.flg_M056LostTribe)
            {
                work.flg_M056LostTribe = false;
                unitDatas.tribe = string.Copy(work.M056TribeBackup);
                work.M056TribeBackup = "";
            }
        }

        /// <summary>
        /// 戦闘計算アルファベット初期化
        /// </summary>
        public void BTL_InitCalcL1M1N1()
        {
            //L種族 9
            work.ClearLTribe();
            //L1(種族基礎) 14
            work.ClearL1();
            //L030(自動回復) 11
            work.ClearL030();
            //L03ステータス系(城壁強化-疲弊) 24
            work.ClearL03Status();
            //L神性系(魔神系・魔神(闇術)　15
            work.ClearLDivine();
            //L04(対軍団武具) 8
            work.ClearL04Status();
            //L050(聖域付与) 4
            work.ClearL050();
            //L200(異常耐性) 12
            work.ClearL200();
            //M 15
            work.ClearM();
            //M050(入隊) 4
            work.ClearM050();
            //M060(防衛地形・汁が出る) 8
            work.ClearM060();
            //N系 3
            work.ClearN();
            //H配列初期化
            SetList2Val(work.CalcH105, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_H005);
            //K種族指定系
            BTL_InitCalcK();
        }

        /// <summary>
        /// 戦闘計算：K系　カラミティ・マスター・天罰時初期化
        /// </summary>
        public void BTL_InitCalcK()
        {
            // Two list entries per special; SpecialCalc reads the entry at i * 2 for tribe i.
            SetList2Val(work.CalcKSpecial, STR_SPECIAL.Count * 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_K);
        }

        /// <summary>
        /// 戦闘計算：C系　ターンの終わりに初期化
        /// </summary>
        public void BTL_InitCalcC()
        {
            // Sets each of the four C-series lists to 2 entries of 0 with MIN_BATTLESKILLWORK_C as
            // the lower bound.
            SetList2Val(work.CalcC001, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_C);
            SetList2Val(work.CalcC002, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_C);
            SetList2Val(work.CalcC003, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_C);
            SetList2Val(work.CalcC003_2, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_C);
        }

        /// <summary>
        /// 戦闘計算：E系　ターンの終わりに初期化
        /// </summary>
        public void BTL_InitCalcE()
        {
            // Same reset as the C series, for the four E-series lists.
            SetList2Val(work.CalcE001, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_E);
            SetList2Val(work.CalcE002, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_E);
            SetList2Val(work.CalcE003, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_E);
            SetList2Val(work.CalcE004, 2, 0, ENUM_SETPOWVAL.代入, MIN_BATTLESKILLWORK_E);
        }

        /// <summary>
        /// 戦闘計算：ラストプレイヤー系・流転の万能薬　使用者ラスト時初期化
        /// </summary>
        public void BTL_InitLastPrayer()
        {
            //ラストプレイヤー系スキル
            work.ClearLastPrayer();
        }

        /// <summary>
        /// 戦闘計算：自動回復系・ターンの開始時に初期化
        /// </summary>
        public void BTL_InitRecovery()
        {
            //自動回復系カウント
            work.Recoverys = 0;
        }

        /// <summary>
        /// 戦闘計算：連続ダメージ系・ターンの開始時に初期化
        /// </summary>
        public void BTL_InitContinuationDamages()
        {
            //連続ダメージ系カウント
            work.BattleDamages = 0;
        }

        /// <summary>
        /// クリティカル値計算（スキルパネル表示用）
        /// </summary>
        /// <param name="def"></param>
        /// <returns></returns>
        private int BTL_GetCriticalExpect(UnitData def)
        {
            //その差にかかわらず、少なくとも5％から最高で95％のチャンスがある。

            //i014(クリティカル値増加)によって12になる
            work.criticalMaxLimit = skills.skills.GetSkillIdActiveCount("I014") > 0 ?
                MAX_BOOST_CRITICAL_EXPECTED :
                MAX_NORMAL_CRITICAL_EXPECTED;
            // The cap is MAX_BOOST_CRITICAL_EXPECTED when I014 is active, otherwise
            // MAX_NORMAL_CRITICAL_EXPECTED. The chance is 5 + 3 * sqrt(own SPD) - sqrt(defender
            // SPD), truncated, then clamped into [MIN_CRITICAL_EXPECTED, cap]. SPD 100 against 25
            // gives 5 + 30 - 5 = 30.
            work.criticalExpect = (int)(5d + ((DOUBLE)(float)SPD).Sqrt * 3d - ((DOUBLE)(float)def.SPD).Sqrt);
            //上限5％、下限95％を調整
            work.criticalExpect = Math.Min(work.criticalMaxLimit, Math.Max(MIN_CRITICAL_EXPECTED, work.criticalExpect));
            
            //参考　5 ＋ √攻撃側 × 3 － √防御側

            return work.criticalExpect;
        }


        /// <summary>
        /// 実際のクリティカル判定をチェック
        /// </summary>
        /// <param name="def">攻撃される側のワーク値</param>
        /// <returns>true:クリティカル false:失敗</returns>
        private bool BTL_CheckCritical(UnitData def)
        {
            //値計算
            BTL_GetCriticalExpect(def);

            // BTL_GetCriticalExpect runs first, so criticalExpect and criticalMaxLimit are fresh
            // for this pair before the log and the draw.
            CDebug.Logx(CDEnum.DATASET, "[クリティカルチェック] 【" + def.unique + "】 防御側無形体躯[" + def.work.CalcJ029[0] + "] 防御側必殺耐性[" + def.work.CalcJ025[0] + "] 攻撃側必殺増加[" + work.CalcJ029[0] + "]");

            //乱数計算
            var criticalC = work.criticalExpect + work.CalcI014[0] - def.work.CalcJ025[0];
            // The attacker's I014 is added and the defender's J025 taken away from the expected
            // value before the roll.
            var randc = Rand100(0);
            // The defender's J029 lowers the cap, but never below 5.
            var maxc = (work.criticalMaxLimit - def.work.CalcJ029[0]) < 5 ? 5 : (work.criticalMaxLimit - def.work.CalcJ029[0]);

            CDebug.Logx(CDEnum.DATASET, "[クリティカルチェック] 上限抑制値[" + maxc + "]  クリティカル値[" + criticalC + "] > 乱数値[" + randc + "]");

            // The final chance is held between 5 and maxc. With criticalExpect 30, I014 10 and
            // J025 15 the chance is 25, and the hit happens when the roll is below 25.
            return randc < Math.Min(maxc, Math.Max(5, criticalC));
        }

        //とりあえずランダムじゃなく、必ず指定パーセントで返す。
        public int BTL_GetBattleDef(int per)
        {
            // Integer percent of DEF, truncated: DEF 90 at 75 gives 67.
            return DEF * per / 100;
        }

        /// <summary>
        /// クリティカルの場合、攻撃側によって変化する
        /// </summary>
        /// <param name="def">防御側</param>
        /// <returns></returns>
        public int BTL_CriticalDamageUp(UnitData def)
        {
            // Runs the critical roll and leaves the damage bonus in work.criticalDamageUP, which
            // BTL_GetCriticalDamage reads later, so this must run first.
            var defdef = 0;
            if (BTL_CheckCritical(def))
            {
                //防御側を半減
                if (skills.skills.GetSkillIdActiveCount("I017") > 0)
                {

                    // With I017 the defender's stored def is cut to 75 percent of its current DEF;
                    // this changes the defender's own status.
                    def.status.def = def.BTL_GetBattleDef(75);

                    //J026で0.75に下げてさらに計算をするんなら、ここ左辺を0.75にしてね。
                    defdef = work.CalcI017[0] - def.work.CalcJ026[0];
                    // The I017 bonus is reduced by the defender's J026 and never goes negative.
                    defdef = defdef < 0 ? 0 : defdef;

                    //スキル発動の場合、パネルセット
                    if (def.work.CalcJ026[0] > 0)
                        def.work.PanelDef.Add("J026");
                }

                //クリティカル計算値が発動時に50％に満たないなら、置き換える。
                //クリティカルの時のみダメ増加計算値をセット
                work.criticalDamageUP = work.criticalExpect + defdef < 50 ? 50 : work.criticalExpect + defdef;
            }
            //クリティカルじゃないなら発動しない
            else
            {
                //クリティカルじゃねーから、全力死守は無効やで
                if (def.work.CalcJ025[0] > 0)
                    def.work.PanelDef.Add("J025");

                // On a miss the bonus is 0, and the defender's def is set to its clamped DEF as
                // read now.
                work.criticalDamageUP = 0;
                def.status.def = def.DEF;
            }

            return work.criticalDamageUP;
        }

        /// <summary>
        /// 受け流し直前の判定
        /// </summary>
        /// <param name="i022">連撃体躯の有無</param>
        /// <param name="i029">相手の無形体躯の効果値</param>
        /// <returns></returns>
        public bool BTL_CheckParrying(int i022 = 0, int i029 = 0)
        {
            //相手の無形体躯によって減る
            int n = work.CalcJ011[0] + work.CalcI016[0] - i029;
            // Base chance is own J011 plus I016, minus the attacker's I029. A nonzero i022 costs
            // (i022 + 1) * 5 more, so i022 = 1 takes off 10. Range(0, 100) yields 0 to 99, so n -
            // n2 = 20 means a 20 percent chance.
            int n2 = i022 > 0 ? ((i022 + 1) * 5) : 0;
            return UnityEngine.Random.Range(0, 100) < (n - n2);
        }

        /// <summary>
        /// カブト割判定
        /// </summary>
        /// <param name="i027">連撃体躯の有無</param>
        /// <param name="i029">相手の無形体躯の効果値</param>
        /// <returns></returns>
        public bool BTL_CheckBlock(int i027 = 0, int i029 = 0)
        {
            int rand = UnityEngine.Random.Range(0, 100);
            // Any nonzero i027 rules the block out; otherwise the chance is J012 minus the
            // attacker's i029.
            return i027 == 0 && rand < (work.CalcJ012[0] - i029);
        }

        /// <summary>
        /// 回避判定をする直前の値を算出
        /// </summary>
        /// <param name="div">攻撃側の部隊データ</param>
        /// <param name="att">攻撃ユニット</param>
        /// <param name="corval">特殊状況下での補正値</param>
        /// <returns></returns>
        public bool BTL_CheckEvade(DivisionData div, UnitData att, int corval)
        {
            //１．次元斬撃所持チェック
            int i016 = att.skills.skills.GetSkillIdActiveCount("I011");
            // The local i016 counts I011 and i016_2 counts I016. Evasion is only tried when the
            // attacker has at least one of I011, I016 or I012 active.
            int i016_2 = att.skills.skills.GetSkillIdActiveCount("I016");
            int jch = att.skills.skills.GetSkillIdActiveCount("I012");
            // The H104_2, H106_1, H106_2, H114 and H115 flags each rule out evasion before any
            // roll is made.
            if ((i016 + jch + i016_2) == 0)
                return false;
            //２．回避成功率判定チェック
            //２－１．回避無し条件１：剛毅
            if (work.CHECK_H104_2)
                return false;
            //２－２．回避無し条件２：決戦領域
            if (work.CHECK_H106_1)
                return false;
            //２－３．回避無し条件３：連撃を受け流す
            if (work.CHECK_H106_2)
                return false;
            //２－４．回避無し条件４：蚩尤
            if (work.CHECK_H114)
                return false;
            //２－５．回避無し条件５：超絶ありぇん
            if (work.CHECK_H115)
                return false;
            //自軍に一撃必殺がある場合　※次元斬撃回避率はCH039の計算
            {
                // A division with J002 active blocks evasion unless the attacker has I016.
                if (div.GetActiveSkills(new string[] { "J002" }) > 0 && i016_2 == 0)
                    return false;
            }

            //３．回避計算をしてみる。
            //０％は回避しない

            if (work.CalcJ013[0] == 0)
                return false;

            //自軍領域なら常時時停止は除外
            var ch114_2 = div.GetActiveSkills(new string[] { "J001" }) > 0 ? 0 : att.work.CalcI010[0];

            //劣化退行体躯は常時回避１０％低下
            var ch115_4 = att.work.CalcI022[0] > 0 ? ((att.work.CalcI022[0] + 1) * 5) : 0;

            //最低１％は出すから０を下回ったら１に
            var b = (work.CalcJ013[0] - att.work.CalcI029[0] - ch114_2) < 1 ? 1 : (work.CalcJ013[0] - att.work.CalcI029[0] - ch114_2);

            // The base is own J013 minus the attacker's I029 and, without J001 in the division,
            // the attacker's I010, raised to at least 1. Then corval is added and the I022 penalty
            // taken off. J013 30, I029 5, I010 10 and I022 2 give 15 - 15 = 0, which never
            // succeeds.
            return UnityEngine.Random.Range(0, 100) < (b + corval - ch115_4);
        }

        public bool BTL_CheckCounterEvade(DivisionData div, UnitData att, int corval)
        {
            //１．次元斬撃所持チェック
            var jch = att.skills.skills.GetSkillIdActiveCount("I012");
            // Counter evasion checks only I012, blocks on J002 without the I016 exception, and
            // skips the floor of 1 used in BTL_CheckEvade.
            if (jch == 0)
                return false;
            //２．回避成功率判定チェック
            //２－１．回避無し条件１：剛毅
            if (work.CHECK_H104_2)
                return false;
            //２－２．回避無し条件２：決戦領域
            if (work.CHECK_H106_1)
                return false;
            //２－３．回避無し条件３：連撃を受け流す
            if (work.CHECK_H106_2)
                return false;
            //２－４．回避無し条件４：蚩尤
            if (work.CHECK_H114)
                return false;
            //２－５．回避無し条件５：超絶ありぇん
            if (work.CHECK_H115)
                return false;
            //自軍に一撃必殺がある場合　※次元斬撃回避率はCH039の計算
            if (div.GetActiveSkills(new string[] { "J002" }) > 0)
                return false;

            //３．回避計算をしてみる。
            //０％は回避しない
            if (work.CalcJ013[0] == 0)
                return false;

            //自軍領域なら常時時停止は除外
            var ch114_2 = div.GetActiveSkills(new string[] { "J001" }) > 0 ? 0 : att.work.CalcI010[0];

            //劣化退行体躯は常時回避１０％低下
            var ch115_4 = att.work.CalcI022[0] > 0 ? ((att.work.CalcI022[0] + 1) * 5) : 0;

            // The whole sum goes straight to the roll, so a large penalty can push the chance to
            // zero or below.
            return UnityEngine.Random.Range(0, 100) < (work.CalcJ013[0] + corval - ch114_2 - ch115_4);
        }

        public bool BTL_CheckFearEyes(UnitData att, int corval = 0)
        {
            // The attacker's J040 is both the test for having the skill and the success chance,
            // while any J040 of this unit makes it immune.
            CDebug.Logx(CDEnum.SKILL, "【恐怖の瞳】所持チェック　" + att.unique + "[" + att.work.CalcJ040[0] + "] ⇒　" + unique + "[" + work.CalcJ040[0] + "]");
            //１．恐怖の瞳所持チェック
            if (att.work.CalcJ040[0] == 0)
                return false;
            //２．恐怖の瞳無効
            if (work.CalcJ040[0] > 0)
                return false;
            //３．種族－竜器夜は恐怖の瞳無効
            CDebug.Logx(CDEnum.SKILL, "　【恐怖の瞳】種族チェック [竜器夜]：" + tribe);
            // Units whose tribe matches any of the three tribe strings given to NTCompareStr are
            // immune.
            if (tribe.NTCompareStr("竜","器", "夜"))
                return false;
            //４．アンチスキル（純愛　純粋な恋心　勇者　英雄　評定　機械　災厄　決戦領域　天の才　天翔け　天照）
            var m048 = skills.skills.GetSkillIdActiveCount("M048");        //狂戦士化
            var r006 = skills.skills.GetSkillIdActiveCount("R006");        //勇猛果敢！
            var m054 = skills.skills.GetSkillIdActiveCount("M054");        //英雄覇気
            var j024 = skills.skills.GetSkillIdActiveCount("J024");        //決戦領域
            CDebug.Logx(CDEnum.SKILL, "　【恐怖の瞳】アンチチェック：狂戦士化[" + m048 + "]・勇猛果敢[" + r006 + "]・英雄覇気[" + m054 + "]・決戦領域[" + j024 + "]  ＋ 種族「夜」：" + tribe.NTCompareStr("夜"));
            // Any active M048, R006, M054 or J024 on this unit blocks the effect.
            if (m048 + r006 + m054 + j024 > 0)
                return false;

            //５．確率計算
            var rand = UnityEngine.Random.Range(0, 100);
            CDebug.Logx(CDEnum.SKILL, "　【恐怖の瞳】成否判定結果：【" + (rand < (att.work.CalcJ040[0] + corval)) + "】" + $"　式（{rand} < {att.work.CalcJ040[0]} + {corval}）");
            // Success when the 0 to 99 roll is below the attacker's J040 plus corval.
            return rand < (att.work.CalcJ040[0] + corval);
        }

        public void BTL_CheckI016I018(UnitData att, ref List<string> attpanel, ref List<string> defpanel)
        {
            CDebug.Logx(CDEnum.SKILL, "＋＋＋ カブト割＆次元斬撃 [" + att.unique + " => " + unique + "] ＋＋＋");
            CDebug.Logx(CDEnum.SKILL, $"カブト割[{att.work.CalcI018[0]}]  次元斬撃[{att.work.CalcI016[0]}]  受け流し[{work.CalcJ037[0]}]　次元障壁[{work.CalcJ032[0]}]");
            // Each net value is the attacker's skill minus this unit's counter-skill, clamped to
            // its own MIN/MAX. I018 30 against J037 10 gives 20, so DEF 100 becomes 80; with I016
            // at 0 the second line leaves it there.
            var kbti_2 = att.work.CalcI018[0] - work.CalcJ037[0];
            var jgkti_2 = att.work.CalcI016[0] - work.CalcJ032[0];
            var kbti_3 = Math.Min(MAX_BATTLESKILLWORK_I018, Math.Max(MIN_BATTLESKILLWORK_I018, kbti_2));
            var jgkti_3 = Math.Min(MAX_BATTLESKILLWORK_I016, Math.Max(MIN_BATTLESKILLWORK_I016, jgkti_2));
            CDebug.Logx(CDEnum.SKILL, $"数値制限 カブト割[有: {kbti_3} <- 無: {kbti_2}]  次元斬撃[有: {jgkti_3} <- 無: {jgkti_2}]");
            // DEF reads status.def, so the second line cuts the value the first one left: the I018
            // and I016 reductions both apply, one after the other.
            status.def = DEF * (100 - kbti_3) / 100;
            status.def = DEF * (100 - jgkti_3) / 100;

            // Adds the I018 panel once, and only when the net cut is positive.
            if (kbti_3 > 0)
            {
                var flg1 = attpanel.FindIndex(a => a == "I018") == -1;
                if (flg1)
                {
                    CDebug.Logx(CDEnum.SKILL, $"カブト割パネルセット：{kbti_3}");
                    attpanel.Add("I018");
                }
            }
            // The J037 panel shows whenever both sides have their skill, even when J037 cancels
            // I018 completely.
            if (att.work.CalcI018[0] > 0 && work.CalcJ037[0] > 0)
            {
                var flg2 = defpanel.FindIndex(a => a == "J037") == -1;
                if (flg2)
                {
                    CDebug.Logx(CDEnum.SKILL, $"受け流しパネルセット：{att.work.CalcI018[0]} - {work.CalcJ037[0]}");
                    defpanel.Add("J037");
                }
            }
        }

        public DOUBLE BTL_GetDamage(DivisionData defdd, UnitData defud)
        {
            // Own current and maximum HP feed the formula; the defender's division dominion picks
            // wall 0 for dominion 0 and wall 1 otherwise.
            DOUBLE hpnow = HP;
            DOUBLE hpmax = MAXHP;
            DOUBLE bMax = defdd.dominion == 0 ? divisionF[0].wall : divisionF[1].wall;
            DOUBLE bNow = defud.DEF;
            //全力攻撃：
            var i020 = work.CalcI020[0];
            //受け流し：
            var u037 = defud.work.CalcJ037[0];

            //最終的な全力値を計算
            var zryok = i020 - defud.work.CalcJ037[0];
            //計算値に合わせて上限下限をセット
            var zryoku2 = Math.Min(MAX_LIMITBATTLESKILL_I020, Math.Max(MIN_BATTLESKILLWORK_I020, zryok));
            CDebug.Logx(CDEnum.DATASET, $"最終全力値：{zryoku2}　（ [{zryok}] ＝ 全力攻撃[{i020}　-　受け流し[{u037}]）");
            // The net full-power value z (I020 minus the defender's J037, clamped) decides how
            // much lost HP still counts. Damage is (2 * POW + 5) * sqrt(hpmax - lost * (1 - z /
            // 100)) / (VAL_ATTACKDAMAGE_COEFF + defender DEF + sqrt(wall)). With z at 100 lost HP
            // is ignored; with z at 0 the root is sqrt(current HP).
            DOUBLE atk = (2 * POW + 5) *
                (Math.Sqrt((hpmax - (hpmax - hpnow) * (1 - zryoku2 / 100d))) /
                (ExtraConstants.VAL_ATTACKDAMAGE_COEFF + bNow + Math.Sqrt(bMax)));
            return atk;
        }

        public DOUBLE BTL_GetDamageCounter(DivisionData attdd, UnitData attud)
        {
            DOUBLE hpnow = HP;
            DOUBLE bMax = attdd.dominion == 0 ? divisionF[0].wall : divisionF[1].wall;

            // Runs on the counter-attacker: its own POW and current HP against the original
            // attacker's DEF and wall, with VAL_COUNTERDAMAGE_COEFF, and the result divided by 3.
            DOUBLE atk = ((2 * POW + 5) * Math.Sqrt(hpnow) / (ExtraConstants.VAL_COUNTERDAMAGE_COEFF + attud.DEF + Math.Sqrt(bMax)) / 3d);

            return atk;
        }

        //通常攻撃
        public DOUBLE BTL_GetAttackDamage(DivisionData defdd, UnitData defud)
        {
            return BTL_GetDamage(defdd, defud);
        }

        //反撃
        public DOUBLE BTL_GetAttackDamageCounter(DivisionData attdd, UnitData defud)
        {
            // The defender computes the counter, so POW and HP come from defud and DEF from this
            // unit.
            return defud.BTL_GetDamageCounter(attdd, this);
        }

        public DOUBLE BTL_GetCriticalDamage(DOUBLE dmg)
        {
            // Adds criticalDamageUP percent, so 40 damage with a bonus of 50 becomes 60; with no
            // bonus the damage passes through.
            if (work.criticalDamageUP <= 0)
                return dmg;
            return dmg + dmg * work.criticalDamageUP / 100d;
        }

        private int SpecialCalc(string tr, string sp, List<int> skills, List<int> tactics)
        {
            // Both strings become per-index counts. Every tribe adds the special's own count, the
            // skill entry at i * 2, the division tactic at i * 2 and at 42, plus the special count
            // at 21. That sum is then multiplied by the defender's count of that tribe.
            List<int> _sp = sp.NTGetStrListIndex(STR_SPECIAL);
            List<int> _tr = tr.NTGetStrListIndex(STR_TRIBE);
            List<int> _ret = SetInitialize(STR_TRIBE.Count, 0);
            // A tactic value of exactly 100 counts as 0 both here and for the per-tribe entries.
            int allTac = tactics[42] == 100 ? 0 : tactics[42];
            for (int i = 0; i < STR_TRIBE.Count; i++)
            {
                int tac = tactics[i * 2] == 100 ? 0 : tactics[i * 2];
                // With _sp[i] 1, the other terms 0 and the defender showing tribe i once, tribe i
                // adds 1; tribes the defender lacks add nothing.
                _ret[i] = (_sp[i] + skills[i * 2] + tac + allTac + _sp[21]) * _tr[i];
            }
            return _ret.Sum();
        }

        //特攻
        public int GetSpecialAttackMagnitude(DivisionData divFrom, UnitData defud)
        {
            // Compares this unit's special string with the defender's tribe, using the unit's own
            // K counters and the division's.
            return SpecialCalc(defud.tribe, special,
                work.CalcKSpecial, divFrom.work.CalcKSpecial);
        }

        //特攻
        public DOUBLE BTL_GetTokkouDamage(DivisionData divFrom, UnitData defud, DOUBLE dmg, ref List<string> panelEnv, ref List<string> panelDef)
        {
            // The multiplier starts at 1 and only changes when the special value is positive.
            DOUBLE rengoMag = 1f;

            //私の特攻の値
            var mag = GetSpecialAttackMagnitude(divFrom, defud);
            if (mag > 0)
            {
                //相手の特防値
                var rengoSpecDef = defud.work.CalcJ010[0] + defud.work.CalcJ034[0];
                // Special defence is J010 plus J034, capped at 100, so a full cap cancels the
                // bonus.
                rengoSpecDef = rengoSpecDef >= 100 ? 100 : rengoSpecDef;
                //特攻値　＝　１　ー　（相手の特防ー私の特攻）÷１００
                rengoMag = 1d + (mag * (100 - rengoSpecDef)) / 100d;

                // Multiplier 1 + mag * (100 - defence) / 100. mag 2 with defence 25 gives 2.5, so
                // 40 damage becomes 100, and the panel reads K000;2.5.
                panelEnv.Add("K000;" + ((double)rengoMag).ToString("0.0"));
                if (rengoSpecDef > 0)
                    panelDef.Add("J010");
            }

            return dmg * rengoMag;
        }

        //特攻反撃
        public DOUBLE BTL_GetTokkouDamageCounter(DivisionData divFrom, UnitData defud, DOUBLE dmg, ref List<string> panelAtt, ref List<string> panelDef, ref List<string> panelEnv)
        {
            // Same multiplier as BTL_GetTokkouDamage for counters.
            DOUBLE revengeMag = 1f;

            //私の特攻の値
            var mag = GetSpecialAttackMagnitude(divFrom, defud);
            if (mag > 0)
            {
                //相手の特防値
                var revengeSpecDef = defud.work.CalcJ010[0] + defud.work.CalcJ034[0];
                revengeSpecDef = revengeSpecDef >= 100 ? 100 : revengeSpecDef;
                //特攻値　＝　１　ー　（相手の特防ー私の特攻）÷１００
                revengeMag = 1d + (mag * (100 - revengeSpecDef)) / 100d;

                panelEnv.Add("K000;" + ((double)revengeMag).ToString("0.0"));
                if (revengeSpecDef > 0)
                    panelDef.Add("J010");
            }
            if (work.CalcI015[0] > 0)
                panelAtt.Add("I015;" + work.CalcI015[0].ToString());

            // I015 is added to the multiplier as a whole number: with no special bonus and I015 at
            // 1, the damage is doubled.
            return dmg * (revengeMag + work.CalcI015[0]);
        }

        //全力攻撃
        public DOUBLE BTL_GetZenryokuDamage(DOUBLE dmg, List<int> J037, ref List<string> panel)
        {
            //私の全力の値
            var daPer = (work.CalcI020[0] - J037[0]) < 0 ? 0 : (work.CalcI020[0] - J037[0]);

            //受け流し考慮
            if (work.CalcI020[0] > 0)
            {
                // The bonus is I020 minus J037[0], never below 0. 40 damage with I020 50 and J037
                // 20 gives 40 + 12 = 52. The I020 panel is added once whenever I020 is positive,
                // even if J037 cancels it.
                if (panel.FindIndex(a => a == "I020") == -1)
                    panel.Add("I020");
            }
            
            //バグ対策：四捨五入を防ぎたい
            return dmg + (dmg * daPer / 100d);
        }

        //連撃
        public DOUBLE BTL_GetMultiAttack(DOUBLE dmg, ref List<string> panel)
        {
            // Each I022 level adds 35 percent: level 2 gives 1.7 times. The panel shows the level
            // plus one, as I022;3.
            var stamina = dmg * (1 + work.CalcI022[0] * 0.35);
            if (work.CalcI022[0] > 0)
            {
                //表示を確保
                if (panel.FindIndex(a => a == ("I022;" + (work.CalcI022[0] + 1).ToString())) == -1)
                    panel.Add("I022;" + (work.CalcI022[0] + 1).ToString());
            }
            return stamina;
        }

        //対反撃耐性　守備側が使用。反撃時のダメージを減らす
        public DOUBLE BTL_GetResistDamageCounter(DOUBLE dmg, ref List<string> panel)
        {
            //対攻撃耐性
            CDebug.Logx(CDEnum.DATASET, $" {unique} 反撃耐性： {work.CalcI021[0]}");
            //パネル表示
            if (work.CalcI021[0] > 0)
                panel.Add("I021");

            //攻撃
            return dmg - (dmg * work.CalcI021[0] / 100d);
        }

        //忠誠心ペナルティ値呼出
        public DOUBLE BTL_GetLoyaltyDamage()
        {
            // A fixed DAMAGE_LOYALTY value, independent of the unit.
            return DAMAGE_LOYALTY;
        }

        //体躯系装備を演算する
        public DOUBLE BTL_GetDiffBody(int hunt, DOUBLE dmg, ref List<string> panel)
        {
            CDebug.Logx(CDEnum.DATASET, $"[体躯演算] ＃＃＃【{unique}】体躯系ダメージ差分\u3000(堅守体躯減算値(巨人狩り)：{hunt})");
            //堅守体躯　全？体躯　　１０％装甲（１回に付き）を減らす
            CDebug.Logx(CDEnum.DATASET, $"[体躯演算]  堅守体躯：{work.CalcJ017[0]} 神魔体躯：{work.CalcJ034[0]}");
            // The stronger of J017 and J034 sets the reduction percent; the J017 panel is added
            // whenever that is positive, before the hunt value is taken off.
            var ret = work.CalcJ017[0] >= work.CalcJ034[0] ? work.CalcJ017[0] : work.CalcJ034[0];
            CDebug.Logx(CDEnum.DATASET, $"[体躯演算] 体躯減算率 = " + ret);
            if (ret > 0)
            {
                //神魔体躯がある場合は巨人狩り無効
                if (work.CalcJ034[0] == 0)
                {
                    // The hunt value lowers the reduction, never below 0, and only when J034 is
                    // absent.
                    ret = ret - hunt < 0 ? 0 : ret - hunt;
                    CDebug.Logx(CDEnum.DATASET, $"[体躯演算] 巨人狩り値:{hunt} 確定体躯減算率 = {ret}");
                }

                //パネル表示
                panel.Add("J017");
            }

            //矮小体躯　０％回避で１０％ダメージ増加
            var bodyRate = 0;
            // J019 gives a chance to take no damage; when the roll misses, damage is instead
            // raised by the same percent before the reduction.
            var aks = work.CalcJ019[0];
            CDebug.Logx(CDEnum.DATASET, $"[体躯演算] 矮小体躯：{work.CalcJ019[0]}");
            var akf = aks > 0;
            var  akenableFlag = false;
            CDebug.Logx(CDEnum.DATASET, $"[体躯演算] 矮小体躯回避フラグ : {akf}");
            DOUBLE retd = 0f;
            var akhf = false;
            if (ret > 0)
                bodyRate = ret;

            /* もし矮小回避が有効なら */
            if (akf)
            {
                CDebug.Logx(CDEnum.DATASET, $"[体躯演算] 矮小体躯回避チェック  矮小体躯回避フラグ[{akf} ダメージ増加率[ダメージ増加率] ％で回避");

                //ダメージを少ない値にする
                var ise = Rand100(0);
                // On success the result is 0 and no reduction is applied. On failure 100 damage
                // with J019 10 becomes 110, then a reduction of 15 gives 93.5.
                if (ise < aks)
                {
                    //矮小回避　成功！
                    retd = 0f;
                    akhf = true;
                    panel.Add("J019");
                    CDebug.Logx(CDEnum.DATASET, $"[体躯演算] 回避成功　ランダム値：{ise} < 矮小値：{aks}  retd = {retd}");
                }
                else
                {
                    CDebug.Logx(CDEnum.DATASET, $"[体躯演算] 回避失敗　ランダム値：{ise} < 矮小値：{aks}");
                    retd = dmg + dmg * aks / 100d;
                    CDebug.Logx(CDEnum.DATASET, $"[体躯演算] ダメージ増加    補正処理済ダメージ値[{retd}] = ダメージ値[{dmg}] × ダメージ増加率[{aks}] ÷ 100");
                    akenableFlag = true;
                }
            }

            // Skipped only after a successful dodge.
            var flg = akhf ? false : true;
            if (flg)
            {
                if (akenableFlag)
                {
                    var retdOld = retd;
                    retd = retd * (100 - bodyRate) / 100d;
                    CDebug.Logx(CDEnum.DATASET, $"[体躯演算] ダメージ減算  補正処理済ダメージ値[{retd}] = ダメージ値[{retdOld}] × ダメージ減算率[{100 - bodyRate}]) ÷ 100");
                }
                else
                {
                    // Without J019, 100 damage with J017 20 and hunt 5 becomes 100 * 85 / 100 =
                    // 85.
                    retd = dmg * (100 - bodyRate) / 100d;
                    CDebug.Logx(CDEnum.DATASET, $"[体躯演算] ダメージ減算  補正処理済ダメージ値[{retd}] = ダメージ値[{dmg}] × ダメージ減算率[{100 - bodyRate}]) ÷ 100");
                }
            }

            CDebug.Logx(CDEnum.DATASET, $"[体躯演算] 補正済体躯系ダメージ：{retd} 補正前ダメージ：{dmg}  体躯減算割合：{((100 - bodyRate) / 100d).ToString("00.00")}");
            return retd;
        }

        //専守防衛体躯を演算する
        public DOUBLE BTL_ExclusiveDefense(DOUBLE dmg, ref List<string> panel, ref List<string> panel2, bool flgP010)
        {
            //仮の攻撃ダメージ
            DOUBLE ret = dmg;
            // J014 halves the damage and adds its panel. When flgP010 is set the damage stays
            // whole and only the P010 panel is added, once.
            CDebug.Logx(CDEnum.DATASET, $"work.CalcJ014[0](専守防衛) = " + work.CalcJ014[0]);
            CDebug.Logx(CDEnum.DATASET, $"挑発行為？ = " + flgP010);

            // Only a positive J014 changes anything; otherwise dmg comes back as given.
            if (work.CalcJ014[0] > 0)
            {
                if (!flgP010)
                {
                    panel.Add("J014");
                    ret /= 2;
                }
                else
                {
                    //J014でダメージが入っていて、P010を覚えている場合はパネルをセット,ダメージは増えない
                    if (panel2.FindIndex(a => a == "P010") == -1)
                        panel2.Add("P010");
                }
            }

            return ret;
        }

        /// <summary>
        /// 技量計算
        /// </summary>
        /// <param name="defud"></param>
        /// <param name="dmg"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        public DOUBLE BTL_JobCorrect(UnitData defud, DOUBLE dmg, ref List<string> panel)
        {
            // The jobs form a cycle of six, each beating the next: ブレイダー > デストロイヤー > ガーダー > キャスター
            // > シューター > ランサー > ブレイダー. Only the winning pair gets MAX_JOB_CORRECT, and every other
            // pairing gets NON_JOB_CORRECT.
            DOUBLE atkj = NON_JOB_CORRECT;

            switch ((ENUM_JOB)job)
            {
                case ENUM_JOB.ブレイダー:
                    if (defud.job == (int)ENUM_JOB.デストロイヤー)
                        atkj = MAX_JOB_CORRECT;
                    break;
                case ENUM_JOB.ランサー:
                    if (defud.job == (int)ENUM_JOB.ブレイダー)
                        atkj = MAX_JOB_CORRECT;
                    break;
                case ENUM_JOB.シューター:
                    if (defud.job == (int)ENUM_JOB.ランサー)
                        atkj = MAX_JOB_CORRECT;
                    break;
                case ENUM_JOB.キャスター:
                    if (defud.job == (int)ENUM_JOB.シューター)
                        atkj = MAX_JOB_CORRECT;
                    break;
                case ENUM_JOB.ガーダー:
                    if (defud.job == (int)ENUM_JOB.キャスター)
                        atkj = MAX_JOB_CORRECT;
                    break;
                case ENUM_JOB.デストロイヤー:
                    if (defud.job == (int)ENUM_JOB.ガーダー)
                        atkj = MAX_JOB_CORRECT;
                    break;
                default:
                    break;
            }
            // V002 is shown only when the advantage applied.
            if (atkj == MAX_JOB_CORRECT)
                panel.Add("V002");

            return dmg * atkj;
        }

        //自爆
        public DOUBLE BTL_DestructDamage(UnitData defud)
        {
            // HP * I019 / 100 is worked out in integers before the defender's J027_2 reduction. HP
            // 91 with I019 50 gives 45, and J027_2 20 then gives 36.
            var dmd = (DOUBLE)(HP * work.CalcI019[0] / 100 * ((100 - defud.work.CalcJ027_2[0]) / 100d));
            CDebug.Logx(CDEnum.DATASET, $"{defud.unique}.自爆障壁結界値={defud.work.CalcJ027_2[0]} HP={HP}  ダメージ値：{dmd}");
            return dmd;
        }

        //防御力アップ体躯専用
        public List<int> BTL_ForceUp(UnitData defud, DivisionData defDiv, bool avoid)
        {
            //攻撃側と防御側を配列化する
            List<int> force = SetInitialize<int>(3, 0);
            // Own force is sqrt(WIS / 4) + WIS / 6 + 3, truncated: WIS 36 gives 3 + 6 + 3 = 12.
            force[0] = (int)(Math.Sqrt((float)WIS / 4) + (float)WIS / 6 + 3);
            // The defender's force uses the same formula divided by 3, so WIS 36 gives 4.
            force[1] = (int)((Math.Sqrt((float)defud.WIS / 4) + (float)defud.WIS / 6 + 3) / 3);

            //防御側が潜伏をしている場合わ防御力アップ倍率を０（潜伏中は防御力増加体躯反故）
            var dt = defDiv.GetDeffenceSkillAll(this);
            // With this unit's I010 active, a zero first entry from the defender division's
            // defence skills and avoid false, the defender's force is dropped and half of I010
            // goes into the third slot.
            if ((skills.skills.GetSkillIdActiveCount("I010") > 0) && (dt[0] == 0) && !avoid) 
            {
                force[1] = 0;
                force[2] = (work.CalcI010[0] / 2);
            }

            //全力ダメ増加なら、攻撃力も増やす
            if (work.CalcI020[0] > 0)
            {
                // I020 raises own force by 0.5 percent per point, up to three times: I020 100
                // gives 1.5.
                force[0] = (int)(force[0] * Math.Min(3, (1 + work.CalcI020[0] * 0.005)));
            }

            return force;
        }

        //竜鱗守護の判定（例外が発生するので、ＤＳは遅延評価できない）
        public DOUBLE BTL_DragonScaleProtection(UnitData unit, DOUBLE att, DOUBLE def, ref List<string> panel, string mode)
        {
            // This unit holds J020 and unit is the opponent; in "att" mode an opponent with I016
            // bypasses it entirely.
            DOUBLE ret = att;
            if ((unit.skills.skills.GetSkillIdActiveCount("I016") > 0) && (mode == "att"))
            {
                CDebug.Logx(CDEnum.DATASET, "攻撃時、I016(次元斬撃)があると竜鱗守護は無効");
                return ret;
            }

            var dg = (double)work.CalcJ020[0];

            if (work.CalcJ020[0] > 0)
            {
                // The value is halved when the opponent's special matches the string given to
                // NTCompareStr or its CalcKSpecial[20] is positive.
                if (unit.special.NTCompareStr("竜") || unit.work.CalcKSpecial[20] > 0)
                {
                    CDebug.Logx(CDEnum.DATASET, "竜特攻があればスキル値を半減");
                    dg = work.CalcJ020[0] / 2d;
                }
            }

            // Damage is cancelled completely when def * J020 / 100 reaches it, otherwise passed
            // unchanged. def 80 with J020 50 gives 40: 35 damage becomes 0, 45 stays 45.
            ret = (def * dg / 100d) >= att ? 0.0d : att;
            CDebug.Logx(CDEnum.DATASET, $"竜鱗守護　ダメージ無効化判定 ： (def[{def}] * J020[{dg}] / 100) >= att[{att}] ? {0.0d} : att[{att}]");
            CDebug.Logx(CDEnum.DATASET, $"竜鱗守護　実計算 ： {def * dg / 100d} >= {att} ? {(def * dg / 100d >= att ? 0.0d : att)}");

            if (ret == 0.0d)
                panel.Add("J020");

            return ret;
        }

        /// <summary>
        /// 攻撃ロングスキルの収束値算出
        /// </summary>
        /// <param name="attSkill"></param>
        public void BTL_SetConvergence(List<int> attSkill)
        {
            // Checked in priority order, and && binds tighter than ||. The 心の声 value is taken for
            // 心の声 alone, or for 閃きの一撃 and 渾身の一撃 together. 大剣 is the fallback.
            if (attSkill[(int)ENUM_ATTACK_SKILL.とどめの一撃] > 0)
                work.Convergence = ExtraConstants.CONVERGENCE[(int)ENUM_ATTACK_SKILL.とどめの一撃];
            else if (attSkill[(int)ENUM_ATTACK_SKILL.天の声] > 0)
                work.Convergence = ExtraConstants.CONVERGENCE[(int)ENUM_ATTACK_SKILL.天の声];
            else if (attSkill[(int)ENUM_ATTACK_SKILL.心の声] > 0 || attSkill[(int)ENUM_ATTACK_SKILL.閃きの一撃] > 0 && attSkill[(int)ENUM_ATTACK_SKILL.渾身の一撃] > 0)
                work.Convergence = ExtraConstants.CONVERGENCE[(int)ENUM_ATTACK_SKILL.心の声];
            else if (attSkill[(int)ENUM_ATTACK_SKILL.閃きの一撃] > 0)
                work.Convergence = ExtraConstants.CONVERGENCE[(int)ENUM_ATTACK_SKILL.閃きの一撃];
            else if (attSkill[(int)ENUM_ATTACK_SKILL.渾身の一撃] > 0)
                work.Convergence = ExtraConstants.CONVERGENCE[(int)ENUM_ATTACK_SKILL.渾身の一撃];
            else
                work.Convergence = ExtraConstants.CONVERGENCE[(int)ENUM_ATTACK_SKILL.大剣];
        }

        //記更吸収の具現体躯回復
        public DOUBLE BTL_DamageHeal(UnitData defud, ref List<string> panel)
        {
            // Heals only when the defender's tribe does not match the strings given to
            // NTCompareStr, this unit has H013 and the defender has no active skill named 異常耐性.
            DOUBLE ret = 0f;
            if (!defud.tribe.NTCompareStr("死","器") && work.CalcH013[0] > 0 && defud.skills.skills.GetSkillNameActiveCount("異常耐性") == 0)
            {
                // Integer percent of own HP: HP 80 with H013 25 gives 20. The panel is added once.
                ret = (DOUBLE)(HP * work.CalcH013[0] / 100);
                if (panel.FindIndex(a => a == "H013") == -1)
                    panel.Add("H013");
            }
            return ret;
        }

        public int Payment(int R005)
        {
            // Each equipment slot's rare value comes from itemDC, and empty or unmatched slots
            // stay 0. Only slots 0 and 1 enter the formula.
            List<int> rare = SetInitialize<int>(equips.Count, 0);
            for (int i = 0; i < equips.Count; i++)
            {
                ItemData id;
                if ((id = itemDC.Find(a => a.index == equips[i].index)) != null)
                    rare[i] = id.rare;
            }
            // The cost is (cost * LEVEL + rare0² + rare1² + 10) * (125 - loyalty) percent, less
            // R005 percent. cost 3, LEVEL 10, rares 2 and 1, loyalty 75 and R005 0 give 45 * 0.5 =
            // 22.5, truncated to 22. R002 halves it to 11, and pay -1 makes it 0.
            FLOAT ret = (FLOAT)((cost * LEVEL) + (rare[0] * rare[0]) + (rare[1] * rare[1]) + 10) * (125 - loyalty) * 0.01f * (100 - R005) / 100;

            //高額な支払い方千金の計算
            ret = skills.skills.GetSkillIdActiveCount("R002") > 0 ? ret * 0.5f : ret;
            ret = (FLOAT)100 * ret / 100;

            //軍団エルフの除隊料金は無料の設定です。
            ret = pay == -1 ? 0 : ret;
            return (int)ret;
        }

        //通常攻撃(s) 通常攻撃以外のスキル(l)が一度に入ると、わけわからなくなるので。
        public void SetAttackSkill(int dominion)
        {
            // Adds Y001 as a round-timed skill; its division is looked up only when the unit has a
            // division and dominion is 0 or more, otherwise null is passed in the list.
            var attackSkill = skills.AddSkillsId("Y001");
            if (attackSkill != null)
            {
                DivisionData dd = null;
                // PLAYER decides whether the player or the enemy division list is searched.
                if (division > NONINDEX && dominion > -1)
                {
                    if (PLAYER)
                        dd = divisionD.player.Find(a => a.index == division);
                    else
                        dd = divisionD.enemy.Find(a => a.index == division);
                }
                //通常攻撃無しでは発動しないｗスキル用
                attackSkill.setBase(dd, new List<DivisionData> { dd }, this, new List<UnitData> { this }, SkillBase.MAXCOUNT);
                if (dominion > -1)
                    attackSkill.SetDominion(dominion);
                attackSkill.SetMode(SkillBase.SkillMode.Skill);
                attackSkill.SetTiming(SkillBase.SkillTiming.ラウンド);
            }
        }

        public SkillBase SetSkillData(SkillData sd, int dominion, int md, int tm)
        {
            // The id is tried first and the name is the fallback when the id lookup yields
            // nothing. A -1 for dominion, md or tm leaves the value setBase gave. The md codes
            // used here (0, 1, 2, 3, 4, 12) are the same ones passed to DelSkill, so a skill is
            // removed under the code it was added with.
            SkillBase skill = null;
           
            if (sd.id != DataSetDef.NULL)
                skill = skills.AddSkillsId(sd.id);
            // Only when the id path yields nothing and the name is set.
            if (skill == null && sd.name != DataSetDef.NULL)
                skill = skills.AddSkillsName(sd.name);
            if (skill != null)
            {
                DivisionData dd = null;
                if (division > NONINDEX && dominion > -1)
                {
                    if (PLAYER)
                        dd = divisionD.player.Find(a => a.index == division);
                    else
                        dd = divisionD.enemy.Find(a => a.index == division);
                }
                // The list of divisions can hold a single null when no division was found.
                skill.setBase(dd, new List<DivisionData> { dd }, this, new List<UnitData> { this }, SkillBase.MAXCOUNT, sd.power);
                if (dominion > -1)
                    skill.SetDominion(dominion);
                // Each optional setting is applied only when its argument is above -1.
                if (md > -1)
                    skill.SetMode((SkillBase.SkillMode)md);
                if (tm > -1)
                    skill.SetTiming((SkillBase.SkillTiming)tm);
            }
            return skill;
        }

        public void SetBaseSkillBase(List<SkillData> sdList, int dominion)
        {
            // Skills from the given list are added with mode 2, the same code SetLeaderSkill uses.
            foreach (var v in sdList)
                SetSkillData(v, dominion, 2, -1);
        }

        public void SetBaseAssist(List<SkillData> sdList, int dominion)
        {
            // Assist entries use mode 12.
            foreach (var v in sdList)
                SetSkillData(v, dominion, 12, -1);
        }

        public void SetSkillEquip(int idx, EquipData ed)
        {
            // Only item indexes inside itemDS are handled: status skills use mode 1 and attached
            // skills mode 4. Attach entry i of equipment slot idx goes to skillItem[idx * 2 + i],
            // so slot 2 fills 4 and 5, and unnamed attach entries blank their slot.
            if (ed.index > NONINDEX && ed.index < itemDS.Count)
            {
                foreach (var v in itemDS[ed.index].status)
                    SetSkillData(v, -1, 1, -1);
                for (int i = 0; i < itemDS[ed.index].attach.Count; i++)
                {
                    if (itemDS[ed.index].attach[i].name != DataSetDef.NULL)
                    {
                        SetSkillData(itemDS[ed.index].attach[i], -1, 4, -1);
                        // The list holds the item's SkillData object itself, not a copy.
                        skillItem[idx * 2 + i] = itemDS[ed.index].attach[i];
                    }
                    else
                        skillItem[idx * 2 + i] = new SkillData();
                }
            }
        }

        public void SetSkillEquipAll()
        {
            for (int i = 0; i < equips.Count; i++)
                SetSkillEquip(i, equips[i]);
        }

        public void DelSkillEquip(int itemidx)
        {
            // Removes with the same mode codes 1 and 4 used by SetSkillEquip, passing the unit
            // index and power so the matching skill is found, then blanks the two skillItem slots.
            if (equips[itemidx].index > NONINDEX)
            {
                foreach (var v in itemDS[equips[itemidx].index].status)
                    skills.DelSkill(v.id, new int[] { index, 1, v.power });
                for (int i = 0; i < itemDS[equips[itemidx].index].attach.Count; i++)
                {
                    skills.DelSkill(itemDS[equips[itemidx].index].attach[i].id, new int[] { index, 4, itemDS[equips[itemidx].index].attach[i].power });
                    skillItem[itemidx * 2 + i] = new SkillData();
                }
            }
        }

        public void DelSkillEquipAll()
        {
            for (int i = 0; i < equips.Count; i++)
                DelSkillEquip(i);
        }

        public bool IsTitles()
        {
            // Looks at the first two title slots only.
            for (int i = 0; i < 2; i++)
            {
                if (!string.IsNullOrEmpty(titles[i].name))
                    return true;
            }
            return false;
        }

        public void SetSkillTitleSkill(int idx, int titleIndex, TitleDataSet tds)
        {
            SetSkillTitleSkill(idx, titleIndex, tds, true);
        }

        public void SetSkillTitleSkill(int idx, int titleIndex, TitleDataSet tds, bool delFlg)
        {
            // tds is used when given, otherwise the title is looked up by index. Nothing is
            // assigned unless idx is in range and the title exists, but special and divine are
            // recomputed in every case.
            var title = tds != null ? tds : titleDS.Find(a => a.index == titleIndex);
            if (idx > -1 && title != null && idx < titles.Count)
            {
                // Removing the old title's skills first stops the previous title's effects from
                // staying when a slot is overwritten.
                if (delFlg && titles[idx].index > NONINDEX && titles[idx].name != NULL)
                    DelSkillTitleSkill(idx, titles[idx].index, null);
                titles[idx].index = title.index;
                titles[idx].name = title.name;
                foreach (var v in title.status)
                    SetSkillData(v, -1, 0, -1);
                SetSkillData(title.attach, -1, 3,-1);
                skillTitle[idx].Set(title.attach);
            }
            // Recomputed from all title slots, not just the one changed.
            AddTitleSpecial();
            ChangeDivine();
        }

        public void DelSkillTitleSkill(int idx, int titleIndex, TitleDataSet tds)
        {
            // When tds or the lookup does not match the title now in the slot, the slot's own
            // title is looked up, so the skills removed are the ones that were added.
            var title = tds != null ? tds : titleDS.Find(a => a.index == titleIndex);
            if (idx > -1 && idx < titles.Count)
            {
                if (titles[idx].index > NONINDEX && titles[idx].name != NULL)
                {
                    // The slot's index and name are cleared only after this lookup, because the
                    // lookup reads them.
                    title = (title == null || title.index != titles[idx].index || title.name != titles[idx].name) ?
                        titleDS.Find(a => a.index == titles[idx].index) : title;
                    titles[idx].index = NONINDEX;
                    titles[idx].name = NULL;
                    foreach (var v in title.status)
                        skills.DelSkill(v.id, new int[] { index, 0, v.power });
                    if (title != null)
                        skills.DelSkill(title.attach.id, new int[] { index, 3, title.attach.power });
                    skillTitle[idx].Init();
                }
            }
            AddTitleSpecial();
            ChangeDivine();
        }

        /// <summary>
        /// Mode 1 removes the slot's title. Any other mode adds it again with delFlg false, which
        /// suits SetBaseSkill where skills were just cleared and there is nothing to delete.
        /// </summary>
        public void SetDelSkillTitleAll(int mode, int idx)
        {
            //0：無コントロール時　1：クリアの時
            if (mode == 1)
                DelSkillTitleSkill(idx, titles[idx].index, null);
            else
                SetSkillTitleSkill(idx, titles[idx].index, null, false);
        }

        public void SetSkillTitleAll()
        {
            // Adds skills for every filled title slot; empty slots fail the title lookup and add
            // nothing.
            for (int i = 0; i < titles.Count; i++)
                SetDelSkillTitleAll(0, i);
        }

        public void DelSkillTitleAll()
        {
            for (int i = 0; i < titles.Count; i++)
                SetDelSkillTitleAll(1, i);
        }

        public void AddTitleSpecial()
        {
            // One entry per title slot; slots without a title or special stay NULL, and the first
            // two entries are passed on.
            List<string> ls = SetInitialize<string>(UNITDATA_TITLES, NULL);
            for (int i = 0; i < titles.Count; i++)
            {
                TitleDataSet title = titleDS.Find(a => a.index == titles[i].index);
                if (title != null && title.special != NULL)
                    ls[i] = title.special.NTCheckStr(STR_SPECIAL);

            }
            AddTitleSpecial(ls[0], ls[1]);
        }

        public void AddTitleSpecial(string s1, string s2)
        {
            if (unitDatas != null)
            {
                // Rebuilt from the entry's special each time, so repeated calls replace the title
                // part instead of adding to it.
                this.special = unitDatas.special + s1 + s2;
            }
        }

        public void ChangeDivine()
        {
            // -1 marks a slot without a title.
            List<int> ls = SetInitialize(UNITDATA_DIVINE, -1);
            for (int i = 0; i < titles.Count; i++)
            {
                TitleDataSet title = titleDS.Find(a => a.index == titles[i].index);
                if (title != null)
                    ls[i] = title.divine;
            }
            ChangeDivine(ls[0], ls[1]);
        }

        public void ChangeDivine(int d1, int d2)
        {
            if (unitDatas != null)
            {
                // Slot 0 comes from the first title's divine, or from the entry's own value when
                // that slot has no title; slot 1 works the same way with the second title.
                if (d1 == -1)
                    divine[0] = unitDatas.divine[0];
                else
                    divine[0] = d1;
                if (d2 == -1)
                    divine[1] = unitDatas.divine[1];
                else
                    divine[1] = d2;
            }
        }

        public int CalcLoyalty(int result, int member)
        {
            // 完勝 gives +2 (+1 more with R006), 勝利 +1, 完敗 member - 10 and 撤退 -2; other results give
            // 0. With 4 members a 完敗 gives -6.
            int cd = 0, cd2 = 0;
            switch ((ENUM_RESULT)result)
            {
                case ENUM_RESULT.完勝:
                    cd = 2;
                    if (skills.skills.GetSkillIdActiveCount("R006") > 0)    //必殺科は完勝＝＞英勝に置き換え
                        cd2 = 1;
                    break;
                case ENUM_RESULT.勝利:
                    cd = 1;
                    break;
                case ENUM_RESULT.完敗:
                    cd = member - 10;
                    break;
                case ENUM_RESULT.撤退:
                    cd = -2;
                    break;
            }
            // The sum is written through the setter, so the clamp only happens when the loyalty
            // getter next runs, inside ForcedReject. The R006 bonus is left out of the returned
            // value.
            loyalty += cd + cd2;
            ForcedReject();
            return cd;
        }

        public int CalcFeatsOfArms(int result, int cost)
        {
            // skip勝利, 完敗 and 撤退 give 0 and any result not listed gives 1.
            int v = 0;
            switch ((ENUM_RESULT)result)
            {
                case ENUM_RESULT.完勝:
                    // sqrt(cost) plus the summed difficulties divided by 3 in integer math, plus
                    // 1, truncated: cost 16 with difficulties 2 and 1 gives 4 + 1 + 1 = 6.
                    v = (int)(((DOUBLE)(float)cost).Sqrt + (gameD.difficulty + gameD.difficulty2) / 3 + 1);
                    break;
                case ENUM_RESULT.skip勝利:
                    break;
                case ENUM_RESULT.完敗:
                    break;
                case ENUM_RESULT.撤退:
                    break;
                default:
                    v = 1;
                    break;
            }
            // Added to the raw field; valor clamps it on the next read.
            _valor += v;
            return v;
        }

        //通常攻撃とﾚｼﾞｪﾝﾄﾞスキルと動きの生成とタイトルスキルの生成　
        public void SetBaseSkill(UnitDataSet udSet, int dominion)
        {
            // The order matters. Stats are reset, then every skill is cleared. The normal attack,
            // base skills, assists, titles and equipment are added in turn. The auto-trigger
            // counts and types are reset, and the status calculation runs last, so it sees the
            // full skill set.
            SetStatusBasic();
            skills.Clear();
            //通常攻撃
            SetAttackSkill(dominion);
            //レジェンドスキルを生成
            SetBaseSkillBase(udSet.skillBase, dominion);
            //動きを生成
            SetBaseAssist(udSet.assist, dominion);
            //称号スキル生成
            SetSkillTitleAll();
            //装備品スキル生成
            SetSkillEquipAll();
            //自動発動系のスキルのカウントをゼロにする
            skills.SetSkillBaseAll();
            skills.SetSkillTypeAll();
            //ステータスをセット
            skills.skills.StatusExecCalcBase(this);
        }

        public void SetLeaderSkill(int dominion)
        {
            // Adds leader skills with mode 2 without clearing, so a later SetBaseSkill removes
            // them again.
            foreach (var v in unitDatas.leader)
                SetSkillData(v, dominion, 2, -1);

        }

        public string GetInfoScript()
        {
            // Loyalty of 75 or more picks script 4, 55 to 74 picks 3, 35 to 54 picks 2, 15 to 34
            // picks 1 and below 15 picks 0, so script needs five entries.
            int i = 4;
            if (loyalty < 75)
                i = 3;
            if (loyalty < 55)
                i = 2;
            if (loyalty < 35)
                i = 1;
            if (loyalty < 15)
                i = 0;
            return script[i];
        }

        public void SetEquip(int equipIndex, ItemDataSet ids)
        {
            // Writes the slot and adds the item's skills directly, without removing skills of
            // whatever the slot held.
            if (equips.Count > equipIndex && ids != null)
            {
                EquipData ed = new EquipData();
                ed.Set(ids);
                equips[equipIndex] = ed;
                SetSkillEquip(equipIndex, ed);
            }
        }

        public int SetEquip(int equipIndex, int itemIndex)
        {
            // The range is checked against itemDS.Count and the item passed on is
            // itemDC[itemIndex]. The return value is the slot's previous item index, or NONINDEX
            // when itemIndex is out of range.
            int ret = NONINDEX;
            if (itemIndex > NONINDEX && itemIndex < itemDS.Count)
                ret = SetEquipItem(equipIndex, itemDC[itemIndex], false);
            return ret;
        }

        public int SetEquipEnemy(int equipIndex, int itemIndex)
        {
            int ret = NONINDEX;
            if (itemIndex > NONINDEX && itemIndex < itemDS.Count)
                ret = SetEquipItem(equipIndex, itemDC[itemIndex], true);
            return ret;
        }

        public int SetEquipItem(int equipIndex, ItemData im, bool enemy = false)
        {
            // The slot's item index is read before the equip function changes it, so the caller
            // gets the previous item back.
            int flashback = equips[equipIndex].index;
            FunctionSet.Instance.equip.SetEquipItem(this, equipIndex, im, enemy);
            return flashback;
        }

        //武具の除去
        public int RemoveEquip(int equipIndex)
        {
            int flashback = equips[equipIndex].index;
            FunctionSet.Instance.equip.RemoveEquipItem(this, equipIndex);
            return flashback;
        }

        public void RemoveEquipItem(int equipIndex)
        {
            FunctionSet.Instance.equip.RemoveEquipItem(this, equipIndex);
        }

        public List<int> RemoveEquipAll()
        {
            // Walks UNITDATA_EQUIPS slots and records each occupied slot's item index, NONINDEX
            // for empty ones, before the equip function removes everything.
            List<ItemData> ls = SetInitialize<ItemData>(UNITDATA_EQUIPS);
            List<int> li = SetInitialize(ls.Count, NONINDEX);
            for (int i = 0; i < ls.Count; i++)
            {
                if (equips[i] != null && equips[i].index != NONINDEX)
                {
                    ls[i] = itemDC[equips[i].index];
                    li[i] = equips[i].index;
                }
            }
            // Runs after the loop, so the returned indexes reflect the equipment before removal.
            FunctionSet.Instance.equip.OnRejectUnitEquip(this);

            return li;
        }

        public void SetStandby(int no)
        {
            standby = no;
        }

        public void SetRelease(int no)
        {
            release = no;
        }

        public string GetUnitRankString(int n = -1)
        {
            // A rank at or above LIST_UNITDATASET_RANK[8] keeps STR_UNITDATASET_RANK[8].
            n = n == -1 ? levelData.rank : n;
            string unitRankString = STR_UNITDATASET_RANK[8];
            // The loop counts down and each passing test overwrites the result, so the last match
            // wins. The string comes from one below the lowest threshold above n: n below LIST[1]
            // gives STR[0]. LIST[0] is never read.
            for (int i = 8, j = 7; 0 < i; i--, j--)
                if (n < LIST_UNITDATASET_RANK[i])
                    unitRankString = STR_UNITDATASET_RANK[j];
            return unitRankString;
        }

        public string GetUnitRank(int n = -1)
        {
            // Units whose entry category is 武将兵 show no rank; others get the rank string with 級
            // appended, then type, rank and name are joined with spaces.
            var o = GetUnitRankString(n);
            if (unitDatas.category == "武将兵")
                o = "";
            else
                o += "級";
            return "{0} {1} {2}".Params(unitDatas.type, o, unitDatas.name);
        }

        //地形判定　飛行陸
        public int GetLandType()
        {
            // The first movement entry decides: T002 gives 1, T003 gives 2, T004 gives 3 and any
            // other id 0.
            var id = unitDatas.movement[0].id;
            switch (id)
            {
                case "T002":
                    return 1;
                case "T003":
                    return 2;
                case "T004":
                    return 3;
            }
            return 0;
        }

        //ユニット得失
        public int GetStandby()
        {
            // Looks up the saved division holding this unit by its raw _index: none gives 0, a
            // disabled division 3, a placed division 2 and anything else 1.
            var usd = UserDataSet.Save.divisions.FindUnitDivisionData(_index);
            if (usd == null)
                return 0;
            if (!usd.enable)
                return 3;
            if (usd.IsPosition)
                return 2;
            return 1;
        }

        public int GetStandby2()
        {
            // Same lookup as GetStandby, but an enabled division with IsPosition false gives 4.
            var usd = UserDataSet.Save.divisions.FindUnitDivisionData(_index);
            if (usd == null)
                return 0;
            if (!usd.enable)
                return 3;
            if (usd.IsPosition)
                return 2;
            if (!usd.IsPosition)
                return 4;
            return 1;
        }

        /// <summary>
        /// True when GetStandby returns exactly n.
        /// </summary>
        public bool GetStandby(int n /*0:派遣可能  1:派遣しているが個別調整  2:派遣しているが総合調整  3:派遣不可能*/)
        {
            return GetStandby() == n;
        }

        public bool IsStandbyEnable
        {
            // Each call to GetStandby repeats the division lookup.
            get { return GetStandby() == 0 || GetStandby() == 1; }
        }

        public bool IsStandbyPosEnable
        {
            // Like IsStandbyEnable but also accepts 2.
            get { return GetStandby() == 0 || GetStandby() == 1 || GetStandby() == 2; }
        }

        public PassiveDataSet GetPassiveDataSet(string id)
        {
            return UserDataSet.passiveDataSet.Find(a => a.id == id);
        }

        public string GetSkillNames()
        {
            // Names are joined with ';' in this order: the first 8 skillBase entries, the first 2
            // leader entries, title skills, item skills, the first assist, the first
            // administration name and up to 5 tactics. Skills need a passive match, the
            // administration name is always added, and tactics need LEVEL at their level.
            string str = "";
            PassiveDataSet pds;
            for (int i = 0; i < 8; i++)
            {
                pds = GetPassiveDataSet(unitDatas.skillBase[i].id);
                if (pds != null)
                    str += pds.name + ';';
            }
            for (int i = 0; i < 2; i++)
            {
                pds = GetPassiveDataSet(unitDatas.leader[i].id);
                if (pds != null)
                    str += pds.name + ';';
            }
            for (int i = 0; i < _skillTitle.Count; i++)
            {
                if (_skillTitle[i] != null)
                {
                    pds = GetPassiveDataSet(skillTitle[i].id);
                    if (pds != null)
                        str += pds.name + ';';
                }
            }
            for (int i = 0; i < skillItem.Count; i++)
            {
                if (skillItem[i] != null)
                {
                    pds = GetPassiveDataSet(skillItem[i].id);
                    if (pds != null)
                        str += pds.name + ';';
                }
            }
            pds = GetPassiveDataSet(unitDatas.assist[0].id);
            if (pds != null)
                str += pds.name + ';';
            // The name is added without a passive lookup.
            str += unitDatas.administration[0].name + ';';
            for (int i = 0; i < 5; i++)
            {
                if (unitDatas.tactics[i] != null)
                {
                    // Each tactic is found in the tactics data by id and listed only when the
                    // unit's LEVEL reaches its level.
                    TacticsDataSet tds = LDTacticsDataSet.Instance.Find(a => a.id == unitDatas.tactics[i].id);
                    if (tds != null && LEVEL >= tds.level)
                        str += unitDatas.tactics[i].name + ';';
                }
            }
            return str;
        }

        /// <summary>
        /// Only units with a category index above 0 are rejected. Because loyalty is clamped at
        /// MIN_UNITDATA_LOYALTY, the condition holds when loyalty sits exactly at that minimum.
        /// </summary>
        public void ForcedReject()
        {
            //傭兵でロイヤリティがマイナスだったら除名にしちゃいます。
            if (category > 0 && loyalty <= MIN_UNITDATA_LOYALTY)
                FunctionSet.Instance.employ.OnRejectUnitProc(this);
        }
    }
}
