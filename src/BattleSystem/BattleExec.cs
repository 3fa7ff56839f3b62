/*
 * Builds the encoded tag strings that describe a battle to the presentation side: registration,
 * unit and division plates, field state, tactics effect icons, assist cut-ins and per-unit defence
 * results. Every builder reads the state held by the BattleCalc reference and the saved game data.
 * Most builders clear the shared tags list, fill it and return it, so a returned list is the same
 * object that the next builder wipes. InitBattleUnit starts a battle: it resets the field, runs
 * the calc initialisation chain in a fixed order, then appends the registration, unit, field and
 * tactics-effect tags followed by two marker strings. SetTacticsEffects has to run before
 * TagDefend or TagDefensAll for their particle and sound choices to use tactics effects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CodeDef;
using CoreSystem;
using DataSet;
using SkillConfig;

namespace BattleSystem
{
    public partial class BattleExec : MonoBehaviour
    {
        /// <summary>
        /// These references are assigned in the inspector. calc holds the battle state that every
        /// tag builder reads.
        /// </summary>
        [SerializeField]
        private TagTestController tagTestCtrl;
        [SerializeField]
        private BattleView view;
        [SerializeField]
        private BattleControl ctrl;
        [SerializeField]
        private BattleCalc calc;
        [SerializeField]
        private BattleUiHandler handl;
        [SerializeField]
        private MainPanelControl main;
		/// <summary>
		/// Shared output buffer. InitBattleUnit, CreateAssistcutin, TagDivision and TagDefend clear
		/// it before filling and return it directly, so a caller that keeps results across calls
		/// must copy them, as TagDefensAll does with AddRange.
		/// </summary>
		[HideInInspector]
		public List<string> tags;
		/// <summary>
		/// SetTacticsEffects fills this with display entries followed by sound entries. TagDefend
		/// reads positions 0 and 1 as the heal-side and harm-side particles and 2 and 3 as the
		/// matching sounds, so a non-empty list needs at least four entries.
		/// </summary>
		private readonly List<string> tacticalEffects;
		private bool isCutin;
		
		/// <summary>
		/// These accessors re-read UserDataSet on each use, so they reflect the currently loaded
		/// save rather than a copy captured earlier.
		/// </summary>
		private GameData Gamedata
		{
			get
			{
				return UserDataSet.Save.gameData;
			}
		}

		private UnitDataControl Unitdata
		{
			get
			{
				return UserDataSet.Save.unitData;
			}
		}

		private DivisionDataControl Divisions
		{
			get
			{
				return UserDataSet.Save.divisions;
			}
		}

		private LDUnitDataSet UnitDataSet
		{
			get
			{
				return UserDataSet.unitDataSet;
			}
		}
		/// <summary>
		/// GetAilmentSkills keeps only skills whose id appears in this list.
		/// </summary>
		private readonly List<string> ailmentID;
		private ItemDataControl ItemDataCtrl
		{
			get
			{
				return UserDataSet.Save.itemData;
			}
		}

		private LDGeographDataSet Geodata
		{
			get
			{
				return UserDataSet.geographDataSet;
			}
		}
		/// <summary>
		/// Collects the unit's skill ids that are listed in ailmentID, each id once, in skill
		/// order. A unit with no matching skills gets an empty list.
		/// </summary>
		private List<string> GetAilmentSkills(UnitData ud)
		{
			List<string> list = new List<string>();
			foreach (SkillBase skill in ud.skills.skills.skill)
			{
				if (list.FindIndex((string a) => a == skill.id) == -1 && this.ailmentID.Find((string a) => a == skill.id) != null)
				{
					list.Add(skill.id);
				}
			}
			return list;
		}

		/// <summary>
		/// The list is replaced, not extended: it is cleared first, then gets display entries, then
		/// sound entries, which is the layout TagDefend indexes into.
		/// </summary>
		public void SetTacticsEffects(List<string> display, List<string> sound)
		{
			ResetTacticsEffects();
			tacticalEffects.AddRange(display);
			tacticalEffects.AddRange(sound);
			CDebug.Logx(CDEnum.BTL, "戦術エフェクト：" + string.Join("/", tacticalEffects.ConvertAll(a => a).ToArray()), new object[0]);
		}

		public void ResetTacticsEffects()
		{
			tacticalEffects.Clear();
		}

		public void SetTagMake()
		{
			tags.AddRange(TagMake(false));
		}

		public List<string> TagMake(bool remake)
		{
			List<string> list = new List<string>();
			// num counts occupied player divisions and num2 counts occupied enemy divisions. Each
			// unit's legion field gets the count for its own side, chosen by slot index below.
			int num = 0;
			int num2 = 0;
			for (int i = 0; i < calc.BTL_Player.Count; i++)
			{
				if (calc.BTL_Player[i].CheckUnit() != 0)
				{
					num++;
				}
			}
			for (int j = 0; j < calc.BTL_Enemy.Count; j++)
			{
				if (calc.BTL_Enemy[j].CheckUnit() != 0)
				{
					num2++;
				}
			}
			// Division plates come first in the returned list, ahead of all unit tags.
			list.AddRange(CreateDivisionPlate());
			for (int k = 0; k < calc.battleDivision.Count; k++)
			{
				if (calc.battleDivision[k].CheckUnit() != 0)
				{
					// Each division has six unit slots, and num numbers units across divisions, so
					// division 4 slot 2 gives 4*6+2 = 26.
					for (int l = 0; l < 6; l++)
					{
						if (calc.battleDivision[k].CheckUnit(l))
						{
							UnitSpriteCode instance = new UnitSpriteCode();
							UnitData unitData = calc.battleDivision[k].unit[l];
							instance.dominion = calc.battleDivision[k].DOMINIONS;
							instance.num = k * 6 + l;
							instance.index = calc.battleDivision[k].unit[l].index;
							// Slots 0 to 2 are treated as the player side and 3 to 5 as the enemy
							// side, the same split TagField uses.
							instance.legion = (k < 3 ? num : num2);
							instance.image = unitData.unitDatas.image1[0];
							instance.name = unitData.unique;
							instance.particle = unitData.unitDatas.effects[0];
							instance.sound = unitData.unitDatas.effects[1];
							instance.job = unitData.unitDatas.job;
							instance.divine = unitData.divine;
							instance.hp = new List<int>
							{
								unitData.HP,
								unitData.MAXHPBATTLE
							};
							// Dead units get no ailment list and are sent with enable false.
							if (!unitData.DEATH)
							{
								instance.ailment = GetAilmentSkills(unitData);
							}
							instance.status.Add(unitData.POW);
							instance.status.Add(unitData.DEF);
							instance.status.Add(unitData.SPD);
							instance.status.Add(unitData.WIS);
							instance.remake = remake;
							instance.enable = !unitData.DEATH;
							// leader holds the slot index of the division's leader, so only that
							// unit is flagged.
							if (calc.battleDivision[k].leader == l)
							{
								instance.leader = true;
							}
							list.Add(instance.Encode());
						}
					}
				}
			}
			CDebug.Logx(CDEnum.BTL, "自軍⇨敵軍 の目標リスト：" + string.Join("/", calc.Player2EnemyTargetList.ConvertAll(a => a.ToString()).ToArray()), new object[0]);
			CDebug.Logx(CDEnum.BTL, "敵軍⇨自軍 の目標リスト：" + string.Join("/", calc.Enemy2PlayerTargetList.ConvertAll(a => a.ToString()).ToArray()), new object[0]);
			return list;
		}

		/// <summary>
		/// Builds one plate per enabled division, and legion is the division's index in
		/// battleDivision, not a count. The tactics level comes from the tactics data entry with
		/// the same id and falls back to 0 when none matches. A division without tactics gets an
		/// empty name and level 0.
		/// </summary>
		public List<string> CreateDivisionPlate()
		{
			List<string> list = new List<string>();
			for (int i = 0; i < calc.battleDivision.Count; i++)
			{
				if (calc.battleDivision[i].ENABLE)
				{
					DiviPlateCode instance = new DiviPlateCode();
					instance.dominion = calc.battleDivision[i].DOMINIONS;
					instance.legion = i;
					instance.name = calc.battleDivision[i].unique;
					if (!calc.battleDivision[i].tactics.IsNull() && !calc.battleDivision[i].tactics.id.IsEmpty())
					{
						instance.tactical = calc.battleDivision[i].tactics.name;
						instance.level = UserDataSet.tacticsDataSet.Find((TacticsDataSet a) => a.id == calc.battleDivision[i].tactics.id)?.USELEVEL ?? 0;
					}
					else
					{
						instance.tactical = "";
						instance.level = 0;
					}
					list.Add(instance.Encode());
				}
			}
			return list;
		}

		/// <summary>
		/// Counts occupied divisions whose dominion equals side.
		/// </summary>
		private int GetLegionCount(int side)
		{
			int num = 0;
			for (int i = 0; i < calc.battleDivision.Count; i++)
			{
				if (calc.battleDivision[i].CheckUnit() != 0 && calc.battleDivision[i].dominion == side)
				{
					num++;
				}
			}
			return num;
		}

		public void SetTagRegist()
		{
			tags.AddRange(TagRegist());
		}

		private List<string> TagRegist()
		{
			List<string> list = new List<string>();
			RegistCode instance = new RegistCode();
			instance.arena = UserDataSet.geographDataSet[Gamedata.battleData.battleField].name;
			instance.time = Gamedata.weekTime.time;
            // surprise lists the indexes of shift entries greater than zero, so shift {0,2} gives
            // surprise {1}.
            for (int i = 0; i < calc.shift.Count; i++)
			{
				if (calc.shift[i] > 0)
				{
					instance.surprise.Add(i);
				}
			}
			CDebug.Logx(CDEnum.BTL, "名称：" + calc.battleDivision[3].unique, new object[0]);
			CDebug.Logx(CDEnum.BTL, "戦場番号：" + Gamedata.battleData.battleField, new object[0]);
			CDebug.Logx(CDEnum.BTL, "師団優先背景：" + calc.battleDivision[3].enemyDivision.bg, new object[0]);
			// The background comes from battleDivision[3], the first enemy-side slot. When its bg
			// equals DataSetDef.NULL, the battlefield's first image is used instead.
			instance.scenery = ((calc.battleDivision[3].enemyDivision.bg == DataSetDef.NULL) ? UserDataSet.geographDataSet[Gamedata.battleData.battleField].image[0] : calc.battleDivision[3].enemyDivision.bg);
			if (instance.scenery.IsEmpty())
			{
				Debug.LogError("戦場背景が設定されていません。");
			}
			instance.music = GetBGM();
			instance.sound = GetSound(calc.battleDivision);
			// Only nonzero ground effects are kept, keyed by the tribe name at the same index, so
			// STR_TRIBE needs at least as many entries as effect.
			for (int j = 0; j < UserDataSet.geographDataSet[Gamedata.battleData.battleField].effect.Count; j++)
			{
				if (UserDataSet.geographDataSet[Gamedata.battleData.battleField].effect[j] != 0)
				{
					instance.ground.Add(DataSetDef.STR_TRIBE[j], UserDataSet.geographDataSet[Gamedata.battleData.battleField].effect[j]);
				}
			}
			list.Add(instance.Encode());
			return list;
		}

		/// <summary>
		/// Picks the battle music from the bgm values of enabled enemy divisions.
		/// </summary>
		private string GetBGM()
		{
			string result = DataSetDef.NULL;
			List<string> list = new List<string>();
			for (int i = 0; i < calc.BTL_Enemy_Count; i++)
			{
				if (calc.BTL_Enemy[i].ENABLE && !calc.BTL_Enemy[i].enemyDivision.bgm.IsEmpty())
				{
					list.Add(calc.BTL_Enemy[i].enemyDivision.bgm);
				}
			}
			// num holds the score of the best match so far, and num3 is the score of
			// STR_PRIORITY_BGM[num2], counting down from Count. A track replaces the result only
			// with a strictly higher score, so an earlier priority entry wins and a tie keeps the
			// earlier division. With three priority entries, a track matching entry 2 scores 1,
			// then a track matching entry 0 scores 3 and replaces it.
			int num = 0;
			for (int j = 0; j < list.Count; j++)
			{
				int num2 = 0;
				int num3 = DataSetDef.STR_PRIORITY_BGM.Count;
				while (num2 < DataSetDef.STR_PRIORITY_BGM.Count)
				{
					if (num < num3 && list[j] == DataSetDef.STR_PRIORITY_BGM[num2])
					{
						result = list[j];
						num = num3;
					}
					num2++;
					num3--;
				}
			}
			// When no priority match set the result, the first collected track is used. When no
			// tracks were collected, the default depends on whether the chapter is below
			// BGM_LATTER_CHAPTER and on battleData.mode.
			if (result.IsEmpty())
			{
				if (list.Count > 0)
				{
					result = list[0];
				}
				else if (UserDataSet.Save.gameData.chapter < DataSetDef.BGM_LATTER_CHAPTER)
				{
					result = ((!Gamedata.battleData.mode) ? DataSetDef.STR_BGM1E : DataSetDef.STR_BGM1);
				}
				else
				{
					result = ((!Gamedata.battleData.mode) ? DataSetDef.STR_BGM2E : DataSetDef.STR_BGM2);
				}
			}
			return result;
		}

		/// <summary>
		/// Ignores its argument and returns the first battle sound.
		/// </summary>
		private string GetSound(List<DivisionData> dv)
		{
			return DataSetDef.STR_BATTLE_SOUNDS[0];
		}

		public void InitBattleField()
		{
            tags.Clear();
		}

		/// <summary>
		/// Recalculates field values before encoding. damages is null here, so barrierDamage is
		/// sent as -1, -1.
		/// </summary>
		public void CreateFieldTag()
		{
			calc.CalcField();
			tags.AddRange(TagField(null));
		}

		/// <summary>
		/// Returns the tag without adding it to tags. Each damages entry is an index into
		/// calc.barrierAbsorption, and exactly two are read.
		/// </summary>
		public List<string> SetFieldTag(List<int> damages)
		{
			return TagField(damages);
		}

		private List<string> TagField(List<int> damages)
		{
			List<string> list = new List<string>();
			FieldDatacode instance = new FieldDatacode();
			instance.round = new List<int>
			{
				Gamedata.battleCount,
				Gamedata.battleRound
			};
			instance.week = Gamedata.weekTime.week;
			instance.time = Gamedata.weekTime.time;
			List<DivisionData> list2 = new List<DivisionData>();
			// ratio compares the occupied divisions in slots 0-2 against those in slots 3-5
			// through GetDifference.
			for (int i = 0; i < 3; i++)
			{
				if (calc.battleDivision[i].CheckUnit() != 0)
				{
					list2.Add(calc.battleDivision[i]);
				}
			}
			List<DivisionData> list3 = new List<DivisionData>();
			for (int j = 3; j < 6; j++)
			{
				if (calc.battleDivision[j].CheckUnit() != 0)
				{
					list3.Add(calc.battleDivision[j]);
				}
			}
			instance.ratio = (float)Divisions.GetDifference(list2, list3);
			CDebug.Logx(CDEnum.BTL, "勢力比：" + instance.ratio, new object[0]);
			instance.barrier = new List<int>
			{
				calc.DivisionField[0].barrier,
				calc.DivisionField[1].barrier
			};
			CDebug.Logx(CDEnum.BTL, "城　壁：" + string.Join("/", calc.DivisionField.ConvertAll(a => a.wall.ToString()).ToArray()), new object[0]);

			CDebug.Logx(CDEnum.BTL, "バリア：" + string.Join("/", calc.DivisionField.ConvertAll(a => a.barrier.ToString()).ToArray()), new object[0]);
			instance.wall = new List<int>
			{
				calc.DivisionField[0].wall,
				calc.DivisionField[1].wall
			};
			if (damages != null)
			{
				instance.barrierDamage = new List<int>
				{
					calc.barrierAbsorption[damages[0]],
					calc.barrierAbsorption[damages[1]]
				};
			}
			else
			{
				instance.barrierDamage = new List<int>
				{
					-1,
					-1
				};
			}
			for (int k = 0; k < calc.battleDivision.Count; k++)
			{
				FieldDatacode.FieldDivisionData instance2 = new FieldDatacode.FieldDivisionData();
				instance2.num = k;
				// Empty division slots are still sent with -1 markers, so the receiver gets every
				// slot by index.
				if (calc.battleDivision[k].CheckUnit() == 0)
				{
					instance2.force = -1;
					instance2.icon = "";
					instance2.policy = -1;
					instance2.alignment = -1;
					instance2.correction = 0;
				}
				else
				{
					instance2.force = calc.battleDivision[k].force;
					instance2.icon = calc.battleDivision[k].unit[calc.battleDivision[k].leader].unitDatas.image1[0];
					instance2.policy = calc.battleDivision[k].policy;
					instance2.alignment = calc.battleDivision[k].alignment;
					// The force correction is the first CalcO001 value minus the first CalcO002
					// value, so 12 and 5 give 7.
					instance2.correction = calc.battleDivision[k].work.CalcO001[0] - calc.battleDivision[k].work.CalcO002[0];
				}
				instance.division.Add(instance2);
				CDebug.Logx(CDEnum.BTL, "フォース補正値[" + k + "]：" + instance2.correction, new object[0]);
			}
		
			instance.panelLists = calc.panelLists;
            CDebug.Logx(CDEnum.BTL, "panelLists[0]＝" + string.Join("/", calc.panelLists[0].ToArray()), new object[0]);
			CDebug.Logx(CDEnum.BTL, "panelLists[1]＝" + string.Join("/", calc.panelLists[1].ToArray()), new object[0]);
			list.Add(instance.Encode());
			// Encoding happens before the reset, so this tag carries the panel lists gathered so
			// far, and every call resets them afterwards.
			calc.ResetPanelLists();
			return list;
			
		}

		/// <summary>
		/// Prepares a new battle and returns the initial tag set. The calc chain runs in the order
		/// shown, from data extraction through skill effects, movement, targeting and tactics, and
		/// tag building starts only after it finishes.
		/// </summary>
		public List<string> InitBattleUnit()
		{
			tags.Clear();
			for (int i = 0; i < calc.DivisionField.Count; i++)
			{
				calc.DivisionField[i].Init();
			}
			// The round is held at a minimum of 1 before the battle count is set, and both steps
			// repeat after the calc chain.
			Gamedata.battleRound = ((Gamedata.battleRound < 1) ? 1 : Gamedata.battleRound);
			Gamedata.SetBattleCount();
            calc.SetBattleData(); // 戦闘用にデータを抽出

            for (int i2 = 0; i2 < calc.battleDivision.Count; i2++)
            {
                if (calc.battleDivision[i2].CheckUnit() != 0)
                {
                    calc.battleDivision[i2].work.InitTacticsData();
                    calc.battleDivision[i2].work.BackUpInit();
                    calc.battleDivision[i2].work.ClearQ();
                }
            }
            for (int i3 = 0; i3 < calc.battleDivision.Count; i3++)
            {
                if (calc.battleDivision[i3].CheckUnit() != 0)
                {
                    calc.battleDivision[i3].BTL_SetHPMaxNow();
                }
            }
            // When the atheist flag is set, tactics data is cleared on every division, including
            // empty ones.
            if (Gamedata.atheist)
			{
				for (int j = 0; j < calc.battleDivision.Count; j++)
				{
					calc.battleDivision[j].ClearTacticsData();
				}
			}
			for (int k = 0; k < calc.battleDivision.Count; k++)
			{
				if (calc.battleDivision[k].CheckUnit() != 0)
				{
					calc.battleDivision[k].ClearEnableTacticsSkill();
				}
			}
            for (int i5 = 0; i5 < calc.battleDivision.Count; i5++)
            {
                // Initial-timing assist skills run only for enabled divisions, Passive0 before
                // Passive1.
                if (calc.battleDivision[i5].ENABLE)
                {
                    calc.battleDivision[i5].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive0, SkillBase.SkillTiming.初期);
                    calc.battleDivision[i5].AssistSkillExecCalc(SkillBase.SkillHierarchy.Passive1, SkillBase.SkillTiming.初期);
                }
            }
            calc.InitStatusBattleInitSkillExecCalc2();
            calc.FoolsLie();
            calc.InitLegionAllTimingSkillExecCalc();
            calc.InitStatusDivisionAll();
            calc.InitStatusBattleInitSkillExecCalc();
            calc.TacticsO001O004ExecCalc();
            calc.ProcSkillQ();
            calc.CalcMovement();
			calc.CreateTargetList(calc.BTL_Player, calc.BTL_Enemy);
            calc.SetEnemyTactics();
            calc.SetPlayerTactics();
			calc.InitTactics();
			Gamedata.battleRound = ((Gamedata.battleRound < 1) ? 1 : Gamedata.battleRound);
			Gamedata.SetBattleCount();
			// tags is cleared again so that only the tags below are returned, in this order:
			// registration, units (plates first), field, tactics effects, then the two marker
			// strings.
			tags.Clear();
			SetTagRegist();
			SetTagMake();
			CreateFieldTag();
			tags.Add(CreateTacticsEffectTag(calc.tacticsEffectPanel, false));
			tags.Add("diviStatus");
			tags.Add("makeStart");
			return tags;
		}

		/// <summary>
		/// Removes zero-valued entries from each dictionary in dic, so the caller's data changes.
		/// The remaining entries become icons whose side is the dictionary's index.
		/// </summary>
		public string CreateTacticsEffectTag(List<Dictionary<string, int>> dic, bool cutin)
		{
			TacticsEffectIconCode instance = new TacticsEffectIconCode();
			instance.cutin = cutin;
			for (int i = 0; i < dic.Count; i++)
			{
				// The matching entries are copied with ToList before removal, because removing
				// from a Dictionary while enumerating it throws.
				foreach (KeyValuePair<string, int> item in Enumerable.ToList(Enumerable.Where(dic[i], (KeyValuePair<string, int> a) => a.Value == 0)))
				{
					dic[i].Remove(item.Key);
				}
				foreach (KeyValuePair<string, int> item2 in dic[i])
				{
					TacticsEffectIconCode.TacticsEffetInstance tacticsEffetInstance = new TacticsEffectIconCode.TacticsEffetInstance();
					tacticsEffetInstance.side = i;
					tacticsEffetInstance.icon = item2.Key;
					switch (tacticsEffetInstance.icon)
					{
					case "攻":
					case "防":
					case "速":
					case "知":
						// Stat icons use a positive;negative format, so 5 becomes +5 inside the
						// first color wrapper and -3 becomes -3 inside the second. Zero values
						// never reach this line because they were removed above.
						tacticsEffetInstance.text = item2.Value.ToString("<color＝&b2ffff>+#<・color>;<color＝&ff7f7f>-#<・color>;");
						break;
					// This icon shows no text, while any icon not listed shows the plain number.
					case "治":
						tacticsEffetInstance.text = "";
						break;
					default:
						tacticsEffetInstance.text = item2.Value.ToString();
						break;
					}
					instance.eff.Add(tacticsEffetInstance);
				}
			}
			return instance.Encode();
		}

		/// <summary>
		/// Emits one cut-in tag per side, side 0 from BTL_Player and side 1 from BTL_Enemy, and
		/// only for a side with at least one usable assist.
		/// </summary>
		public List<string> CreateAssistcutin()
		{
			CDebug.Logx(CDEnum.BTL, "アシストスキルカットインタグ作成", new object[0]);
			tags.Clear();
			List<AssistCutinCode> _data = new List<AssistCutinCode>();
			for (int i = 0; i < 2; i++)
			{
				_data.Add(new AssistCutinCode());
				_data[i].side = i;
				List<DivisionData> array = (i == 0) ? calc.BTL_Player : calc.BTL_Enemy;
				foreach (DivisionData divisionData in array)
				{
					if (divisionData.ENABLE)
					{
						if (divisionData.enemyDivision != null)
						{
							CDebug.Logx(CDEnum.BTL, "[" + divisionData.unique + "]アシスト使用フラグ[BE]:" + divisionData.enemyDivision.useAssist, new object[0]);
						}
						// An assist is used when its unit exists and is not dead and its first
						// position is above -1. id, unit, image, voice and text are filled in
						// parallel, so their indexes line up.
						if (!divisionData.ASSISTUNIT.IsNull() && divisionData.ENABLE && divisionData.assistUnitPosition[0] > -1 && !divisionData.ASSISTUNIT.DEATH)
						{
							_data[i].id.Add(divisionData.ASSISTUNIT.id);
							_data[i].unit.Add(divisionData.assistUnitPosition[0]);
                            _data[i].image.Add(divisionData.ASSISTUNIT.image1[0]);
                            _data[i].voice.Add("");
							_data[i].text.Add(divisionData.assist[0].name);
						}
					}
				}
				if (_data[i].unit.Count > 0)
				{
					tags.Add(_data[i].Encode());
				}
			}
			return tags;
		}

		public List<string> TagDefensAll(List<DivisionData> divi, bool cutin = false)
		{
			List<string> list = new List<string>();
			for (int i = 0; i < divi.Count; i++)
			{
				if (!divi[i].IsNull() && divi[i].CheckUnit() != 0)
				{
					// se stays true until the first unit with buff, debuff or nonzero damage
					// consumes it. That unit and any before it are tagged with se true, and later
					// units get false and no sound. For units A (no change), B (30 damage) and C
					// (10 damage), A and B get true and C gets false.
					bool se = true;
					for (int j = 0; j < divi[i].unit.Count; j++)
					{
						if (divi[i].CheckUnit(j))
						{
							CDebug.Logx(CDEnum.BTL, divi[i].unit[j].unique + " 死亡チェック：" + divi[i].unit[j].DEATH + " 死亡フラグ：" + divi[i].unit[j].work.Death + " 異常フラグ：" + divi[i].unit[j].work.ailment + " 治療フラグ(.work.cure)：" + divi[i].unit[j].work.cure, new object[0]);
							CDebug.Logx(CDEnum.BTL, "[" + calc.BTL_Position(divi[i].unit[j]).ToString() + "組" + divi[i].unit[j].location + "番] 【" + divi[i].unit[j].unique + "】 ダメージ値:" + divi[i].unit[j].work.BattleDamages + "", new object[0]);
							// Units inherit the division's buff and debuff flags before tagging,
							// because TagDefend picks effects from the unit's own flags.
							divi[i].unit[j].work.buff = divi[i].work.buff;
							divi[i].unit[j].work.debuff = divi[i].work.debuff;
							if (se && (divi[i].unit[j].work.buff || divi[i].unit[j].work.debuff || divi[i].unit[j].work.BattleDamages != 0))
							{
								// TagDefend returns the shared tags list, so AddRange copies it
								// before the next call clears it.
								list.AddRange(TagDefend(se, divi[i].unit[j], cutin, false, true));
								se = false;
							}
							else
							{
								list.AddRange(TagDefend(se, divi[i].unit[j], cutin, false, true));
							}
							// The cure and ailment flags are consumed once the unit has been
							// tagged.
							divi[i].unit[j].work.cure = false;
							divi[i].unit[j].work.ailment = false;
						}
					}
					list.AddRange(TagDivision(divi[i], cutin));
				}
			}
			// After tagging, buff and debuff flags are reset and tactics field data is
			// reinitialised on every occupied battle division, including divisions not in divi.
			for (int k = 0; k < calc.battleDivision.Count; k++)
			{
				if (calc.battleDivision[k].CheckUnit() != 0)
				{
					calc.battleDivision[k].work.buff = false;
					calc.battleDivision[k].work.debuff = false;
					calc.battleDivision[k].work.InitTacticsField();
					for (int l = 0; l < calc.battleDivision[k].unit.Count; l++)
					{
						if (calc.battleDivision[k].CheckUnit(l))
						{
							calc.battleDivision[k].unit[l].work.buff = false;
							calc.battleDivision[k].unit[l].work.debuff = false;
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Builds one division update with per-slot HP, life state, recovery for dead units with
		/// pending recovery, and summed stats.
		/// </summary>
		public List<string> TagDivision(DivisionData div, bool cutin)
		{
			CDebug.Logx(CDEnum.BTL, "Tag生成：師団ステータス【" + div.unique + "】", new object[0]);
			tags.Clear();
			DiviUpdateCode instance = new DiviUpdateCode();
			instance.division = calc.GetDivisionLocation(div, false);
			instance.cutin = cutin;
			for (int i = 0; i < div.unit.Count; i++)
			{
				DiviUpdateCode.HP instance2 = new DiviUpdateCode.HP();
				if (div.CheckUnit(i))
				{
					instance.locate.Add(i);
					instance2.loc = i;
					instance2.max = div.unit[i].MAXHPBATTLE;
					instance2.now = div.unit[i].HP;
					instance.life[i] = GetLife(div.unit[i]);
					if (div.unit[i].DEATH && div.unit[i].work.Recoverys > 0)
					{
						DiviUpdateCode.HP instance3 = new DiviUpdateCode.HP();
						instance3.loc = i;
						instance3.now = div.unit[i].work.Recoverys;
						instance3.max = instance2.max;
						instance.recovery.Add(instance3);
					}
					// Stats are summed over every occupied slot, dead units included.
					instance.status[0] += div.unit[i].POW;
					instance.status[1] += div.unit[i].DEF;
					instance.status[2] += div.unit[i].SPD;
					instance.status[3] += div.unit[i].WIS;
				}
				// Set for every slot, so empty slots get a default HP entry with no location set.
				instance.hp[i] = instance2;
			}
			tags.Add(instance.Encode());
			return tags;
		}

		/// <summary>
		/// Emits up to two tags for one unit: an action tag and a unit update tag.
		/// </summary>
		public List<string> TagDefend(bool se, UnitData ud, bool cutin, bool friendlyFire, bool damagedPhase)
		{
			CDebug.Logx(CDEnum.BTL, "Tag生成：防御【" + ud.unique + "】", new object[0]);
			tags.Clear();
			ActionCode instance = new ActionCode();
			instance.type = 1;
			instance.division = calc.BTL_Position(ud);
			// locate numbers the unit by its own dominion and num by its battle position, both
			// with six slots per group, so position 4, location 1 gives num 25.
			instance.locate = ud.DOMINIONS * 6 + ud.location;
			instance.num = instance.division * 6 + ud.location;
			instance.image = ud.unitDatas.image1[0];
			instance.life = GetLife(ud);
			instance.range = true;

			// An ailment with zero damage still counts as a hit: mode Hit with value "0". Negative
			// damage is healing.
			if (ud.work.BattleDamages == 0 && !ud.work.ailment)
			{
				instance.mode = "normal";
			}
			else
			{
				instance.mode = ((ud.work.BattleDamages < 0) ? "Heal" : "Hit");
				instance.value = ud.work.BattleDamages.ToString();				// ダメージ量の文字列
			}
			instance.target = new List<int>();
			CDebug.Logx(CDEnum.BTL, "tacticalEffects.Count=" + tacticalEffects.Count.ToString(), new object[0]);
			if (tacticalEffects.Count > 0)
			{
				// With tactics effects set, heal, cure or buff picks entry 0 and damage, ailment
				// or debuff picks entry 1, with the healing checks tested first. Without them,
				// only the sign of the damage chooses a built-in particle. The sound follows the
				// same rule with entries 2 and 3, but only when se is true.
				instance.particle = ((ud.work.BattleDamages < 0 || ud.work.cure || ud.work.buff) ? tacticalEffects[0] : ((ud.work.BattleDamages > 0 || ud.work.ailment || ud.work.debuff) ? tacticalEffects[1] : ""));
				if (se)
				{
					instance.sound = ((ud.work.BattleDamages < 0 || ud.work.cure || ud.work.buff) ? tacticalEffects[2] : ((ud.work.BattleDamages > 0 || ud.work.ailment || ud.work.debuff) ? tacticalEffects[3] : ""));
				}
			}
			else
			{
				instance.particle = ((ud.work.BattleDamages < 0) ? "KYME_healCircle" : ((ud.work.BattleDamages > 0) ? "KYME_damage" : ""));
				if (se)
				{
					instance.sound = ((ud.work.BattleDamages < 0) ? DataSetDef.STR_BATTLE_SOUNDS[3] : ((ud.work.BattleDamages > 0) ? DataSetDef.STR_BATTLE_SOUNDS[4] : ""));
				}
			}
			CDebug.Logx(CDEnum.BTL, "【Tag生成：防御[se:" + se.ToString() + "]】ユニット：" + ud.unique, new object[0]);
			instance.panels.att = ud.work.PanelAtt;
			instance.panels.def = ud.work.PanelDef;
			instance.panels.env = ud.work.PanelEnv;
			// Recovering or reviving units report their recovery amount instead of their current
			// HP.
			if (instance.life == "Recovery" || instance.life == "Revive")
			{
				instance.hp = new List<int>
				{
					ud.work.Recoverys,
					ud.MAXHPBATTLE
				};
			}
			else
			{
				instance.hp.Add(ud.HP);
				instance.hp.Add(ud.MAXHPBATTLE);
			}
			instance.cutin = cutin;
			instance.friendlyFire = friendlyFire;
			instance.dawn = damagedPhase;
			instance.ailment = GetAilmentID(ud.skills.skills.GetAilmentID());
			// The action tag is left out for units whose DEATH is set while work.Death is not, and
			// the update tag is always added.
			if (!ud.DEATH || ud.work.Death)
			{
				tags.Add(instance.Encode());
			}
			UnitUpdateCode instance2 = new UnitUpdateCode();
			instance2.num = instance.num;
			instance2.locate = instance.locate;
			instance2.division = instance.division;
			instance2.cutin = cutin;
			instance2.status.Add(ud.POW);
			instance2.status.Add(ud.DEF);
			instance2.status.Add(ud.SPD);
			instance2.status.Add(ud.WIS);
			instance2.life = instance.life;
			CDebug.Logx(CDEnum.BTL, ud.unique + "死亡状況[" + ud.work.Death + "]：" + instance.life + " Recoverys=" + ud.work.Recoverys + " Resuscitation=" + ud.work.Resuscitation + "", new object[0]);
			// For Recovery, HP is sent as 0 of max with the recovery amount given separately.
			// Other states share the action tag's HP list.
			if (instance.life == "Recovery")
			{
				instance2.recovery = new List<int>
				{
					ud.work.Recoverys,
					ud.MAXHPBATTLE
				};
				instance2.hp.Add(0);
				instance2.hp.Add(ud.MAXHPBATTLE);
			}
			else
			{
				instance2.hp = instance.hp;
			}
			tags.Add(instance2.Encode());
			return tags;
		}

		/// <summary>
		/// Later checks override earlier ones, so the precedence is Resuscitation, Revive,
		/// Recovery, Death, Normal, and all but Death need work.Death. work.Death with Recoverys 5,
		/// Revive set and Resuscitation 0 gives Revive.
		/// </summary>
		private string GetLife(UnitData ud)
		{
			string result = "Normal";
			if (ud.DEATH)
			{
				result = "Death";
			}
			if (ud.work.Death && ud.work.Recoverys > 0)
			{
				result = "Recovery";
			}
			if (ud.work.Death && ud.work.Recoverys > 0 && ud.work.Revive)
			{
				result = "Revive";
			}
			if (ud.work.Death && ud.work.Resuscitation > 0)
			{
				result = "Resuscitation";
			}
			return result;
		}

		/// <summary>
		/// Removes duplicates and keeps first occurrences in their original order.
		/// </summary>
		private List<string> GetAilmentID(List<string> id)
		{
			List<string> list = new List<string>();
			foreach (string s in id)
			{
				if (list.FindIndex((string a) => a == s) == -1)
				{
					list.Add(s);
				}
			}
			return list;
		}
    }
}
