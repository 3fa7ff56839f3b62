/*
 * Models one division: a fixed-size lineup (divs) of indices into the player or enemy unit list,
 * plus the leader slot, assist slot, tactics record and a per-battle work object. Most properties
 * clamp their backing field on every read and write the clamped value back, so out-of-range data
 * is repaired as a side effect of being read. Slot lookups go through `unit`, which resolves divs
 * against unitD.player or unitD.enemy depending on dominion, and CheckUnit/CheckAlive/CheckDeath
 * gate nearly every per-slot step. Battle code chains SetSelectTarget → CheckTargetDivUnit →
 * GetTargetInDivision/TargetCheckSkill for targeting, SubHP for damage against a per-side barrier,
 * and SetTacticsData/ClearTacticsData to attach and remove tactic skills on units.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using CoreSystem;
using SkillConfig;
using UnityEngine;
using Math = System.Math;

namespace DataSet
{
	/// <summary>
	/// Only [DataMember] fields are serialized; DataContractSerializer does not run the
	/// constructor, so the lazy getters below (tactics, work, divs, image1, id) are what repair
	/// null or short fields after loading.
	/// </summary>
	[DataContract]
	public class DivisionData : DataSetBase
	{
		#region データメンバ定義

		/// <summary>
		/// Position of this division inside enemyDivisionsDS; enemyDivision uses it directly as a
		/// list index.
		/// </summary>
		[DataMember] private int _index;
		[DataMember] private string _id;
		[DataMember] private string _unique;
		[DataMember] private int _leader;
		[DataMember] private int _position;
		[DataMember] private int _reinforcements;
		[DataMember] private int _target;
		[DataMember] private int _dominion;
		/// <summary>
		/// One entry per lineup slot holding an index into the player or enemy unit list, or
		/// NONINDEX for an empty slot; `unit` resolves these.
		/// </summary>
		[DataMember] private List<int> _divs;
		[DataMember] private int _force;
		[DataMember] private int _progress;
		[DataMember] private int _strategy;
		/// <summary>
		/// _target packs two things: SetSelectTargetComand stores division and slot bytes above the
		/// low 8 bits, and GetTargetInDivision casts the whole value to ENUM_DIVISIONDATA_TARGET.
		/// </summary>
		[DataMember] private int _state;
		[DataMember] private bool _stage;
		[DataMember] private bool _enable;
		[DataMember] private List<string> _image1;
		/// <summary>
		/// Element 0 is the only entry the code reads or writes as the assist slot.
		/// </summary>
		[DataMember] private List<int> _assistUnitPosition;
		[DataMember] private TacticalData _tactics;
		/// <summary>
		/// Not serialized, so it starts null after loading and is recreated by the work getter, by
		/// Init(sw &lt;= 1) and by Set.
		/// </summary>
		[IgnoreDataMember] private BattleSkillWork _work; // 戦闘の時だけ使用する軽いクラス

		#endregion


		#region プロパティ


		// ※敵師団を取得する
		[IgnoreDataMember] public DivisionDataSet enemyDivision
		{
			// Player divisions always get null; an enemy division gets the entry at its own index,
			// or null when the list is missing or too short.
			get { return (!ENEMY || null == enemyDivisionsDS || enemyDivisionsDS.Count <= index) ? null : enemyDivisionsDS[index]; }
		}

		// ※インデックス番号
		[IgnoreDataMember] public int index
		{
			// Same pattern as most int properties here: the getter clamps into [NONINDEX,
			// MAXINDEX] and stores the result, while the setter stores the raw value until the
			// next read clamps it.
			get { return _index = Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, _index)); }
			set { _index = value; }
		}

		// ※ＩＤ名
		[IgnoreDataMember] public string id
		{
			// A null id is replaced by DataSetDef.NULL and kept, so later reads no longer see
			// null.
			get { return _id ?? (_id = DataSetDef.NULL); }
			set { _id = value; }
		}

		// ※師団名
		[IgnoreDataMember] public string unique
		{
			// Each read runs the stored name through DataSetDef.CheckStr and saves what it
			// returns.
			get { return _unique = (_unique == null) ? DataSetDef.NULL : DataSetDef.CheckStr(_unique); }
			set { _unique = value; }
		}

		// ※リーダー
		[IgnoreDataMember] public int leader
		{
			get { return _leader = Math.Min(DataSetDef.MAX_DIVISIONDATA_LEADER, Math.Max(DataSetDef.NON_DIVISIONDATA_LEADER, _leader)); }
			set { _leader = value; }
		}

		// ※ステージのテキストに表示する位置
		[IgnoreDataMember] public int position
		{
			get { return _position; }
			set { _position = value; }
		}

		// ※位置に存在するかどうか、存在しなければ出撃できない
		[IgnoreDataMember] public bool IsPosition { get { return !(_position == DataSetDef.NONINDEX); } }

		/// <summary>
		/// True only for a division that has a position but whose enable flag is still false.
		/// </summary>
		[IgnoreDataMember] public bool IsPositionEnable { get { return !(_position == DataSetDef.NONINDEX) && !_enable; } }

		/// <summary>
		/// Tests the raw field, so it does not go through the leader getter's clamp.
		/// </summary>
		[IgnoreDataMember] public bool IsLeader { get { return !(_leader == DataSetDef.NONINDEX); } }

		// ※増援カウンター
		[IgnoreDataMember] public int reinforcements
		{
			get
			{
				// Clamp to the reinforcement range and store back, as with index.
				return _reinforcements =
					Math.Min(DataSetDef.MAX_DIVISIONDATA_REINFORCEMENTS, Math.Max(DataSetDef.MIN_DIVISIONDATA_REINFORCEMENTS, _reinforcements));
			}
			set { _reinforcements = value; }
		}

		// ※攻撃目標（狙う場所）
		[IgnoreDataMember] public int target
		{
			get { return _target = Math.Min(DataSetDef.MAX_DIVISIONDATA_TARGET, Math.Max(DataSetDef.MIN_DIVISIONDATA_TARGET, _target)); }
			set { _target = value; }
		}

		// ※陣営（プレイヤーかNPCユニットかの分かれ目）
		[IgnoreDataMember] public int dominion
		{
			get { return _dominion = Math.Min(DataSetDef.MAX_DOMINION, Math.Max(DataSetDef.MIN_DOMINION, _dominion)); }
			set { _dominion = value; }
		}

		// ※このラインナップのユニットデータ
		[IgnoreDataMember] public List<UnitData> unit
		{
			get
			{
				// A new list is built on every access, one entry per slot, null where the slot is
				// empty or points past the side's list; the entries are the shared UnitData
				// objects, so changes made through unit[i] land in unitD.
				List<UnitData> retudat = new List<UnitData>();

				List<UnitData> tudat = (ENEMY) ? unitD.enemy : unitD.player;
				for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
				{
					UnitData udat = (divs[i] > DataSetDef.NONINDEX && divs[i] < tudat.Count) ? tudat[divs[i]] : null;
					retudat.Add(udat);
				}
				return retudat;
			}
		}

		// ※ラインナップ（６人までしか設定できない）
		[IgnoreDataMember] public List<int> divs
		{
			get
			{
				// Passes the stored list through DataSetDef.SetList with the slot count and
				// NONINDEX on every read and keeps the result, so callers can index divs[i] for
				// every slot even after loading a short list.
				_divs = DataSetDef.SetList(_divs, DataSetDef.DIVISIONDATASET_DIVS, DataSetDef.NONINDEX);
				return _divs;
			}
			set { _divs = value; }
		}

		// ※兵力（この数が0になると撤退が完了する）
		[IgnoreDataMember] public int force
		{
			get { return _force = Math.Min(DataSetDef.MAX_DIVISIONDATA_FORCE, Math.Max(DataSetDef.MIN_DIVISIONDATA_FORCE, _force)); }
			set { _force = value; }
		}

		// ※ゲージ値
		[IgnoreDataMember] public int progress
		{
			get { return _progress = Math.Min(DataSetDef.MAX_DIVISIONDATA_PROGRESS, Math.Max(DataSetDef.MIN_DIVISIONDATA_PROGRESS, _progress)); }
			set { _progress = value; }
		}

		// ※リーダー方針
		[IgnoreDataMember] public int policy
		{
			// NONINDEX when no leader resolves; otherwise the leader's own policy, which
			// GetLeaderPolicyBonus switches on.
			get { return (LEADER == null) ? DataSetDef.NONINDEX : LEADER.unitDatas.policy; }
		}

		// ※リーダー志向
		[IgnoreDataMember] public int alignment
		{
			get { return (LEADER == null) ? DataSetDef.NONINDEX : LEADER.unitDatas.alignment; }
		}

		// ※戦略
		[IgnoreDataMember] public int strategy
		{
			get { return _strategy = Math.Min(DataSetDef.MAX_DIVISIONDATA_STRATEGY, Math.Max(DataSetDef.MIN_DIVISIONDATA_STRATEGY, _strategy)); }
			set { _strategy = value; }
		}

		// ※状態
		[IgnoreDataMember] public int state
		{
			get { return _state = Math.Min(DataSetDef.MAX_DIVISIONDATA_STATE, Math.Max(DataSetDef.MIN_DIVISIONDATA_STATE, _state)); }
			set { _state = value; }
		}

		// ※ステージ処理中かどうか
		[IgnoreDataMember] public bool stage
		{
			get { return _stage; }
			set { _stage = value; }
		}

		// ※存在するかどうか
		[IgnoreDataMember] public bool enable
		{
			get { return _enable; }
			set { _enable = value; }
		}

		// ※顔グラフィック名（入らなければ空白で埋める）
		[IgnoreDataMember] public List<string> image1
		{
			get
			{
				// Normalised the same way as divs, with DataSetDef.NULL as the fill value.
				_image1 = DataSetDef.SetList(_image1, DataSetDef.DIVISIONDATASET_IMAGE1, DataSetDef.NULL);
				return _image1;
			}
			set { _image1 = value; }
		}

		// ※アシスト発動ユニットの配置位置
		[IgnoreDataMember] public List<int> assistUnitPosition
		{
			get
			{
				// For an enemy division with an enemyDivision entry, the stored list is replaced
				// on every read by a one-element list, so any write to assistUnitPosition[0] lasts
				// only until the next read. With useAssist 1 the slot is enemyDivision.leader +
				// work.shiftCount, wrapped once by the slot count: leader 4, shift 3, six slots
				// gives 7 - 6 = 1; otherwise NONINDEX.
				_assistUnitPosition = DataSetDef.SetList(_assistUnitPosition, DataSetDef.DIVISIONDATA_ASSISTUNIT, DataSetDef.NONINDEX);
				_assistUnitPosition = (enemyDivision == null) ? _assistUnitPosition :
					new List<int>()
				{
					(enemyDivision.useAssist == 1)
						? ((enemyDivision.leader + work.shiftCount < DataSetDef.DIVISIONDATASET_DIVS) ? enemyDivision.leader + work.shiftCount : enemyDivision.leader + work.shiftCount - DataSetDef.DIVISIONDATASET_DIVS)
						: DataSetDef.NONINDEX
				};
				return _assistUnitPosition;
			}
			set { _assistUnitPosition = value; }
		}

		// アシストスキル
		[IgnoreDataMember] public List<SkillData> assist
		{
			get
			{
				// Gathers the assist skills of the unit at each assist slot that passes CheckUnit,
				// looking the unit up again in the side list by its index field.
				var list = new List<SkillData>();
				for (int i = 0; i < assistUnitPosition.Count; i++)
				{
					if (CheckUnit(assistUnitPosition[i]))
						list.AddRange((ENEMY ? unitD.enemy[unit[assistUnitPosition[i]].index].assist : unitD.player[unit[assistUnitPosition[i]].index].assist));
				}
				return list;
			}
		}

		// ※戦術データ
		[IgnoreDataMember] public TacticalData tactics
		{
			get { return _tactics ?? (_tactics = new TacticalData()); }
			set { _tactics = value; }
		}

		// ※戦闘中計算用データ
		[IgnoreDataMember]
		public BattleSkillWork work
		{
			get { return _work ?? (_work = new BattleSkillWork()); }
			set { _work = value; }
		}

		// ※師団の地形適正、リーダー
		[IgnoreDataMember]
		public int land
		{
			get
			{
				// Defaults to 0 when no leader is set or the leader slot does not resolve.
				int retVal = 0;
				if (leader != DataSetDef.NONINDEX && LEADER != null)
					retVal = LEADER.GetLandType();
				return retVal;
			}
		}

		// ※リーダー
		[IgnoreDataMember] public UnitData LEADER { get { return CheckUnit(leader) ? unit[leader] : null; } }

		// ※リーダー生存
		[IgnoreDataMember] public bool ALIVELEADER { get { return CheckAlive(leader); } }

		// ※師団全滅
		[IgnoreDataMember]
		public bool DEATHALL
		{
			get
			{
				// An empty division is not reported as wiped out: with 0 units the result is
				// false; with 3 units it is true only when all 3 count as dead.
				int count = CheckUnit();
				return (count <= 0) ? false : CheckDeath() == count;
			}
		}

		// ※リーダー死亡
		[IgnoreDataMember] public bool DEATHLEADER { get { return CheckDeath(leader); } }

		// ※作戦可能
		[IgnoreDataMember] public bool ENABLE { get { return CheckUnit() > 0 && !DEATHALL; } }

		// ※プレイヤー側
		[IgnoreDataMember] public bool PLAYER { get { return dominion == 0; } }

		// ※エネミー側
		[IgnoreDataMember] public bool ENEMY { get { return 0 < dominion; } }

		// ※陣営
		[IgnoreDataMember]
		public int DOMINIONS
		{
			// Collapses dominion to 0 for the player and 1 for everything else; RemoveUnit passes
			// this to SetBaseSkill.
			get { return PLAYER ? 0 : 1; }
		}

		// ※プレイヤー、エネミーのユニットデータ取得
		[IgnoreDataMember] public List<UnitData> UNITDATA { get { return !PLAYER ? unitD.enemy : unitD.player; } }

		// ※師団ユニット（生存中）の挑発行為合計
		[IgnoreDataMember]
		public List<int> TOTALP010
		{
			get
			{
				// Resets the two work.CalcP010 totals to 0, then adds each living unit's CalcP010
				// element by element; the returned list is the work list itself, so the next read
				// resets it.
				DataSetDef.SetList2Val(work.CalcP010, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0, 0);
				List<UnitData> aliveList = GetAliveUnitData();
				for (int i = 0; i < aliveList.Count; i++)
				{
					work.CalcP010 = DataSetDef.SetList2List(work.CalcP010, aliveList[i].work.CalcP010, DataSetDef.ENUM_SETPOWVAL.加算);
				}
				CDebug.Logx(CDEnum.DATASET, "　師団ユニット（生存中）の挑発行為合計:" + unique + " : work.CalcP010[0] = " + work.CalcP010[0] + " / work.CalcP010[1] = " + work.CalcP010[1]);
				return work.CalcP010;
			}
		}

		// ※師団初期武力
		[IgnoreDataMember]
		public int POW
		{
			// The plain totals use GetUnitData, which includes dead units; the ALIVE variants use
			// GetAliveUnitData.
			get { return GetUnitData().Sum(a => a.POW); }
		}

		// ※生存師団初期武力
		[IgnoreDataMember]
		public int POWALIVE
		{
			get { return GetAliveUnitData().Sum(a => a.POW); }
		}

		// ※師団初期守備
		[IgnoreDataMember]
		public int DEF
		{
			get { return GetUnitData().Sum(a => a.DEF); }
		}

		// ※生存師団初期守備
		[IgnoreDataMember]
		public int DEFALIVE
		{
			get { return GetAliveUnitData().Sum(a => a.DEF); }
		}

		// ※師団初期速度
		[IgnoreDataMember]
		public int SPD
		{
			get { return GetUnitData().Sum(a => a.SPD); }
		}

		// ※生存師団初期速度
		[IgnoreDataMember]
		public int SPDALIVE
		{
			get { return GetAliveUnitData().Sum(a => a.SPD); }
		}

		// ※師団初期知略
		[IgnoreDataMember]
		public int WIS
		{
			get { return GetUnitData().Sum(a => a.WIS); }
		}

		// ※生存師団初期知略
		[IgnoreDataMember]
		public int WISALIVE
		{
			// Unlike WIS, this sums each living unit's work.permanentStatus.wis rather than its
			// WIS property.
			get { return GetAliveUnitData().Sum(a => a.work.permanentStatus.wis); }
		}

		// ※師団ＨＰ
		[IgnoreDataMember]
		public int HP
		{
			get { return GetUnitData().Sum(a => a.HP); }
		}

		// ※生存師団ＨＰ
		[IgnoreDataMember]
		public int HPALIVE
		{
			get { return GetAliveUnitData().Sum(a => a.HP); }
		}

		// ※師団最大ＨＰ
		[IgnoreDataMember]
		public int MAXHP
		{
			get { return GetUnitData().Sum(a => a.MAXHP); }
		}

		// ※生存師団最大ＨＰ
		[IgnoreDataMember]
		public int MAXHPALIVE
		{
			get { return GetAliveUnitData().Sum(a => a.MAXHP); }
		}

		// ※師団最大ＨＰ　戦闘用
		[IgnoreDataMember]
		public int MAXHPBATTLE
		{
			get { return GetUnitData().Sum(a => a.MAXHPBATTLE); }
		}

		// ※生存師団最大ＨＰ　戦闘用
		[IgnoreDataMember]
		public int MAXHPALIVEBATTLE
		{
			get { return GetAliveUnitData().Sum(a => a.MAXHPBATTLE); }
		}

		// ※師団のステータス確認
		[IgnoreDataMember]
		public List<int> STATUS
		{
			get
			{
				// Six running totals in fixed order: POW, DEF, SPD, WIS, HP, MAXHPBATTLE; the list
				// length comes from DIVISIONDATA_STATUS.
				List<int> sList = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATA_STATUS, 0);
				List<UnitData> udlst = GetUnitData();
				for (int i = 0; i < udlst.Count; i++)
				{
					sList[0] += udlst[i].POW;
					sList[1] += udlst[i].DEF;
					sList[2] += udlst[i].SPD;
					sList[3] += udlst[i].WIS;
					sList[4] += udlst[i].HP;
					sList[5] += udlst[i].MAXHPBATTLE;
				}
				return sList;
			}
		}

		// ※生存師団のステータス確認
		[IgnoreDataMember]
		public List<int> STATUSALIVE
		{
			get
			{
				List<int> sList = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATA_STATUS, 0);
				List<UnitData> audlst = GetAliveUnitData();
				for (int i = 0; i < audlst.Count; i++)
				{
					UnitData udat = audlst[i];
					sList[0] += udat.POW;
					sList[1] += udat.DEF;
					sList[2] += udat.SPD;
					sList[3] += udat.WIS;
					sList[4] += udat.HP;
					sList[5] += udat.MAXHPBATTLE;
				}
				return sList;
			}
		}

		// ※アシストユニットデータ取得
		[IgnoreDataMember]
		public UnitData ASSISTUNIT
		{
			// Null for an out-of-range assist slot; an in-range but empty slot also yields null
			// because unit holds null there.
			get
			{
				// アシスト発動想定位置がおかしいか？
				if (assistUnitPosition[0] <= DataSetDef.NONINDEX || assistUnitPosition[0] >= DataSetDef.DIVISIONDATASET_DIVS)
					return null;

				return unit[assistUnitPosition[0]];
			}
		}

		// ※アシストユニットの生存確認
		[IgnoreDataMember]
		public bool ALIVEASSISTUNIT
		{
			get
			{
				UnitData ud = ASSISTUNIT;
				return (ud != null && !ud.DEATH);
			}
		}

		// ※レベル合計
		[IgnoreDataMember]
		public int LEVELTOTAL
		{
			get
			{
				int level = 0;
				for (int i = 0; i < divs.Count; i++)
				{
					if (CheckUnit(i))
					{
						level += unit[i].LEVEL;
					}
				}
				return level;
			}
		}

		// ※レベル平均
		[IgnoreDataMember]
		public int LEVELAVERAGE
		{
			// Integer average over occupied slots only: levels 10, 11 and 12 give 33 / 3 = 11; 0
			// when no unit exists.
			get { int count = CheckUnit(); return (count > 0) ? LEVELTOTAL / count : 0; }
		}

		// ※レベル平均：バリア
		[IgnoreDataMember]
		public int LEVELAVERAGEBARRIER
		{
			// Divides by the full slot count, empty slots included: the same 33 over six slots
			// gives 5.
			get { return LEVELTOTAL / divs.Count; }
		}

		// ※賞金調査
		[IgnoreDataMember]
		public int WININGS
		{
			// Uses the most expensive unit, multiplying before dividing: MAXHP 400 and cost 30
			// give 400 * 30 / 20 = 600; 0 when no unit has a positive cost.
			get { int i = MAXCOSTINDEX; return (i == DataSetDef.NONINDEX) ? 0 : unit[i].MAXHP * unit[i].cost / 20; }
		}

		// ※師団ユニットの最大コスト
		[IgnoreDataMember]
		public int MAXCOST
		{
			// Enumerable.Max needs at least one unit to return a value.
			get { return GetUnitData().Max(a => a.cost); }
		}

		// ※生存師団ユニットの最大コスト
		[IgnoreDataMember]
		public int MAXCOSTALIVE
		{
			get
			{
				// Returns a slot index, not a cost, and matches MAXCOSTALIVEINDEX. The strict
				// comparison keeps the first slot on ties and never picks a unit whose cost is 0
				// or less, so costs [0, 30, 30] give slot 1.
				int retIdx = DataSetDef.NONINDEX;
				int cost = 0;
				for (int i = 0; i < unit.Count; ++i)
				{
					if (CheckAlive(i) && unit[i].cost > cost)
					{
						retIdx = i;
						cost = unit[i].cost;
					}
				}
				return retIdx;
			}
		}

		// ※師団ユニットの最大コスト
		[IgnoreDataMember]
		public int MAXCOSTINDEX
		{
			get
			{
				// Same search over every existing unit, dead ones included; WININGS and
				// GetTargetCost(true) use it.
				int retIdx = DataSetDef.NONINDEX;
				int cost = 0;
				for (int i = 0; i < unit.Count; ++i)
				{
					if (CheckUnit(i) && unit[i].cost > cost)
					{
						retIdx = i;
						cost = unit[i].cost;
					}
				}
				return retIdx;
			}
		}

		// ※生存師団ユニットの最大コスト
		[IgnoreDataMember]
		public int MAXCOSTALIVEINDEX
		{
			get
			{
				int retIdx = DataSetDef.NONINDEX;
				int cost = 0;
				for (int i = 0; i < unit.Count; ++i)
				{
					if (CheckAlive(i) && unit[i].cost > cost)
					{
						retIdx = i;
						cost = unit[i].cost;
					}
				}
				return retIdx;
			}
		}

		#endregion


		#region コンストラクタ

		/// <summary>
		/// All fields start at their empty values through Init(0).
		/// </summary>
		public DivisionData()
		{
			Init();
		}

		#endregion

		#region 初期化

		public void Init()
		{
			Init(0);
		}

		// 師団配置をクリアする
		public void Init(int sw)
		{
			// sw 0 or 1 clears the lineup, leader, assist, counters and battle work; sw 0
			// additionally clears identity (index, id, name, dominion, enable). RemoveUnit and
			// Reset use Init(1) to empty a division while keeping its identity; sw above 1 changes
			// nothing.
			if (sw <= 1)
			{
				_leader = DataSetDef.NONINDEX;
				_position = DataSetDef.NONINDEX;
				_reinforcements = DataSetDef.MIN_DIVISIONDATA_REINFORCEMENTS;
				_target = DataSetDef.MIN_DIVISIONDATA_TARGET;
				_divs = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS, DataSetDef.NONINDEX);
				_force = DataSetDef.MIN_DIVISIONDATA_FORCE;
				_progress = DataSetDef.MIN_DIVISIONDATA_PROGRESS;
				_strategy = DataSetDef.MIN_DIVISIONDATA_STRATEGY;
				_state = DataSetDef.MIN_DIVISIONDATA_STATE;
				_stage = false;
				_image1 = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_IMAGE1, DataSetDef.NULL);
				_assistUnitPosition = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATA_ASSISTUNIT, DataSetDef.NONINDEX);
				_tactics = null;
				_work = new BattleSkillWork();
			}
			if (sw == 0)
			{
				_index = DataSetDef.NONINDEX;
				_id = DataSetDef.NULL;
				_unique = DataSetDef.NULL;
				_dominion = DataSetDef.MIN_DOMINION;
				_enable = false;
			}
		}

		public DivisionData(DivisionData dat)
		{
			Set(dat);
		}

		/// <summary>
		/// Values are read through the source's getters, so the copy receives clamped and
		/// normalised values. The lists are duplicated with ListCopy, but tactics is the same
		/// TacticalData object as the source's, and work is always a new object.
		/// </summary>
		public void Set(DivisionData dat)
		{
			_index = dat.index;
			_id = dat.id;
			_unique = dat.unique;
			_leader = dat.leader;
			_position = dat.position;
			_reinforcements = dat.reinforcements;
			_target = dat.target;
			_dominion = dat.dominion;
			_divs = DataSetDef.ListCopy(dat.divs);
			_force = dat.force;
			_progress = dat.progress;
			_strategy = dat.strategy;
			_state = dat.state;
			_stage = dat.stage;
			_enable = dat.enable;
			_image1 = DataSetDef.ListCopy(dat.image1);
			_assistUnitPosition = DataSetDef.ListCopy(dat.assistUnitPosition);
			_tactics = dat.tactics;
			_work = new BattleSkillWork();
		}

		#endregion

		#region 情報取得

		// ※ユニットが何体いるのか取得を行う
		public int CheckUnit()
		{
			// Counts the slots that pass CheckUnit(idx).
			int retVal = 0;
			for (int i = 0; i < divs.Count; i++)
			{
				if (CheckUnit(i))
					retVal++;
			}
			return retVal;
		}

		// ※ユニットが存在するかどうか
		public bool CheckUnit(int idx)
		{
			// A slot counts only when it is in range, resolves to a non-null unit, and that unit's
			// own index is set and inside the current side's list.
			if (idx <= DataSetDef.NONINDEX || idx >= unit.Count || unit[idx] == null || unit[idx].index == DataSetDef.NONINDEX || unit[idx].index >= UNITDATA.Count)
				return false;
			return true;
		}

		// ※ユニットが生存しているか確認
		public int CheckAlive()
		{
			int retVal = 0;
			for (int i = 0; i < divs.Count; i++)
			{
				if (CheckAlive(i))
					retVal++;
			}
			return retVal;
		}

		// ※ユニットが生存しているか
		public bool CheckAlive(int idx)
		{
			// A slot that fails CheckUnit is neither alive nor dead, so CheckAlive() +
			// CheckDeath() equals CheckUnit().
			if (!CheckUnit(idx) || unit[idx].DEATH)
				return false;
			return true;
		}

		// ※ユニットが死亡しているか確認
		public int CheckDeath()
		{
			int retVal = 0;
			for (int i = 0; i < divs.Count; i++)
			{
				retVal = CheckDeath(i) ? retVal + 1 : retVal;
			}
			return retVal;
		}

		// ※ユニットが死亡しているか
		public bool CheckDeath(int idx)
		{
			if (!CheckUnit(idx) || !unit[idx].DEATH)
				return false;
			return true;
		}

		// ※ユニットデータ返却
		public List<UnitData> GetAliveUnitData()
		{
			List<UnitData> udlst = new List<UnitData>();
			for (int i = 0; i < divs.Count; i++)
			{
				if (CheckAlive(i))
					udlst.Add(unit[i]);
			}
			return udlst;
		}

		// ※ユニットデータ返却
		public List<UnitData> GetUnitData()
		{
			List<UnitData> udlst = new List<UnitData>();
			for (int i = 0; i < divs.Count; i++)
			{
				if (CheckUnit(i))
					udlst.Add(unit[i]);
			}
			return udlst;
		}


		// 継続ダメージ：加護発動チェック
		public bool CheckLastPrayer()
		{
			// True when at least one non-null slot has work.LastRecoverys above 0.
			var isLastPrayerFlg = false;
			var lastPrayerRecoverysCount = 0;
			for (int i = 0; i < unit.Count; i++)
			{
				if (unit[i].IsNull())
					continue;

				if (unit[i].work.LastRecoverys > 0)
				{
					lastPrayerRecoverysCount++;
				}
			}
			if (lastPrayerRecoverysCount > 0)
				isLastPrayerFlg = true;
			return isLastPrayerFlg;
		}


		// ※ユニットが配置されているか取得
		public int GetUnitLocation(UnitData ud)
		{
			// Finds the first slot whose divs entry equals the unit's index field; NONINDEX when
			// the unit is not in the lineup.
			return GetUnitLocation(ud.index);
		}

		// ※ユニットが配置されているか取得
		public int GetUnitLocation(int unitIndex)
		{
			for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
			{
				if (divs[i] == unitIndex)
				{
					return i;
				}
			}
			return DataSetDef.NONINDEX;
		}

		// ※ユニットが配置されているdivsインデックスを取得
		public int GetDivsIndex(int unitIndex)
		{
			// Same search as GetUnitLocation, bounded by divs.Count instead of the slot constant.
			int retIndex = DataSetDef.NONINDEX;
			for (int i = 0; i < divs.Count; i++)
			{
				if (divs[i] == unitIndex)
				{
					retIndex = i;
					break;
				}
			}
			return retIndex;
		}

		// ※師団が存在しているかどうか
		public bool CheckDivision()
		{
			return (leader != DataSetDef.NONINDEX);
		}

		// ※陣営を数値で取得する
		public int GetDominion()
		{
			// An enemy division reads the dominion of its enemyDivision entry; a player division
			// always gives 0.
			return (!PLAYER) ? enemyDivision.dominion : 0;
		}

		#endregion


		#region HP変動部分

		// ※全快にする（戦闘用ＨＰ）
		public void FullBTL(int idx)
		{
			// The battle maximum is set before Full so the refill is applied after that maximum is
			// in place; Full below clears it first instead.
			if (CheckUnit(idx))
			{
				unit[idx].hp.SetBattleMax();
				unit[idx].hp.Full();
			}
		}

		public void FullAllBTL()
		{
			for (int i = 0; i < divs.Count; i++)
			{
				FullBTL(i);
			}
		}

		// ※全快にする（最大ＨＰ）
		public void Full(int idx)
		{
			if (CheckUnit(idx))
			{
				unit[idx].hp.ClearBattleMax();
				unit[idx].hp.Full();
			}
		}

		public void FullAll()
		{
			for (int i = 0; i < divs.Count; i++)
			{
				Full(i);
			}
		}

		// ※全滅地のユニットを１にセットする（死亡させない）
		public void HP1All()
		{
			// Lifts every unit at 0 HP or below to 1 HP through SetNow1, living units untouched.
			var list = GetUnitData();
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].HP <= 0)
				{
					list[i].hp.SetNow1();
				}
			}
		}

		// ※全滅地のユニットを０にセットする（死亡させる）
		public void HP0All()
		{
			// Drops every unit that still has HP above 0 to 0 through SetNow0.
			var list = GetUnitData();
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].HP > 0)
				{
					list[i].hp.SetNow0();
				}
			}
		}

		// ※兵力をクリアする
		public void ClearForce()
		{
			force = DataSetDef.MIN_DIVISIONDATA_FORCE;
		}

		// ※兵力リスタート
		public void RestartForce()
		{
			// Scales the restart constant by the sum of both difficulty values, e.g. difficulty 1
			// and difficulty2 2 give RESTART_FORCE * 3; the force getter clamps it on the next
			// read.
			force = DataSetDef.RESTART_FORCE * (gameD.difficulty  + gameD.difficulty2);
		}

		// ※兵力ターン戻し
		public void TurnRecoveryForce()
		{
			CDebug.Logx(CDEnum.DATASET, "TurnRecoveryForce()  start force = " + force);
			// `+=` reads the clamped force, adds the recovery and stores the raw sum, which the
			// getter clamps again later.
			force += DataSetDef.FORCE_TURN_RECOVERY;
			CDebug.Logx(CDEnum.DATASET, "TurnRecoveryForce()  end force = " + force);
		}

		// ※ＨＰを減算させる　戻り値はバリア吸収値
		public int SubHP(int idx, int damage, List<DivisionData> ddlst)
		{
			// Positive damage first drains this side's shared barrier in divisionF[side]. Barrier
			// 30 and damage 100 return 30, take 70 HP and leave the barrier at 0; barrier 50 and
			// damage 20 return 20, leave 30 and skip HP. Zero or negative damage is healing: now
			// -= damage raises HP, only for units with a battle maximum.
			var retVal = 0;
			var side = dominion == 0 ? 0 : 1;

			if (damage > 0)
			{
				CDebug.Logx(CDEnum.DATASET, "ダメージ.SubHP(" + idx + ", " + damage + ")");
				if (divisionF[side].barrier < damage)
				{
					retVal = divisionF[side].barrier;
					unit[idx].hp.now -= damage - divisionF[side].barrier;
					divisionF[side].barrier = 0;
					// A unit killed here has its death-linked skills removed at once, and every
					// division in ddlst drops assist skills that can no longer fire.
					if (unit[idx].DEATH)
					{
						RemoveDeathUnitSkill(unit[idx].index, -1);
						DelNoAssistActive(ddlst);
					}
				}
				else
				{
					retVal = damage;
					divisionF[side].barrier -= damage;
				}
			}
			else if (unit[idx].MAXHPBATTLE > 0)
			{
				CDebug.Logx(CDEnum.DATASET, "回復.SubHP(" + idx + ", " + damage + ")");
				unit[idx].hp.now -= damage;
			}
			return retVal;
		}

		/// <summary>
		/// Same barrier rules as SubHP, but the HP loss goes through hp.Sub1, no death handling
		/// runs, and a damage of exactly 0 does nothing.
		/// </summary>
		public int Sub1HP(int idx, int damage)
		{
			int retVal = 0;
			int side = dominion == 0 ? 0 : 1;
			if (damage > 0)
			{
				CDebug.Logx(CDEnum.DATASET, $"番号[{idx}] {unit[idx].unique} / ダメージ値：{damage}");
				if (divisionF[side].barrier < damage)
				{
					retVal = divisionF[side].barrier;
					unit[idx].hp.Sub1(damage - divisionF[side].barrier);
					divisionF[side].barrier = 0;
				}
				else
				{
					retVal = damage;
					divisionF[side].barrier -= damage;
				}
			}
			else if (damage < 0)
				if (unit[idx].MAXHPBATTLE > 0)
				{
					CDebug.Logx(CDEnum.DATASET, "回復.SubHP(" + idx + ", " + damage + ")");
					unit[idx].hp.now -= damage;
				}
			if (retVal > 0)
				CDebug.Logx(CDEnum.DATASET, "バリア吸収値：" + retVal);
			return retVal;
		}

		// ※アシスト発動条件が死亡により発動出来なくなったアシストスキルを削除する
		public void DelNoAssistActive(List<DivisionData> ddlst)
		{
			// Runs the single-division cleanup on every division in the list, this one included if
			// present.
			for (int i = 0; i < ddlst.Count; i++)
			{
				ddlst[i].DelNoAssistActive();
			}
		}

		// ※アシスト発動条件が死亡により発動出来なくなったアシストスキルを削除する
		public void DelNoAssistActive()
		{
			for (int i = 0; i < divs.Count; i++)
			{
				if (CheckUnit(i))
					unit[i].skills.skills.DelNoAssistActive(this);
			}
		}

		public void RemoveDeathUnitSkill(int unitIndex, int divIndex)
		{
			// divIndex NONINDEX stands for this division's own index. The dead unit's index feeds
			// DelG001005, then every other existing slot removes its J022 exclusion entries tied
			// to that unit and division.
			var tDivIndex = (divIndex == DataSetDef.NONINDEX) ? index : divIndex;

			List<int> idxList = new List<int>();
			idxList.Add(unitIndex);
			//死亡バフの削除
			DelG001005(idxList);
			for (int i = 0; i < divs.Count; i++)
			{
				if (CheckUnit(i) && divs[i] != unitIndex)
				{
					unit[i].skills.skills.DelExclusionJ022(unitIndex, tDivIndex);
				}
			}
		}

		#endregion


		#region リーダー、配置

		// ※アシスト発動するユニット位置を設定する
		public void SetAssistUnitPosition(int i)
		{
			// Only fills an empty assist slot, so an assist that is already set is kept.
			if (assistUnitPosition[0] == DataSetDef.NONINDEX && i < unit.Count)
			{
				assistUnitPosition[0] = i;
			}
		}

		// ※もしリーダーがいない場合、リーダー・アシストを自動設定する
		public void AutoLeaderSet()
		{
			// With no leader, the first occupied slot becomes leader and, if the assist slot is
			// empty, also the assist unit; the method returns after that first slot.
			if (leader == DataSetDef.NONINDEX)
			{
				for (int i = 0; i < divs.Count; i++)
				{
					if (CheckUnit(i))
					{
						SetLeader(i);
						SetAssistUnitPosition(i);
						return;
					}
				}
			}
		}

		// ※リーダースキルを設定する
		public bool SetLeaderSkill()
		{
			// Base skills are applied before the leader skill. When the leader slot no longer
			// resolves, leader is reset to NONINDEX, so a stale leader is dropped whenever this
			// runs.
			if (CheckUnit(leader))
			{
				// 基礎知識設定
				if (leader > DataSetDef.NONINDEX)
					unit[leader].SetBaseSkill(unit[leader].unitDatas, dominion);
				// リーダースキル設定
				unit[leader].SetLeaderSkill(dominion);
				return true;
			}
			leader = DataSetDef.NONINDEX;
			return false;
		}

		// ※リーダーを設置する
		public void SetLeader(int i)
		{
			// leader is set before SetLeaderSkill so the skill is applied to the new slot;
			// SubForce runs only when that succeeds.
			if (CheckUnit(i))
			{
				leader = i;
				if (SetLeaderSkill())
				{
					SubForce();
				}
			}
		}

		/// <summary>
		/// Same as SetLeader(i) except SubForce is skipped when subForceFlg is false, as SwitchUnit
		/// does.
		/// </summary>
		public void SetLeader(int i, bool subForceFlg)
		{
			if (CheckUnit(i))
			{
				leader = i;
				if (SetLeaderSkill())
				{
					if (subForceFlg)
						SubForce();
				}
			}
		}

		public void SubForce()
		{
		}

		#endregion


		#region ユニット交換周り

		// ※ラインナップに配置されているユニットを削除する
		public int RemoveUnit(int divsIndex)
		{
			// After a successful removal, a division that lost its leader gets a new one from the
			// first remaining unit.
			var ret = RemoveUnit(divsIndex, true);
			if (ret > -1 && leader == -1)
				AutoLeaderSet();
			return ret;
		}

		// ※ラインナップに配置されているユニットを削除する
		public int RemoveUnit(int divsIndex, bool initFlg)
		{
			// Returns the unit-list index that was in the slot, or NONINDEX. Death-linked skills
			// are removed and ud is taken before divs[divsIndex] is cleared, because
			// unit[divsIndex] resolves to null afterwards. Assist, leader and tactics user
			// pointing at the slot are then cleared, and with initFlg an emptied division is reset
			// by Init(1).
			var retDivArrayNo = DataSetDef.NONINDEX;
			if (CheckUnit(divsIndex))
			{
				// スキルを削除する
				retDivArrayNo = divs[divsIndex];
				RemoveDeathUnitSkill(divs[divsIndex], index);
				UnitData ud = unit[divsIndex];
				ud.SetBaseSkill(ud.unitDatas, DOMINIONS);
				divs[divsIndex] = DataSetDef.NONINDEX;
				ud.release = 1;
				ud.standby = 0;
				// アシスト配置が外されていた場合のケア
				if (assistUnitPosition[0] == divsIndex)
					assistUnitPosition[0] = DataSetDef.NONINDEX;
				// リーダー配置が外されていた場合のケア
				if (leader == divsIndex)
					leader = DataSetDef.NONINDEX;
				// 戦術者が外されていた場合のケア
				if (tactics.user == divsIndex)
					ClearTacticsData();
			}
			// 師団に誰もいないので予約をクリアする
			if (initFlg && CheckUnit() == 0)
				Init(1);
			return retDivArrayNo;
		}

		/// <summary>
		/// RemoveUnit can clear the tactic (ClearTacticsData) or null _tactics (Init(1)), so timing
		/// and permanency are saved and written back afterwards, landing on a fresh TacticalData if
		/// the old one was dropped.
		/// </summary>
		public int RemovePlayerUnit(int divsIndex)
		{
			// ※戦術指定用（一時保存）
			var timing = tactics.timing;
			var permanency = tactics.permanency;
			var ret = RemoveUnit(divsIndex);
			dominion = 0;
			tactics.timing = timing;
			tactics.permanency = permanency;
			return ret;
		}

		// ※リセットする
		public void Reset()
		{
			// Each RemoveUnit(i) may pick a new leader through AutoLeaderSet, so Init(1) at the
			// end clears whatever those calls set.
			for (int i = 0; i < divs.Count; i++)
			{
				RemoveUnit(i);
			}
			Init(1);
		}

		public List<string> AssistSkillExecCalc(SkillBase.SkillHierarchy sh, SkillBase.SkillTiming tm)
		{
			// 師団に設定されているアシスト配置に発動率を計算してスキルを実行する
			var retstr = new List<string>();
			// Skills fire only when an assist unit exists and is not dead; the skill list from the
			// out parameter is not used.
			if (ASSISTUNIT != null && !ASSISTUNIT.DEATH)
			{
				List<SkillBase> retskill;
				retstr = ASSISTUNIT.skills.skills.AssistSkillExecCalc(sh, SkillBase.SkillMode.Assist, tm, this, ASSISTUNIT, assistUnitPosition[0], out retskill);
				CDebug.Logx(CDEnum.DATASET, "アシストユニット：" + ASSISTUNIT.unique + "    死亡フラグ=" + ASSISTUNIT.DEATH);
			}
			return retstr;
		}

		// ※リーダー方針ボーナス
		public AbilityData GetLeaderPolicyBonus()
		{
			var retAbi = new AbilityData();

			CDebug.Logx(CDEnum.DATASET, "リーダー方針ボーナス");
			if (policy > -1)
			{
				DOUBLE expVal = forceD.exp;
				CDebug.Logx(CDEnum.DATASET, "forceD.exp = " + forceD.exp);
				// The bonus is Math.Sqrt of expVal.Sqrt, truncated, and halved for enemies: if
				// expVal.Sqrt is 100, a player gets 10 and an enemy 5, then addval is clamped to
				// the policy-bonus range.
				int bonus = PLAYER ? (int) Math.Sqrt(expVal.Sqrt) : (int) (Math.Sqrt(expVal.Sqrt) / 2);
				int addval = Math.Min(DataSetDef.MAX_UNITDATASET_POLICYBONUS, Math.Max(DataSetDef.MIN_UNITDATASET_POLICYBONUS, bonus));

				CDebug.Logx(CDEnum.DATASET, "bonus = " + bonus + "    addval = " + addval);

				switch (policy)
				{
					case 0: // 進撃
						retAbi.AddPow(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + addval);
						CDebug.Logx(CDEnum.DATASET, "進撃    AddPow = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + addval);
						break;
					case 1: // 防備
						retAbi.AddDef(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + addval);
						CDebug.Logx(CDEnum.DATASET, "防備    AddDef = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + addval);
						break;
					case 2: // 計略
						retAbi.AddSpd(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + addval);
						retAbi.AddWis(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + addval);
						CDebug.Logx(CDEnum.DATASET, "計略    AddSpd = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + addval);
						CDebug.Logx(CDEnum.DATASET, "計略    AddWis = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + addval);
						break;
					case 3: // 乱戦
						// Only addval is halved here, by precedence: base + addval / 2, so addval
						// 10 adds base + 5 to every status.
						retAbi.Add(DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + addval / 2);
						CDebug.Logx(CDEnum.DATASET, "乱戦    AddAll = " + DataSetDef.LIST_UNITDATASET_POLICY_BONUS[policy] + " + " + addval / 2);
						break;
				}
			}
			return retAbi;
		}

		// ※リーダー志向ボーナス率
		public int GetLeaderAlignmentBonusRate(UnitData ud)
		{
			// The leader itself, a division without leader alignment, and a unit whose alignment
			// differs all get RATE100; a matching non-leader gets RATE100 plus the alignment
			// bonus.
			return (leader == ud.location || alignment <= -1 || alignment != ud.ALIGNMENT)
				? DataSetDef.RATE100
				: DataSetDef.RATE100 + DataSetDef.RATE_UNITDATASET_ALIGNMENTBONUS;
		}

		// ※リーダー志向ボーナス対象チェック
		public bool CheckLeaderBonus(UnitData ud)
		{
			// True only when the rate from GetLeaderAlignmentBonusRate exceeds RATE100.
			return !(GetLeaderAlignmentBonusRate(ud) <= DataSetDef.RATE100);
		}

		// SkillIdに指定されたスキルを持つかチェック
		public bool CheckSkillId(bool chkDeath, params string[] skillId)
		{
			// Stops at the first existing unit holding any of the ids; with chkDeath, dead units
			// are skipped.
			var flg = false;
			for (var i = 0; i < unit.Count; i++)
			{
				if (!CheckUnit(i)) continue;
				if (chkDeath && CheckDeath(i)) continue; //指定されている、かつ死亡
				if ((flg = unit[i].skills.skills.CheckSkillId(skillId)))
					break;
			}

			return flg;
		}

		#endregion


		#region バトル

		// ※戦闘開始
		public void StartBattle()
		{
			var list = GetUnitData();
			for (var i = 0; i < list.Count; i++)
				list[i].hp.SetBattleMax();
		}

		// ※戦闘終了
		public void EndBattle()
		{
			var list = GetUnitData();
			for (var i = 0; i < list.Count; i++)
				list[i].hp.ClearBattleMax();
		}


		// ※攻撃目標変更
		public int ChangeTarget(int targetNo)
		{
			// A slot above the front row is shifted down by 3 first. If that slot is dead, at most
			// two neighbours are tried: from 0 it checks 1 then 2; from another slot it counts
			// down and wraps to 2, so 1 checks 0 then 2. If none is alive the original targetNo is
			// returned unshifted.
			int retVal = targetNo;
			bool setFlg = false;
			if (targetNo > DataSetDef.MAX_DIVISIONDATASET_FRONT)
				retVal -= 3;
			if (!CheckAlive(retVal))
			{
				int tcnt = 0;
				int chknum = retVal;
				for (; tcnt < 2; tcnt++)
				{
					if (retVal == 0)
					{
						chknum++;
					}
					else
					{
						chknum--;
						chknum = (chknum < 0) ? 2 : chknum;
					}
					if (CheckAlive(chknum))
					{
						retVal = chknum;
						setFlg = true;
						break;
					}
				}
			}
			else
			{
				setFlg = true;
			}
			if (!setFlg)
				retVal = targetNo;
			return retVal;
		}

		public bool CheckAbnormal(int idx)
		{
			// True when any of the four listed work flags is set on the slot's unit.
			return unit[idx].work.CHECK_H104_2 || unit[idx].work.CHECK_H106 || unit[idx].work.CHECK_H114 || unit[idx].work.CHECK_H115;
		}

		/// <summary>
		/// Per-unit defensive flags indexed by ENUM_CHECKTARGET_DEF; CheckFlg returns false for an
		/// enum value past the list length rather than indexing out of range.
		/// </summary>
		private class TargetCheckSkillFlg
		{
			public List<bool> skillFlg = DataSetDef.SetInitialize(DataSetDef.MAX_CHECKTARGETSKILL, false);

			public bool CheckFlg(DataSetDef.ENUM_CHECKTARGET_DEF mod)
			{
				var retVal = false;
				if ((int)mod < DataSetDef.MAX_CHECKTARGETSKILL)
					retVal = skillFlg[(int)mod];
				return retVal;
			}

			public bool CheckFlgAny()
			{
				return (skillFlg.FindIndex(a => a) > -1);
			}
		}

		// ※目標変更スキルをチェック
		private int ChangeTargetSkill(int targetNo, DataSetDef.ENUM_CHECKTARGET_DEF mod, List<TargetCheckSkillFlg> tcsf)
		{
			// Runs on the defending division, so targetBackUp and changeTargetSkill are written to
			// the defender's work. nextTarget wraps to 0. 標的後逸 moves to the next slot if alive
			// (code 0); 前進防御 also needs that slot free of the CheckAbnormal states (code 1); 防御布陣
			// takes the lowest slot before targetNo that is alive, has flag 2 and is not abnormal
			// (code 2). Without a move, work is left as it was.
			int retVal = targetNo;
			int nextTarget = (targetNo + 1 < divs.Count) ? targetNo + 1 : 0;

			switch (mod)
			{
				case DataSetDef.ENUM_CHECKTARGET_DEF.標的後逸:
					if (CheckAlive(nextTarget))
					{
						retVal = nextTarget;
						work.targetBackUp = targetNo;
						work.changeTargetSkill = 0;
					}
					break;
				case DataSetDef.ENUM_CHECKTARGET_DEF.前進防御:
					if (CheckAlive(nextTarget) && !CheckAbnormal(nextTarget))
					{
						retVal = nextTarget;
						work.targetBackUp = targetNo;
						work.changeTargetSkill = 1;
					}
					break;
				case DataSetDef.ENUM_CHECKTARGET_DEF.防御布陣:
					for (int i = 0; i < targetNo; i++)
					{
						if (CheckAlive(i) && i < tcsf.Count && tcsf[i].skillFlg[2] &&
						    !CheckAbnormal(i))
						{
							retVal = i;
							work.targetBackUp = targetNo;
							work.changeTargetSkill = 2;
							break;
						}
					}
					break;
			}
			CDebug.Logx(CDEnum.DATASET, " ChangeTargetSkill.かばう目標：" + work.targetBackUp + " かばうスキル：" + work.changeTargetSkill);
			return retVal;
		}

		// ※目標変更スキルをチェック
		public int TargetCheckSkill(DivisionData divdef, int myno, int targetNo, List<bool> enableEffect)
		{
			TargetCheckSkillFlg tcsfi = new TargetCheckSkillFlg();
			List<TargetCheckSkillFlg> tcsf = DataSetDef.SetInitialize<TargetCheckSkillFlg>(divdef.divs.Count);
			// unit[myno] is indexed unconditionally below, so myno must be an existing slot.
			// CalcI026[1] is reset each call and set to 1 only when I026 survives a Q002 check.
			var chkI026 = myno > -1 && unit[myno].skills.skills.GetSkillIdActive("I026").Count > 0;
			unit[myno].work.CalcI026[1] = 0;
			if (chkI026 && divdef.CheckSkillId(true, "Q002"))
			{
				// 無効喰いができなかった
				if (UnityEngine.Random.Range(0, ExtraConstants.CHECK_I026_NON_MAXRATE) < ExtraConstants.CHECK_I026_NON_LIMIT)
				{
					chkI026 = false;
					CDebug.Logx(CDEnum.DATASET, "奇襲警戒で闇雲無効！");
				}
				else
				{
					unit[myno].work.CalcI026[1] = 1;
					CDebug.Logx(CDEnum.DATASET, "奇襲警戒で闇雲無効できず！");
				}
			}
			int retVal = targetNo;
			bool forwardDeffenceFlg = false;
			if (!chkI026)
			{
				// Flags are read only for living defenders; dead or empty slots keep all-false
				// flags.
				for (int i = 0; i < divdef.divs.Count; i++)
				{
					if (divdef.CheckAlive(i))
						tcsf[i].skillFlg = divdef.unit[i].skills.skills.TargetCheckSkillDef();
				}
				// Priority: the target's own 標的後逸 first; otherwise 前進防御 from the next slot (flag
				// 1, enabled, flags 3 and 4 unset), and only if that did not fire, 防御布陣.
				if (tcsf[retVal].CheckFlg(DataSetDef.ENUM_CHECKTARGET_DEF.標的後逸) && enableEffect[0])
				{
					retVal = divdef.ChangeTargetSkill(retVal, DataSetDef.ENUM_CHECKTARGET_DEF.標的後逸, null);
				}
				else
				{
					int chkForwardPos = (retVal + 1 >= divs.Count) ? 0 : retVal + 1;
					if (divdef.CheckAlive(chkForwardPos) && tcsf[chkForwardPos].skillFlg[1] && enableEffect[1] &&
					    !tcsf[chkForwardPos].skillFlg[3] &&
					    !tcsf[chkForwardPos].skillFlg[4])
					{
						retVal = divdef.ChangeTargetSkill(retVal, DataSetDef.ENUM_CHECKTARGET_DEF.前進防御, null);
						forwardDeffenceFlg = true;
					}

					if (!forwardDeffenceFlg && !tcsfi.CheckFlgAny() && enableEffect[2])
					{
						retVal = divdef.ChangeTargetSkill(retVal, DataSetDef.ENUM_CHECKTARGET_DEF.防御布陣, tcsf);
					}
				}
			}
			else
			{
				// With I026 active all cover skills are bypassed and a random living defender is
				// chosen.
				retVal = divdef.GetTargetRandom();
			}

			CDebug.Logx(CDEnum.DATASET, " TargetCheckSkill.かばう目標：" + divdef.work.targetBackUp + " かばうスキル：" + divdef.work.changeTargetSkill);
			return retVal;
		}


		// ※攻撃対象の設定
		public void SetSelectTargetComand(int targetDivision, int targetIndex)
		{
			// Layout kept in target: low 8 bits untouched, bits 16-23 the division byte, bits 8-15
			// the slot byte, each with its high bit set as the "selected" flag. Division 1 and
			// slot 4 give 0b10000001 << 16 and 0b10000100 << 8; a random choice zeroes that byte.
			target &= 0b11111111; // 下8ビットのみそのままにする

			switch (targetDivision)
			{
				case 0: // 前衛
					target |= 0b10000000 << 16;
					break;
				case 1: // 中衛
					target |= 0b10000001 << 16;
					break;
				case 2: // 後衛
					target |= 0b10000010 << 16;
					break;
				default: // ランダム
					target &= ~(0b11111111 << 16);
					break;
			}
			switch (targetIndex)
			{
				case 0:
					target |= 0b10000000 << 8;
					break;
				case 1:
					target |= 0b10000001 << 8;
					break;
				case 2:
					target |= 0b10000010 << 8;
					break;
				case 3:
					target |= 0b10000011 << 8;
					break;
				case 4:
					target |= 0b10000100 << 8;
					break;
				case 5:
					target |= 0b10000101 << 8;
					break;
				default: // ランダム
					target &= ~(0b11111111 << 8);
					break;
			}
		}

		// ※攻撃対象の取得
		public List<int> GetSelectTarget()
		{
			// A value of at least 0b10000000 << 8 means a selection was stored; the 0b1111 masks
			// strip the flag bits, so the example above returns [1, 4]. Otherwise both entries
			// stay NONINDEX.
			List<int> retValList = DataSetDef.SetInitialize(2, DataSetDef.NONINDEX);
			if (target >= 0b10000000 << 8)
			{
				retValList[0] = (target >> 16) & 0b1111;
				retValList[1] = (target >> 8) & 0b1111;
			}
			return retValList;
		}

		public int GetTargetLeader()
		{
			// While DEATHLEADER is false the leader slot is returned; a dead leader falls back to
			// the weakest-unit rule.
			return (!DEATHLEADER) ? leader : GetTargetDEFHP(DataSetDef.NONINDEX);
		}

		public int GetTargetCost(bool deathCheck)
		{
			// deathCheck true searches every existing unit, false only living ones; both return
			// the slot of the highest cost.
			return (deathCheck) ? MAXCOSTINDEX : MAXCOSTALIVEINDEX;
		}

		public List<UnitData> SortDEFHP(List<UnitData> udlst)
		{
			// Selection sort by ascending UNITFORCE into new UnitData copies; the strict
			// comparison keeps the earlier unit on ties, so UNITFORCE 50, 30, 30 takes the second
			// entry first.
			List<UnitData> cpudlst = DataSetDef.ListClassCopy(udlst);
			List<UnitData> retudlst = new List<UnitData>();
			while (cpudlst.Count > 0)
			{
				int idx = 0;
				for (int i = 0; i < cpudlst.Count; i++)
				{
					if (cpudlst[idx].UNITFORCE > cpudlst[i].UNITFORCE)
						idx = i;
				}
				retudlst.Add(new UnitData(cpudlst[idx]));
				cpudlst.RemoveAt(idx);
			}
			return retudlst;
		}

		public int GetTargetDEFHP(int targetNo)
		{
			List<UnitData> ud = new List<UnitData>();
			// A valid, living explicit target wins. Otherwise the living front row is gathered,
			// the back row is added when difficulty is above 1 or the front row is empty, and the
			// lowest UNITFORCE is taken. The result is mapped back to a slot by index field, since
			// the sorted list holds copies.
			if (targetNo > DataSetDef.NONINDEX && targetNo < DataSetDef.DIVISIONDATASET_DIVS && CheckAlive(targetNo))
			{
				ud.Add(unit[targetNo]);
			}
			else
			{
				for (int i = DataSetDef.MIN_DIVISIONDATASET_FRONT; i <= DataSetDef.MAX_DIVISIONDATASET_FRONT; i++)
				{
					if (CheckAlive(i))
						ud.Add(new UnitData(unit[i]));
				}
				if (gameD.difficulty > 1 || (gameD.difficulty <= 1 && ud.Count == 0))
				{
					for (int i = DataSetDef.MIN_DIVISIONDATASET_BACK; i <= DataSetDef.MAX_DIVISIONDATASET_BACK; i++)
					{
						if (CheckAlive(i))
							ud.Add(new UnitData(unit[i]));
					}
				}
				ud = SortDEFHP(ud);
			}

			return (ud.Count > 0) ? unit.FindIndex(a => ((a != null) && a.index == ud[0].index)) : DataSetDef.NONINDEX;
		}

		public int GetTargetRandom()
		{
			// Picks uniformly among living units and converts the pick back to its slot; NONINDEX
			// when none live.
			List<UnitData> ud = GetAliveUnitData();
			int retTarget = DataSetDef.NONINDEX;
			if (ud.Count > 0)
				retTarget = GetUnitLocation(ud[UnityEngine.Random.Range(0, ud.Count)]);
			return retTarget;
		}

		public List<int> CheckTargetDivUnit(List<DivisionData> defdd, int myDiv, int targetDiv, int targetNo)
		{
			return CheckTargetDivUnit(defdd, myDiv, targetDiv, targetNo, true);
		}

		private List<int> CheckTargetDivUnit(List<DivisionData> defdd, int myDiv, int targetDiv, int targetNo, bool anotherDiv)
		{
			// Starts from the stored selection and lets any explicit non-negative targetDiv or
			// targetNo override it.
			List<int> tDivNo = GetSelectTarget();
			tDivNo[0] = (targetDiv > DataSetDef.NONINDEX) ? targetDiv : tDivNo[0];
			tDivNo[1] = (targetNo > DataSetDef.NONINDEX) ? targetNo : tDivNo[1];

			if (myDiv > DataSetDef.NONINDEX && myDiv < defdd.Count)
				CDebug.Logx(CDEnum.DATASET, "myDivのENABLE状態 = " + defdd[myDiv].ENABLE + " 全滅状態 = " + defdd[myDiv].DEATHALL);
			if (tDivNo[0] > DataSetDef.NONINDEX && tDivNo[0] < defdd.Count)
				CDebug.Logx(CDEnum.DATASET, "tDivNo[0]のENABLE状態 = " + defdd[tDivNo[0]].ENABLE + " 全滅状態 = " + defdd[tDivNo[0]].DEATHALL);
			// This log reads defdd[myDiv] directly, so myDiv must be a valid index into defdd when
			// this runs.
			CDebug.Logx(CDEnum.DATASET, "tDivNo[0] = " + tDivNo[0] + "    tDivNo[1] = " + tDivNo[1] + "    myDiv = " + myDiv + "    defdd.Count = " + defdd.Count + "    defdd[" + myDiv + "].ENABLE = " + defdd[myDiv].ENABLE +
				"    anotherDiv = " + anotherDiv);
			// Falls back when the chosen division is missing or disabled, or the slot is unset,
			// empty or dead.
			if (tDivNo[0] == DataSetDef.NONINDEX ||
			    tDivNo[0] >= defdd.Count ||
			    !defdd[tDivNo[0]].ENABLE ||
			    tDivNo[1] == DataSetDef.NONINDEX ||
			    defdd[tDivNo[0]].unit[tDivNo[1]] == null ||
			    defdd[tDivNo[0]].unit[tDivNo[1]].DEATH)
			{
				// Prefers defdd[myDiv] when it is enabled. Otherwise, with anotherDiv, divisions
				// are scanned cyclically from myDiv + 1 over
				// BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE entries; with a count of 3 and myDiv 1
				// the order is 2, 0, 1.
				if (myDiv > DataSetDef.NONINDEX && myDiv < defdd.Count && defdd[myDiv].ENABLE)
				{
					tDivNo[0] = myDiv;
				}
				else
				{
					// 振り向きチェック無しか、振り向き行動と判定された
					if (myDiv > DataSetDef.NONINDEX && myDiv < defdd.Count && anotherDiv)
					{
						int cnt = 0;
						int chknum = myDiv + 1;
						for (; cnt < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; cnt++)
						{
							chknum = (chknum >= DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE) ? 0 : chknum;
							if (defdd[chknum].ENABLE)
							{
								tDivNo[0] = chknum;
								break;
							}
							chknum++;
						}
					}
				}
				// After a fallback the unit is always re-chosen inside the final division.
				tDivNo[1] = GetTargetInDivision(defdd, tDivNo[0]);
			}

			CDebug.Logx(CDEnum.DATASET, "選出師団 = " + tDivNo[0] + " 選出ユニット = " + tDivNo[1]);
			if (tDivNo[0] > DataSetDef.NONINDEX && tDivNo[0] < defdd.Count)
				CDebug.Logx(CDEnum.DATASET, "陣営：" + defdd[tDivNo[0]].DOMINIONS + " 最終選出師団 = " + tDivNo[0] + " 選出ユニット = " + tDivNo[1]);
			return tDivNo;
		}

		private int GetTargetInDivision(List<DivisionData> defdd, int targetDiv)
		{
			int retVal = DataSetDef.NONINDEX;
			if (targetDiv > DataSetDef.NONINDEX && targetDiv < defdd.Count)
			{
				// The attacking division's own target value selects the rule: leader first,
				// highest living cost, or otherwise the weakest unit via GetTargetDEFHP.
				switch ((DataSetDef.ENUM_DIVISIONDATA_TARGET)target)
				{
					case DataSetDef.ENUM_DIVISIONDATA_TARGET.リーダー優先: retVal = defdd[targetDiv].GetTargetLeader(); break;
					case DataSetDef.ENUM_DIVISIONDATA_TARGET.コスト高順: retVal = defdd[targetDiv].GetTargetCost(false); break;
					default: retVal = defdd[targetDiv].GetTargetDEFHP(DataSetDef.NONINDEX); break;
				}
			}
			return retVal;
		}

		public List<BattleSelectTarget> SetSelectTarget(List<DivisionData> attdd, List<DivisionData> defdd, string targetStr, int myDiv, int myno, int targetDiv, int targetNo,
			SkillBase.SkillTiming skillTiming)
		{
			return SetSelectTarget(attdd, defdd, targetStr, myDiv, myno, targetDiv, targetNo, skillTiming, true);
		}

		// ※攻撃側・防御側選出
		public List<BattleSelectTarget> SetSelectTarget(List<DivisionData> attdd, List<DivisionData> defdd, string targetStr, int myDiv, int myno, int targetDiv, int targetNo,
			SkillBase.SkillTiming skillTiming, bool anotherDiv)
		{
			int unitNo = DataSetDef.NONINDEX;
			List<BattleSelectTarget> retListBST = new List<BattleSelectTarget>();
			// STR_EFFECT_TARGET[0..3] aim at defdd and are tagged 防御側; [4..7] aim at attdd and are
			// tagged 攻撃側. Within each group the first is a single unit, the second adds its
			// row-mates, the third the rest of the division, the fourth every other division too.
			if (targetStr == DataSetDef.STR_EFFECT_TARGET[0] ||
			    targetStr == DataSetDef.STR_EFFECT_TARGET[1] ||
			    targetStr == DataSetDef.STR_EFFECT_TARGET[2] ||
			    targetStr == DataSetDef.STR_EFFECT_TARGET[3])
			{
				List<int> tDivNo = CheckTargetDivUnit(defdd, myDiv, targetDiv, targetNo, anotherDiv);
				CDebug.Logx(CDEnum.DATASET, "敵軍攻撃：師団[" + tDivNo[0] + "]-配置[" + tDivNo[1] + "]");
				if (tDivNo[0] > DataSetDef.NONINDEX && tDivNo[1] > DataSetDef.NONINDEX)
				{
					unitNo = tDivNo[1];
					// Cover skills can redirect a skill target only at ラウンド timing, with all three
					// cover types enabled.
					if (skillTiming == SkillBase.SkillTiming.ラウンド)
					{
						unitNo = TargetCheckSkill(defdd[tDivNo[0]], myno, unitNo, DataSetDef.SetInitialize(3, true));
					}
					retListBST.Add(new BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.防御側, tDivNo[0], unitNo, targetStr, null));
				}
				if (targetStr == DataSetDef.STR_EFFECT_TARGET[1] && retListBST.Count > 0)
				{
					// Row-mates are the three slots starting at the back-row or front-row minimum,
					// whichever row holds unitNo; extra targets need only CheckUnit, so dead units
					// are listed too.
					int tStart = (unitNo > DataSetDef.MAX_DIVISIONDATASET_FRONT)
						? DataSetDef.MIN_DIVISIONDATASET_BACK
						: DataSetDef.MIN_DIVISIONDATASET_FRONT;
					for (int i = 0; i < 3; i++)
					{
						if (tStart + i != unitNo && defdd[tDivNo[0]].CheckUnit(tStart + i))
							retListBST[0].unitNo.Add(tStart + i);
					}
					// Area effects clear the defender's cover bookkeeping so no redirect is
					// reported for them.
					defdd[tDivNo[0]].work.targetBackUp = DataSetDef.NONINDEX;
					defdd[tDivNo[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
				}
				else if ((targetStr == DataSetDef.STR_EFFECT_TARGET[2] ||
				         targetStr == DataSetDef.STR_EFFECT_TARGET[3]) && retListBST.Count > 0)
				{
					for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
					{
						if (i != unitNo && defdd[tDivNo[0]].CheckUnit(i))
							retListBST[0].unitNo.Add(i);
					}
					defdd[tDivNo[0]].work.targetBackUp = DataSetDef.NONINDEX;
					defdd[tDivNo[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
				}
				if (targetStr == DataSetDef.STR_EFFECT_TARGET[3])
				{
					for (int i = 0; i < defdd.Count; i++)
					{
						if (i != tDivNo[0])
						{
							defdd[i].work.targetBackUp = DataSetDef.NONINDEX;
							defdd[i].work.changeTargetSkill = DataSetDef.NONINDEX;
							retListBST.Add(new BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.防御側, i, DataSetDef.NONINDEX, targetStr, (string)null));
							for (int j = 0; j < DataSetDef.DIVISIONDATASET_DIVS; j++)
							{
								if (defdd[i].CheckUnit(j))
									retListBST[retListBST.Count - 1].unitNo.Add(j);
							}
						}
					}
				}
			}
			else if (targetStr == DataSetDef.STR_EFFECT_TARGET[4] ||
			         targetStr == DataSetDef.STR_EFFECT_TARGET[5] ||
			         targetStr == DataSetDef.STR_EFFECT_TARGET[6] ||
			         targetStr == DataSetDef.STR_EFFECT_TARGET[7])
			{
				List<int> tDivNo = CheckTargetDivUnit(attdd, myDiv, targetDiv, targetNo, anotherDiv);
				if (tDivNo[0] > DataSetDef.NONINDEX && tDivNo[1] > DataSetDef.NONINDEX)
				{
					unitNo = tDivNo[1];
					if (skillTiming == SkillBase.SkillTiming.ラウンド)
					{
						unitNo = TargetCheckSkill(attdd[tDivNo[0]], myno, unitNo, DataSetDef.SetInitialize(3, true));
					}
					retListBST.Add(new BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.攻撃側, tDivNo[0], unitNo, targetStr, null));
				}
				if (targetStr == DataSetDef.STR_EFFECT_TARGET[5] && retListBST.Count > 0)
				{
					int tStart = (unitNo > DataSetDef.MAX_DIVISIONDATASET_FRONT)
						? DataSetDef.MIN_DIVISIONDATASET_BACK
						: DataSetDef.MIN_DIVISIONDATASET_FRONT;
					for (int i = 0; i < 3; i++)
					{
						if (tStart + i != unitNo && attdd[tDivNo[0]].CheckUnit(tStart + i))
							retListBST[0].unitNo.Add(tStart + i);
					}
					attdd[tDivNo[0]].work.targetBackUp = DataSetDef.NONINDEX;
					attdd[tDivNo[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
				}
				else if ((targetStr == DataSetDef.STR_EFFECT_TARGET[6] ||
				         targetStr == DataSetDef.STR_EFFECT_TARGET[7]) && retListBST.Count > 0)
				{
					for (int i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
					{
						if (i != unitNo && attdd[tDivNo[0]].CheckUnit(i))
							retListBST[0].unitNo.Add(i);
					}
					attdd[tDivNo[0]].work.targetBackUp = DataSetDef.NONINDEX;
					attdd[tDivNo[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
				}
				if (targetStr == DataSetDef.STR_EFFECT_TARGET[7])
				{
					for (int i = 0; i < attdd.Count; i++)
					{
						if (i != tDivNo[0])
						{
							attdd[i].work.targetBackUp = DataSetDef.NONINDEX;
							attdd[i].work.changeTargetSkill = DataSetDef.NONINDEX;
							retListBST.Add(new BattleSelectTarget(DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.攻撃側, i, DataSetDef.NONINDEX, targetStr, (string)null));
							for (int j = 0; j < DataSetDef.DIVISIONDATASET_DIVS; j++)
							{
								if (attdd[i].CheckUnit(j))
									retListBST[retListBST.Count - 1].unitNo.Add(j);
							}
						}
					}
				}
			}
			return retListBST;
		}

		// ※攻撃パターンチェック
		public List<bool> CheckAttackPattern(UnitData attud, List<int> attSkill, List<int> defSkill, ref List<bool> enableFlg2)
		{
			// Returns three enable flags; only enableFlg[2] can become false here. enableFlg2
			// records why: [0] double attack when the defence lacks the counter, [1] timing
			// mismatch, [3] wide-area attack.
			List<bool> enableFlg = DataSetDef.SetInitialize(3, true);
			enableFlg2 = DataSetDef.SetInitialize(DataSetDef.STR_CHECKATTACKSKILL.Count, false);
			if (attSkill[0] > 0 && defSkill[0] == 0)
			{
				enableFlg[2] = false; // 通常攻撃有効化させない
				enableFlg2[0] = true; // ２回攻撃
			}
			if (attSkill[1] > 0 || attSkill[2] > 0)
			{
				if (defSkill[1] == 0)
				{
					// ユニットの種族・スキルをチェック
					if (!attud.tribe.NTCompareStr(DataSetDef.STR_TIME[1]) &&
					    attud.skills.skills.GetSkillNameActiveCount("夜戦適応") == 0)
					{
						// 自軍が夜戦適応していない場合に夜間戦闘の判定
						if (gameD.Day)
						{
							enableFlg[2] = false; // 通常攻撃有効化させない
							enableFlg2[1] = true; // タイミング不適合
						}
					}
					else
					{
						enableFlg[2] = false; // 通常攻撃有効化させない
						enableFlg2[1] = true; // タイミング不適合
					}
				}
			}
			if (attSkill[3] > 0)
			{
				enableFlg[2] = false; // 通常攻撃有効化させない
				enableFlg2[3] = true; // 広域攻防
			}
			return enableFlg;
		}

		// ※特殊戦術発動
		public int CheckAttackPatternMode(List<int> attSkill, List<int> defSkill, UnitData unitF)
		{
			CDebug.Logx(CDEnum.DATASET, "attSkill=" + string.Join("/", attSkill.ConvertAll(a => a.ToString()).ToArray()));
			CDebug.Logx(CDEnum.DATASET, "defSkill=" + string.Join("/", defSkill.ConvertAll(a => a.ToString()).ToArray()));
			// Returns -1 for a normal attack or a mode from 4 to 8. An active I027 on the attacker
			// calls BTL_SetConvergence and keeps -1. Otherwise nothing happens while defSkill[6]
			// is set; attSkill[8] gives 8; attSkill[7] gives 7 unless blocked by defSkill[5].
			var retValInt = -1;
			if (unitF.skills.skills.GetSkillIdActive("I027").Count > 0)
				unitF.BTL_SetConvergence(attSkill);
			else if (defSkill[6] == 0)
			{
				if (attSkill[8] == 0)
				{
					if (attSkill[7] > 0 && defSkill[5] == 0)
					{
						retValInt = 7;
					}
					else if (attSkill[6] > 0 || (attSkill[5] > 0 && attSkill[4] > 0))
					{
						// Combined row-and-column mode: defSkill[4] blocks it all; with
						// defSkill[2] and [3] both 0 it is 6, with only [2] set it drops to 5,
						// with only [3] set to 4, and with both set it stays -1. E.g. attSkill[4]
						// and [5] set with defSkill[2] = 1 gives 5.
						if (defSkill[4] == 0)
						{
							if (defSkill[4] == 0 && defSkill[3] == 0 && defSkill[2] == 0)
							{
								retValInt = 6;
							}
							else if (defSkill[3] == 0 && defSkill[2] > 0)
							{
								retValInt = 5;
							}
							else if (defSkill[3] > 0 && defSkill[2] == 0)
							{
								retValInt = 4;
							}
						}
					}
					else if (attSkill[5] > 0)
					{
						if (defSkill[4] == 0 && defSkill[3] == 0)
						{
							retValInt = 5;
						}
					}
					else if (attSkill[4] > 0)
					{
						if (defSkill[4] == 0 && defSkill[2] == 0)
						{
							retValInt = 4;
						}
					}
				}
				else
				{
					if (defSkill[6] == 0)
						retValInt = 8;
				}
			}
			return retValInt;
		}

		// ※防側軽減スキルをチェック
		public List<int> GetDeffenceSkillAll(UnitData unitF)
		{
			List<int> retVal = DataSetDef.SetInitialize(DataSetDef.STR_CHECKDEFENCESKILL.Count, 0);
			// When Rand100() comes out below the attacker's CalcI025[0], all defensive counts stay
			// 0, as if the defenders had none.
			var chkI025 = (DataSetDef.Rand100() < unitF.work.CalcI025[0]);
			CDebug.Logx(CDEnum.DATASET, "無効スキルチェック    " + unitF.unique + "    CalcI025[0]（無効喰い） = " + unitF.work.CalcI025[0] + "    chkI025 = " + chkI025 + "（falseなら無効喰いは有効にならなかった）");
			if (!chkI025)
			{
				for (int i = 0; i < divs.Count; i++)
				{
					if (CheckAlive(i))
					{
						// Each living unit's GetDeffenceSkill list is added element-wise into the
						// totals.
						List<int> retstr = unit[i].skills.skills.GetDeffenceSkill();
						for (int j = 0; j < retVal.Count; j++)
						{
							retVal[j] += retstr[j];
							CDebug.Logx(CDEnum.DATASET, unit[i].unique + "の範囲防御[" + j + "]=" + retVal[j]);
						}
					}
				}
			}
			return retVal;
		}

		public List<BattleSelectTarget> SetSelectTarget(int myno, List<DivisionData> attdd, List<DivisionData> defdd, int targetDiv, int targetNo)
		{
			return SetSelectTarget(myno, attdd, defdd, targetDiv, targetNo, true, false);
		}

		// ※攻撃側・防御側選出（通常戦闘攻撃用）
		public List<BattleSelectTarget> SetSelectTarget(int myno, List<DivisionData> attdd, List<DivisionData> defdd, int targetDiv, int targetNo, bool anotherDiv, bool defFlgJ007)
		{
			// myUd is used unconditionally a few lines down, so myno must name an existing unit.
			UnitData myUd = CheckUnit(myno) ? unit[myno] : null;
			var changeTargetFlg = (myUd != null) && myUd.CheckFriendlyAttack();
			int mDiv = attdd.FindIndex(a => a.index == index);
			int unitNo = DataSetDef.NONINDEX;
			var chkattmode = -1;
			List<int> tDivNo;
			List<BattleSelectTarget> retListBST = new List<BattleSelectTarget>();
			List<DivisionData> ddlst;
			var attdefFlg = DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.無し; // ※攻撃側・防御側選出フラグ
			List<int> unitASkill = myUd.skills.skills.GetAttackSkill();
			var skipJ036 = false;
			List<bool> enableFlgJ036 = new List<bool>();
			List<bool> enableFlg = new List<bool>();
			List<int> defSkill;
			// An attacker for which CheckFriendlyAttack is true hits a random living unit in its
			// own division and is tagged 攻撃側.
			if (changeTargetFlg)
			{
				tDivNo = DataSetDef.SetInitialize(2, 0);
				tDivNo[0] = mDiv;
				tDivNo[1] = GetTargetRandom();
				ddlst = attdd;
				attdefFlg = DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.攻撃側;
			}
			else
			{
				tDivNo = CheckTargetDivUnit(defdd, mDiv, targetDiv, targetNo, anotherDiv);
				if (tDivNo[0] <= DataSetDef.NONINDEX)
					return retListBST;
				// This first defence roll only decides the attack flags used for the vanguard
				// check; the target division's defence is rolled again below.
				defSkill = defdd[tDivNo[0]].GetDeffenceSkillAll(myUd);
				if (defFlgJ007)
					defSkill[6] += 1;
				enableFlg = CheckAttackPattern(myUd, unitASkill, defSkill, ref enableFlgJ036);
				chkattmode = CheckAttackPatternMode(unitASkill, defSkill, myUd);
				//先陣の誉の師団なら前衛先頭に狙いを強制
				if (!enableFlgJ036[0] && !enableFlgJ036[1] && !enableFlgJ036[3])
				{
					// CalcI026[1] still holds the value from the previous TargetCheckSkill call,
					// since the call in this method runs later.
					if (myUd.work.CalcI026[1] == 0)
					{
						// The first division before the target whose living units have J031 takes
						// the attack, searched without the cyclic fallback.
						for (int i = 0; i < tDivNo[0]; i++)
						{
							if (defdd[i].CheckJ031())
							{
								tDivNo = CheckTargetDivUnit(defdd, i, i, DataSetDef.NONINDEX, false);
								skipJ036 = true;
								CDebug.Logx(CDEnum.DATASET, "先陣の誉あり　　攻撃師団：" + unique + " → 防御師団：" + defdd[i].unique);
								break;
							}
						}
					}
				}
				ddlst = defdd;
				attdefFlg = DataSetDef.ENUM_BATTLE_SIDE_ATTDEF.防御側;
			}
			CDebug.Logx(CDEnum.DATASET, "tDivNo[0]=" + tDivNo[0] + " tDivNo[1]=" + tDivNo[1]);
			if (tDivNo[0] > DataSetDef.NONINDEX && tDivNo[1] > DataSetDef.NONINDEX)
			{
				var chksd = ddlst[tDivNo[0]].GetDeffenceSkillAll(myUd);
				if (defFlgJ007)
					chksd[6] += 1;
				enableFlgJ036 = new List<bool>();
				enableFlg = CheckAttackPattern(myUd, unitASkill, chksd, ref enableFlgJ036);

				// Plain redirection through ChangeTarget runs only when none of the three enable
				// flags was cleared.
				if (enableFlg.FindIndex(a => a == false) == -1)
				{
					tDivNo[1] = ddlst[tDivNo[0]].ChangeTarget(tDivNo[1]);
				}

				unitNo = tDivNo[1] = TargetCheckSkill(ddlst[tDivNo[0]], myno, tDivNo[1], enableFlg);

				// The final mode is stored on the attacker, and the defender keeps a copy of the
				// defence totals used.
				myUd.work.CheckAttackPatternMode = chkattmode = CheckAttackPatternMode(unitASkill, chksd, myUd);
				ddlst[tDivNo[0]].work.CheckDefenceSkill = DataSetDef.ListCopy(chksd);
				CDebug.Logx(CDEnum.DATASET, "DataSetDef.STR_CHECKDEFENCESKILL[chkattmode]=" + ((chkattmode == -1) ? "通常攻撃" : DataSetDef.STR_CHECKATTACKSKILL[chkattmode]));
				retListBST.Add(new BattleSelectTarget(attdefFlg, tDivNo[0], unitNo, DataSetDef.NULL,
					chkattmode == -1 ? DataSetDef.NULL : DataSetDef.STR_CHECKATTACKSKILL[chkattmode], chksd[6] > 0, skipJ036));
				// tunitNo is the slot in the opposite row: with MIN_DIVISIONDATASET_BACK 3, slot 1
				// maps to 4 and slot 5 to 2.
				int tunitNo = (unitNo > DataSetDef.MAX_DIVISIONDATASET_FRONT)
					? unitNo - DataSetDef.MIN_DIVISIONDATASET_BACK
					: unitNo + DataSetDef.MIN_DIVISIONDATASET_BACK;
				myUd.SetCheckAttackSkill(enableFlgJ036, (DataSetDef.ENUM_CHECKATTACKSKILL)chkattmode);
				// Modes 7 and 8 add every other living slot; 6 and 5 add living row-mates; 6 and 4
				// add the living opposite-row slot, so 6 covers both row and column.
				if (chkattmode == 7 || chkattmode == 8)
				{
					for (int i = 0; i < ddlst[tDivNo[0]].divs.Count; i++)
					{
						if (ddlst[tDivNo[0]].CheckAlive(i) && i != unitNo)
							retListBST[0].unitNo.Add(i);
					}
					ddlst[tDivNo[0]].work.targetBackUp = DataSetDef.NONINDEX;
					ddlst[tDivNo[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
				}
				else if (chkattmode == 6 || chkattmode == 5 || chkattmode == 4)
				{
					if (chkattmode == 6 || chkattmode == 5)
					{
						int tStart = (unitNo > DataSetDef.MAX_DIVISIONDATASET_FRONT)
							? DataSetDef.MIN_DIVISIONDATASET_BACK
							: DataSetDef.MIN_DIVISIONDATASET_FRONT;
						for (int i = 0; i < 3; i++)
						{
							if (ddlst[tDivNo[0]].CheckAlive(tStart + i) && tStart + i != unitNo)
								retListBST[0].unitNo.Add(tStart + i);
						}
					}
					if (chkattmode == 6 || chkattmode == 4)
					{
						if (ddlst[tDivNo[0]].CheckAlive(tunitNo))
							retListBST[0].unitNo.Add(tunitNo);
					}
					ddlst[tDivNo[0]].work.targetBackUp = DataSetDef.NONINDEX;
					ddlst[tDivNo[0]].work.changeTargetSkill = DataSetDef.NONINDEX;
				}
			}
			return retListBST;
		}

		// ※師団アシストスキル実行
		public List<string> SkillBattlePay()
		{
			List<string> retList = new List<string>();

			// The totals are reset to [0, 0], then each living unit's CalcR005 is added
			// element-wise after its pay skills run with this division as the only target.
			work.CalcR005 = DataSetDef.SetInitialize(2, 0);

			// アシストスキル実行
			for (int i = 0; i < divs.Count; i++)
			{
				if (CheckAlive(i))
				{
					retList.AddRange(unit[i].skills.skills.BattlePaySkillExecCalc(this, new List<DivisionData>() {this}, unit[i]));
					work.CalcR005 = DataSetDef.SetList2List(work.CalcR005, unit[i].work.CalcR005, DataSetDef.ENUM_SETPOWVAL.加算);
				}
			}

			return retList;
		}

		#endregion


		#region その他

		// ※待機設定
		public void SetStandby(int n)
		{
			for (int i = 0; i < unit.Count; i++)
			{
				if (CheckUnit(i))
					unit[i].SetStandby(n);
			}
		}

		// ※シフト
		public void ShiftDivs(int shift)
		{
			// Rotates the lineup right: slot i moves to (i + shift) mod slot count, so with six
			// slots shift 8 gives 2, slot 0 goes to 2 and slot 4 to 0. Zero or negative shift
			// leaves the lineup unchanged and resets shiftCount to 0.
			int nowshift = shift % DataSetDef.DIVISIONDATASET_DIVS;
			var leaderShiftFlg = false;
			var tacticsShiftFlg = false;
			var assistShiftFlg = false;
			if (nowshift > 0)
			{
				CDebug.Logx(CDEnum.DATASET, "シフト発生    " + unique);
				CDebug.Logx(CDEnum.DATASET, "leader = " + leader + "    tactics.user = " + tactics.user +
				                            "    assistUnitPosition[0] = " + assistUnitPosition[0]);
				work.shiftCount = nowshift;
				var backDivs = DataSetDef.SetInitialize<int>(6,-1);
				for (var i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
					backDivs[i] = divs[i];

				for (var i = 0; i < DataSetDef.DIVISIONDATASET_DIVS; i++)
				{
					divs[nowshift] = backDivs[i];
					// Each flag lets leader, tactics user and assist move only once; without it a
					// value just moved could equal a later i and move again.
					if (!leaderShiftFlg && leader == i)
					{
						leader = nowshift;
						leaderShiftFlg = true;
						CDebug.Logx(CDEnum.DATASET,
							"リーダーシフト    " + i + " > " + leader + "    lshiftFlg = " + leaderShiftFlg);
					}
					if (tactics != null && !string.IsNullOrEmpty(tactics.id) && !tacticsShiftFlg &&
					    tactics.user == i)
					{
						tactics.user = nowshift;
						tacticsShiftFlg = true;
						CDebug.Logx(CDEnum.DATASET,
							"戦術使用者シフト    " + i + " > " + tactics.user + "    tshiftFlg = " + tacticsShiftFlg);
					}
					// Enemy assist slots are skipped because their getter recomputes them from
					// enemyDivision.leader and shiftCount.
					if (enemyDivision == null && !assistShiftFlg && assistUnitPosition[0] == i)
					{
						assistUnitPosition[0] = nowshift;
						assistShiftFlg = true;
						CDebug.Logx(CDEnum.DATASET,
							"アシストシフト    " + i + " > " + assistUnitPosition[0] + "    ashiftFlg = " +
							assistShiftFlg);
					}
					if (++nowshift >= DataSetDef.DIVISIONDATASET_DIVS)
						nowshift = 0;
				}
				CDebug.Logx(CDEnum.DATASET, "シフト発生後  " + unique);
				CDebug.Logx(CDEnum.DATASET, "leader = " + leader + "    tactics.user = " + tactics.user +
				                            "    assistUnitPosition[0] = " + assistUnitPosition[0]);
			}
			else
				work.shiftCount = 0;
		}

		// ※全快した時に支払う金額を計算する（師団）
		public int GetHealthCost(DOUBLE per)
		{
			// Sums each occupied slot's GetHealthCost at the same rate.
			var retVal = 0;
			for (var i = 0; i < unit.Count; i++)
			{
				if (CheckUnit(i))
					retVal += unit[i].GetHealthCost(per);
			}
			return retVal;
		}

		// ※回復させる
		public void Heal(int unitArrayNo, DOUBLE per)
		{
			if (CheckUnit(unitArrayNo))
				unit[unitArrayNo].Heal(per);
		}

		public void Heal(int unitArrayNo, int per)
		{
			if (CheckUnit(unitArrayNo))
				unit[unitArrayNo].Heal(per);
		}

		/// <summary>
		/// Loops over every slot; empty slots are skipped by Heal(idx, per).
		/// </summary>
		public void Heal(DOUBLE per)
		{
			for (var i = 0; i < unit.Count; i++)
				Heal(i, per);
		}

		public void Heal(int per)
		{
			for (var i = 0; i < unit.Count; i++)
				Heal(i, per);
		}


		// バトル時合成できない内部スキル計算
		public void InternalSkillExecCalc()
		{
			// Clears the X totals, then runs the leader's first administration skill through a
			// temporary SkillDataControl. Each positive CalcX00n[0] is scaled by division WIS
			// (dead units included) and a difficulty coefficient: WIS 200, value 3, coefficient
			// 0.01 gives (int)6 = 6. X005 uses coefficient column 5 and X006 column 4.
			work.ClearX();
			if (LEADER != null && !string.IsNullOrEmpty(LEADER.unitDatas.administration[0].id))
			{
				var sc = new SkillDataControl();
				var ssb = sc.AddSkillsId(LEADER.unitDatas.administration[0].id);
				ssb.power = LEADER.unitDatas.administration[0].power;
				ssb.value = LEADER.unitDatas.administration[0].value;
				sc.skills.InternalSkillExecCalc(this, LEADER);
				var wis = WIS;
				work.CalcX001[0] = (work.CalcX001[0] > 0)
					? (int) (wis * work.CalcX001[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][0])
					: work.CalcX001[0];
				work.CalcX002[0] = (work.CalcX002[0] > 0)
					? (int) (wis * work.CalcX002[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][1])
					: work.CalcX002[0];
				work.CalcX003[0] = (work.CalcX003[0] > 0)
					? (int) (wis * work.CalcX003[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][2])
					: work.CalcX003[0];
				work.CalcX004[0] = (work.CalcX004[0] > 0)
					? (int) (wis * work.CalcX004[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][3])
					: work.CalcX004[0];
				work.CalcX005[0] = (work.CalcX005[0] > 0)
					? (int) (wis * work.CalcX005[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][5])
					: work.CalcX005[0];
				work.CalcX006[0] = (work.CalcX006[0] > 0)
					? (int) (wis * work.CalcX006[0] * ExtraConstants.COEFF_SKILL[gameD.difficulty][4])
					: work.CalcX006[0];
			}
		}

		#endregion


		#region 戦闘準備・侵攻

		// ※戦闘用ＨＰを設定する
		public void SetBattleHPAll()
		{
			var list = GetUnitData();
			for (var i = 0; i < list.Count; i++)
				list[i].hp.SetBattleMax();
		}

		// ※戦闘用ＨＰをクリアする
		public void ClearBattleHPAll()
		{
			var list = GetUnitData();
			for (var i = 0; i < list.Count; i++)
				list[i].hp.ClearBattleMax();
		}

		// ※戦闘初期化
		public void InitBattle()
		{
			// Division work is reset before each unit's own InitBattle.
			work.Init2();
			work.BackUpInit();
			var list = GetUnitData();
			for (var i = 0; i < list.Count; i++)
				list[i].InitBattle();
		}

		// ※増援カウンター設定
		public void SetRelocationCounter()
		{
			// An enemy copies its enemyDivision's reinforcements; a player reassigns its own
			// value, which stores the clamped reading.
			reinforcements = ENEMY ? enemyDivision.reinforcements : reinforcements;
		}

		// ※侵攻率加算
		public void AddInvasionRate()
		{
			// Skipped when ai is -6 or lower or the division has no position. With level fixed at
			// 1, coeff is 0.75 + 0.05 = 0.8; difficulty 2, ai 3, HP 500, MAXHP 1000 give 5 * 0.8 *
			// 0.55 = 2.2, adding 2.
			if (enemyDivision.ai <= -6 || position == -1)
				return;
			var level = 1;
			DOUBLE power = gameD.difficulty + enemyDivision.ai;
			DOUBLE coeff = (DOUBLE) 0.75 + (DOUBLE) level * (DOUBLE) 0.05;
			DOUBLE hpRate = (DOUBLE) HP * (DOUBLE) 1.1 / (double) MAXHP;
			progress += (int) (power * coeff * hpRate);
		}

		public void InitInvasionRate()
		{
			progress = 0;
		}

		public void HalfInvasionRate()
		{
			// Integer halving: 7 becomes 3.
			progress /= 2;
		}

		public void SetInvasionRate(int rate)
		{
			progress = rate;
		}

		public void SetInvasionRateMax()
		{
			SetInvasionRate(DataSetDef.MAX_DIVISIONDATA_PROGRESS);
		}

		// ※全ユニットのステータス更新
		public void SetStatusAll()
		{
			// Every unit is refreshed with this division's dominion, then SetLeaderSkill runs,
			// which also drops a leader that no longer resolves.
			var list = GetUnitData();
			for (var i = 0; i < list.Count; i++)
			{
				list[i].GetStatusRefresh(dominion);
				list[i].GetStatus();
			}
			SetLeaderSkill();
		}

		// ※兵力ターン消費
		public void ForceTurnConsume()
		{
			force -= DataSetDef.FORCE_TURN_COST;
		}

		public void InitReinforcements()
		{
			reinforcements = DataSetDef.MIN_DIVISIONDATASET_REINFORCEMENTS;
		}

		// ※ランキング：勝利数
		public void IncRankingWinner()
		{
			var list = GetUnitData();
			for (var i = 0; i < list.Count; i++)
				list[i].ranking.winner++;
		}

		// ※ランキング：戦闘数
		public void IncRankingBattles()
		{
			var list = GetUnitData();
			for (var i = 0; i < list.Count; i++)
				list[i].ranking.battles++;
		}

		// ※ユニット入れ替え
		public void SwitchUnit(int suidx, int duidx)
		{
			// suidx is a unit-list index searched in divs, duidx an index into UNITDATA. The
			// leader slot is saved because SetUnitPlayer may clear it through RemoveUnit, and
			// SetLeader then restores it without SubForce.
			int divsIndex = divs.FindIndex(a => a == suidx);
			UnitData dud = (duidx > DataSetDef.NONINDEX && duidx < UNITDATA.Count) ? UNITDATA[duidx] : null;
			if (divsIndex > DataSetDef.NONINDEX && dud != null)
			{
				enable = true;
				int leaderBackUp = leader;
				CDebug.Logx(CDEnum.DATASET, "SwitchUnit    " + unit[divsIndex].unique + " > " + dud.unique);
				dud.SetSwitch(unit[divsIndex]);
				SetUnitPlayer(divsIndex, dud);
				SetLeader(leaderBackUp, false);
			}
		}

		// ※ユニットを配置する
		public void SetUnit(int divsIndex, int unitIndex)
		{
			// Matches on each unit's index field rather than list position; nothing happens when
			// no unit matches.
			UnitData ud = UNITDATA.Find(a => a.index == unitIndex);
			if (ud != null)
				SetUnit(divsIndex, ud);
		}

		public void SetUnit(int divsIndex, UnitData ud)
		{
			// The old unit is removed without the empty-division reset, then SetBaseSkill runs
			// through unit[divsIndex], which now resolves to the new unit.
			if (CheckUnit(divsIndex))
				RemoveUnit(divsIndex, false);
			divs[divsIndex] = ud.index;
			unit[divsIndex].SetBaseSkill(ud.unitDatas, dominion);
		}

		public void SetUnitPlayer(int divsIndex, UnitData ud)
		{
			if (CheckUnit(divsIndex))
				RemoveUnit(divsIndex, false);
			// dominion is forced to 0 before writing, so the slot resolves against the player
			// list.
			dominion = 0;
			divs[divsIndex] = ud.index;
			unit[divsIndex].SetBaseSkill(ud.unitDatas, 0);
		}

		#endregion


		#region 戦術スキル

		// ※ユニット配置交換
		public void ExchangeUnit(int divsIndex0, int divsIndex1)
		{
			// Tactics user, assist slot and leader are slot numbers, so each is remapped to follow
			// its unit across the swap before base skills are reapplied.
			if (divsIndex0 == divsIndex1) return;
			if (divsIndex0 == DataSetDef.NONINDEX || divsIndex1 == DataSetDef.NONINDEX) return;

			// 戦術の設定ユニット
			int i0 = tactics.user;
			if (i0 == divsIndex0)
				tactics.user = divsIndex1;
			else if (i0 == divsIndex1)
				tactics.user = divsIndex0;

			// アシストユニット
			if (assistUnitPosition[0] > DataSetDef.NONINDEX && assistUnitPosition[0] == divsIndex0)
				assistUnitPosition[0] = divsIndex1;
			else if (assistUnitPosition[0] > DataSetDef.NONINDEX && assistUnitPosition[0] == divsIndex1)
				assistUnitPosition[0] = divsIndex0;

			// 師団データを交換する
			int tmp = divs[divsIndex0];
			divs[divsIndex0] = divs[divsIndex1];
			divs[divsIndex1] = tmp;

			// リーダー
			if (leader == divsIndex0)
				leader = divsIndex1;
			else if (leader == divsIndex1)
				leader = divsIndex0;

			if (unit[divsIndex0] != null)
				unit[divsIndex0].SetBaseSkill(unit[divsIndex0].unitDatas, dominion);

			if (unit[divsIndex1] != null)
				unit[divsIndex1].SetBaseSkill(unit[divsIndex1].unitDatas, dominion);
		}

		// ※戦術データ確認
		public bool CheckTactics(int unitIndex, int tacticsDataIndex)
		{
			bool flg = false;
			// Both indices must be valid: unitIndex must resolve to a unit and tacticsDataIndex
			// must be inside tacticsDS.
			if (unit[unitIndex].tactics.Find(a => a.id == tacticsDS[tacticsDataIndex].id) != null)
				flg = true;
			return flg;
		}

		// ※戦術スキルデータを設定する
		public void SetTacticsData(int unitIndex, int tacticsDataIndex, DataSetDef.ENUM_TACTICSDATASET_TIMING skillTiming, bool permanencyFlg,
			List<DivisionData> attdd, List<DivisionData> defdd, int targetDiv, int targetNo)
		{
			if (!CheckUnit(unitIndex))
				return;
			if (tacticsDataIndex >= tacticsDS.Count)
				return;

			CDebug.Logx(CDEnum.DATASET, "師団に選択された戦術スキルを設定する");
			// 一端クリアする
			ClearTacticsData();

			CDebug.Logx(CDEnum.DATASET, "unitIndex=" + unitIndex + " /tacticsDataIndex=" + tacticsDataIndex);
			if (CheckTactics(unitIndex, tacticsDataIndex))
			{
				CDebug.Logx(CDEnum.DATASET, "指定場所のユニットが持っている戦術スキルである");
				// 師団にユニットと戦術スキルを設定する
				tactics.user = unitIndex;
				tactics.index = tacticsDS[tacticsDataIndex].index;
				tactics.id = tacticsDS[tacticsDataIndex].id;
				tactics.name = tacticsDS[tacticsDataIndex].name;
				tactics.timing = (int) skillTiming;
				tactics.permanency = permanencyFlg;
				// ユニットにスキルを設定する
				SetTactics(attdd, defdd, targetDiv, targetNo);
			}
		}

		// ※師団に設定されている戦術スキルをクリアする
		public void ClearTacticsData()
		{
			// Does nothing when no tactic id is set; otherwise the effect skills are removed from
			// the units before the record is reset.
			if (tactics == null || tactics.id == "")
				return;
			// ユニットのスキルIDを削除する
			DelTactics(tactics.user, tactics.id);
			tactics.Init();
		}

		public void ClearTacticsData2()
		{
			// Removes skills and calls Init2 without checking for a stored tactic.
			DelTactics(tactics.user, tactics.id);
			tactics.Init2();
		}

		// ※戦術スキル発動許可潰し
		public void ClearEnableTacticsSkill()
		{
			work.enableTacticsSkill = 0;
			for (int i = 0; i < unit.Count; i++)
			{
				if (CheckUnit(i))
					unit[i].work.enableTacticsSkill = 0;
			}
		}

		public void SetEnableTacticsSkill()
		{
			// tactics.user must be an occupied slot.
			work.enableTacticsSkill = 1;
			unit[tactics.user].work.enableTacticsSkill = 1;
		}

		// ※戦術スキルデータを返却する
		public List<string> SetTactics(List<DivisionData> attdd, List<DivisionData> defdd, int targetDiv, int targetNo)
		{
			List<string> retList = new List<string>();

			if (CheckUnit(tactics.user))
			{
				// tactics.id must exist in tacticsDS. Timing 0 maps to 使用時, 1 to 開戦時 and any other
				// value to チャージ後.
				TacticsDataSet tds = tacticsDS.Find(a => a.id == tactics.id);
				SkillBase.SkillTiming timing = (tactics.timing == 0)
					? SkillBase.SkillTiming.使用時
					: ((tactics.timing == 1)
						? SkillBase.SkillTiming.開戦時
						: SkillBase.SkillTiming.チャージ後);

				UnitData udat = unit[tactics.user];
				for (int i = 0; i < tds.effect.Count; i++)
				{
					if (tds.effect[i] != null)
					{
						SkillBase sb = udat.skills.AddSkillsId(tds.effect[i].id);
						if (sb != null)
						{
							int myindex = attdd.FindIndex(a => a.index == index);
							// Targets come from each effect's own target string, so one tactic's
							// effects can aim at different sides; setBase runs once per selected
							// target group.
							var selectTarget = SetSelectTarget(attdd, defdd, tds.effect[i].target, myindex, tactics.user, targetDiv, targetNo, timing);
							for (int j = 0; j < selectTarget.Count; j++)
							{
								DivisionData tDivdat;
								List<UnitData> targetUnit = selectTarget[j].GetTargetUnitData(attdd, defdd, out tDivdat);
								sb.setBase(this, new List<DivisionData>() { tDivdat }, unit[tactics.user], targetUnit, SkillBase.MAXCOUNT, tds.effect[i].power);
								sb.SetDominion(dominion);
								sb.SetTiming(timing);
								sb.SetAttribute(tds.effect[i].attribute);
								sb.SetTarget(tds.effect[i].target);
								CDebug.Logx(CDEnum.DATASET, tds.name + "Unit:" + udat.unique + " ID:" + tds.effect[i].id + " => " + sb.name + " pow=" + sb.power.ToString() + " target=" + sb.target);
							}
						}
					}
				}
			}
			return retList;
		}

		// ※戦術スキルデータを返却する
		public List<string> SetTactics()
		{
			List<string> retList = new List<string>();

			if (CheckUnit(tactics.user))
			{
				TacticsDataSet tds = tacticsDS.Find(a => a.id == tactics.id);
				SkillBase.SkillTiming timing = (tactics.timing == 0)
					? SkillBase.SkillTiming.使用時
					: ((tactics.timing == 1)
						? SkillBase.SkillTiming.開戦時
						: SkillBase.SkillTiming.チャージ後);

				UnitData udat = unit[tactics.user];
				for (int i = 0; i < tds.effect.Count; i++)
				{
					if (tds.effect[i] != null)
					{
						SkillBase sb = udat.skills.AddSkillsId(tds.effect[i].id);
						if (sb != null)
						{
							// Same attachment without resolved targets: setBase gets null division
							// and target lists.
							sb.setBase(this, null, unit[tactics.user], null, SkillBase.MAXCOUNT, tds.effect[i].power);
							sb.SetDominion(dominion);
							sb.SetTiming(timing);
							sb.SetAttribute(tds.effect[i].attribute);
							sb.SetTarget(tds.effect[i].target);
							CDebug.Logx(CDEnum.DATASET, " ID:" + tds.effect[i].id + " => " + sb.name + " pow=" + sb.power.ToString() + " target=" + sb.target);
						}
					}
				}
			}
			return retList;
		}

		// ※ユニットに設定されている戦術スキルを削除する
		public void DelTactics(int delUnitIndex, string delTacticsID)
		{
			// Each effect id of the tactic is removed from every non-null unit in the division,
			// not only the user.
			if (CheckUnit(delUnitIndex))
			{
				TacticsDataSet tds = tacticsDS.Find(a => a.id == delTacticsID);
				if (tds != null)
				{
					for (int i = 0; i < tds.effect.Count; i++)
					{
						if (tds.effect[i] != null && tds.effect[i].id != DataSetDef.NULL)
						{
							for (int j = 0; j < unit.Count; j++)
							{
								if (unit[j] != null)
									unit[j].skills.Del(tds.effect[i].id, unit[j].index, dominion);
							}
						}
					}
				}
			}
		}

		// ※戦闘スキル平均支払い額チェック
		public int SkillR005ExecCalc()
		{
			// Division and per-unit R005 totals are reset to the minimum, R005 runs for each
			// living unit, and only element 0 of each unit is added up.
			DataSetDef.SetList2Val(work.CalcR005, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_R005, DataSetDef.MIN_BATTLESKILLWORK_R005);
			List<UnitData> udlst = GetAliveUnitData();
			for (var j = 0; j < udlst.Count; j++)
			{
				UnitData ud = udlst[j];
				// 数値初期化
				DataSetDef.SetList2Val(ud.work.CalcR005, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_R005, DataSetDef.MIN_BATTLESKILLWORK_R005);
				// 戦闘スキル計算
				ud.skills.skills.BattleSkillExecCalc("R005", this, null, ud, null);
				// ユニットごとの集計
				work.CalcR005[0] += ud.work.CalcR005[0];
			}
			return work.CalcR005[0];
		}

		#endregion


		#region +++++++++++++++++++++++++++++++++++++ 外部計算用 productionDataControl +++++++++

		public int GetWinings()
		{
			// Computes the WININGS formula directly: the first unit with the highest cost gives
			// cost * MAXHP / 20; 0 when no cost is positive.
			int hp = 0;
			int cost = 0;
			int retVal = 0;
			for (int i = 0; i < unit.Count; i++)
			{
				if (CheckUnit(i) && cost < unit[i].cost)
				{
					cost = unit[i].cost;
					hp = unit[i].MAXHP;
				}
			}
			if (cost > 0)
				retVal = cost * hp / 20;
			return retVal;
		}

		/// <summary>
		/// Experience is divided more the further lv exceeds enemylv: above 6 by 16 * magni, above
		/// 4 by 8 *, above 2 by 4 *, above 0 by 2 *. 1000 at a lead of 5 with magni 1 gives 125,
		/// with magni 10 gives 12. At or below enemylv magni is not applied; the result is
		/// multiplied by x and truncated.
		/// </summary>
		public int GetLevelDiff(int lv, int enemylv, int wkexp, int magni, DOUBLE x)
		{
			// 純粋なレベル差減算のみ
			int retexp = wkexp;
			if (lv > enemylv + 6)
				retexp /= 16 * magni;
			else if (lv > enemylv + 4)
				retexp /= 8 * magni;
			else if (lv > enemylv + 2)
				retexp /= 4 * magni;
			else if (lv > enemylv)
				retexp /= 2 * magni;
			return (int) (retexp * x);
		}

		public int GetEXP(DivisionData defdd, int legion, ref int outDivExp, ref List<int> outUnitExp)
		{
			// Battle results -3 and 3 give no experience.
			if (UserDataSet.Save.gameData.battleData.result == -3 ||
			    UserDataSet.Save.gameData.battleData.result == 3)
				return 0;
			int retexp = 0;
			List<DOUBLE> chkexp = DataSetDef.SetInitialize<DOUBLE>(DataSetDef.DIVISIONDATASET_DIVS, 1.0);
			outDivExp = 0;
			outUnitExp = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS, 0);
			List<int> tlvList = DataSetDef.SetInitialize(2, 0);
			List<int> tlvCntList = DataSetDef.SetInitialize(2, 0);
			List<int> unitLvList = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS, -1);

			for (int i = 0; i < defdd.divs.Count; i++)
			{
				if (defdd.CheckUnit(i))
				{
					// Base experience is the damage the defenders took, MAXHP - HP, times the
					// square root of cost and the coefficient, summed over every existing
					// defender.
					retexp += (int)((defdd.unit[i].MAXHP - defdd.unit[i].HP) * ((DOUBLE) defdd.unit[i].cost).Sqrt * ExtraConstants.EXPERIENCE_COEFFICIENT);
					tlvList[1] += defdd.unit[i].LEVEL;
					tlvCntList[1]++;
				}
			}
			// Both level averages are integer divisions by unit counts, so each division needs at
			// least one unit and legion must be nonzero.
			tlvList[1] /= tlvCntList[1];
			for (int i = 0; i < divs.Count; i++)
			{
				if (CheckUnit(i))
				{
					tlvList[0] += unit[i].LEVEL;
					unitLvList[i] = unit[i].LEVEL;
					tlvCntList[0]++;
					int exp1 = unit[i].skills.skills.GetSkillIdActiveCount("R001");
					int exp2 = unit[i].skills.skills.GetSkillIdActiveCount("R002");
					// R001 alone doubles a unit's share, R002 alone halves it, and both or neither
					// leave 1.0.
					chkexp[i] = (exp1 > 0 && exp2 == 0) ? 2.0 : ((exp1 == 0 && exp2 > 0) ? 0.5 : 1.0);
				}
			}
			tlvList[0] /= tlvCntList[0];
			// Division experience uses the full total with magni 10 before the total is split by
			// legion; each unit then gets its share times its multiplier, reduced by its own level
			// against the enemy average. A share of 600 doubled to 1200 at level 12 versus 10
			// becomes 600.
			outDivExp = GetLevelDiff(tlvList[0], tlvList[1], retexp, 10, 1);
			retexp /= legion;
			for (int i = 0; i < divs.Count; i++)
			{
				if (CheckUnit(i))
				{
					outUnitExp[i] = GetLevelDiff(unitLvList[i], tlvList[1], (int) (retexp * chkexp[i]), 1, 1);
					unit[i].levelData.exp += outUnitExp[i];
				}
			}
			return retexp;
		}

		#endregion

		public void AllBattleCalcTimingSkillExecCalc()
		{
			// Work totals are cleared before each living unit recalculates its timing skills, with
			// this division as the only target list.
			CDebug.Logx(CDEnum.DATASET, "計算時スキル：全ユニット分実行する：" + unique);
			for (int i = 0; i < divs.Count; i++)
			{
				if (!CheckAlive(i))
					continue;
				CDebug.Logx(CDEnum.DATASET, $"　存在確認[{i}]：{unit[i].unique}");
				unit[i].work.ClearH();
				unit[i].work.ClearH050();
				unit[i].work.ClearK();
				unit[i].work.ClearH100();
				unit[i].work.ClearTimingCalc();
				unit[i].work.ClearTimingCalcJ();
				unit[i].skills.skills.BattleCalcTimingSkillExecCalc(this, new List<DivisionData>()
				{
					this
				}, unit[i]);
			}
		}

		public void AllBattleCalcTimingSkillExecCalc(UnitData ud)
		{
			CDebug.Logx(CDEnum.DATASET, "計算時スキル：指定ユニットのみ実行する：" + unique);
			// Skipped when the unit's location is not a living slot here.
			if (!CheckAlive(ud.location))
				return;
			CDebug.Logx(CDEnum.DATASET, "　存在確認：" + ud.unique);
			ud.work.ClearH();
			ud.work.ClearH050();
			ud.work.ClearK();
			ud.work.ClearH100();
			ud.work.ClearTimingCalc();
			ud.work.ClearTimingCalcJ();
			ud.skills.skills.BattleCalcTimingSkillExecCalc(this, new List<DivisionData>()
			{
				this
			}, ud);
		}

		public void AllTimingSkillExecCalc(List<DivisionData> divTo)
		{
			// All living units run their pre-passive step before any runs the main step, so every
			// pre-passive result is in place first.
			for (int i = 0; i < divs.Count; i++)
			{
				if (!CheckAlive(i))
					continue;

				unit[i].skills.skills.AllTimingSkillExecCalcPrePassive(this, divTo, unit[i]);
			}
			for (int i = 0; i < divs.Count; i++)
			{
				if (!CheckAlive(i))
					continue;
				unit[i].skills.skills.AllTimingSkillExecCalc(this, divTo, unit[i]);
			}
		}

		public void LegionAllTimingSkillExecCalc(List<DivisionData> divTo)
		{
			for (var i = 0; i < divs.Count; i++)
			{
				if (!CheckAlive(i))
					continue;
				unit[i].skills.skills.AllTimingSkillExecCalcLegionPassive(this, divTo, unit[i]);
			}
		}

		public void DelJ022()
		{
			// Each dead unit's death-linked skills are removed, with NONINDEX standing for this
			// division's own index.
			for (var i = 0; i < unit.Count; i++)
			{
				if (CheckDeath(i))
				{
					RemoveDeathUnitSkill(unit[i].index, DataSetDef.NONINDEX);
				}
			}
		}

		public void RoundEnd()
		{
			// Dead units' skills are removed before survivors run RoundEnd.
			DelJ022();
			var aliveList = GetAliveUnitData();
			for (int i = 0; i < aliveList.Count; i++)
			{
				aliveList[i].skills.skills.RoundEnd(aliveList[i]);
			}
		}

		public void BattleDamagesInit()
		{
			var list = GetUnitData();
			for (int i = 0; i < list.Count; i++)
			{
				list[i].work.BattleDamagesInit();
			}
		}

		public void LastPrayerInit()
		{
			List<UnitData> udlst = GetUnitData();
			for (int i = 0; i < udlst.Count; i++)
			{
				udlst[i].work.ClearLastPrayer();
			}
		}

		public void LastPrayerrRecoverysInit()
		{
			List<UnitData> udlst = GetUnitData();
			for (int i = 0; i < udlst.Count; i++)
			{
				udlst[i].work.ClearLastPrayerRecoverys();
			}
		}

		public void ClearJ021J022()
		{
			var udl = GetUnitData();
			for (var i = 0; i < udl.Count; i++)
			{
				// Both elements of the J021, J022 and J022_2 totals are zeroed for every unit,
				// dead ones included.
				udl[i].work.CalcJ021[0] = 0;
				udl[i].work.CalcJ021[1] = 0;
				udl[i].work.CalcJ022[0] = 0;
				udl[i].work.CalcJ022[1] = 0;
				udl[i].work.CalcJ022_2[0] = 0;
				udl[i].work.CalcJ022_2[1] = 0;
			}
		}

		// ※復活スキル
		public bool CheckJ023()
		{
			// True once any living unit has J023 active; the search stops at the first match.
			var retVal = false;
			List<UnitData> udlst = GetAliveUnitData();
			for (int i = 0; i < udlst.Count; i++)
			{
				if (udlst[i].skills.skills.GetSkillIdActiveCount("J023") > 0)
				{
					//師団内にスキルを持っているユニットが一人以上いたら
					retVal = true;
					break;
				}
			}
			return retVal;
		}

		// ※相棒スキル
		public bool CheckJ024()
		{
			var retVal = false;
			var udl = GetAliveUnitData();
			for (var i = 0; i < udl.Count; i++)
			{
				// Also true when a living unit's CalcJ024[0] total is positive, even without the
				// skill active.
				if (udl[i].skills.skills.GetSkillIdActiveCount("J024") > 0 ||
				    udl[i].work.CalcJ024[0] > 0)
				{
					//師団内にスキルを持っているユニットが一人以上いたら
					retVal = true;
					break;
				}
			}
			return retVal;
		}

		// ※共鳴スキル
		public bool CheckJ035()
		{
			var retVal = false;
			List<UnitData> udl = GetAliveUnitData();
			for (int i = 0; i < udl.Count; i++)
			{
				if (udl[i].skills.skills.GetSkillIdActiveCount("J035") > 0 || udl[i].work.CalcJ035[0] > 0)
				{
					//師団内にスキルを持っているユニットが一人以上いたら
					retVal = true;
					break;
				}
			}
			return retVal;
		}

		public bool CheckJ036()
		{
			var retVal = false;
			List<UnitData> udl = GetAliveUnitData();
			for (int i = 0; i < udl.Count; i++)
			{
				if (udl[i].skills.skills.GetSkillIdActiveCount("J036") > 0 || udl[i].work.CalcJ036[0] > 0)
				{
					//師団内にスキルを持っているユニットが一人以上いたら
					retVal = true;
					break;
				}
			}
			return retVal;
		}

		// ※先陣スキル
		public bool CheckJ031()
		{
			// SetSelectTarget uses this to send attacks to the first such division ahead of the
			// target.
			var retVal = false;
			List<UnitData> udl = GetAliveUnitData();
			for (int i = 0; i < udl.Count; i++)
			{
				if (udl[i].skills.skills.GetSkillIdActiveCount("J031") > 0)
				{
					//師団内にスキルを持っているユニットが一人以上いたら
					retVal = true;
					break;
				}
			}
			return retVal;
		}

		// ※静砂スキル
		public bool CheckJ042()
		{
			var retVal = false;
			List<UnitData> udl = GetAliveUnitData();
			for (var i = 0; i < udl.Count; i++)
			{
				if (udl[i].skills.skills.GetSkillIdActiveCount("J042") > 0)
				{
					//師団内にスキルを持っているユニットが一人以上いたら
					retVal = true;
					break;
				}
			}
			return retVal;
		}

		public int GetMultipleDivisionSkill(string id)
		{
			// Combines percentages multiplicatively: each living unit with power p contributes a
			// factor of (100 - p). Powers 20 and 50: baseVal 80, keepVal 1, then 4000 and 100, and
			// the result is (10000 - 4000) / 100 = 60. A single 30 gives (100 - 70) / 1 = 30; no
			// holder gives 0.
			ulong baseVal = 0;
			ulong keepVal = 0;
			for (var i = 0; i < divs.Count; i++)
			{
				if (!CheckAlive(i))
					continue;

				var pow = unit[i].skills.skills.GetSkillIdActive(id).Sum(a => a.power);

				if (pow <= 0)
					continue;

				//掛け算合成後のパーセント算出
				baseVal = (keepVal == 0ul) ? (ulong) (100 - pow) : (baseVal * (ulong) (100 - pow));
				keepVal = (keepVal == 0ul) ? 1ul : (keepVal * 100ul);
			}
			return (int) (((keepVal == 0d) ? 0 : ((keepVal * 100ul) - baseVal) / (DOUBLE) keepVal));
		}

		public List<int> GetJ038()
		{
			// Returns [slot, power] for the living unit with the largest J038 power sum, keeping
			// the first on ties; [NONINDEX, 0] when no power is positive.
			var retVal = new List<int>() {DataSetDef.NONINDEX, 0};
			for (var i = 0; i < divs.Count; i++)
			{
				if (!CheckAlive(i))
					continue;

				var pow = unit[i].skills.skills.GetSkillIdActive("J038").Sum(a => a.power);

				if (retVal[1] >= pow)
					continue;

				retVal[0] = i;
				retVal[1] = pow;
			}
			return retVal;
		}

		public List<int> GetH001()
		{
			// Same search as GetJ038 for H001.
			var retVal = new List<int>() {DataSetDef.NONINDEX, 0};
			for (var i = 0; i < divs.Count; i++)
			{
				if (!CheckAlive(i))
					continue;

				var pow = unit[i].skills.skills.GetSkillIdActive("H001").Sum(a => a.power);

				if (retVal[1] >= pow)
					continue;

				retVal[0] = i;
				retVal[1] = pow;
			}
			return retVal;
		}


		// ※師団戦闘時に存在分身スキルの有効な数
		public int CheckM053()
		{
			// Counts active M053 skills across all living units, so one unit can add several.
			int retVal = 0;
			var udl = GetAliveUnitData();
			for (var i = 0; i < udl.Count; i++)
			{
				retVal += udl[i].skills.skills.GetSkillIdActiveCount("M053");
			}
			return retVal;
		}

		// ※生存ユニットアクティブ上限用判定
		public void SetExecActiveAll()
		{
			List<UnitData> aliveList = GetAliveUnitData();
			for (var i = 0; i < aliveList.Count; i++)
			{
				aliveList[i].SetExecActiveAll();
			}
		}

		public void LockExecActiveBase(int cnt)
		{
			List<UnitData> aliveList = GetAliveUnitData();
			for (var i = 0; i < aliveList.Count; i++)
			{
				aliveList[i].LockExecActiveBase(cnt);
			}
		}


		// ==========================================================戦術==============================================================

		public List<TacticsData> GetTacticsData(int uidx, bool checkLevel)
		{
			// Empty unless the slot is alive. With checkLevel only tactics whose tacticsDS entry
			// exists and whose level is at most the unit's LEVEL are kept; otherwise the unit's
			// list is returned as given.
			var retList = new List<TacticsData>();
			if (CheckAlive(uidx))
			{
				var tdLst = unit[uidx].GetTacticsData();
				if (checkLevel)
				{
					for (var i = 0; i < tdLst.Count; i++)
					{
						TacticsDataSet tdsVal = tacticsDS.Find(a => a.id == tdLst[i].id);
						if (tdsVal != null && tdsVal.level <= unit[uidx].LEVEL)
							retList.Add(tdLst[i]);
					}
				}
				else
					retList = tdLst;
			}
			return retList;
		}

		/// <summary>
		/// Orders by cost descending, then HP descending, then index ascending.
		/// </summary>
		private static int CompareUnitCost(UnitData a, UnitData b)
		{
			var retVal = 1;
			if (a.cost > b.cost)
				retVal = -1;
			else if (a.cost == b.cost)
			{
				if (a.HP > b.HP)
					retVal = -1;
				else if (a.HP == b.HP && a.index < b.index)
					retVal = -1;
			}
			return retVal;
		}

		public int GetTacticsDataUnitCost(int randmax, out TacticsData tacticsdat)
		{
			var retVal = DataSetDef.NONINDEX;
			var udl = GetUnitData();
			// Units are tried most expensive first, each with a randmax-in-100 chance. The first
			// unit that passes the roll decides: if it is dead or has no eligible tactic the
			// search stops with NONINDEX instead of trying the next unit.
			udl.Sort(CompareUnitCost);
			tacticsdat = null;
			for (var i = 0; i < udl.Count; i++)
			{
				if (UnityEngine.Random.Range(0, 100) >= randmax) continue;
				var idx = divs.FindIndex(a => a == udl[i].index);
				if (!CheckAlive(idx)) break;
				var tlst = GetTacticsData(idx, true);
				if (tlst == null || tlst.Count <= 0) break;
				tacticsdat = tlst[UnityEngine.Random.Range(0, tlst.Count)];
				retVal = idx;
				break;
			}
			return retVal;
		}

		public void GetTacticsDataAll(out List<TacticsData> allLst, out List<int> cntLst, bool checkLevel)
		{
			allLst = new List<TacticsData>();
			// cntLst[i] is the number of tactics slot i added to allLst, in slot order.
			cntLst = DataSetDef.SetInitialize(6, 0);
			for (var i = 0; i < divs.Count; i++)
			{
				var add = GetTacticsData(i, checkLevel);
				allLst.AddRange(add);
				cntLst[i] = add.Count;
			}
		}

		public int SelectTacticsData(out TacticsData tacticsdat)
		{
			var retVal = DataSetDef.NONINDEX;
			tacticsdat = null;
			// 師団のユニット全てで戦術スキルを持っている人間を割り出す
			if (enemyDivision != null)
			{
				var flg = false;
				List<TacticsData> alst;
				List<int> clst;
				// リーダースキルを優先する
				if (enemyDivision.useSkill > 0)
				{
					var tactLst = GetTacticsData(leader, true);
					if (tactLst.Count > 0 && enemyDivision.useSkill > DataSetDef.Rand100())
					{
						tacticsdat = tactLst[UnityEngine.Random.Range(0, tactLst.Count)];
						retVal = leader;
						flg = true;
					}
				}
				// コストを優先する場合
				else if (enemyDivision.useSkill < 0)
				{
					if ((retVal = GetTacticsDataUnitCost(System.Math.Abs(enemyDivision.useSkill), out tacticsdat)) > -1)
						flg = true;
				}

				// ランダム設定(戦術持ち編成でリーダースキルを発動させない場合も考慮)
				if (!flg)
				{
					// Fallback: one index is drawn over all eligible tactics and the owning slot
					// is found by subtracting each slot's count. Counts [0, 2, 3] and rnd 3: slot
					// 1 fails (3 < 2 is false, rnd becomes 1), slot 2 matches (1 < 3), using
					// alst[3].
					GetTacticsDataAll(out alst, out clst, true);
					var rnd = UnityEngine.Random.Range(0, alst.Count);
					var firstRnd = rnd;
					for (var i = 0; i < divs.Count; i++)
					{
						if (clst[i] > 0 && rnd < clst[i])
						{
							tacticsdat = alst[firstRnd];
							retVal = i;
							break;
						}
						rnd -= clst[i];
					}
				}
			}

			return retVal;
		}

		public bool SetSelectTactics(List<DivisionData> attdd, List<DivisionData> defdd)
		{
			TacticsData td;
			var selectFlg = false;
			var divNo = SelectTacticsData(out td);
			if (td != null)
				CDebug.Logx(CDEnum.DATASET, td.name);
			// A chosen tactic is attached at チャージ後 timing, not permanent, with no explicit target.
			if (tacticsDS != null && tacticsDS.Count > 0 && td != null)
			{
				var tacticsDSNo = tacticsDS.FindIndex(a => a.id == td.id);
				if (divNo > DataSetDef.NONINDEX)
				{
					SetTacticsData(divNo, tacticsDSNo, DataSetDef.ENUM_TACTICSDATASET_TIMING.チャージ後, false,
						attdd, defdd, DataSetDef.NONINDEX, DataSetDef.NONINDEX);
					selectFlg = true;
				}
			}
			return selectFlg;
		}

		// ※異常解除
		public List<bool> DelAilment2All()
		{
			// One result per slot; empty slots stay false.
			var retList = DataSetDef.SetInitialize(DataSetDef.DIVISIONDATASET_DIVS, false);
			for (var i = 0; i < divs.Count; i++)
			{
				if (CheckUnit(i))
				{
					retList[i] = unit[i].skills.skills.DelAilment2();
				}
			}
			return retList;
		}

		#region  師団ユニット全員分のパッシブが何個あるかカウントする

		/// <summary>
		/// Each unit adds its own counts into the shared countList.
		/// </summary>
		public void GetCountPassive(List<string> checkStringList, ref List<int> countList)
		{
			var dUnitList = this.GetUnitData();

			for (int i = 0; i < dUnitList.Count; i++)
			{
				dUnitList[i].skills.skills.GetCountPassive(checkStringList, ref countList);
			}
		}

		#endregion

		// ※生存師団ユニットアクティブスキル
		public int GetActiveSkills(params string[] name)
		{
			// Every string is counted twice: once as a skill id and once as a skill name.
			var retVal = 0;
			var tlist = GetAliveUnitData();
			for (var i = 0; i < tlist.Count; i++)
			{
				for (var j = 0; j < name.Length; j++)
				{
					retVal += tlist[i].skills.skills.GetSkillIdActiveCount(name[j]);
				}
			}
			for (var i = 0; i < tlist.Count; i++)
			{
				for (var j = 0; j < name.Length; j++)
				{
					retVal += tlist[i].skills.skills.GetSkillNameActiveCount(name[j]);
				}
			}
			return retVal;
		}

		/// <summary>
		/// CalcLoyalty runs for every unit without J030 active, but only the last result is
		/// returned; 0 when every unit has J030.
		/// </summary>
		public int GetResultStatus(int cost)
		{
			int retVal = 0;
			List<UnitData> udl = GetUnitData();
			for (var i = 0; i < udl.Count; i++)
			{
				if (udl[i].skills.skills.GetSkillIdActiveCount("J030") == 0)
				{
					retVal = udl[i].CalcLoyalty(gameD.battleData.result, CheckUnit()); //ここが心情変化の一元計算部分
				}
			}
			return retVal;
		}

		public List<DOUBLE> GetTacricsCorrection()
		{
			// Each of the first STR_STATUS.Count entries starts at 100, adds its divTacticsStatus
			// value unless that value is exactly 100, and is divided by 100: 20 gives 1.2, 100
			// gives 1.0.
			List<DOUBLE> retValList = DataSetDef.SetInitialize<DOUBLE>(4, 100.0);
			List<int> divStatusList = work.divTacticsStatus;
			for (int i = 0; i < DataSetDef.STR_STATUS.Count; i++)
			{
				retValList[i] += (divStatusList[i] == 100.0 ? 0 : divStatusList[i]);
				retValList[i] /= 100.0;
			}
			return retValList;
		}

		public int ExecSkillQ()
		{
			// The attacker total minus the defence total plus the time-of-week bonus is clamped,
			// then integer-divided by 10: 45 - 10 + 5 gives 4; any negative result after division
			// becomes 0.
			var retVal = work.CalcQ001[0] - work.CalcQ002[0] + DataSetDef.BONUS_BATTLESKILLWORK_Q001[gameD.weekTime.time];
			CDebug.Logx(CDEnum.DATASET, unique + "    CalcQ001[0] = " + work.CalcQ001[0] + "    CalcQ002[0] = " + work.CalcQ002[0] + "    奇襲ボーナス値 = " +
				DataSetDef.BONUS_BATTLESKILLWORK_Q001[gameD.weekTime.time]);
			retVal = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Q, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Q, retVal));
			CDebug.Logx(CDEnum.DATASET, "最終スライド元値 = " + retVal);
			retVal /= 10;
			CDebug.Logx(CDEnum.DATASET, "最終スライド値 = " + retVal);
			return (retVal >= 0) ? retVal : 0;
		}

		// ※師団に設置してあるユニットのG001005スキルを設定する
		public void SetG001005()
		{
			// The list is rebuilt from every existing unit, dead ones included.
			work.InitG001005();
			var aliveUnits = GetUnitData();
			for (int i = 0; i < aliveUnits.Count; i++)
			{
				work.SetG001005(aliveUnits[i].skills.skills.GetSkillG001005(), aliveUnits[i].index);
			}
		}

		// ※対象ユニットが含まれていれば再設定する
		public void DelG001005(List<int> indexList)
		{
			// Rebuilds only when work reports that one of the given unit indices is recorded.
			if (work.CheckIndexG001005(indexList))
				SetG001005();
		}

		// ※師団に設置してあるユニットのJ001007スキルを設定する
		public void SetJ001007()
		{
			// Same rebuild for J001007, again over every existing unit.
			work.InitJ001007();
			var aliveUnits = GetUnitData();
			for (int i = 0; i < aliveUnits.Count; i++)
			{
				work.SetJ001007(aliveUnits[i].skills.skills.GetSkillJ001007(), aliveUnits[i].index);
			}
		}

		// ※対象ユニットが含まれていれば再設定する
		public void DelJ001007(List<int> indexList)
		{
			if (work.CheckIndexJ001007(indexList))
				SetJ001007();
		}

		public void ClearH104All()
		{
			List<UnitData> aliveList = GetAliveUnitData();
			for (var i = 0; i < aliveList.Count; i++)
			{
				aliveList[i].work.ClearH104();
			}
		}

		public void BTL_InitCalcL1M1N1()
		{
			// Division totals are cleared before each existing unit resets its own.
			work.ClearL04Status();
			work.ClearM();
			work.ClearM064();
			for (int i = 0; i < divs.Count; i++)
			{
				if (CheckUnit(i))
					unit[i].BTL_InitCalcL1M1N1();
			}
		}

		public void BTL_InitCalcCE()
		{
			// Covers every existing unit, dead ones included, despite the list name.
			List<UnitData> aliveList = GetUnitData();
			for (int i = 0; i < aliveList.Count; i++)
			{
				aliveList[i].BTL_InitCalcC();
				aliveList[i].BTL_InitCalcE();
				aliveList[i].BTL_InitCalcK();
				aliveList[i].BTL_InitContinuationDamages();
				aliveList[i].BTL_InitRecovery();
			}
		}

		public void BTL_InitCalcLegion()
		{
			List<UnitData> udl = GetUnitData();
			for (int i = 0; i < udl.Count; i++)
			{
				udl[i].work.ClearLegion();
			}
		}

		#region HP変動部分

		// ※全快にする（戦闘用ＨＰ）
		public void BTL_SetHPMaxNow()
		{
			// Loops over all slots; empty ones are skipped in the single-slot overload.
			for (var i = 0; i < unit.Count; i++)
			{
				BTL_SetHPMaxNow(i);
			}
		}

		public void BTL_SetHPMaxNow(int idx)
		{
			if (CheckUnit(idx))
			{
				unit[idx].hp.SetMaxNow();
			}
		}

		#endregion


		#region ユニーク関連

		// 師団名のリセット
		//   n=何番目の師団か 0-99
		public void ResetUnique(int n)
		{
			// Tens digit only when nonzero, always in full-width digits: 7 becomes 第７師団 and 42
			// becomes 第４２師団; the result is written to the raw field.
			string[] str = { "０", "１", "２", "３", "４", "５", "６", "７", "８", "９" };
			int c = n / 10;
			string head = c > 0 ? str[c] : "";
			head += str[n % 10];
			_unique = string.Format("第{0}師団", head);
		}

		#endregion


		#region ゲーム開始時のみ処理

		// ※回復料金計算
		public int GetHealingCost(float n)
		{
			return 1;
		}

		// ※リーダー取得
		public UnitData GetLeaderUnit()
		{
			UnitData retUd = null;
			// Reads the saved unit lists directly instead of unitD, picking the player list when
			// the raw id contains the letter p, and matches by each unit's index field.
			List<UnitData> tud = this._id.Contains("p") ? UserDataSet.Save.unitData.player : UserDataSet.Save.unitData.enemy;
			if (this._leader != -1)
				retUd = tud.Find(a => a.index == this._divs[this._leader]);
			return retUd;
		}

		// ※部隊丸ごと使用不可
		public void ForcedReject()
		{
			// Every non-null slot is rejected; empty slots are skipped.
			for (int i = 0; i < unit.Count; i++)
			{
				ForcedReject(i);
			}
		}

		public void ForcedReject(int i)
		{
			if (unit[i] != null)
				unit[i].ForcedReject();
		}

		#endregion
	}
}
