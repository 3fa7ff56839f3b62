/*
 * Runs one battle scene as a coroutine state machine. MainLoop steps through the BattleProc
 * phases; for each phase it asks calc or exec for a list of tag-code strings, TagExec queues them
 * on battleView, and OnCallback or OnFirstCallback sets tagExec when playback ends so that
 * NextProc can choose the next phase. procWaitSwitch splits each pass into sub-steps: 0 runs the
 * current phase, 1 polls ui.commandMode for player input, 2 plays (or, in encounters, skips) the
 * tags, 3 waits for tagExec, and 4 logs timings and advances. Start makes the object the active
 * modal and starts the loop once the save's gameData exists; after the result phase the loop
 * unmounts asset bundles, stores battle state through calc and loads the selector or map scene.
 * The remaining methods build random tag sequences for effect tests and debug divisions for a
 * directly launched scene.
 */
using CoreSystem;
using CoreSystem.SoundManager;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataSet;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace BattleSystem
{
	/// <summary>
	/// Holds the per-battle flags shared between MainLoop, the UI handler and the view callbacks;
	/// most public fields are hidden in the Inspector because they hold runtime state rather than
	/// setup.
	/// </summary>
	public class BattleControl : ControlBase, IModalStartDelay
	{
		[SerializeField]
		TagTestController testViwe = default;//タグテスト用ビューア

        [SerializeField]
        EffectTestController effectTest = default;//エフェクトテスト用コントローラー

		/// <summary>
		/// Also exposed read-only as battleView; both names refer to the same view and are used
		/// interchangeably below.
		/// </summary>
		[SerializeField]
		protected BattleView _views = default;

		[SerializeField]
		BattleUiHandler ui = default;

		/// <summary>
		/// Battle calculator: owns battleDivision, the initiative list, tactics, theWorld and
		/// unLockFlag, and produces most tag lists during the round phases.
		/// </summary>
		[SerializeField]
		BattleCalc calc = default;

		/// <summary>
		/// Builds the tag lists for setup, assist cut-ins, end-skill ignition, script events,
		/// encounters and the result.
		/// </summary>
		[SerializeField]
		BattleExec exec = default;

		[SerializeField]
		MainPanelControl main = default;

		[SerializeField]
		FieldPanelControl field = default;

		[SerializeField]
		EncountPanelControl encountpanel = default;

		[SerializeField]
		WaitButtonControl waitButton = default;

		[SerializeField]
		UnitSpriteControl unitSprite = default;

		[SerializeField]
		ResultControl result = default;

		/// <summary>
		/// The opening-effect phase polls the first two entries, so this list needs at least two
		/// elements.
		/// </summary>
		[SerializeField]
		List<AssistCutinControl2> assist = default;

		/// <summary>
		/// Auto-battle indicator: Start gives it endless fade tweens, Update and OnClick show or
		/// hide it.
		/// </summary>
		[SerializeField]
		GameObject auto = default;

		/// <summary>バトルビュー</summary>
		public BattleView battleView => _views;

		// 指示用コードのstring配列
		[SerializeField]
		List<string> tagCode = default;

		/// <summary>
		/// タグコード実行待機情報入力
		/// </summary>
		[HideInInspector]
		public bool tagExec;

		#region[戦術入力]
		/// <summary>戦術状態</summary>
		[HideInInspector]
		public bool tacticsShow = false;
		/// <summary>戦術ステータス</summary>
		[HideInInspector]
		public bool stageStatus = false;
		#endregion

		// メインループ保存用
		Coroutine mainLoop;

		/// <summary>起動レギオン数</summary>
		[HideInInspector]
		public List<int> legionScope = DataSetDef.SetInitialize<int>(2, 0);

		/// <summary>戦技コマンド入力中判定</summary>
		[HideInInspector]
		public bool isBattling;

		/// <summary>
		/// Set when an encounter battle's command phase queues the encounter script; cleared at
		/// round end and in the win/lose check.
		/// </summary>
		[HideInInspector]
		public bool isEncount;

		/// <summary>戦闘内メニュー表示中判定</summary>
		[HideInInspector]
		public bool isInputMenu;

		/// <summary>奇襲時の先行判定</summary>
		[HideInInspector]
		public bool isDawn;

		/// <summary>
		/// True while コマンド入力 waits on the player; WinSkip and Escape wait for it to become false
		/// before redirecting the phase.
		/// </summary>
		[HideInInspector]
		public bool isInput;

		/// <summary>
		/// Each of these accessors reads UserDataSet.Save on every access, so they follow whatever
		/// save is current at that moment.
		/// </summary>
		private UnitDataControl unitdata
		{
			get { return UserDataSet.Save.unitData; }
		}

		private DivisionDataControl divisions
		{
			get { return UserDataSet.Save.divisions; }
		}

		private GameData gamedata
		{
			get { return UserDataSet.Save.gameData; }
		}

		private DataSet.LDUnitDataSet unitDataSet
		{
			get { return UserDataSet.unitDataSet; }
		}

		private List<DataSet.DivisionData> players
		{
			get { return UserDataSet.Save.divisions.player; }
		}

		private List<DataSet.DivisionData> enemys
		{
			get { return UserDataSet.Save.divisions.enemy; }
		}

		/// <summary> タグ /// <para>戦闘中独自コードから抽出したタグ情報のリスト</para></summary>
		private List<String> tags;

		/// <summary> ログ /// <para>タイムラインでのログの記録用リスト</para></summary>
		private List<String> logs;

		//実行ユニット
		[HideInInspector]
		public bool firstAttack;

		//テストモード用判定
		private bool test;

		//セレクター起動判定
		private bool selector;

		//勝利スキップ用判定
		private bool winskip;

		//撤退用判定
		private bool escape;

		//タグスルー用判定
		private bool tagThrough;

		//自動戦闘判定
		[HideInInspector]
		public bool autoSkip;

		//自動戦闘シンボル
		private bool autoImage;

		/// <summary>
		/// True while the current round or tactics phase produced tags; NextProc uses it to repeat
		/// ラウンド戦闘 or move on to 継続前戦術.
		/// </summary>
		public bool roundBattling;

		/// <summary>ループ継続処理切り替え</summary>
		[HideInInspector]
		public int procWaitSwitch;

		//バトル進行状態
		/// <summary>進行状態</summary>
		[HideInInspector]
		public BattleProc battleProc;

		/// <summary>
		/// Set when 戦闘前会話 queued a pre-battle script event; 戦闘後会話 then plays the matching
		/// post-battle event.
		/// </summary>
		[HideInInspector]
		public bool procScript;

		/// <summary>
		/// Outcome of ラウンド終了判定: true sends NextProc back to コマンド入力, false on to 報酬効果処理.
		/// </summary>
		[HideInInspector]
		public bool procNextRound;

		//戦術ループカウント
		private int tacCount = 0;

		/// <summary>
		/// Counts passes of 開幕効果処理 and 継続効果処理; NextProc repeats each until the count reaches
		/// legionScope[1], so there is one pass per legion of the larger side.
		/// </summary>
		[HideInInspector]
		public int procPhaseLoopCount = 0;

		//戦術ループ継続フラグ
		private bool tacticsLoop = false;

		//タグ処理時間計測
		private float loop_time = 0.0f;

		/// <summary>
		/// Holds a start timestamp, is overwritten in place with the elapsed seconds when logged,
		/// and is then reset to a fresh timestamp.
		/// </summary>
		private float local_time = 0.0f;

		//スキップ用備忘
		private bool skipBakUp;

		/// <summary>
		/// Makes sure battleView.isClick is restored from skipBakUp only on the first コマンド入力.
		/// </summary>
		private bool firstcomm;

		private int _round;

		//処理経路の記録
		private List<string> root = new List<string>();

		//procWaitSwitch毎のログ表示色
		private readonly List<string> debugColorsProc = new List<string> { "#98fb98", "#7fffd4", "#00fa9a", "#adff2f", "#99ff99" };

		[HideInInspector]
		public bool clickWait
		{
			get;
			private set;
		}

		/// <summary>
		/// Mirrors gamedata.battleCount, which ラウンド終了判定 counts down and treats a value of 1 as the
		/// last round.
		/// </summary>
		private int round
		{
			get { return gamedata.battleCount; }
		}

		/// <summary>
		/// 戦闘プロセス
		/// </summary>
		[HideInInspector]
		public enum BattleProc
		{
			/// <summary>
			/// The numbers only identify states; the order of play is set by NextProc, e.g. 継続前陣営戦術
			/// (1115) runs before 継続効果計算 (1110).
			/// </summary>
			初期設定 = 1000,
			アシスト = 1010,
			開幕効果計算 = 1020,
			開幕効果処理 = 1030,
			スタンバイ = 1040,
			戦闘前会話 = 1050,
			コマンド入力 = 1060,
			戦闘前処理 = 1070,
			ラウンド戦闘 = 1080,
			陣営戦術 = 1090,
			継続前戦術 = 1100,
			継続前陣営戦術 = 1115,
			継続効果計算 = 1110,
			継続効果処理 = 1120,
			ラウンド終了判定 = 1130,
			報酬効果処理 = 1140,
			戦闘勝敗判定 = 1150,
			戦闘後会話 = 1160,
			戦闘結果表示 = 1170,
			/// <summary>
			/// NextProc only cycles these three test states among themselves, and nothing in this
			/// class sets battleProc to one of them.
			/// </summary>
			エフェクトテスト = 10000,
			テスト終了 = 10100,
			テスト入力 = 10200,
		}

		/// <summary>
		/// ビューの再初期化
		/// </summary>
		public override void ResetControlComponents()
		{
			SetControlComponents();
		}

		/// <summary>
		/// ビューのインスタンスを準備
		/// </summary>
		public override void SetControlComponents()
		{

		}

		/// <summary>
		/// 戦場セレクターへ移行
		/// </summary>
		/// <param name="b"></param>
		public void ReturnSelect(CoreSystem.Expander.ButtonEventData b)
		{
			// Bound to a button event; the event data is not read.
			SceneManager.LoadScene("BattleSelecter");
		}

		/// <summary>
		/// スタートメソッド
		/// </summary>
		private void Start()
		{
			CDebug.Logx(CDEnum.BTL, "<b>BattleControl.Start</b>");
			// The view is initialized before any tag is queued on it.
			battleView.SetInitialize();

			//独自コード用テストタグ格納
			tags = new List<string>();
			logs = new List<string>();

			test = false;
			winskip = false;
			escape = false;
			autoSkip = false;

			//自動戦闘文字点滅
			auto.GetComponent<Image>().DOFade(0.1f, 2.0f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
			// Same endless yoyo fade on the label text: alpha to 0.1 over 2 seconds and back, with
			// -1 loops meaning no end.
			auto.transform.GetChild(0).GetComponent<TextMeshProUGUI>().DOFade(0.1f, 2.0f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
			// Stays hidden until Update sees battleView.isAuto.
			auto.SetActive(false);

			CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + gameObject.name + "]＋＋＋");
			// Makes this object the active modal, which brings OnOpen into play as its notes
			// describe.
			CoreModalControl.Instance.ActiveModal(gameObject);

			// When the save's gameData is not there yet, as in a direct scene launch, starting the
			// loop is deferred until it appears.
			if (gamedata.IsNull())
			{
				StartCoroutine(MainStart());
				return;
			}

			Ignition();
		}

		/// <summary>
		/// 直起動用スターター
		/// </summary>
		private IEnumerator MainStart()
		{
			CDebug.Logx(CDEnum.BTL, "メインループスターター(BattleScene直起動用)");

			// Checks every frame and resumes once gamedata is no longer null.
			yield return new WaitForSecondsSkipFunc(-1,
								() => gamedata.IsNull());

			Ignition();
		}

		/// <summary>
		/// メインループ起動
		/// </summary>
		private void Ignition()
		{
			CDebug.Logx(CDEnum.BTL,
				"<color=#dc143c><b>MainLoop() メインループ起動</b></color>");

			//mainLoopがnullならば起動する
			if (this.mainLoop == null)
			{
				// Keeping the coroutine handle means a second Ignition call starts no second loop
				// while mainLoop is set.
				this.mainLoop = StartCoroutine(MainLoop());
			}
		}

		public void UnitInstanceView(DataSet.UnitData ud = null)
		{
			if (ud.IsNull())
			{
				ud = new DataSet.UnitData();
			}
			var myFieldInfos = ud.GetType().GetProperties();
		}

		/// <summary>
		/// ランダム
		/// </summary>
		/// <returns><c>true</c>, if random was booled, <c>false</c> otherwise.</returns>
		/// <param name="i">The index.</param>
		private bool BoolRandom(int i)
		{
			// -1 forces false and 1 forces true; any other value is a coin flip, since
			// Random.Range(0, 2) yields 0 or 1 and only 0 gives true.
			switch (i)
			{
				case -1:
					return false;
				case 1:
					return true;
				default:
					if (Random.Range(0, 2) != 0)
					{
						return false;
					}
					return true;
			}
		}

		/// <summary>
		/// ユニットカットインタグテスト用
		/// </summary>
		/// <returns>The cutin tag test.</returns>
		public string UnitCutinTagTest()
		{
			// Builds a fixed type-0 cut-in for division 0, unit 0 with empty image and voice, and
			// returns its encoded tag string.
			CutinCode cin = new CutinCode();
			cin.divi = 0;
			cin.unit = 0;
			cin.type = 0;
			cin.image = "";
			cin.voice = "";
			cin.text = "マキワリダイナマイト！";
			return cin.Encode();
		}

		/// <summary>
		/// 戦術カットインタグテスト用
		/// </summary>
		/// <returns>The cutin tag test.</returns>
		public string GrapCutinTagTest()
		{
			// Same as UnitCutinTagTest but type 1, with an image asset name for the tactics
			// cut-in.
			CutinCode cin = new CutinCode();
			cin.divi = 0;
			cin.unit = 0;
			cin.type = 1;
			cin.image = "mainimage@cg_ye_01.png";
			cin.voice = "";
			cin.text = "超必殺戦術スキル攻撃！";
			return cin.Encode();
		}

		/// <summary>
		/// アクションタグテスト用
		/// </summary>
		public void ActionTagTest(int mode)
		{
			// Plays a random test action straight through TagExec, outside MainLoop's phase
			// switch.
			TagExec(ActionTagTestExec(mode));
		}

		/// <summary>
		/// アクションタグテスト用
		/// </summary>
		public List<string> ActionTagTestExec(int mode)
		{
			bool isSolo = false;
			// Draws a range from 1, 2, 3, 4 or 6; Random.Range(0, 5) with ints excludes 5, so each
			// index 0–4 can come up. A range of 1 gets no extra targets in GetTargetTest when
			// protection is off.
			var targetArray = new List<int> { 1, 2, 3, 4, 6 }.ToArray();
			int target = targetArray[Random.Range(0, 5)];
			// Protection is off and both particle and sound overrides are empty, so TastAttacker
			// and TastDefender fall back to the units' own effects.
			return ActionTagTestExec(mode, target, isSolo, 0, new string[] { "", "" }, new string[] { "", "" });
		}


		/// <summary>
		/// アクションタグテスト用
		/// </summary>
		public List<string> ActionTagTestExec(int mode, int range, bool protect, int displayType, string[] particle, string[] sound)
		{
			// The attacker side is 0; TastDefender flips it to 1 for the defenders.
			int side = 0;//0~2
			int playerNumber = Random.Range(0, divisions.player.Count);
			// Player divisions use indices 0 to Count-1 and enemy divisions start at 3, matching
			// SetEventScript, which scans enemies from index 3; e.g. two enemy divisions give 3 or
			// 4.
			int enemyNumber = Random.Range(3, 3 + divisions.enemy.Count);
			// counter is always false here, so mode 1 always adds the tactics cut-in from
			// GrapCutinTagTest.
			bool counter = false;
			bool isCounter = true;
			bool range2 = false;
			List<int> target = GetTargetTest(range, protect);
			// Protection is kept only when exactly two positions were chosen (the target plus a
			// protector).
			if (protect && target.Count != 2)
			{
				protect = false;
			}

			CDebug.Logx(CDEnum.BTL, "アクションタグテスト開始");
			List<string> tags = new List<string>();

			if (mode == 1)
			{
				if (counter)
				{
					tags.Add(UnitCutinTagTest());
				}
				else
				{
					tags.Add(GrapCutinTagTest());
				}
			}

			// The versus panel gets two random units, with job 0–6, HP 5–99 out of 500 and flat
			// status 100.
			VersusPanelCode vp = new VersusPanelCode();
			vp.side = side;
			//タグコード必須項目での条件分岐
			if (mode == 1)
			{
				vp.cutin = true;
			}
			for (int i = 0; i < 2; i++)
			{
				VersusPanelCode.VsUnitInfo unit = new VersusPanelCode.VsUnitInfo();
				unit.job = Random.Range(0, 7);
				unit.hp = new List<int> { Random.Range(5, 100), 500 };
				unit.status = new List<int> { 100, 100, 100, 100 };
				unit.unique = "";
				vp.units.Add(unit);
			}
			tags.Add(vp.Encode());
			// The cue is filled in list order: versus panel first, then the attacker's action and
			// updates, then each defender's.
			tags.AddRange(TastAttacker(mode, side, particle[0], sound[0], playerNumber, target, isCounter, protect));
			tags.AddRange(TastDefender(mode, side, particle[1], sound[1], enemyNumber, target, isCounter, protect, displayType, range2, true, false));
			return tags;
		}

		/// <summary>
		/// Returns the acting position first, then the positions the range adds. Range 2 adds the
		/// position three away (0↔3), range 3 the other two of the same group of three, range 4
		/// both of those plus the one three away, and range 6 every other position; e.g. position 4
		/// with range 4 gives [4, 3, 5, 1].
		/// </summary>
		private List<int> GetTargetTest(int range, bool protect)
		{
			List<int> target = new List<int>();
			int myPosition = Random.Range(0, 6);
			target.Add(myPosition);
			// With protection on range 1, a second position is rerolled until it differs from the
			// first.
			if (range == 1 && protect)
			{
				int tmp;
				do { tmp = Random.Range(0, 6); }
				while (tmp == target[0]);
				target.Add(tmp);
				return target;
			}
			switch (range)
			{
				case 2:
					if (myPosition == 0) { target.Add(3); }
					if (myPosition == 1) { target.Add(4); }
					if (myPosition == 2) { target.Add(5); }
					if (myPosition == 3) { target.Add(0); }
					if (myPosition == 4) { target.Add(1); }
					if (myPosition == 5) { target.Add(2); }
					break;
				case 3:
					if (myPosition == 0) { target.Add(1); target.Add(2); }
					if (myPosition == 1) { target.Add(0); target.Add(2); }
					if (myPosition == 2) { target.Add(0); target.Add(1); }
					if (myPosition == 3) { target.Add(4); target.Add(5); }
					if (myPosition == 4) { target.Add(3); target.Add(5); }
					if (myPosition == 5) { target.Add(3); target.Add(4); }
					break;
				case 4:
					if (myPosition == 0) { target.Add(1); target.Add(2); target.Add(3); }
					if (myPosition == 1) { target.Add(0); target.Add(2); target.Add(4); }
					if (myPosition == 2) { target.Add(0); target.Add(1); target.Add(5); }
					if (myPosition == 3) { target.Add(4); target.Add(5); target.Add(0); }
					if (myPosition == 4) { target.Add(3); target.Add(5); target.Add(1); }
					if (myPosition == 5) { target.Add(3); target.Add(4); target.Add(2); }
					break;
				case 6:
					for (int i = 0; i < 6; i++)
					{
						if (i != myPosition)
						{
							target.Add(i);
						}
					}
					break;
			}
			// Ranges without a case (1 without protection, 5 and others) return only the single
			// position.
			return target;
		}

		//10000 攻撃
		private List<string> TastAttacker(int mode, int side, string particle, string sound, int divi, List<int> target, bool isCounter, bool isProtect, bool nonDeath = false)
		{
			// Emits three tags for the attacker: its action, a unit update and a division update,
			// mostly with random or fixed values.
			List<string> e = new List<string>();

			//プレイヤー情報設定
			ActionCode act = new ActionCode();
			act.type = 0;

			int unit = Random.Range(0, 6);
			// locate is the on-field slot (side × 6 + unit) and num the index across divisions
			// (division × 6 + unit); e.g. division 1, unit 2 on side 0 gives locate 2 and num 8.
			act.locate = side * 6 + unit;
			act.division = divi;
			act.num = act.division * 6 + unit;
			var myUnit = calc.battleDivision[divi].unit[unit];
			// Adds 5–14 to the division's force in calc's live battle data.
			calc.battleDivision[divi].force += UnityEngine.Random.Range(5, 15);
			act.image =
			myUnit.unitDatas.image1[0];
			if (isCounter)
			{
				act.mode = "Hit";
				// Hit value is 1–9998 because the int upper bound is excluded.
				act.value = UnityEngine.Random.Range(1, 9999).ToString();
			}
			act.target = target;
			// A hit on more than one target is flagged as ranged unless it is a protect pair.
			if (!isProtect && target.Count > 1)
			{
				act.range = true;
			}
			// An empty override falls back to the unit's effects: index 0 for particles, index 1
			// for sound.
			act.particle = StringExtensions.IsEmpty(particle)
				? myUnit.unitDatas.effects[0] : particle;

			act.sound = StringExtensions.IsEmpty(sound)
				? myUnit.unitDatas.effects[1] : sound;

			act.panels.att = new List<string>();
			act.panels.def = new List<string>();
			act.panels.env = new List<string>();

			// Script lines: the unit's unique text, one of its first two attack entries at random,
			// and an empty third line.
			act.script = new List<string> { myUnit.unique, myUnit.unitDatas.attack[Random.Range(0, 2)], "" };
			act.life = "";//"" "Recovery"
			// life is empty, so hp[0] is a random 1–99 out of 100.
			act.hp = new List<int> { act.life == "Recovery" ? 0 : Random.Range(1, 100), 100 };
			act.cutin = mode == 1 ? true : false;

			e.Add(act.Encode());

			//プレイヤー更新情報設定
			UnitUpdateCode uu = new UnitUpdateCode();
			uu.num = act.num;
			uu.locate = act.locate;
			uu.division = act.division;
			uu.hp = new List<int> { 100, 100 };
			uu.status = new List<int> { 10, 10, 10, 10 };
			uu.recovery = new List<int> { };
			uu.cutin = mode == 1 ? true : false;
			e.Add(uu.Encode());

			//部隊更新情報
			DiviUpdateCode dd = new DiviUpdateCode();
			dd.division = uu.division;
			dd.locate.Add(unit);
			// Every slot gets an HP entry; empty slots keep a default HP object and filled ones
			// report 100/100. dd.hp must already hold an entry for each slot.
			for (int i = 0; i < calc.battleDivision[divi].unit.Count; i++)
			{
				DiviUpdateCode.HP hp = new DiviUpdateCode.HP();
				if (calc.battleDivision[divi].CheckUnit(i))
				{
					hp.loc = i;
					hp.now = 100;
					hp.max = 100;
				}
				dd.hp[i] = hp;
			}
			// Division status is the real sum of pow, def, spd and wis over the division's units.
			dd.status = new List<int> { calc.battleDivision[divi].unit.Sum(a => a.status.pow),
				calc.battleDivision[divi].unit.Sum(a => a.status.def),
				calc.battleDivision[divi].unit.Sum(a => a.status.spd),
				calc.battleDivision[divi].unit.Sum(a => a.status.wis)
			};
			dd.cutin = mode == 1 ? true : false;
			e.Add(dd.Encode());

			return e;
		}

		//20000 防御
		private List<string> TastDefender(int mode, int side, string particle, string sound, int divi, List<int> target, bool isCounter, bool isProtect, int displayType, bool ff, bool nonDeath, bool dawn)
		{
			// Life and Hp carry per-slot outcomes out of the target loop for the division update;
			// an Hp of -1 marks a slot that was not hit.
			List<string> Life = DataSetDef.SetInitialize<string>(6, "");
			List<int> Hp = DataSetDef.SetInitialize<int>(6, -1);
			List<string> tags = new List<string>();
			//カウンター用位置情報
			List<int> counterPosition = new List<int>();

			//プレイヤー情報設定
			side = side == 0 ? 1 : 0;


			// One action, plus a unit update unless protecting, is emitted per target, on the side
			// opposite the attacker.
			for (int i = 0; i < target.Count; i++)
			{
				ActionCode act = new ActionCode();
				act.type = 1;

				int unit = target[i];
				act.locate = side * 6 + unit;
				act.division = divi;
				act.num = act.division * 6 + unit;
				counterPosition.Add(unit);
				var myUnit = calc.battleDivision[divi].unit[unit];
				act.image = myUnit.unitDatas.image1[0];
				// In a protect pair the second target is the protector: it gets no life, hit
				// value, particle, sound or HP, and no unit update.
				if (isProtect && target.Count == 2 && i == 1)
				{
					act.protect = true;
				}
				else
				{
					// A roll of 1 out of 0–11 (about one hit in twelve) makes the target Recovery;
					// nonDeath forces the roll to 0, so it never recovers.
					act.life = Life[unit] = new List<string> { "", "Recovery" }[(nonDeath ? 0 : UnityEngine.Random.Range(0, 12)) == 1 ? 1 : 0];
					if (!isProtect && target.Count > 1)
					{
						act.range = true;
					}
					// With dawn, a roll of 0 out of 0–2 makes the hit 'normal' with no value;
					// ActionTagTestExec passes dawn false, so every hit there is 'Hit'.
					if (dawn && UnityEngine.Random.Range(0, 3) == 0)
					{
						act.mode = "normal";
					}
					else
					{
						act.mode = "Hit";
						act.value = UnityEngine.Random.Range(1, 9999).ToString();
					}
					act.target = new List<int> { };
					// displayType 0 plays the particle on every target, 1 only on the first, and
					// any other value only on the first, with typeExplosion set.
					if (displayType == 0)
					{
						act.particle = StringExtensions.IsEmpty(particle)
							? myUnit.unitDatas.effects[0] : particle;
					}//対象毎に再生
					else if (displayType == 1)
					{
						//複数にヒット時先頭のみ再生
						if (i == 0)
						{
							act.particle = StringExtensions.IsEmpty(particle)
								? myUnit.unitDatas.effects[0] : particle;
						}
					}
					else if (i == 0)
					{
						act.particle = StringExtensions.IsEmpty(particle)
							? myUnit.unitDatas.effects[0] : particle;
						act.typeExplosion = true;
					}

					act.sound = StringExtensions.IsEmpty(sound)
						? myUnit.unitDatas.effects[1] : sound;


					act.panels.att = new List<string>();
					act.panels.def = new List<string>();
					act.panels.env = new List<string>();

					// A Recovery target shows 0 HP, any other a random 1–99 out of 100; the value
					// is kept in Hp for the division update.
					act.hp = new List<int> { act.life == "Recovery" ? 0 : Random.Range(1, 100), 100 };
					Hp[unit] = act.hp[0];
				}
				// Each target, protectors included, adds 0–4 to the division's force.
				calc.battleDivision[divi].force += UnityEngine.Random.Range(0, 5);
				act.cutin = mode == 1 ? true : false;
				act.friendlyFire = ff;
				act.dawn = dawn;

				//アクション情報設定
				tags.Add(act.Encode());
				// The protector gets no unit update; every other target reports its HP, random
				// status and, for Recovery, a 100/100 recovery entry.
				if (!act.protect)
				{
					//プレイヤー更新情報設定
					UnitUpdateCode uu = new UnitUpdateCode();
					uu.num = act.num;
					uu.locate = act.locate;
					uu.division = act.division;
					uu.hp = act.hp;

					uu.status = new List<int> { Random.Range(1, 100), Random.Range(1, 100), Random.Range(1, 100), Random.Range(1, 100) };
					if (act.life == "Recovery") { uu.recovery = new List<int> { 100, 100 }; }
					uu.cutin = mode == 1 ? true : false;

					tags.Add(uu.Encode());
				}
			}
			//部隊-データ更新
			DiviUpdateCode dd = new DiviUpdateCode();
			dd.division = divi;
			// The division update lists every targeted position.
			dd.locate = counterPosition;
			dd.cutin = mode == 1 ? true : false;

			for (int i = 0; i < calc.battleDivision[divi].unit.Count; i++)
			{
				DiviUpdateCode.HP hp = new DiviUpdateCode.HP();
				if (calc.battleDivision[divi].CheckUnit(i))
				{
					hp.loc = i;
					hp.max = 100;
					// A hit slot marked Recovery also gets a 100/100 recovery entry; slots not hit
					// (Hp -1) report full HP, hit ones their rolled HP.
					if (Life[i] == "Recovery")
					{
						DiviUpdateCode.HP rec = new DiviUpdateCode.HP();
						rec.loc = i;
						rec.now = 100;
						rec.max = 100;
						dd.recovery.Add(rec);
					}
					if (Hp[i] < 0)
					{
						hp.now = 100;
					}
					else
					{
						hp.now = Hp[i];
					}
					// Adds 1–99 to each of four status totals per filled slot, which relies on
					// DiviUpdateCode starting with four status entries.
					dd.status[0] += Random.Range(1, 100);
					dd.status[1] += Random.Range(1, 100);
					dd.status[2] += Random.Range(1, 100);
					dd.status[3] += Random.Range(1, 100);
				}
				dd.hp[i] = hp;
			}
			tags.Add(dd.Encode());
			return tags;
		}

		#region AssistCutinTagTest
		/// <summary>
		/// Builds one assist cut-in per side (canLive is true for both), with one entry per
		/// division on that side.
		/// </summary>
		private List<string> AssistCutinTagTest()
		{
			List<string> tags = new List<string>();
			List<bool> canLive = new List<bool>() { true, true };
			List<int> side = new List<int>() { players.Count, enemys.Count };
			List<AssistCutinCode> acin = new List<AssistCutinCode>();

			for (int m = 0; m < 2; m++)
			{
				if (canLive[m])
				{
					acin.Add(new AssistCutinCode());
					acin[m].side = m;
					for (int i = 0; i < side[m]; i++)
					{
						acin[m].unit.Add(Random.Range(0, 6));
						// The source division is m × 3 + (count − 1), the last division of that
						// side, and the unit index follows the number of entries added so far, not
						// the random unit number; e.g. two player divisions read division 1, units
						// 0 then 1.
						acin[m].image.Add(calc.battleDivision[(m * 3) + (side[m] - 1)].unit[acin[m].unit.Count - 1].unitDatas.image1[0]);
						acin[m].voice.Add("");
						acin[m].text.Add(calc.battleDivision[(m * 3) + (side[m] - 1)].unit[acin[m].unit.Count - 1].unitDatas.assist[0].name);
					}

					tags.Add(acin[m].Encode());
				}
			}
			return tags;
		}
		#endregion

		/// <summary>
		/// カットインタグ作成
		/// </summary>
		/// <returns>The cutin tag.</returns>
		public string CreateCutinTag(int side, string image, string text, string voice, int type, List<int> U, bool cr = false)
		{
			CutinCode cin = new CutinCode();
			// Only the entry of U for the given side is used as the unit.
			cin.unit = U[side];
			cin.type = type;
			cin.image = image;
			cin.voice = voice;
			cin.text = text;
			return cin.Encode();
		}

		public string CreateCutinTag(CutinCode cin)
		{
			return cin.Encode();
		}

		public string CreateActionTag(int type, int side, string id, int unit, int valueMode, List<string>
			value, List<int> target, int multi = 0, string particle = null, string idle = "通常", List<string> panelAtt = null, List<string>
			panelDef = null, List<string> panelEnv = null, List<string> script = null, string life = null, List<int> drop =
			 null, bool cutin = false, bool isSolo = false, bool motion = true)
		{
			return null;
		}

		public string CreateActionTag(ActionCode act)
		{
			return act.Encode();
		}

		/// <summary>
		/// タグ集を再生して処理
		/// </summary>
		public void TagExec(List<string> tags)
		{
			CDebug.Logx(CDEnum.BTL, "<color=red><b>　->TagExec() tags.Count=" + tags.Count + "</b></color>");
			// Cleared before queuing, so MainLoop's step-3 wait can only end through this run's
			// callback.
			tagExec = false;
			//再生キューに追加
			battleView.ResetCue();
			foreach (string a in tags)
			{
				battleView.AddCue(a);
			}
			CDebug.Logx(CDEnum.BTL, "---タグ実行開始(" + tagExec + ")---");
			// When playback ends, OnCallback sets tagExec; calc.unLockFlag decides whether input
			// is unlocked as well.
			battleView.ExecCue(() => { OnCallback(calc.unLockFlag); });
		}

		#region 動作制御

		// モーダル化制御系

		/// <summary>
		/// 非アクティブ化時
		/// ＊外部からの直接呼び出し禁止
		/// ＊非アクティブ化にはCoreModalControl.Instance.DeactiveModal()を使用
		/// </summary>
		public override IEnumerator OnClose()
		{
			// Only marks the control hidden; MainLoop's loading wait checks IsShow.
			IsShow = false;
			yield break;
		}

		/// <summary>
		/// アクティブ化時
		/// ＊外部からの直接呼び出し禁止
		/// ＊アクティブ化にはCoreModalControl.Instance.ActiveModal()を使用
		/// </summary>
		public override IEnumerator OnOpen()
		{
			CDebug.Logx(CDEnum.BTL, "<color=#dc143c><b>　->OnOpen(isShow:" + IsShow + ") tagCode.Count=" + tags.Count + "</b></color>");
			// On a reopen nothing is replayed and only the first-open callback runs. On the first
			// open the tags field is played; in this class it is only ever set to an empty list in
			// Start.
			if (IsShow)
			{
				OnFirstCallback(calc.unLockFlag);
			}
			else
			{
				IsShow = true;
				//再生キューに追加
				battleView.ResetCue();
				foreach (string a in tags)
				{
					battleView.AddCue(a);
				}
				CDebug.Logx(CDEnum.BTL, "unLockFlag=" + calc.unLockFlag);
				battleView.ExecCue(() => { OnFirstCallback(calc.unLockFlag); });
			}
			// Input is unlocked at once in both branches, before any playback ends.
			OnUnlockInput();
			yield break;
		}

		/// <summary>
		/// ゲーム内でキー入力を止めるもの
		/// </summary>
		public void InputLock()
		{
			OnlockInput();
		}

		/// <summary>
		/// ゲーム内でキー入力を戻すもの
		/// </summary>
		public void InputUnlock()
		{
			OnUnlockInput();
		}

		/// <summary>
		/// タグコードの実行シーケンス終了時点でコール
		/// </summary>
		/// <param name="b"></param>
		public void OnCallback(bool b)
		{
			CDebug.Logx(CDEnum.BTL, "<color=#dc143c><b>タグ実行コールバック(" + b + ")</b></color>");
			// Input is unlocked only when the flag is true; tagExec is set either way so MainLoop
			// can move on.
			if (b)
			{
				OnUnlockInput();
			}
			tagExec = true;
		}

		/// <summary>
		/// オープン用コールバック
		/// </summary>
		public void OnFirstCallback(bool b)
		{
			CDebug.Logx(CDEnum.BTL, "<color=#dc143c><b>初回タグ実行コールバック(m_ViewBase.openEnd："
				+ battleView.openEnd + "/" + b + ") </b></color>");
			if (b)
			{
				OnUnlockInputFirst();
			}
			// tagExec is set only when openEnd flips for the first time, so later calls do not
			// release a tag wait on their own.
			if (!battleView.openEnd)
			{
				battleView.openEnd = true;
				tagExec = true;
			}
		}
		#endregion

		#region デバッグ用
		//3部隊(18ユニット)を作成
		private void CreatePlayerTest()
		{
			// Replaces the player divisions with three random ones whose six slots point at unit
			// indices i × 6 + j, e.g. division 2, slot 4 → 16; unitdata.player needs at least 18
			// units.
			divisions.player = new List<DataSet.DivisionData>();
			for (int i = 0; i < 3; i++)
			{
				var div = new DataSet.DivisionData();
				div.force = 0;
				div.leader = 0;
				div.dominion = 0;
				div.index = i;
				div.unique = $"第{UnityEngine.Random.Range(1, 1000)}機械化歩兵師団";
				for (int j = 0; j < 6; j++)
				{
					DataSet.TitleDataSet re1;
					do
					{
						// Rerolls until a title has medal[0] other than 99 and pos 0 or 1 (pos 0
						// or 2 for the second title); the loop only ends if such a title exists.
						re1 = UserDataSet.titleDataSet[UnityEngine.Random.Range(0, UserDataSet.titleDataSet.Count)];
					} while (re1.medal[0] == 99 || (re1.pos != 0 && re1.pos != 1));
					DataSet.TitleDataSet re2;
					do
					{
						re2 = UserDataSet.titleDataSet[UnityEngine.Random.Range(0, UserDataSet.titleDataSet.Count)];
					} while (re2.medal[0] == 99 || (re2.pos != 0 && re2.pos != 2));
					this.unitdata.player[(i * 6) + j].titles[0].name = re1.name;
					this.unitdata.player[(i * 6) + j].titles[1].name = re2.name;
					div.divs[j] = (i * 6) + j;
				}
				divisions.player.Add(div);
			}
			foreach (var division in divisions.player)
			{
				CDebug.Logx(CDEnum.BTL, "自軍師団構成員：" + string.Join("/", division.unit.ConvertAll<string>(b => b.unique).ToArray()));
			}
		}

		private void CreateEnemyTest()
		{
			for (int i = 0; i < 18; i++)
			{
				// Appends 18 enemy units built from unit data entries 18–35, so the slots i × 6 +
				// j line up with them only when unitdata.enemy started empty.
				unitdata.enemy.Add(new DataSet.UnitData(this.unitDataSet[i + 18], i, -1));
			}

			divisions.enemy = new List<DataSet.DivisionData>();
			for (int i = 0; i < 3; i++)
			{
				var div = new DataSet.DivisionData();
				div.force = 0;
				div.leader = 0;
				div.dominion = 1;
				div.index = i;
				div.unique = $"第{UnityEngine.Random.Range(1, 1000)}攻殻機動師団";
				for (int j = 0; j < 6; j++)
				{
					DataSet.TitleDataSet re1;
					do
					{
						re1 = UserDataSet.titleDataSet[UnityEngine.Random.Range(0, UserDataSet.titleDataSet.Count)];
					} while (re1.medal[0] == 99 || (re1.pos != 0 && re1.pos != 1));
					DataSet.TitleDataSet re2;
					do
					{
						re2 = UserDataSet.titleDataSet[UnityEngine.Random.Range(0, UserDataSet.titleDataSet.Count)];
					} while (re2.medal[0] == 99 || (re2.pos != 0 && re2.pos != 2));
					this.unitdata.enemy[(i * 6) + j].titles[0].name = re1.name;
					this.unitdata.enemy[(i * 6) + j].titles[1].name = re2.name;
					div.divs[j] = (i * 6) + j;
				}
				divisions.enemy.Add(div);
			}
			foreach (var division in divisions.enemy)
			{
				CDebug.Logx(CDEnum.BTL, "敵軍師団構成員：" + string.Join("/", division.unit.ConvertAll<string>(b => b.unique).ToArray()));
			}
		}

		/// <summary>
		/// Builds divisions from the UserDataSet.enemyDivisions entries named in legion; the first
		/// entry's dominion decides which list is cleared, 0 meaning the player list.
		/// </summary>
		private void CreateDivisionDataTest(List<int> legion)
		{
			int dominion = 0;
			if (UserDataSet.enemyDivisions[legion[0]].dominion > 0)
			{
				CDebug.Logx(CDEnum.DATASET, "自軍師団作成：");
			}
			else
			{
				CDebug.Logx(CDEnum.DATASET, "敵師団データセット数 = " + UserDataSet.enemyDivisions.Count);
				CDebug.Logx(CDEnum.DATASET, "敵師団所属勢力[" + legion[0] + "] = " + UserDataSet.enemyDivisions[legion[0]].dominion);
			}
			if (UserDataSet.enemyDivisions[legion[0]].dominion == 0)
			{
				divisions.player.Clear();
			}
			else
			{
				divisions.enemy.Clear();
			}
			for (int d = 0; d < legion.Count; d++)
			{
				// Negative legion entries are skipped.
				if (legion[d] >= 0)
				{
					DataSet.DivisionData div = new DataSet.DivisionData();
					DataSet.DivisionDataSet dds = UserDataSet.enemyDivisions[legion[d]];
					CDebug.Logx(CDEnum.DATASET, "アシスト使用:" + dds.useAssist);
					div.force = dds.force;
					div.leader = dds.leader;
					// dominion ends as the dominion of the last entry added, and that choice
					// decides whether player slots are resolved or enemy units created.
					div.dominion = dominion = dds.dominion;
					div.index = dds.index;
					div.unique = dds.unique;
					if (dds.dominion == 0)
					{
						divisions.player.Add(div);
					}
					else
					{
						divisions.enemy.Add(div);
					}
				}
			}

			if (dominion == 0)
			{
				SetUnit(divisions.player, legion);
			}
			else
			{
				divisions.CreateEnemyUnits(divisions.enemy, 0);
			}
		}

		private void SetUnit(List<DataSet.DivisionData> div, List<int> legion)
		{
			// Renumbers divisions by position and points each slot with a unit id at that unit's
			// index in unitdata.player; slots with an empty id keep their old value. legion[i] is
			// indexed by division position, so this lines up only when no earlier entry was
			// skipped.
			for (int i = 0; i < div.Count; i++)
			{
				div[i].index = i;
				CDebug.Logx(CDEnum.DATASET, $"[{i:00}]{div[i].unique} .勢力番号：{div[i].dominion}");
				for (int j = 0; j < div[i].divs.Count; j++)
				{
					if (!StringExtensions.IsEmpty(UserDataSet.enemyDivisions[legion[i]].divs[j].id))
					{
						UnitData ud = unitdata.player.Find(a => a.id == UserDataSet.enemyDivisions[legion[i]].divs[j].id);
						div[i].divs[j] = unitdata.player.FindIndex(a => a.id == ud.id);
					}
				}
			}
		}

		private List<string> TestRoundRoutine(int mode, int range, bool protect, int displayType, string[] particle, string[] sound)
		{
			// Wraps the test action tags in control tags: 'modal' first, 'lastAttack' and
			// 'restore' at the end.
			List<string> tags = new List<string>();
			tags.Add("modal");
			tags.AddRange(ActionTagTestExec(mode, range, protect, displayType, particle, sound));
			tags.Add("lastAttack");
			tags.Add("restore");
			return tags;
		}
		#endregion


		#region メインループ

		/// <summary>
		/// 戦場内起動イベント演算
		/// </summary>
		/// <returns>The script event.</returns>
		private int SetEventScript()
		{
			// Returns the first enabled division from index 3 up whose enemy division has a script
			// (script > -1), or 3 when none does; e.g. only index 4 scripted gives 4.
			int i;
			for (i = 3; i < calc.battleDivision.Count; i++)
			{
				if (calc.battleDivision[i].ENABLE && calc.battleDivision[i].enemyDivision.script > -1)
				{
					return i;
				}
			}
			return 3;
		}

		/// <summary>
		/// コールチンを利用した、指示文字列の吐き出しと実行コルーチン
		/// </summary>
		private IEnumerator MainLoop()
		{
			// Copies are taken so that removing the -1 slots leaves gamedata's lists unchanged.
			var legionA = new List<int>(gamedata.battleData.player);
			var legionB = new List<int>(gamedata.battleData.enemy);
			legionA.RemoveAll(a => a == -1);
			legionB.RemoveAll(a => a == -1);
			// legionScope holds the smaller and the larger active legion count; e.g. player [0,
			// -1, -1] and enemy [0, 1, -1] give 1 and 2.
			legionScope[0] = Math.Min(legionA.Count, legionB.Count);
			legionScope[1] = Math.Max(legionA.Count, legionB.Count);
			#region 初期設定
			// Starts unlocked so the first tag callbacks also unlock input.
			calc.unLockFlag = true;
			bool loopEndFlg = false;

			//試験運用のためのフラグ
			if (!selector && gamedata.battleData.player[0] == -1)
			{
				// selector has not been read from gamedata yet at this point, so on a first run
				// only player[0] == -1 decides this.
				CDebug.Logx(CDEnum.BTL, "直起動のため強制メインバトル");
				gamedata.battleData.mode = true;
			}
			if (gamedata.battleData.mode)
			{
				// Main battles get 5 rounds, encounter battles 3.
				gamedata.battleRound = 5;
			}
			else
			{
				gamedata.battleRound = 3;
			}
			// Passed to CheckResult in 戦闘勝敗判定; the skip and retreat buttons overwrite it.
			DataSetDef.ENUM_RESULT command = DataSetDef.ENUM_RESULT.戦闘中;

			//戦場内起動イベント演算
			int battleEventDivison = 3;
			#endregion
			#region セレクタ起動

			//セレクタ起動判定設定
			selector = gamedata.selecter;
			//直起動判定設定
			gamedata.directStarter = false;

			battleProc = BattleProc.初期設定;
			CDebug.Logx(CDEnum.BTL, "<color=green><b>+++メインループ開始(waitEndFlag:" + tagExec + ")+++</b></color>");

			CDebug.Logx(CDEnum.BTL, "テスト＝" + test + " セレクタ＝" + gamedata.selecter);
			if (selector)
			{
				CDebug.Logx(CDEnum.BTL, "■セレクタ起動による戦闘データ設定");
				CDebug.Logx(CDEnum.BTL, "時刻＝" + gamedata.GetTimeS + "　曜日＝" + gamedata.GetWeekS
					+ "　ラウンド＝" + gamedata.battleRound);
				CDebug.Logx(CDEnum.BTL, "難度Ⅰ＝" + gamedata.difficulty + " 難度Ⅱ＝" + gamedata.difficulty2);
				CDebug.Logx(CDEnum.BTL, "背景設定番号：" + gamedata.battleData.battleField);
				CDebug.Logx(CDEnum.BTL, "戦場データ：" + gamedata.battleData.baseName);
				CDebug.Logx(CDEnum.BTL, "勝敗結果："
					+ gamedata.battleData.result + " / モード：" + (gamedata.battleData.mode ? "メイン" : "エンカウント"));
				CDebug.Logx(CDEnum.BTL, "自軍レギオン："
					+ String.Join("/", gamedata.battleData.player.ConvertAll<string>(a => a.ToString()).ToArray()));
				CDebug.Logx(CDEnum.BTL, "敵軍レギオン："
					+ String.Join("/", gamedata.battleData.enemy.ConvertAll<string>(a => a.ToString()).ToArray()));
				CDebug.Logx(CDEnum.BTL, "最小レギオン数："
					+ legionScope[0]
					+ "　最大レギオン数：" + legionScope[1]);
			}
			#endregion
			#region 独立試験
			//試験運用のためのフラグ
			if (!selector && gamedata.battleData.player[0] == -1)
			{
				//試験運用のためのフラグ
				gamedata.directStarter = true;
				//時刻変更
				gamedata.weekTime.time = 0;
				//曜日変更
				gamedata.weekTime.week = 1;
				// A direct launch forces a one-legion battle built from data set entries 10
				// (player) and 14 (enemy).
				gamedata.battleData.player = new List<int>() { 0 };
				gamedata.battleData.enemy = new List<int>() { 0 };
				// weekTime.time was just set to 0, so battlefield 13 is the one chosen here.
				if (gamedata.weekTime.time == 1)
				{
					gamedata.battleData.battleField = 213;
				}
				else
				{
					gamedata.battleData.battleField = 13;
				}
				var pList = new List<int> { 10 };
				var eList = new List<int> { 14 };
				CreateDivisionDataTest(pList);
				CreateDivisionDataTest(eList);
				// Both counts become 1, replacing the values computed from the original lists.
				legionScope[0] = pList.Count;
				legionScope[1] = eList.Count;
				CDebug.Logx(CDEnum.BTL, $"★自軍師団情報★：{divisions.player.Count}");
				for (int i = 0; i < divisions.player.Count; i++)
				{
					CDebug.Logx(CDEnum.BTL, $"★自軍師団情報★：[{i}] -> {divisions.player[i].unit.ConvertAll<string>(a => a.id)}");
					if (divisions.player[i].CheckDivision())
					{
						DataSet.DivisionData div = divisions.player[i];
						CDebug.Logx(CDEnum.BTL, $"★自軍師団情報★：" + div.unique);
						// A leader with an assist skill id becomes the division's first assist
						// unit; enemy divisions also get useAssist = 1.
						if (!StringExtensions.IsEmpty(div.unit[div.leader].assist[0].id))
						{
							div.assistUnitPosition[0] = div.leader;
							CDebug.Logx(CDEnum.BTL, $"自軍師団情報★\u3000アシストスキル：{div.assistUnitPosition[0]}");
						}
					}
				}

				CDebug.Logx(CDEnum.BTL, $"★敵軍師団情報★：{divisions.enemy.Count}");
				for (int i = 0; i < divisions.enemy.Count; i++)
				{
					CDebug.Logx(CDEnum.BTL, $"★敵軍師団情報★：[{i}] -> {divisions.enemy[i].unit.ConvertAll<string>(a => a.id)}");
					if (divisions.enemy[i].CheckDivision())
					{
						DataSet.DivisionData div = divisions.enemy[i];
						CDebug.Logx(CDEnum.BTL, $"★敵軍師団情報★：" + div.unique);
						if (!StringExtensions.IsEmpty(div.unit[div.leader].assist[0].id))
						{
							div.assistUnitPosition[0] = div.leader;
							div.enemyDivision.useAssist = 1;
							CDebug.Logx(CDEnum.BTL, $"敵軍師団情報★\u3000アシストスキル：{div.assistUnitPosition[0]}");
						}
					}
				}

				gamedata.battleData.mode = true;
				gamedata.difficulty = 2;

				CDebug.Logx(CDEnum.BTL, "■直起動による戦闘データ設定");
				CDebug.Logx(CDEnum.BTL, "時刻＝" + gamedata.GetTimeS + "　曜日＝" + gamedata.GetWeekS
					+ "　ラウンド＝" + gamedata.battleRound);
				CDebug.Logx(CDEnum.BTL, "難度Ⅰ＝" + gamedata.difficulty + " 難度Ⅱ＝" + gamedata.difficulty2);
				CDebug.Logx(CDEnum.BTL, "背景設定番号：" + gamedata.battleData.battleField);
				CDebug.Logx(CDEnum.BTL, "戦場データ：" + gamedata.battleData.baseName);
				CDebug.Logx(CDEnum.BTL, "勝敗結果："
					+ gamedata.battleData.result + " / モード：" + (gamedata.battleData.mode ? "メイン" : "エンカウント"));
				CDebug.Logx(CDEnum.BTL, "自軍レギオン："
					+ String.Join("/", gamedata.battleData.player.ConvertAll<string>(a => a.ToString()).ToArray()));
				CDebug.Logx(CDEnum.BTL, "敵軍レギオン："
					+ String.Join("/", gamedata.battleData.enemy.ConvertAll<string>(a => a.ToString()).ToArray()));
				CDebug.Logx(CDEnum.BTL, "最小レギオン数："
					+ legionScope[0]
					+ "　最大レギオン数：" + legionScope[1]);
			}
			#endregion
			CDebug.Logx(CDEnum.BTL, "gamedata.battleData.player=" + String.Join("/", gamedata.battleData.player.ConvertAll<string>(a => a.ToString()).ToArray()));
			CDebug.Logx(CDEnum.BTL, "gamedata.battleData.enemy =" + String.Join("/", gamedata.battleData.enemy.ConvertAll<string>(a => a.ToString()).ToArray()));
			ViewDivision();

			#region ローディングの待機処理
			//ローディング用戦闘準備が未完了だった場合
			yield return new WaitForSecondsSkipFunc(-1,
				() => !calc.battleStartFlg || !this.IsShow);
			#endregion
			#region メインループシーケンス
			// Each pass handles one procWaitSwitch step and yields a frame, so a phase with tags
			// takes at least four frames: build (0), play (2), wait for tagExec (3), advance (4).
			while (true)
			{
				//戦闘フェイズ切替が行われた時のみ動作
				if (procWaitSwitch == 0)
				{
					// debugColorsProc has one colour per step value 0–4.
					CDebug.Logx(CDEnum.BTL, $"<color={debugColorsProc[procWaitSwitch]}>"
					+ $"[procWaitSwitch:{procWaitSwitch}]</color> "
					+ $"<color=#e6e6fa>メイン処理:{battleProc}</color>");

					// Every phase starts with buttons and division icons off; コマンド入力 turns them
					// back on when it waits for the player.
					ui.ButtonsFullSwitch(false);
					field.AllDiviIconSwitch(false);
					// MENUs[4] is hidden above difficulty 1 unless debug switch 2 is on, and
					// MENUs[2] when atheist is set, so MENUs needs at least five entries.
					if (this._userData.gameData.difficulty > 1
						&& !CoreSystem.GameDatas.debugSwitch[2])
					{
						ui.MENUs[4].SetActive(false);
					}
					if (this.gamedata.atheist)
					{
						ui.MENUs[2].SetActive(false);
					}

					switch (battleProc)
					{
						case BattleProc.初期設定:
							// Start time for this phase, logged as elapsed time in step 4.
							loop_time = Time.realtimeSinceStartup;
							#region 番号1000 初期設定
							//[1] 初期設定
							root.Add("初期設定");
							procPhaseLoopCount = 0;
							// tagCode is replaced with the setup tags; some later phases replace
							// it and others append to it.
							tagCode = exec.InitBattleUnit();
							battleEventDivison = this.SetEventScript();
							for (int i = 0; i < calc.battleDivision.Count; i++)
							{
								calc.battleDivision[i].LastPrayerInit();
							}
							this.SetDummyData();
							_views.InitializeEnd = true;
							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							// The setup tags are always played.
							procWaitSwitch = 2;
							break;
						#endregion
						case BattleProc.アシスト:
							loop_time = Time.realtimeSinceStartup;
							#region 番号1010 アシスト待機
							//[2] アシスト
							root.Add("アシスト");
							// Waits on the view's isSurprise and isWarfare state before the assist
							// cut-ins are built.
							yield return new WaitForSecondsSkipFunc(-1,
								() => _views.isSurprise > 0 && _views.isWarfare);
							#endregion
							#region 番号1020 アシストカットイン
							//[3] アシストカットイン
							for (int i = 0; i < calc.panelLists.Length; i++)
							{
								calc.panelLists[i].Clear();
							}

							if (gamedata.battleData.mode)
							{
								CDebug.Logx(CDEnum.BTL, "アシストカットイン");
								// Assist cut-ins only in main battles; in encounters tagCode is
								// left as step 2 cleared it, so playback is skipped.
								tagCode = exec.CreateAssistcutin();
							}

							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);

							if (tagCode.Count > 0)
							{
								procWaitSwitch = 2;
							}
							else
							{
								procWaitSwitch = 4;
							}
							break;
						#endregion
						case BattleProc.開幕効果計算:
							loop_time = Time.realtimeSinceStartup;
							#region 番号1030 開幕効果計算処理
							//[4] 開幕効果計算
							root.Add("開幕効果計算");

							calc.barrierAbsorption = DataSetDef.SetInitialize<int>(6, 0);
							// procPhaseLoopCount is 0 on arrival (reset in 初期設定), so all damage
							// records are reset here.
							if (procPhaseLoopCount == 0)
							{
								for (int i = 0; i < calc.battleDivision.Count; i++)
								{
									calc.battleDivision[i].BattleDamagesInit();
								}
							}

							calc.DawnSkillIgnition();

							procWaitSwitch = 4;
							break;
						#endregion
						#region 番号1040 開幕効果処理
						//[5] 開幕効果処理
						case BattleProc.開幕効果処理:
							loop_time = Time.realtimeSinceStartup;
							root.Add("開幕効果処理");
							// Waits until neither assist cut-in is playing before the opening tags
							// are built.
							yield return new WaitForSecondsSkipFunc(-1,
								() => assist[0].isPlay || assist[1].isPlay);
							//スキップを行えなくするフラグ
							_views.isClickSkip = false;

							//タグコード作成：開幕効果
							if (gamedata.battleData.mode)
							{
								tagCode = exec.TagEndSkillIgnition();
							}

							// NextProc repeats this phase while the count is below legionScope[1];
							// e.g. with 2 it runs with counts 1 and 2, then goes to スタンバイ.
							procPhaseLoopCount++;
							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							if (tagCode.Count > 0)
							{
								isBattling = true;
								procWaitSwitch = 2;
								roundBattling = true;
							}
							else
							{
								procWaitSwitch = 4;
							}
							break;
						#endregion
						#region 番号1050 スタンバイ
						//[6] スタンバイフェース
						case BattleProc.スタンバイ:
							loop_time = Time.realtimeSinceStartup;
							root.Add("初回ユニットスライド");
							// Appends the first unit slide to whatever tagCode already holds.
							tagCode.Add("unitFirst");

							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							procWaitSwitch = 2;
							break;
						#endregion
						#region 番号1060 会話
						//[7] 会話
						case BattleProc.戦闘前会話:
							loop_time = Time.realtimeSinceStartup;
							root.Add("戦闘前会話");
							calc.SetCurrentDivision(0);
							CDebug.Logx(CDEnum.BTL, $"battleView.isClick=" + battleView.isClick);
							// Saves the current click setting and forces it on for the
							// conversation; the first コマンド入力 restores it.
							skipBakUp = battleView.isClick;
							battleView.isClick = true;
							// Script events only come from the division picked by SetEventScript,
							// and only in main battles.
							if (calc.battleDivision[battleEventDivison].enemyDivision.script > -1)
							{
								if (gamedata.battleData.mode)
								{
									tagCode.AddRange(exec.PreScriptEvent(
										calc.battleDivision[battleEventDivison].enemyDivision.script));
									procScript = true;
									isBattling = true;
								}
							}

							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							procWaitSwitch = 2;
							break;
						#endregion
						#region 番号1070 コマンド入力
						//[8] コマンド入力
						case BattleProc.コマンド入力:
							// A one-second real-time pause before command input in every round.
							yield return new WaitForSecondsRealtime(1);

							loop_time = Time.realtimeSinceStartup;
							root.Add("コマンド入力");

							_views.isClickSkip = false;
							if (!firstcomm)
							{
								battleView.isClick = skipBakUp;
								firstcomm = true;
							}
							SoundManager5.Instance.StopAtoms();
							testViwe.initiativeView.text = "";
							CDebug.Logx(CDEnum.BTL, $"++コマンド入力++");
							CDebug.Logx(CDEnum.BTL, $"・自軍⇨敵軍 の目標リスト：" + String.Join("/",
								calc.Player2EnemyTargetList.ConvertAll<string>(a => a.ToString()).ToArray()));
							CDebug.Logx(CDEnum.BTL, $"・敵軍⇨自軍 の目標リスト：" + String.Join("/",
								calc.Enemy2PlayerTargetList.ConvertAll<string>(a => a.ToString()).ToArray()));
							calc.RoundBattleSkillInitialize();
							// Waits on the view's isMove and isAction state before deciding who
							// acts.
							yield return new WaitForSecondsSkipFunc(-1,
											() => _views.isMove > 0 && _views.isAction > 0);
							// Auto mode with autoSkip set, or any encounter battle, skips the
							// player's menu; encounters also queue the encounter script with
							// tagThrough off so it is played.
							if ((battleView.isAuto && autoSkip) || !gamedata.battleData.mode)
							{
								CDebug.Logx(CDEnum.BTL, "自動行動 or エンカウント");
								yield return new WaitForSecondsSkipFunc(-1,
																() => _views.isAction > 0);//行動開始待ち
								if (!gamedata.battleData.mode)
								{
									isEncount = true;
									tagThrough = false;
									tagCode.Add(exec.CreateEncountScript());
								}

								procWaitSwitch = 2;
							}
							else
							{
								main.StatusAllUnLock();
								field.AllDiviIconSwitch(true);

								isBattling = false;

								//戦闘内メニュー表示中判定ON
								isInputMenu = true;

								//入力を待つフェイズに移行
								battleView.SetNavigation();
								// Step 1 polls ui.commandMode each frame until a button sets it.
								procWaitSwitch = 1;
								CoreSystem.SoundManager.SoundManager5.Instance.StopAtoms();
								CDebug.Logx(CDEnum.BTL, "コマンド入力待ち");
								CDebug.Logx(CDEnum.BTL, CoreModalControl.Instance.avtiveGameObject.name);

								// UIビヘイビアでの入力を受け付けさせる
								ui.ButtonsFullSwitch(true);

								isInput = true;
							}
							break;
						#endregion
						#region 番号1080 戦闘前処理
						//[9] 戦闘前処理
						case BattleProc.戦闘前処理:
							loop_time = Time.realtimeSinceStartup;
							root.Add("戦闘前処理");
							//エンカウント戦闘用
							if (!gamedata.battleData.mode)
							{
								// From here encounter battles have step 2 update the encounter
								// panel instead of playing tags, until 戦闘勝敗判定 clears tagThrough.
								tagThrough = true;
							}

							//戦闘内メニュー表示中判定OFF
							isInputMenu = false;

							_views.isClickSkip = false;
							isBattling = true;

							ui.ButtonsFullSwitch(false);

							if (battleView.isAuto)
							{
								// Once set, autoSkip stays on, so later rounds skip the menu for
								// as long as the view stays in auto.
								autoSkip = true;
							}
							if (_views.hoarseness)
							{
								CoreSystem.SoundManager.SoundManager5.Instance.PlayAtoms("effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[7]);
							}
							firstAttack = false;
							tacticsLoop = false;

							procPhaseLoopCount = 0;

							for (int i = 0; i < calc.battleDivision.Count; i++)
							{
								foreach (UnitData ud in calc.battleDivision[i].unit)
								{
									if (!ud.IsNull())
									{
										ud.work.ClearDamageLinks();
									}
								}
							}

							// Builds the initiative order that ラウンド戦闘 walks through via
							// currentInitiative.
							calc.GetInitiative();
							calc.ViewInitiative();

							procPhaseLoopCount = 0;
							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							if (tagCode.Count > 0)
							{
								procWaitSwitch = 2;
							}
							else
							{
								procWaitSwitch = 4;
							}
							break;
						#endregion
						#region 番号1090 陣営戦術
						case BattleProc.陣営戦術:
							loop_time = Time.realtimeSinceStartup;
							root.Add("陣営戦術処理(追加分)");
							_views.isClickSkip = false;

							//タグコード作成
							tacCount++;
							// NextProc repeats this phase while tacCount is below legionScope[1] −
							// 1; e.g. 3 legions run it with tacCount 1 and 2.
							tagCode = calc.NextTagTactics(tacCount);
							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							if (tagCode.Count > 0)
							{
								procWaitSwitch = 2;
								roundBattling = true;
							}
							else
							{
								procWaitSwitch = 4;
								roundBattling = false;
							}
							break;
						#endregion
						case BattleProc.ラウンド戦闘:
							loop_time = Time.realtimeSinceStartup;
							#region 番号1080 ラウンド戦闘＆戦術
							root.Add("ラウンド戦闘＆戦術");
							_views.isClickSkip = false;

							tacCount = 0;

							//計算処理
							calc.TacticsO001O004ExecCalc();

							//タグコード作成
							calc.BackUpDivision();
							battleView.damageObjects.Clear();
							// Divisions are tried in the order 0, 3, 1, 4, 2, then 5 for any index
							// of 5 or more, alternating sides; the first division whose tactics
							// produce tags ends the loop.
							for (int c = 0; c < calc.battleDivision.Count; c++)
							{
								CDebug.Logx(CDEnum.BTL, "戦術判定ループ(ラウンド中)：" + c);
								int num;
								switch (c)
								{
									case 4:
										num = 2;
										break;
									case 3:
										num = 4;
										break;
									case 2:
										num = 1;
										break;
									case 1:
										num = 3;
										break;
									case 0:
										num = 0;
										break;
									default:
										num = 5;
										break;
								}
								// Tactics3 is tried only at the start of the initiative order
								// (currentInitiative 0), Tactics2 at any point; both need theWorld
								// off, an enabled division with enableTacticsSkill 0 and tactics
								// set.
								if (!calc.theWorld
									&& calc.currentInitiative == 0
									&& calc.battleDivision[num].ENABLE
									&& calc.battleDivision[num].work.enableTacticsSkill == 0
									&& !calc.battleDivision[num].tactics.IsNull())
								{
									tagCode = calc.SkillBattleTactics3(num);
									if (tagCode.Count > 0)
									{
										break;
									}
								}
								if (!calc.theWorld
									&& calc.battleDivision[num].ENABLE
									&& calc.battleDivision[num].work.enableTacticsSkill == 0
									&& !calc.battleDivision[num].tactics.IsNull())
								{
									tagCode = calc.SkillBattleTactics2(num);
									if (tagCode.Count > 0)
									{
										break;
									}
								}
							}
							// With no tactics tags, tactics effects are reset and the next unit
							// action is computed instead.
							if (tagCode.Count == 0)
							{
								exec.ResetTacticsEffects();
								tagCode = calc.SkillBattleUnit();
							}
							#endregion

							#region ラウンド戦闘移行判定処理
							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							if (tagCode.Count > 0)
							{
								procWaitSwitch = 2;
								roundBattling = true;
							}
							else
							{
								procWaitSwitch = 4;
								roundBattling = false;
							}
							// Reaching the end of the initiative list ends round combat even when
							// this step produced tags.
							if (calc.currentInitiative == calc.initiativeList.Count)
							{
								CDebug.Logx(CDEnum.BTL, "//ラウンド戦闘終了フラグ");
								roundBattling = false;
							}
							local_time = Time.realtimeSinceStartup;
							#endregion
							break;
						#region 継続前戦術
						case BattleProc.継続前戦術:
							loop_time = Time.realtimeSinceStartup;

							root.Add("継続前戦術");
							_views.isClickSkip = false;

							tacCount = 0;
							// Same division order as above; before each Tactics4 attempt every
							// division's damage records are reset.
							for (int c = 0; c < calc.battleDivision.Count; c++)
							{
								int num;
								switch (c)
								{
									case 4:
										num = 2;
										break;
									case 3:
										num = 4;
										break;
									case 2:
										num = 1;
										break;
									case 1:
										num = 3;
										break;
									case 0:
										num = 0;
										break;
									default:
										num = 5;
										break;
								}
								if (!calc.theWorld
									&& calc.battleDivision[num].ENABLE
									&& calc.battleDivision[num].work.enableTacticsSkill == 0
									&& !calc.battleDivision[num].tactics.IsNull())
								{
									for (int i = 0; i < calc.battleDivision.Count; i++)
									{
										calc.battleDivision[i].BattleDamagesInit();
									}
									tagCode = calc.SkillBattleTactics4(num);
									if (tagCode.Count > 0)
									{
										break;
									}
								}
								// tacticsLoop is set only when the last index passes with no tags,
								// which lets NextProc leave 継続前戦術 for 継続効果計算; otherwise it
								// repeats.
								if (tagCode.Count == 0 && c == (calc.battleDivision.Count - 1))
								{
									tacticsLoop = true;
								}
							}
							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							if (tagCode.Count > 0)
							{
								procWaitSwitch = 2;
								roundBattling = true;
							}
							else
							{
								procWaitSwitch = 4;
								roundBattling = false;
							}

							break;
						#endregion
						#region 継続前陣営戦術
						case BattleProc.継続前陣営戦術:
							loop_time = Time.realtimeSinceStartup;
							root.Add("継続前陣営戦術処理(追加分)");
							_views.isClickSkip = false;

							tacCount++;
							tagCode = calc.NextTagTactics(tacCount);

							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							if (tagCode.Count > 0)
							{
								procWaitSwitch = 2;
								roundBattling = true;
							}
							else
							{
								procWaitSwitch = 4;
								roundBattling = false;
							}
							break;
						#endregion

						#region 番号1110 継続計算
						//継続計算
						case BattleProc.継続効果計算:
							loop_time = Time.realtimeSinceStartup;
							root.Add("継続効果計算");

							calc.barrierAbsorption = DataSetDef.SetInitialize<int>(6, 0);
							// procPhaseLoopCount was reset in 戦闘前処理, so damage records are cleared
							// before the continuing effects.
							if (procPhaseLoopCount == 0)
							{
								for (int i = 0; i < calc.battleDivision.Count; i++)
								{
									calc.battleDivision[i].BattleDamagesInit();
								}
							}
							// While theWorld is on, continuing effects are not ignited.
							if (!calc.theWorld)
							{
								exec.ResetTacticsEffects();
								calc.EndSkillIgnition();
							}
							procWaitSwitch = 4;
							break;
						#endregion

						#region 番号1120 継続処理
						//継続処理
						case BattleProc.継続効果処理:
							loop_time = Time.realtimeSinceStartup;
							root.Add("継続効果処理");
							_views.isClickSkip = false;

							//タグコード作成：継続用演算
							if (gamedata.battleData.mode)
							{
								tagCode = exec.TagEndSkillIgnition();
							}

							procPhaseLoopCount++;
							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							if (tagCode.Count > 0)
							{
								procWaitSwitch = 2;
								roundBattling = true;
							}
							else
							{
								procWaitSwitch = 4;
								roundBattling = false;
							}
							break;
						#endregion

						#region 番号1130 ラウンド終了判定処理
						//[12] ラウンド終了判定
						case BattleProc.ラウンド終了判定:
							loop_time = Time.realtimeSinceStartup;
							root.Add("ラウンド終了判定");
							// theWorld and isEncount are reset at every round end.
							calc.theWorld = false;
							isEncount = false;

							CDebug.Logx(CDEnum.BTL, $"<color=red>ラウンド継続判定　roundCount:" + gamedata.battleCount);

							CoreSystem.SoundManager.SoundManager5.Instance.StopAtoms();

							// The battle ends when battleCount is 1 or one side is all dead;
							// otherwise the count goes down, so a count of 3 allows rounds at 3, 2
							// and 1.
							if (gamedata.battleCount == 1
								|| calc.CheckAllDeath())
							{
								CDebug.Logx(CDEnum.BTL, "戦闘終了");
								procNextRound = false;
								isBattling = false;
							}
							else
							{
								CDebug.Logx(CDEnum.BTL, "戦闘継続");
								gamedata.DecBattleCount();
								foreach (DivisionData div in calc.battleDivision)
								{
									if (div.ENABLE)
									{
										div.RoundEnd();
										//残留効果のリセット
										div.work.enableTacticsSkill = 0;
										div.work.InitG001005();
									}
								}
								calc.StatusDivisionAll();

								//ラウンド移行前：戦術構築
								calc.SetEnemyTactics();
								calc.InitTactics();

								//残留効果を次ラウンドへ移行させるため、事前に再生リストに加える
								tagCode.AddRange(exec.SetFieldTag(null));
								// Removes the 治 entry from each tactics effect panel before the
								// carried-over effects are encoded.
								for (int a = 0; a < calc.tacticsEffectPanel.Count; a++)
								{
									calc.tacticsEffectPanel[a].Remove("治");
								}
								tagCode.Add(exec.CreateTacticsEffectTag(calc.tacticsEffectPanel, false));

								//タグコード作成：盤面更新
								tagCode.AddRange(exec.TagMake(true));
								calc.SetTaegrtList();
								main.TargetFullSetter();
								battleView.ChangeWeather();

								//次移行フラグ
								tagCode.Add("nextRound");
								// The queued 'nextRound' tag and this flag make NextProc return to
								// コマンド入力.
								procNextRound = true;
							}
							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							procWaitSwitch = 2;
							// Unlocks so the round-end tag callback also unlocks input.
							calc.unLockFlag = true;
							break;
						#endregion

						#region 番号1140 報酬効果
						//[13] 報酬計算
						case BattleProc.報酬効果処理:
							loop_time = Time.realtimeSinceStartup;
							root.Add("報酬効果処理");
							CoreSystem.SoundManager.SoundManager5.Instance.StopAtoms();

							calc.RewardSkill();

							procWaitSwitch = 4;
							break;
						#endregion

						#region 番号1150 戦闘勝敗判定
						//[14] 勝敗判定
						case BattleProc.戦闘勝敗判定:
							loop_time = Time.realtimeSinceStartup;
							root.Add("戦闘勝敗判定処理");

							// Leftover tags are dropped; encounters add three closing tags before
							// the result view tag.
							tagCode.Clear();
							if (!gamedata.battleData.mode)
							{
								tagThrough = false;
								isEncount = false;
								tagCode.Add("LastStatusUpdata");
								tagCode.Add("explosion");
								tagCode.Add("standbyUpdata");
							}

							tagCode.Add("viewResult " + calc.CheckResult(command));
							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							procWaitSwitch = 2;
							break;
						#endregion

						#region 番号1160 会話
						//[15] 会話
						case BattleProc.戦闘後会話:
							loop_time = Time.realtimeSinceStartup;
							root.Add("戦闘後会話");

							if (procScript)
							{
								// Passes whether the result is -1 or -3, the values set elsewhere
								// in this file for a win skip and possibly by CheckResult.
								tagCode = exec.PostScriptEvent(
									calc.battleDivision[battleEventDivison].enemyDivision.script,
									gamedata.battleData.result == -1 || gamedata.battleData.result == -3);
								isBattling = true;
							}

							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							// The post-battle conversation is played only in main battles.
							if (tagCode.Count > 0 && gamedata.battleData.mode)
							{
								procWaitSwitch = 2;
							}
							else
							{
								procWaitSwitch = 4;
							}
							break;
						#endregion
						#region 番号1170 戦闘結果表示
						//[16] 戦闘結果表示
						case BattleProc.戦闘結果表示:
							loop_time = Time.realtimeSinceStartup;
							root.Add("戦闘結果表示");

							isBattling = false;

							ResultCode result = new ResultCode();
							tagCode = exec.CreateResultTag(ref result);
							var finalBattleJsonEncoded = exec.FinalBattleTag(result);
							// The encoded final battle data is added to gamedata.finalViewList for
							// later screens.
							gamedata.finalViewList.Add(finalBattleJsonEncoded);
							// Makes step 4 leave the loop once this phase's tags are done.
							loopEndFlg = true;
							CDebug.Logx(CDEnum.BTL, "タグコード：<color=#4169e1>"
								+ battleProc + "</color>-tagCode.Count=" + tagCode.Count);
							if (gamedata.battleData.mode)
							{
								procWaitSwitch = 2;
							}
							else
							{
								procWaitSwitch = 4;
							}
							break;
						#endregion
						#region 番号10000 エフェクトテスト
						case BattleProc.エフェクトテスト:
							CDebug.Logx(CDEnum.BTL, "エフェクトテスト用");
							_views.isClickSkip = false;

							isBattling = true;
							//タグ生成テスト用
							tagCode = TestRoundRoutine(0, effectTest.range, effectTest.protection, effectTest.display, effectTest.particleFiles, effectTest.soundFiles);
							procWaitSwitch = 2;
							break;
						#endregion
						#region 番号10100 テスト終了
						case BattleProc.テスト終了:
							CDebug.Logx(CDEnum.BTL, "エフェクトテスト終了");
							procWaitSwitch = 2;
							break;
						#endregion
						#region 番号10200 テスト入力
						case BattleProc.テスト入力:
							CDebug.Logx(CDEnum.BTL, "エフェクトテスト入力");
							isBattling = false;
							procWaitSwitch = 1;
							break;
						#endregion
						default:
							// Logs an undefined state; procWaitSwitch stays 0, so it is logged
							// again every frame.
							CDebug.SysError(battleProc + " => 戦闘行動状態(battleProc)が未定義の状態です。");
							break;
					}
				}
				#region procWaitSwitch == 1 プレイヤー操作待機
				else if (procWaitSwitch == 1)
				{
					// No command yet: yield and poll again next frame.
					if (ui.commandMode == BattleUiHandler.CommandMode.NULL)
					{
						yield return null;
						continue;
					}
					CDebug.Logx(CDEnum.BTL, "<color=" + debugColorsProc[procWaitSwitch]
						+ ">[procWaitSwitch:1]</color> "
						+ "<color=blue>処理移行コマンド入力：.commandMode="
						+ ui.commandMode + "</color>");
					switch (ui.commandMode)
					{
						case BattleUiHandler.CommandMode.勝利Skip:
							isInput = false;
							CDebug.Logx(CDEnum.BTL, "勝利スキップボタン：" + ui.commandMode);
							// The phase jump itself is made by WinSkip, directly or after a Yes in
							// the dialog.
							procWaitSwitch = 0;
							ui.commandMode = BattleUiHandler.CommandMode.NULL;
							command = DataSetDef.ENUM_RESULT.skip勝利;
							if (OptionSaveSet.Save.defaultOption.optionDialog)
							{

								DialogControl.QueueDialog("戦闘をスキップしますか？"
									, "戦闘は勝利となりますが、\n経験値や戦利品は入手できません。"
									, OnSkipCallback, DialogControl.Mode.YesNo);
							}
							else
							{
								StartCoroutine(WinSkip());
							}
							break;
						case BattleUiHandler.CommandMode.撤退:
							isInput = false;
							CDebug.Logx(CDEnum.BTL, "撤退ボタン:" + ui.commandMode);
							// The phase jump itself is made by Escape, directly or after a Yes in
							// the dialog.
							procWaitSwitch = 0;
							ui.commandMode = BattleUiHandler.CommandMode.NULL;
							command = DataSetDef.ENUM_RESULT.撤退;
							if (OptionSaveSet.Save.defaultOption.optionDialog)
							{

								DialogControl.QueueDialog("戦闘から撤退しますか？"
									, "この戦闘は敗北となり、\n経験値や戦利品は入手できません。"
									, OnEscapeCallback, DialogControl.Mode.YesNo);
							}
							else
							{
								StartCoroutine(Escape());
							}
							break;
						case BattleUiHandler.CommandMode.戦闘開始:
							CDebug.Logx(CDEnum.BTL, "戦闘開始ボタン:" + ui.commandMode);
							// Step 4 then calls NextProc, which moves コマンド入力 on to 戦闘前処理.
							procWaitSwitch = 4;
							ui.commandMode = BattleUiHandler.CommandMode.NULL;
							command = DataSetDef.ENUM_RESULT.戦闘中;
							CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/SE0850_systemse.06", 0f);
							break;
						default:
							//その他のコマンドは行わない
							calc.unLockFlag = true;
							ui.commandMode = BattleUiHandler.CommandMode.NULL;
							command = DataSetDef.ENUM_RESULT.戦闘中;
							procWaitSwitch = 0;
							break;
					}
				}
				#endregion
				#region procWaitSwitch == 2 タグコードを実行する
				//タグコードを実行する
				else if (procWaitSwitch == 2)
				{
					// Encounter battles do not play tags here; the encounter panel is updated and
					// the phase finishes at once.
					if (tagThrough)
					{
						//エンカウントしている時のみ
						CDebug.Logx(CDEnum.BTL, "<color=" + debugColorsProc[procWaitSwitch]
							+ ">[procWaitSwitch:2]</color> "
							+ "<color=#f0f8ff>エンカウント中につきタグ解析実行処理を行わない。</color>");
						encountpanel.EncountUpdata();
						procWaitSwitch = 4;
					}
					else
					{
						CDebug.Logx(CDEnum.BTL, "<color=" + debugColorsProc[procWaitSwitch]
							+ ">[procWaitSwitch:2]</color> "
							+ "<color=#b0c4de>タグ実行(タグ数："
							+ tagCode.Count + ")</color>");

						TagExec(tagCode);
						procWaitSwitch = 3;
					}
					// Clearing here lets appending phases start from an empty list.
					tagCode.Clear();

					// Calculation-to-play time is logged only while the route includes round
					// combat.
					if (root.Contains("ラウンド戦闘＆戦術"))
					{
						local_time = Time.realtimeSinceStartup - local_time;
						CDebug.Logx(CDEnum.BTL, "--[計算～実行間の処理時間[" + procWaitSwitch + "]："
							+ local_time.ToString("0.00000") + "] root=" + string.Join(
							"/", root.ToArray()));
					}
					local_time = Time.realtimeSinceStartup;
				}
				#endregion
				#region procWaitSwitch == 3 タグコード実行待機
				else if (procWaitSwitch == 3)
				{
					// Stays in step 3, checking once a frame, until a tag callback sets tagExec;
					// clearing it readies the next run.
					if (tagExec)
					{
						CDebug.Logx(CDEnum.BTL, "<color=" + debugColorsProc[procWaitSwitch]
							+ ">[procWaitSwitch:3]</color> "
							+ "<color=#87ceeb>タグ実行待機解除</color>");
						procWaitSwitch = 4;
						tagExec = false;
					}
				}
				#endregion
				#region procWaitSwitch == 4 次の進行を指定する
				else if (procWaitSwitch == 4)
				{
					local_time = Time.realtimeSinceStartup - local_time;
					CDebug.Logx(CDEnum.BTL, "--[実行～終了の処理時間[" + procWaitSwitch + "]："
						+ local_time.ToString("0.00000") + "] root=" + string.Join(
						"/", root.ToArray()));
					float tmp_time = Time.realtimeSinceStartup - loop_time;
					string log = "0/0";
					if (root.Contains("ラウンド戦闘＆戦術"))
					{
						log = calc.currentInitiative + "/" + calc.initiativeList.Count;
					}
					CDebug.Logx(CDEnum.BTL, "--[メインループ処理時間["
						+ log + "]<" + GC.CollectionCount(0) + ">：" +
						tmp_time.ToString("0.00000") + "] root=" + string.Join(
						"/", root.ToArray()));
					root.Clear();

					// The loop ends only here, after 戦闘結果表示, so the closing sequence waits for
					// that phase's tags to finish or be skipped.
					if (loopEndFlg)
					{
						break;
					}

					CDebug.Logx(CDEnum.BTL, "<color=" + debugColorsProc[procWaitSwitch]
						+ ">[procWaitSwitch:4]</color> "
						+ "<color=#e0ffff>処理進行:" + battleProc + "</color>");
					NextProc();
					procWaitSwitch = 0;
				}
				#endregion
				yield return null;
			}
			#endregion
			#region 戦闘終了処理
			//戦闘終了直前の挙動待ち
			CDebug.Logx(CDEnum.BTL, "戦闘結果表示終了待機");
			// Waits while the result screen is shown.
			yield return new WaitForSecondsSkipFunc(-1,
							() => result.IsShow);

			CDebug.Logx(CDEnum.BTL, "戦闘終了処理");

			//戦闘終了に伴いAssetBundleの保留情報廃棄
			CoreSystem.AssetLoad.AssetBundleUnMountContains("effectaudio");
			CoreSystem.AssetLoad.AssetBundleUnMountContains("voiceaudio");
			CoreSystem.AssetLoad.AssetBundleUnMountContains("musicaudio");
			CoreSystem.AssetLoad.AssetBundleUnMountContains("backimage");
			CoreSystem.AssetLoad.AssetBundleUnMountContains("particle");


			//ターン内経過戦闘数
			gamedata.IncCountBattle();
			CDebug.Logx(CDEnum.BTL, "ターン内戦闘回数加算：" + gamedata.countBattle);

			// Clears battle HP on every player battle division, then backs up each non-null unit
			// on both sides before calc's work data is cleared.
			for (int i = 0; i < this.calc.BTL_Player.Count; i++)
			{
				this.calc.BTL_Player[i].ClearBattleHPAll();
			}


			//loss防止バックアップ
			for (int i = 0; i < this.calc.BTL_Player.Count; i++)
			{
				foreach (var u in this.calc.BTL_Player[i].unit)
				{
					if (!u.IsNull())
					{
						u.BTL_M056LostTribeBackup();
					}
				}
			}
			for (int i = 0; i < this.calc.BTL_Enemy.Count; i++)
			{
				foreach (var u in this.calc.BTL_Enemy[i].unit)
				{
					if (!u.IsNull())
					{
						u.BTL_M056LostTribeBackup();
					}
				}
			}
			calc.ClearBTLWork();
			calc.BackUpDivLeaderPop();
			CDebug.Logx(CDEnum.BTL, "<color=red><b>---メインループ終了---</b></color>");

			//直アクセスでないならば
			if (selector)
			{
				CDebug.Logx(CDEnum.BTL, "＋＋＋バトルセレクターに戻る");
				SceneManager.LoadScene("BattleSelecter");
			}
			else
			{
				CDebug.Logx(CDEnum.BTL, "gamedata.battleSetting.result:" + gamedata.battleData.result);
				if (CoreSystem.RootManager.RootManager.isStart)
				{
					CDebug.Logx(CDEnum.BTL, "＋＋＋マップシーンに戻る");
					SceneManager.LoadScene("MapScene");
				}
				else
				{
					CDebug.Logx(CDEnum.BTL, "ーーー直起動による処理終了");
				}
			}
			#endregion
		}

		private void OnEscapeCallback(bool b)
		{
			if (b)
			{
				StartCoroutine(Escape());
			}
		}

		private IEnumerator Escape()
		{
			// Waits until isInput is false, then sets 報酬効果処理 with step 4; NextProc therefore moves
			// straight on to 戦闘勝敗判定, so RewardSkill is not run.
			yield return new WaitForSecondsSkipFunc(-1,
								() => !this.isInput);
			CDebug.Logx(CDEnum.BTL, "撤退<color=red>開始</color>");
			CDebug.Logx(CDEnum.BTL, "procWaitSwitch=" + procWaitSwitch);
			battleProc = BattleProc.報酬効果処理;
			procWaitSwitch = 4;

			escape = true;
			// A result of 3 makes 戦闘後会話 pass false to PostScriptEvent.
			gamedata.battleData.result = 3;
		}

		private void OnSkipCallback(bool b)
		{
			if (b)
			{
				StartCoroutine(WinSkip());
			}
		}

		private IEnumerator WinSkip()
		{
			// Same redirect as Escape: NextProc goes from 報酬効果処理 to 戦闘勝敗判定 without running
			// RewardSkill.
			yield return new WaitForSecondsSkipFunc(-1,
								() => !this.isInput);
			CDebug.Logx(CDEnum.BTL, "勝利スキップ<color=red>開始</color>");
			CDebug.Logx(CDEnum.BTL, "procWaitSwitch=" + procWaitSwitch);
			battleProc = BattleProc.報酬効果処理;
			procWaitSwitch = 4;

			winskip = true;
			// A result of -3 makes 戦闘後会話 pass true to PostScriptEvent.
			gamedata.battleData.result = -3;
		}

		private void NextProc()
		{
			float loop_time = Time.realtimeSinceStartup;
			CDebug.Logx(CDEnum.BTL, "現在の処理から次の処理へ移行する:" + roundBattling);
			CDebug.Logx(CDEnum.BTL,
				"<color=#ff6347>　　⇨ 今の処理：" + this.battleProc + "</color>");

			// After these four phases, a side that is all dead sends the battle straight to
			// 報酬効果処理.
			if ((this.battleProc == BattleProc.戦闘前処理
				|| this.battleProc == BattleProc.ラウンド戦闘
				|| this.battleProc == BattleProc.継続前戦術
				|| this.battleProc == BattleProc.ラウンド終了判定)
				&& calc.CheckAllDeath())
			{
				CDebug.Logx(CDEnum.BTL, "全滅による戦闘終了");
				this.battleProc = BattleProc.報酬効果処理;
			}
			else
			{
				//処理移行判定
				CDebug.Logx(CDEnum.BTL, "【" + this.battleProc
					+ "】処理移行判定(ラウンド戦闘中？:" + this.roundBattling
					+ ")(戦術陣営処理中？:" + this.calc.tacTarget + ")");

				if (this.battleProc == BattleProc.開幕効果処理
					|| this.battleProc == BattleProc.継続効果処理)
				{
					CDebug.Logx(CDEnum.BTL, "開幕継続ループカウント:" + procPhaseLoopCount +
						" 最小レギオン数:" + this.legionScope[0] +
						" 最大レギオン数:" + this.legionScope[1]);
				}

				switch (this.battleProc)
				{
					case BattleProc.テスト入力:
						battleProc = BattleProc.エフェクトテスト;
						break;
					case BattleProc.エフェクトテスト:
						battleProc = BattleProc.テスト終了;
						break;
					case BattleProc.テスト終了:
						battleProc = BattleProc.テスト入力;
						break;
					case BattleProc.初期設定:
						battleProc = BattleProc.アシスト;
						break;
					case BattleProc.アシスト:
						battleProc = BattleProc.開幕効果計算;
						break;
					case BattleProc.開幕効果計算:
						battleProc = BattleProc.開幕効果処理;
						break;
					case BattleProc.開幕効果処理:
						// Repeats while fewer passes than legions on the larger side have run.
						battleProc = this.procPhaseLoopCount < this.legionScope[1]
							? BattleProc.開幕効果処理
							: BattleProc.スタンバイ;
						break;
					case BattleProc.スタンバイ:
						battleProc = BattleProc.戦闘前会話;
						break;
					case BattleProc.戦闘前会話:
						battleProc = BattleProc.コマンド入力;
						break;
					case BattleProc.コマンド入力:
						battleProc = BattleProc.戦闘前処理;
						break;
					case BattleProc.戦闘前処理:
						battleProc = BattleProc.ラウンド戦闘;
						break;
					case BattleProc.ラウンド戦闘:
						// After round combat: faction tactics when the round produced tags,
						// calc.tacTarget is set and there is more than one legion; otherwise
						// repeat while tags keep coming, else 継続前戦術.
						battleProc = this.roundBattling && this.calc.tacTarget && this.legionScope[1] > 1
							? BattleProc.陣営戦術
							: this.roundBattling
								? BattleProc.ラウンド戦闘
								: BattleProc.継続前戦術;
						break;
					case BattleProc.陣営戦術:
						battleProc = tacCount < legionScope[1] - 1
							? BattleProc.陣営戦術
							: BattleProc.ラウンド戦闘;
						break;
					case BattleProc.継続前戦術:
						// Faction tactics first when tacTarget is set and there is more than one
						// legion; otherwise repeat until tacticsLoop marks an empty pass.
						battleProc = this.calc.tacTarget && this.legionScope[1] > 1
							? BattleProc.継続前陣営戦術
							: !this.tacticsLoop
								? BattleProc.継続前戦術
								: BattleProc.継続効果計算;
						break;
					case BattleProc.継続前陣営戦術:
						battleProc = tacCount < legionScope[1] - 1
							? BattleProc.継続前陣営戦術
							: BattleProc.継続効果計算;
						break;
					case BattleProc.継続効果計算:
						battleProc = BattleProc.継続効果処理;
						break;
					case BattleProc.継続効果処理:
						battleProc = this.procPhaseLoopCount < this.legionScope[1]
							? BattleProc.継続効果処理
							: BattleProc.ラウンド終了判定;
						break;
					case BattleProc.ラウンド終了判定:
						//次ラウンドか報酬計算処理へ
						battleProc = this.procNextRound
							? BattleProc.コマンド入力
							: BattleProc.報酬効果処理;
						break;
					case BattleProc.報酬効果処理:
						battleProc = BattleProc.戦闘勝敗判定;
						break;
					case BattleProc.戦闘勝敗判定:
						battleProc = BattleProc.戦闘後会話;
						break;
					case BattleProc.戦闘後会話:
						battleProc = BattleProc.戦闘結果表示;
						break;
					default:
						//戦闘終了
						battleProc = BattleProc.戦闘結果表示;
						break;
				}
			}

			//処理時間を取得する
			loop_time = Time.realtimeSinceStartup - loop_time;
			CDebug.Logx(CDEnum.BTL, "--[次処理移行-処理時間："
				+ loop_time.ToString("0.00000") + "] 次の処理=" + battleProc);

		}

		private void Update()
		{
			//自動戦闘シンボルの表示切替
			if (!autoImage)
			{
				// autoImage keeps the indicator from being switched on or off again every frame;
				// it changes only when isAuto changes.
				if (this._views.isAuto)
				{
					autoImage = true;
					auto.SetActive(true);
				}
			}
			else
			{
				if (!this._views.isAuto)
				{
					autoImage = false;
					auto.SetActive(false);
				}
			}
		}

		public override void OnKeyUpdate()
		{

		}

		public override void OnRightClick()
		{
		}

		public override void OnClick()
		{
			CDebug.Logx(CDEnum.BTL, "BattleControl.OnClick()");
			// A click while battle tags play cancels auto mode and hides the indicator at once.
			if (battleView.isAuto && isBattling)
			{
				autoImage = false;
				_views.isAuto = false;
				auto.SetActive(false);
				CDebug.Logx(CDEnum.BTL, "自動戦闘キャンセル");
			}
		}

		private List<string> BattleLogs()
		{
			List<string> logs = new List<string>();
			return logs;
		}

		private List<string> BattleTags()
		{
			List<string> tags = new List<string>();
			return tags;
		}

		public void OnNext()
		{
			// Forwards to battleView.WaitReleaser to end a wait held by the view.
			battleView.WaitReleaser();
		}

		private void ViewDivision()
		{
			//自軍
			foreach (var division in divisions.player)
			{
				// Logs only divisions with at least one unit, listing every slot and writing
				// 'none' for empty ones.
				if (division.CheckUnit() != 0)
				{
					CDebug.Logx(CDEnum.BTL, "自軍 リーダーチェック：" + division.CheckUnit(division.leader));
					CDebug.Logx(CDEnum.BTL, "自軍師団："
						+ division.unique
						+ " [Leader" + division.leader + ":"
						+ division.unit[division.leader].unique + "]");
					var unique = DataSetDef.SetInitialize<string>(6, "");
					for (int j = 0; j < division.unit.Count; j++)
					{
						if (division.CheckUnit(j))
						{
							unique[j] = division.unit[j].unique;
						}
						else
						{
							unique[j] = "none";
						}
					}
					CDebug.Logx(CDEnum.BTL, "　メンバー："
						+ string.Join("/", unique.ToArray()));
				}
			}

			//敵軍
			foreach (var division in divisions.enemy)
			{
				if (division.CheckUnit() != 0)
				{
					CDebug.Logx(CDEnum.BTL, "敵軍 リーダーチェック（" + division.leader + "）：" + division.CheckUnit(division.leader));
					CDebug.Logx(CDEnum.BTL, "敵軍師団："
						+ division.unique
						+ " [Leader" + division.leader + ":"
						+ division.unit[division.leader].unique + "]");
					var unique = DataSetDef.SetInitialize<string>(6, "");
					for (int j = 0; j < division.unit.Count; j++)
					{
						if (division.CheckUnit(j))
						{
							unique[j] = division.unit[j].unique;
						}
						else
						{
							unique[j] = "none";
						}
					}
					CDebug.Logx(CDEnum.BTL, "　メンバー："
						+ string.Join("/", unique.ToArray()));
				}
			}

		}
		/// <summary>
		/// 戦闘中師団のユニット情報ログ
		/// </summary>
		private void ViewDivisionUnit()
		{
			for (int j = 0; j < calc.battleDivision.Count; j++)
			{
				// Logs only battle divisions with a non-empty unique name, and in them only filled
				// slots.
				if (!StringExtensions.IsEmpty(calc.battleDivision[j].unique))
				{
					CDebug.Logx(CDEnum.BTL, "敵師団番号：" + calc.battleDivision[j].index + "：" + calc.battleDivision[j].unique);
					for (int k = 0; k < calc.battleDivision[j].unit.Count; k++)
					{
						if (calc.battleDivision[j].CheckUnit(k))
						{
							CDebug.Logx(CDEnum.BTL, "　[" + calc.battleDivision[j].index + "]" + calc.battleDivision[j].unit[k].unique + "の師団番号：" + calc.battleDivision[j].unit[k].division);
						}
					}
				}
			}
		}
		private void LogSkill()
		{
			CDebug.Logx(CDEnum.BTL, "愚者の嘘　デバッグログ");
			for (int i = 0; i < calc.battleDivision.Count; i++)
			{
				CDebug.Logx(CDEnum.BTL, i + "    " + calc.battleDivision[i].unique);
				for (int j = 0; j < calc.battleDivision[i].unit.Count; j++)
				{
					// Logs skills only for units that CheckAlive reports alive.
					if (calc.battleDivision[i].CheckAlive(j))
					{
						CDebug.Logx(CDEnum.BTL, j + "    " + calc.battleDivision[i].unit[j].unique);
						calc.battleDivision[i].unit[j].LogSkill();
					}
				}
			}
		}

		//試験運用用
		private void SetDummyData()
		{
		}

		#endregion
	}
}
