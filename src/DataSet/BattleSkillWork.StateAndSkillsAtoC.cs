/*
 * Exposes a set of working values as properties over private backing fields, each marked
 * IgnoreDataMember so DataContract serialization leaves them out. Most are plain pass-throughs, a
 * few object and list properties create a default instance on first read, and two totals are
 * capped on write. The Calc lists are normalized to two entries and clamped to their group's
 * bounds on every read, and the clamped values are written back, so reading changes stored state.
 * CalcC002003 is computed from CalcC002 and CalcC003_2 when it is read, and that read is also what
 * refreshes FlgC002 and FlgC003.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CommonDefine;

namespace DataSet
{
	public partial class BattleSkillWork : DataSetBase
	{
		/// <summary>
		/// Created on first read when the backing field is null, so assigning null makes the next
		/// read return a new, empty AbilityBase rather than null. itemStatus, roundSkills and
		/// permanentStatus use the same pattern.
		/// </summary>
		[IgnoreDataMember] public AbilityBase status { get { return _status ?? (_status = new AbilityBase()); } set { _status = value; } }
		[IgnoreDataMember] public DOUBLE encMag { get { return _encMag; } set { _encMag = value; } }
		/// <summary>
		/// Lazily created like status but as its own instance, so changes to one never show in the
		/// other unless a caller assigns the same object to both.
		/// </summary>
		[IgnoreDataMember] public AbilityBase itemStatus { get { return _itemStatus ?? (_itemStatus = new AbilityBase()); } set { _itemStatus = value; } }
		[IgnoreDataMember] public int selectTarget { get { return _selectTarget; } set { _selectTarget = value; } }
		[IgnoreDataMember] public int targetBackUp { get { return _targetBackUp; } set { _targetBackUp = value; } }
		[IgnoreDataMember] public int changeTargetSkill { get { return _changeTargetSkill; } set { _changeTargetSkill = value; } }
		[IgnoreDataMember] public string useTactics { get { return _useTactics; } set { _useTactics = value; } }
		[IgnoreDataMember] public SkillConfig.SkillsControl roundSkills { get { return _roundSkills ?? (_roundSkills = new SkillConfig.SkillsControl()); } set { _roundSkills = value; } }

		[IgnoreDataMember] public int criticalExpect { get { return _criticalExpect; } set { _criticalExpect = value; } }
		[IgnoreDataMember] public int criticalDamageUP { get { return _criticalDamageUP; } set { _criticalDamageUP = value; } }
		[IgnoreDataMember] public int criticalMaxLimit { get { return _criticalMaxLimit; } set { _criticalMaxLimit = value; } }

		[IgnoreDataMember] public int initiative { get { return _initiative; } set { _initiative = value; } }

		/// <summary>
		/// HP below reads this value, and there is no separate HP store, so every HP change has to
		/// be written here.
		/// </summary>
		[IgnoreDataMember] public int backUpHP { get { return _backUpHP; } set { _backUpHP = value; } }

		/// <summary>
		/// Read-only alias of backUpHP with no setter, so the two can never disagree.
		/// </summary>
		[IgnoreDataMember] public int HP { get { return backUpHP; } }
		[IgnoreDataMember] public int attDEF { get { return _attDEF; } set { _attDEF = value; } }
		[IgnoreDataMember] public int defDEF { get { return _defDEF; } set { _defDEF = value; } }
		/// <summary>
		/// Unlike status, these list getters create nothing and return exactly what the backing
		/// field holds, so callers must handle whatever was or was not assigned.
		/// </summary>
		[IgnoreDataMember] public List<string> PanelAtt { get { return _panelAtt; } set { _panelAtt = value; } }
		[IgnoreDataMember] public List<string> PanelDef { get { return _panelDef; } set { _panelDef = value; } }
		[IgnoreDataMember] public List<string> PanelEnv { get { return _panelEnv; } set { _panelEnv = value; } }
		[IgnoreDataMember] public int Absorption { get { return _absorption; } set { _absorption = value; } }
		/// <summary>
		/// Assignments above 2147000000 are stored as 2147000000, which is just under int.MaxValue
		/// (2147483647). For example, setting 2147400000 stores 2147000000. Only the upper end is
		/// limited: values at or below the cap, negatives included, are stored unchanged. A sum
		/// that has already wrapped past int.MaxValue before it reaches the setter arrives here as
		/// a negative number and is stored as is.
		/// </summary>
		[IgnoreDataMember] public int BattleDamages { get { return _damages; } set { _damages = (value > 2147000000) ? 2147000000 : value; } }
		/// <summary>
		/// Same upper cap and pass-through of lower values as BattleDamages, applied to its own
		/// field.
		/// </summary>
		[IgnoreDataMember] public int LastRecoverys { get { return _healings; } set { _healings = (value > 2147000000) ? 2147000000 : value; } }
		/// <summary>
		/// Unlike the two totals above, this count has no cap on write.
		/// </summary>
		[IgnoreDataMember] public int DamageCount { get { return _dmgCount; } set { _dmgCount = value; } }
		[IgnoreDataMember] public DOUBLE Convergence { get { return _convergence; } set { _convergence = value; } }

		[IgnoreDataMember] public bool IsBlock { get { return _isBlock; } set { _isBlock = value; } }
		[IgnoreDataMember] public int Recoverys { get { return _recoverys; } set { _recoverys = value; } }
		[IgnoreDataMember] public bool Revive { get { return _revive; } set { _revive = value; } }
		[IgnoreDataMember] public bool IsLastPrayer { get { return _prayer; } set { _prayer = value; } }
		[IgnoreDataMember] public int Resuscitation { get { return _resuscitation; } set { _resuscitation = value; } }
		[IgnoreDataMember] public bool Death { get { return _death; } set { _death = value; } }
		[IgnoreDataMember] public bool ailment { get { return _ailment; } set { _ailment = value; } }
		[IgnoreDataMember] public bool cure { get { return _cure; } set { _cure = value; } }
		[IgnoreDataMember] public bool buff { get { return _buff; } set { _buff = value; } }
		[IgnoreDataMember] public bool debuff { get { return _debuff; } set { _debuff = value; } }
		[IgnoreDataMember] public bool friendly { get { return _friendly; } set { _friendly = value; } }
		/// <summary>
		/// These lists are returned and replaced as whole lists, and no length or content is
		/// enforced here.
		/// </summary>
		[IgnoreDataMember] public List<bool> CheckAttackSkill { get { return _CheckAttackSkill; } set { _CheckAttackSkill = value; } }
		[IgnoreDataMember] public int CheckAttackPatternMode { get { return _CheckAttackPatternMode; } set { _CheckAttackPatternMode = value; } }
		[IgnoreDataMember] public List<int> CheckDefenceSkill { get { return _CheckDefenceSkill; } set { _CheckDefenceSkill = value; } }

		[IgnoreDataMember] public List<AbilityBase> trickAbility { get { return _trickAbility; } set { _trickAbility = value; } }
		/// <summary>
		/// Created on first read through DataSetDef.SetInitialize with the arguments 6 and 0. Until
		/// then the field stays null, and an assigned list is kept as is.
		/// </summary>
		[IgnoreDataMember] public List<int> baseStatus { get { return _baseStatus ?? (_baseStatus = DataSetDef.SetInitialize<int>(6, 0)); } set { _baseStatus = value; } }
		/// <summary>
		/// Clamped into the MIN_ to MAX_BATTLESKILLWORK_ENABLETACTICSSKILL range each time it is
		/// read, and the clamped value is written back to the field. The setter stores anything, so
		/// an out-of-range value lasts only until the next read. Math.Max applies the lower bound
		/// first and Math.Min the upper bound second, so if the lower bound ever exceeded the upper
		/// one, the result would be the upper bound.
		/// </summary>
		[IgnoreDataMember] public int enableTacticsSkill { get { _enableTacticsSkill = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_ENABLETACTICSSKILL, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_ENABLETACTICSSKILL, _enableTacticsSkill)); return _enableTacticsSkill; } set { _enableTacticsSkill = value; } }
		[IgnoreDataMember] public AbilityData permanentStatus { get { return _permanentStatus ?? (_permanentStatus = new AbilityData()); } set { _permanentStatus = value; } }
		[IgnoreDataMember] public int shiftCount { get { return _shiftCount; } set { _shiftCount = value; } }

		/// <summary>
		/// Each of the three divTactics lists is created on first read through
		/// DataSetDef.SetInitialize with the BATTLESKILLWORK_DIVTACTICSSTATUS count and 0. Each
		/// getter creates its own list, so they share storage only if a caller assigns one list to
		/// more than one of them.
		/// </summary>
		[IgnoreDataMember] public List<int> divTacticsStatus { get { return _divTacticsStatus ?? (_divTacticsStatus = DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0)); } set { _divTacticsStatus = value; } }
		[IgnoreDataMember] public List<int> divTacticsStatusAdd { get { return _divTacticsStatusAdd ?? (_divTacticsStatusAdd = DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0)); } set { _divTacticsStatusAdd = value; } }
		[IgnoreDataMember] public List<int> divTacticsStatusSub { get { return _divTacticsStatusSub ?? (_divTacticsStatusSub = DataSetDef.SetInitialize<int>(DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0)); } set { _divTacticsStatusSub = value; } }
		[IgnoreDataMember] public string divTacticsD001 { get { return _divTacticsD001; } set { _divTacticsD001 = value; } }
		[IgnoreDataMember] public string divTacticsD002 { get { return _divTacticsD002; } set { _divTacticsD002 = value; } }
		[IgnoreDataMember] public string divTacticsD003 { get { return _divTacticsD003; } set { _divTacticsD003 = value; } }
		[IgnoreDataMember] public int divCure { get { return _divCure; } set { _divCure = value; } }
		[IgnoreDataMember] public int divTacticsForce { get { return _divTacticsForce; } set { _divTacticsForce = value; } }


		/// <summary>
		/// Each Calc getter passes its backing list through DataSetDef.SetList with 2 and stores
		/// the result back. It then clamps elements 0 and 1 into the group's bounds (MIN_ and
		/// MAX_BATTLESKILLWORK_A for the A lists) and writes them back into the list. Reading
		/// therefore mutates the list: with bounds lo..hi, a stored [hi+5, lo-1] reads back, and
		/// stays, as [hi, lo]. Elements after index 1 are not touched.
		/// </summary>
		[IgnoreDataMember] public List<int> CalcA001 { get { _CalcA001 = DataSetDef.SetList<int>(_CalcA001, 2);_CalcA001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcA001[0]));_CalcA001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcA001[1]));return _CalcA001; } set { _CalcA001 = value; } }
		[IgnoreDataMember] public List<int> CalcA002 { get { _CalcA002 = DataSetDef.SetList<int>(_CalcA002, 2);_CalcA002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcA002[0]));_CalcA002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcA002[1]));return _CalcA002; } set { _CalcA002 = value; } }
		[IgnoreDataMember] public List<int> CalcA003 { get { _CalcA003 = DataSetDef.SetList<int>(_CalcA003, 2);_CalcA003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcA003[0]));_CalcA003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcA003[1]));return _CalcA003; } set { _CalcA003 = value; } }
		[IgnoreDataMember] public List<int> CalcA004 { get { _CalcA004 = DataSetDef.SetList<int>(_CalcA004, 2);_CalcA004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcA004[0]));_CalcA004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcA004[1]));return _CalcA004; } set { _CalcA004 = value; } }
		[IgnoreDataMember] public List<int> CalcA005 { get { _CalcA005 = DataSetDef.SetList<int>(_CalcA005, 2);_CalcA005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcA005[0]));_CalcA005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcA005[1]));return _CalcA005; } set { _CalcA005 = value; } }
		[IgnoreDataMember] public List<int> CalcA006 { get { _CalcA006 = DataSetDef.SetList<int>(_CalcA006, 2);_CalcA006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcA006[0]));_CalcA006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcA006[1]));return _CalcA006; } set { _CalcA006 = value; } }
		[IgnoreDataMember] public List<int> CalcA007 { get { _CalcA007 = DataSetDef.SetList<int>(_CalcA007, 2);_CalcA007[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcA007[0]));_CalcA007[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_A, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_A, _CalcA007[1]));return _CalcA007; } set { _CalcA007 = value; } }

		/// <summary>
		/// The B lists use the same read-time normalization as CalcA001 but with the MIN_ and
		/// MAX_BATTLESKILLWORK_B bounds, so a value that is in range for an A list can still be
		/// clamped once it is placed in a B list.
		/// </summary>
		[IgnoreDataMember] public List<int> CalcB001 { get { _CalcB001 = DataSetDef.SetList<int>(_CalcB001, 2);_CalcB001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB001[0]));_CalcB001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB001[1]));return _CalcB001; } set { _CalcB001 = value; } }
		[IgnoreDataMember] public List<int> CalcB002 { get { _CalcB002 = DataSetDef.SetList<int>(_CalcB002, 2);_CalcB002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB002[0]));_CalcB002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB002[1]));return _CalcB002; } set { _CalcB002 = value; } }
		[IgnoreDataMember] public List<int> CalcB003 { get { _CalcB003 = DataSetDef.SetList<int>(_CalcB003, 2);_CalcB003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB003[0]));_CalcB003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB003[1]));return _CalcB003; } set { _CalcB003 = value; } }
		[IgnoreDataMember] public List<int> CalcB004 { get { _CalcB004 = DataSetDef.SetList<int>(_CalcB004, 2);_CalcB004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB004[0]));_CalcB004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB004[1]));return _CalcB004; } set { _CalcB004 = value; } }
		[IgnoreDataMember] public List<int> CalcB005 { get { _CalcB005 = DataSetDef.SetList<int>(_CalcB005, 2);_CalcB005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB005[0]));_CalcB005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB005[1]));return _CalcB005; } set { _CalcB005 = value; } }
		[IgnoreDataMember] public List<int> CalcB006 { get { _CalcB006 = DataSetDef.SetList<int>(_CalcB006, 2);_CalcB006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB006[0]));_CalcB006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB006[1]));return _CalcB006; } set { _CalcB006 = value; } }
		[IgnoreDataMember] public List<int> CalcB007 { get { _CalcB007 = DataSetDef.SetList<int>(_CalcB007, 2);_CalcB007[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB007[0]));_CalcB007[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB007[1]));return _CalcB007; } set { _CalcB007 = value; } }
		[IgnoreDataMember] public List<int> CalcB008 { get { _CalcB008 = DataSetDef.SetList<int>(_CalcB008, 2);_CalcB008[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB008[0]));_CalcB008[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB008[1]));return _CalcB008; } set { _CalcB008 = value; } }
		[IgnoreDataMember] public List<int> CalcB009 { get { _CalcB009 = DataSetDef.SetList<int>(_CalcB009, 2);_CalcB009[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB009[0]));_CalcB009[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB009[1]));return _CalcB009; } set { _CalcB009 = value; } }
		[IgnoreDataMember] public List<int> CalcB010 { get { _CalcB010 = DataSetDef.SetList<int>(_CalcB010, 2);_CalcB010[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB010[0]));_CalcB010[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB010[1]));return _CalcB010; } set { _CalcB010 = value; } }
		[IgnoreDataMember] public List<int> CalcB011 { get { _CalcB011 = DataSetDef.SetList<int>(_CalcB011, 2);_CalcB011[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB011[0]));_CalcB011[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB011[1]));return _CalcB011; } set { _CalcB011 = value; } }
		[IgnoreDataMember] public List<int> CalcB012 { get { _CalcB012 = DataSetDef.SetList<int>(_CalcB012, 2);_CalcB012[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB012[0]));_CalcB012[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB012[1]));return _CalcB012; } set { _CalcB012 = value; } }
		[IgnoreDataMember] public List<int> CalcB013 { get { _CalcB013 = DataSetDef.SetList<int>(_CalcB013, 2);_CalcB013[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB013[0]));_CalcB013[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB013[1]));return _CalcB013; } set { _CalcB013 = value; } }
		[IgnoreDataMember] public List<int> CalcB014 { get { _CalcB014 = DataSetDef.SetList<int>(_CalcB014, 2);_CalcB014[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB014[0]));_CalcB014[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_B, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_B, _CalcB014[1]));return _CalcB014; } set { _CalcB014 = value; } }

		/// <summary>
		/// The C lists, including the _2 variants, clamp to MIN_ and MAX_BATTLESKILLWORK_C on read
		/// in the same way.
		/// </summary>
		[IgnoreDataMember] public List<int> CalcC001 { get { _CalcC001 = DataSetDef.SetList<int>(_CalcC001, 2);_CalcC001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, _CalcC001[0]));_CalcC001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, _CalcC001[1]));return _CalcC001; } set { _CalcC001 = value; } }
		/// <summary>
		/// Separate list with its own backing field, and no getter here copies values between it
		/// and CalcC001.
		/// </summary>
		[IgnoreDataMember] public List<int> CalcC001_2 { get { _CalcC001_2 = DataSetDef.SetList<int>(_CalcC001_2, 2);_CalcC001_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, _CalcC001_2[0]));_CalcC001_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, _CalcC001_2[1]));return _CalcC001_2; } set { _CalcC001_2 = value; } }
		[IgnoreDataMember] public List<int> CalcC002 { get { _CalcC002 = DataSetDef.SetList<int>(_CalcC002, 2);_CalcC002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, _CalcC002[0]));_CalcC002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, _CalcC002[1]));return _CalcC002; } set { _CalcC002 = value; } }
		[IgnoreDataMember] public List<int> CalcC003 { get { _CalcC003 = DataSetDef.SetList<int>(_CalcC003, 2);_CalcC003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, _CalcC003[0]));_CalcC003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, _CalcC003[1]));return _CalcC003; } set { _CalcC003 = value; } }
		/// <summary>
		/// CalcC003_2, not CalcC003, feeds the sum in CalcC002003, while CalcC003 feeds FlgC003.
		/// </summary>
		[IgnoreDataMember] public List<int> CalcC003_2 { get { _CalcC003_2 = DataSetDef.SetList<int>(_CalcC003_2, 2);_CalcC003_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, _CalcC003_2[0]));_CalcC003_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, _CalcC003_2[1]));return _CalcC003_2; } set { _CalcC003_2 = value; } }
		/// <summary>
		/// Derived on read: element 0 becomes CalcC002[0] + CalcC003_2[0]. Both are read through
		/// their getters, so they are clamped and written back first; for example, 12 and 7 give 19
		/// when both lie within the C bounds. The sum itself is not clamped, so it can reach twice
		/// MAX_BATTLESKILLWORK_C. Element 1 is only length-normalized and never computed or
		/// clamped. The same read refreshes FlgC002 and FlgC003, and the private setter keeps
		/// outside code from assigning the list.
		/// </summary>
		[IgnoreDataMember] public List<int> CalcC002003 { get { _CalcC002003 = DataSetDef.SetList<int>(_CalcC002003, 2);_CalcC002003[0] = CalcC002[0] + CalcC003_2[0];_FlgC002 = (CalcC002[0] != 0);_FlgC003 = (CalcC003[0] != 0);return _CalcC002003; } private set { _CalcC002003 = value; } }
		/// <summary>
		/// Updated only as a side effect of reading CalcC002003, so read that property first.
		/// Otherwise this returns whatever the field held after the last such read.
		/// </summary>
		[IgnoreDataMember] public bool FlgC002 { get { return _FlgC002; } private set { _FlgC002 = value; } }
		/// <summary>
		/// True when CalcC003[0], after clamping, was nonzero at the last read of CalcC002003, even
		/// though that read's sum used CalcC003_2.
		/// </summary>
		[IgnoreDataMember] public bool FlgC003 { get { return _FlgC003; } private set { _FlgC003 = value; } }
		/// <summary>
		/// Normalized and clamped like the other C lists, and it takes no part in CalcC002003 or
		/// either flag.
		/// </summary>
		[IgnoreDataMember] public List<int> CalcC004 { get { _CalcC004 = DataSetDef.SetList<int>(_CalcC004, 2);_CalcC004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, _CalcC004[0]));_CalcC004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_C, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_C, _CalcC004[1]));return _CalcC004; } set { _CalcC004 = value; } }
    }
}
