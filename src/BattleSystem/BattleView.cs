/*
 * Drives the battle screen from a stream of string-array cues: OnExecCue switches on the first
 * element, decodes the rest into a code object and hands a coroutine to
 * StartCoroutineSynchronized. The coroutines build the stage, units, status panels and plates,
 * then play actions, cutins and results. They coordinate through shared counters (isMake,
 * isAction, isSurprise), flags (isWarfare, startCutin, isStage, isStandbyMove, makeStart) and
 * IsCutin. Each WaitForSecondsSkipFunc predicate names the busy state (for example 0 < isMake
 * while units are still being built), so a coroutine holds until that state clears. The order
 * matters: "make" cues must arrive before "diviStatus", and "makeStart" before ViewInit can
 * continue. Timings are scaled by xWait, which comes from the battle options.
 */
using CoreSystem;
using CoreSystem.Cue;
using CoreSystem.SoundManager;
using DataSet;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘画面制御
    /// </summary>
    public class BattleView : ViewCueBase
    {
        #region [Inspector SerializeField]
        /// <summary>
        /// Exposed read-only as effTest and not otherwise used by this class.
        /// </summary>
        [SerializeField]
        private EffectTestController _ETC;
        /// <summary>
        /// Exposed as tagTest; Action appends a line for each running action to its builder and
        /// removes it when done, and ViewInit turns its effectTestButton off outside battle mode.
        /// </summary>
        [SerializeField]
        private TagTestController _TTC;
        [SerializeField]
        private GameObject VersusPanel;

        [SerializeField]
        private BattleUiHandler uiHandler;

        /// <summary>
        /// Owns the unit and division status panels that statusUnitPanels and statusDiviPanels
        /// expose; its CreateStatus flag is cleared by CreateDivisionStatus, and BattleInit holds
        /// on that flag before it opens the stance window.
        /// </summary>
        [SerializeField]
        private MainPanelControl ctrlMain;
        /// <summary>
        /// Initialised by ViewInit only when gamedata.battleData.mode is false, and refreshed by
        /// the "LastStatusUpdata" cue.
        /// </summary>
        [SerializeField]
        private EncountPanelControl ctrlEncount;
        [SerializeField]
        private FieldPanelControl ctrlField;
        [SerializeField]
        private TacticsEffectControl ctrlTactics;
        [SerializeField]
        //バーサスパネル制御
        private VersusPanelControl ctrlVersus;
        [SerializeField]
        //アシストカットイン制御
        private AssistCutinControl ctrlAssist;
        /// <summary>
        /// Indexed by AssistCutinCode.side, so the list needs an entry for every side value the
        /// "assist2" cue can carry.
        /// </summary>
        [SerializeField]
        //アシストカットイン2制御
        private List<AssistCutinControl2> ctrlAssist2;
        [SerializeField]
        //終の奇跡カットイン制御
        private LastPrayerCutinControl ctrlLastPrayer;
        [SerializeField]
        //カットイン制御
        private CutinControl ctrlCutin;
        [SerializeField]
        //攻防ウインドウ
        private StanceInterfaceControl ctrlStance;
        [SerializeField]
        //戦闘結果ウインドウ
        private ResultControl ctrlResult;
        /// <summary>
        /// Canvas made modal by OnActiveWaitModal and BattleScript, and released through
        /// CoreModalControl.RestorModal.
        /// </summary>
        [SerializeField]
        private GameObject waitCanvas;

        /// <summary>
        /// Only roundBattling is written here, cleared by RoundBattlingEnd after the last fight or
        /// attack cue.
        /// </summary>
        [SerializeField]
        private BattleControl ctrl;
        /// <summary>
        /// Supplies ConvertLocalLocation, which turns an absolute unit number into a division and a
        /// position, plus battleDivision and BTL_Player for unit lookups.
        /// </summary>
        [SerializeField]
        private BattleCalc battleCalc;
        [SerializeField]
        private BattleExec battleExec;

        /// <summary>
        /// Holds the standby and battles object lists, the legion position tables, layerOrder and
        /// the standby-area movement flag.
        /// </summary>
        [SerializeField]
        private UnitSpriteControl unitSprite;
        /// <summary>
        /// Start sets it to opaque white so nothing shows until BattleInit fades it out; BlackIn
        /// and BlackOut reuse it for later fades.
        /// </summary>
        [SerializeField]
        private GameObject fadePanel;

        [SerializeField]
        private UnitControl unitCtrl;
        /// <summary>
        /// Its PostEffectMonoTone is switched on by TheWorld and off again at the start of every
        /// UnitMove.
        /// </summary>
        [SerializeField]
        private GameObject mainCamera;
        /// <summary>
        /// Carries StageData, which builds the backdrop, plays stage music, moves stage units and
        /// owns the isMove flag behind isStage.
        /// </summary>
        [SerializeField]
        private GameObject Scenery;
        [SerializeField]
        //会話処理
        private GameObject battleScript;
        /// <summary>
        /// Instantiated for attack speech bubbles in Action and also passed to standby units for
        /// encounter scripts.
        /// </summary>
        [SerializeField]
        private GameObject attackerBoardPrefab;
        /// <summary>
        /// Used instead of attackerBoardPrefab when the action is a range counter on a division
        /// above 2.
        /// </summary>
        [SerializeField]
        private GameObject counterBoardPrefab;
        /// <summary>
        /// Holds only the most recent speech board; each new board replaces the reference without
        /// touching earlier ones.
        /// </summary>
        private GameObject attackerBoard;

        /// <summary>
        /// Parent handed to damage and recovery coroutines for their on-screen numbers.
        /// </summary>
        [SerializeField]
        private GameObject damageParent;
        /// <summary>
        /// Replaced with an empty list in Start, so anything assigned in the inspector is dropped.
        /// </summary>
        public List<GameObject> damageObjects;
        /// <summary>
        /// Parent for speech boards, plates and recovery effects; new speech boards are moved to
        /// its first child slot.
        /// </summary>
        [SerializeField]
        private GameObject variousParent;
        public List<GameObject> variousObjects;
        [SerializeField]
        private GameObject surpriseParent;
        [SerializeField]
        private List<GameObject> surprisePanlePrefab;
        [SerializeField]
        private GameObject tacticsEffectIconprefab;
        [SerializeField]
        private List<GameObject> tacticsEffectIconPanel;

        [SerializeField]
        private GameObject WarfarePanle;
        [SerializeField]
        private TextMeshProUGUI WarfarePanleText;
        /// <summary>
        /// Indexed by the time value in ShowWarfarePlate and by the remapped result in
        /// ShowResultPlate, so it needs entries up to index 5.
        /// </summary>
        [SerializeField]
        private List<Sprite> warfarePanleImages;

        /// <summary>
        /// Index 0 is used for actions of divisions below 3, index 1 for the others, both as a
        /// particle anchor and for self-explosion playback.
        /// </summary>
        [SerializeField]
        private List<GameObject> selfExplosion;
        /// <summary>
        /// Played by PlayEncountExplosion; ViewResult holds while it is still playing.
        /// </summary>
        [SerializeField]
        private GameObject encountExplosion;

        /// <summary>
        /// Only index 2 is used here, as the text panel for last-prayer healing in EntryUpdateUnit.
        /// </summary>
        [SerializeField]
        private List<GameObject> damageTextPanel;
        #endregion
        #region [Private Property]
        private int _target = 0;
        private List<Vector3> statusPosion;
        #endregion
        #region [Public Property]
        /// <summary>
        /// Separate from the serialized unitSprite field; Action takes the first entry of its
        /// shederMaterialList as the battle sprite material.
        /// </summary>
        public UnitSpriteControl unitSpriteCtrl;

        /// <summary>
        /// テストコントロール（WEBGL）
        /// </summary>
        public EffectTestController effTest { get { return _ETC; } }
        public TagTestController tagTest { get { return _TTC; } }
        /// <summary>
        /// 戦闘制御
        /// </summary>
        public BattleControl btlCtrl { get { return ctrl; } }
        /// <summary>
        /// 戦闘計算
        /// </summary>
        public BattleCalc calc { get { return battleCalc; } }
        /// <summary>
        /// 戦闘執行
        /// </summary>
        public BattleExec exec { get { return battleExec; } }
        public UnitControl UnitCtrl { get { return unitCtrl; } }
        /// <summary>
        /// カットイン中ならTrue
        /// </summary>
        public bool IsCutin { get { return ctrlCutin.isPlay; } }
        #endregion
        #region [Hide Property]
        /// <summary>
        /// ゲームオブジェクト生成件数
        /// </summary>
        public int _isMake = 0;
        /// <summary>
        /// 開戦フラグ
        /// </summary>
        [HideInInspector]
        public bool isWarfare = true;

        /// <summary>
        /// Guards OnActiveWaitModal so the wait canvas is made modal only once until Delete or
        /// OnPassiveWaitModal clears it.
        /// </summary>
        [HideInInspector]
        public bool isWaitModal;//戦闘中ウエイト指定
        [HideInInspector]
        public bool isBattleExec;//戦闘実行

        /// <summary>
        /// ユニットステータス欄
        /// </summary>
        public List<GameObject> statusUnitPanels { get { return ctrlMain.statusUnitPanels; } }
        /// <summary>
        /// 師団編成表示
        /// </summary>
        public List<GameObject> statusDiviPanels { get { return ctrlMain.statusDiviPanels; } }
        /// <summary>
        /// 待機オブジェクト
        /// </summary>
        public List<GameObject> standby { get { return unitSprite.standby; } }
        /// <summary>
        /// 戦闘実行オブジェクト
        /// </summary>
        public List<GameObject> battles { get { return unitSprite.battles; } }

        /// <summary>
        /// カメラ
        /// </summary>
        public Camera viewCamera { get { return mainCamera.GetComponent<Camera>(); } }

        /// <summary>
        /// ユーザー情報
        /// </summary>
        public DataSet.UserDataSet userdata { get { return DataSet.UserDataSet.Save; } }

        /// <summary>
        /// 描画数
        /// </summary>
        [HideInInspector]
        public int isMake
        {
            // The setter below only logs a negative value; it stores it anyway, so an unbalanced
            // decrement stays visible to every predicate testing 0 < isMake.
            get { return _isMake; }
            set
            {
                _isMake = value;
                if (_isMake < 0)
                { CDebug.SysError("_isMake がマイナスになってるよ！"); }
            }
        }

        /// <summary>
        /// カットイン実行
        /// </summary>
        [HideInInspector]
        public bool isTagExe;
        /// <summary>
        /// ステージ上オブジェクト移行
        /// </summary>
        [HideInInspector]
        public bool isStage
        {
            // Reads StageData through GetComponent on every access; UnitMove sets it true before
            // calling StageMove, and the waits testing isStage hold until it is false again.
            get { return Scenery.GetComponent<StageData>().isMove; }
            set { Scenery.GetComponent<StageData>().isMove = value; }
        }
        /// <summary>
        /// 待機領域オブジェクト移行
        /// </summary>
        [HideInInspector]
        public bool isStandbyMove
        {
            // Passes straight through to the sprite controller's standby-area movement flag, which
            // StandbyAreaMove drives.
            get { return unitSprite.isStandbyAreaMove; }
            set { unitSprite.isStandbyAreaMove = value; }
        }

        /// <summary>
        /// ユニットオブジェクト移動件数（これが０で無いと処理はしない)
        /// </summary>
        private int _isMove = 0;
        /// <summary>
        /// Same counter pattern as isMake; nothing in this class changes it.
        /// </summary>
        [HideInInspector]
        public int isMove
        {
            get { return _isMove; }
            set
            {
                _isMove = value;
                if (_isMove < 0)
                { CDebug.SysError("_isMove がマイナスになってるよ！"); }
            }
        }

        /// <summary>
        /// ユニットオブジェクト行動件数（これが０で無いと処理はしない)
        /// </summary>
        public int _isAction = 0;
        /// <summary>
        /// Action raises this for its whole run and lowers it before its final wait, so
        /// CreateField, ViewLastPrayers, BattleScript and Delete hold until no action is in
        /// progress.
        /// </summary>
        [HideInInspector]
        public int isAction
        {
            get { return _isAction; }
            set
            {
                _isAction = value;
                if (_isAction < 0)
                { CDebug.SysError("_isAction がマイナスになってるよ！(" + _isAction.ToString() + ")"); }
            }
        }

        /// <summary>
        /// オープニング展開中パネル数（これが０なら消え、全部消えたら_isMakeが利用可能になる)
        /// </summary>
        public int _isPanels = 0;
        /// <summary>
        /// Same logging-only negative check as the other counters; nothing in this class changes
        /// it.
        /// </summary>
        [HideInInspector]
        public int isPanel
        {
            get { return _isPanels; }
            set
            {
                _isPanels = value;
                if (_isPanels < 0)
                { CDebug.SysError("_isPanels がマイナスになってるよ！"); }
            }
        }


        /// <summary>
        ///　奇襲パネル件数
        /// </summary>
        [HideInInspector]
        public int isSurprise = 0;

        /// <summary>
        /// オプション設定
        /// </summary>
        [HideInInspector]
        public CoreSystem.OptionDataSet optionData;

        /// <summary>
        /// ユニット初期位置
        /// </summary>
        [HideInInspector]
        public List<Vector3> unitDefaultPositions;

        /// <summary>
        /// 各種演出クリック飛ばし
        /// </summary>
        [HideInInspector]
        public bool isClickSkip = false;

        #region [CueValue]
        /// <summary>
        /// クリック飛ばし
        /// </summary>
        [HideInInspector]
        public bool isClick {
            // These option properties write straight into the shared battle option object, so a
            // change here also changes the options elsewhere that read _optoinData.
            get { return _optoinData.battleOption.click; }
            set { _optoinData.battleOption.click = value; }
        }
        /// <summary>
        /// 待機
        /// </summary>
        [HideInInspector]
        public float zWait
        {
            // Used as the wait length in RoundBattlingEnd when click advance is off.
            get { return _optoinData.battleOption.clickWait; }
            set { _optoinData.battleOption.clickWait = value; }
        }
        /// <summary>
        /// セット終了で次の行動へ
        /// </summary>
        [HideInInspector]
        public bool isAuto
        {
            get { return _optoinData.battleOption.auto; }
            set { _optoinData.battleOption.auto = value; }
        }
        /// <summary>
        /// カウンター待機
        /// </summary>
        [HideInInspector]
        public float xWait
        {
            // miniWait is added so a zero wait time still gives non-zero tween durations: with
            // waitTime 0 the fade in BattleInit lasts 0.5 × 0.0001 s, and with waitTime 1 it lasts
            // 0.50005 s.
            get { return _optoinData.battleOption.waitTime + miniWait; }
            set { _optoinData.battleOption.waitTime = value; }
        }
        /// <summary>
        /// HPスクロール
        /// </summary>
        [HideInInspector]
        public bool hoarseness
        {
            get { return _optoinData.battleOption.hoarseness; }
        }
        /// <summary>
        /// パーティクル
        /// </summary>
        [HideInInspector]
        public bool particle
        {
            get { return _optoinData.battleOption.particle; }
        }
        /// <summary>
        /// カットイン
        /// </summary>
        [HideInInspector]
        public bool viewCutin
        {
            get { return _optoinData.battleOption.viewCutin; }
        }
        /// <summary>
        /// プレート
        /// </summary>
        [HideInInspector]
        public bool viewPlate
        {
            get { return _optoinData.battleOption.viewPlate; }
        }
        /// <summary>
        /// バーサスパネル
        /// </summary>
        [HideInInspector]
        public bool viewVersus
        {
            get { return _optoinData.battleOption.viewVersus; }
        }

        /// <summary>
        /// メッセージ登場
        /// </summary>
        [HideInInspector]
        public bool collective
        {
            get { return _optoinData.battleOption.collective; }
        }
        /// <summary>
        /// 行動セリフ
        /// </summary>
        [HideInInspector]
        public int scriptEvent
        {
            get { return _optoinData.battleOption.script; }
        }
        /// <summary>
        /// 表示内容：0=レギオン1=ユニット
        /// </summary>
        [HideInInspector]
        public int statusMode
        {
            // In the code, 0 hides the division panels in BattleInit and is the only mode that
            // shows last-prayer healing, and 1 links division panels in Action.
            get { return _optoinData.battleOption.statusMode; }
            set { _optoinData.battleOption.statusMode = value; }
        }
        /// <summary>
        /// ツールチップ
        /// </summary>
        [HideInInspector]
        public float tipWait
        {
            get { return _optoinData.battleOption.tooltip; }
            set { _optoinData.battleOption.tooltip = value; }
        }
        /// <summary>
        /// ミニ待機
        /// </summary>
        [HideInInspector]
        public float miniWait = 0.0001f;
        #endregion
        /// <summary>
        /// 初期化終了
        /// </summary>
        [HideInInspector]
        public bool InitializeEnd;

        /// <summary>
        /// 終了時選択可
        /// </summary>
        [HideInInspector]
        public List<Selectable> selPlayer = new List<Selectable>();
        [HideInInspector]
        public List<Selectable> selEnemy = new List<Selectable>();
        #endregion
        #region [Private Property]

        //タグ
        private RegistCode _registTag;
        //行動順
        private List<ActionCode> _actTag;
        //戦闘結果
        private ResultCode _resultTag;
        //地形設定
        private GeographicCode _geograpTag;
        //アシストカットインリスト
        private List<CutinCode> _assistCutinTag;
        //新式アシストカットインリスト
        private List<AssistCutinCode> _assistCutinTag2;
        //レギオンのユニット生成タグ
        private List<UnitSpriteCode> _unitLegionTags;
        //レギオンの師団プレート設定タグ
        private List<DiviPlateCode> _diviLegionTag;

        //読込済みパーティクル
        private List<string> particleCache = new List<string>();
        //読込済み効果音
        private List<string> soundCache = new List<string>();
        #endregion

        /// <summary>
        /// Reads the live save on every access, so battleData.mode and attacker reflect its current
        /// state.
        /// </summary>
        private GameData gamedata { get { return UserDataSet.Save.gameData; } }

        /// <summary>
        /// 表示開始フラグ
        /// </summary>
        private bool makeStart;
        /// <summary>
        /// カットイン表示開始フラグ
        /// </summary>
        private bool startCutin;

        /// <summary>
        /// 動画生成終了フラグ
        /// </summary>
        [HideInInspector]
        public bool makeEnd = false;

        /// <summary>
        /// 開始表示終了フラグ
        /// </summary>
        [HideInInspector]
        public bool openEnd;

        /// <summary>
        ///  モーダル制御
        /// </summary>
        [HideInInspector]
        public bool modalMode;


        #region [Load/寿命]

        // Update is called once per frame
        void Update()
        {
            // ダイアログフラグの更新
            isStandBy = !DialogControl.isDialog;
            // Runs after the dialog check so the base class sees isStandBy false whenever a dialog
            // is open.
            UpdateCall();
        }

        /// <summary>
        /// Resetボタン処理.
        /// </summary>
        public override void ResetControlComponents()
        {
            // Only delegates to SetControlComponents, which has no body here.
            SetControlComponents();
        }

        /// <summary>
        /// Resetボタン処理.
        /// </summary>
        public override void SetControlComponents()
        {
        }


        /// <summary>
        /// VIewの開始処理
        /// </summary>
        void Start()
        {
            // An opaque panel at startup hides the stage and the standby poses until BattleInit
            // fades it out.
            fadePanel.GetComponent<Image>().color = Color.white;
            _registTag = new RegistCode(); //戦闘処理登録タグ
            _resultTag = new ResultCode(); //戦闘結果タグ
            _geograpTag = new GeographicCode(); //地形情報タグ
            _unitLegionTags = new List<UnitSpriteCode>();
            _diviLegionTag = new List<DiviPlateCode>();
            _assistCutinTag = new List<CutinCode>();
            _assistCutinTag2 = new List<AssistCutinCode>();
            damageObjects = new List<GameObject>();
            // Tag holders must exist before the coroutine starts, because cues can arrive as soon
            // as OnExecCue is called.
            StartCoroutine(ViewInit());
        }


        /// <summary>
        /// 戦闘表示ルーチン
        /// </summary>
        /// <returns></returns>
        private IEnumerator ViewInit()
        {
            //パーティクル事前読込み
            yield return AssetLoad.AssetBundleMount("particle@KYME_healCircle");

            //ユーザーデータ取得待ち
            yield return new WaitForSecondsSkipFunc(-1f, () => _userData.IsNull());
            CDebug.Logx(CDEnum.BTL, "各種データ読込完了：" + _userData?.ToString());
            //オプション情報取得待ち
            yield return new WaitForSecondsSkipFunc(-1f, () => _optoinData.IsNull());
            CDebug.Logx(CDEnum.BTL, "バトルオプション設定完了：" + _optoinData.battleOption?.ToString());

            // The wait that follows holds while makeStart is false or any Units coroutine still
            // has isMake above zero; the "makeStart" cue is the only place that sets the flag.
            CDebug.Logx(CDEnum.BTL, "ユニット情報作成待ち：" + makeStart.ToString() + " / isMake=" + isMake.ToString());
            //Units終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => !makeStart || 0 < isMake);
            // Copied only after all three waits, so optionData is non-null only once the options
            // have loaded.
            optionData = _optoinData;
            CDebug.Logx(CDEnum.BTL, "ユニット情報作成待ち終了：" + makeStart.ToString() + " / isMake=" + isMake.ToString());
            CDebug.Logx(CDEnum.BTL, "バトルモード：" + gamedata.battleData.mode.ToString());
            // In battle mode the status view is set up directly; otherwise the code holds until
            // InitializeEnd is set elsewhere, then sets up the encounter panel.
            if (true == gamedata.battleData.mode)
            {
                //師団の状態表示させない
                ctrlMain.statusView();
            }
            else
            {
                //Init()終了待機
                yield return new WaitForSecondsSkipFunc(-1f, () => !InitializeEnd);
                CDebug.Logx(CDEnum.BTL, "初期設定完了：" + InitializeEnd.ToString());
                // Hides the effect test button before the encounter panel is initialised.
                tagTest.effectTestButton = false;
                ctrlEncount.Init();

            }

        }

        #endregion

        #region [動画制御]
        /// <summary>
        /// ユニット表示 待機オブジェクト生成＋画像設定
        /// </summary>
        private IEnumerator Units(UnitSpriteCode _m)
        {
            // Starts a timer only for the creation-time log at the end.
            var exec_time = Time.realtimeSinceStartup;
            // Paired with the decrement near the end; UnitMove and CreateDivisionStatus hold while
            // any unit is still being set up.
            isMake++;

            //ユニット情報取得
            DataSet.UnitData unitdata = (_m.dominion == 0) ? userdata.unitData.player[_m.index] : userdata.unitData.enemy[_m.index];
            // Dominion 0 reads from the player unit list and any other value from the enemy list,
            // both indexed by _m.index, while _m.num picks the standby object.
            CDebug.Logx(CDEnum.BTL, "Unit作成開始【" + unitdata.unique + "】: _m.num=" + _m.num.ToString() + " _m.dominion=" + _m.dominion.ToString() + " _m.index=" + _m.index.ToString());
            //ステータスパネル情報設定(数値・顔グラ)
            StartCoroutine(ctrlMain.CreateUnitStatus(_m, unitdata));

            //置き換え時前の動きを停止
            if (_m.remake)
            { standby[_m.num].GetComponent<UnitMotionControl>().Stop(); }

            //画像設定
            standby[_m.num].GetComponent<UnitMotionControl>().sprite.sprite = AssetLoad.Load<Sprite>(_m.image);
            //制御設定
            //座標から師団番号導出
            var numbers = calc.ConvertLocalLocation(_m.num);
            // Only the division number, numbers[0], from the converted location is passed to
            // CtrlInit, together with the sprite just assigned.
            standby[_m.num].GetComponent<UnitMotionControl>().CtrlInit(numbers[0], unitdata, standby[_m.num].GetComponent<UnitMotionControl>().sprite.sprite, unitSprite, this, calc);

            //標準位置設定(師団番号で配置決定)

            var temp = (_m.dominion == 0) ? _m.num : _m.num - 18;
            // Standby numbers from 18 upward are enemy slots, so temp rebases them to the same
            // 0-based index as the player side: num 20 with dominion 1 gives temp 2 and reads
            // legion table entry 2.
            CDebug.Logx(CDEnum.BTL, "【配置設定】　_m.legion=" + _m.legion.ToString() + " _m.num=" + _m.num.ToString() + " _m.dominion ( l )=" + temp.ToString());
            // The chosen position becomes both the current position and defaultStandbyPosition; a
            // legion value other than 1 to 3 leaves both unchanged.
            switch (_m.legion)
            {
                case 1: standby[_m.num].transform.position = standby[_m.num].GetComponent<UnitMotionControl>().defaultStandbyPosition = unitSprite.legion1[temp]; break;
                case 2: standby[_m.num].transform.position = standby[_m.num].GetComponent<UnitMotionControl>().defaultStandbyPosition = unitSprite.legion2[temp]; break;
                case 3: standby[_m.num].transform.position = standby[_m.num].GetComponent<UnitMotionControl>().defaultStandbyPosition = unitSprite.legion3[temp]; break;
            }

            //画像反転
            if (_m.dominion == 1)
            {
                // The flip comes after defaultStandbyPosition was stored, so the stored value
                // stays on the player-side coordinate; UnitMoveFirst negates its X for these
                // units.
                standby[_m.num].GetComponent<UnitMotionControl>().sprite.flipX = true;
                // Mirrors the transform position, placing the unit on the opposite side from the
                // unflipped table coordinate.
                standby[_m.num].transform.PositionFlip(true, false); //左右反転
            }
            //レイヤー順
            standby[_m.num].GetComponent<UnitMotionControl>().sprite.sortingOrder = unitSprite.layerOrder[temp];


            // The normal pose is set before the ailment icons, which are added only when particle
            // display is on.
            standby[_m.num].GetComponent<UnitMotionControl>().Normal();
            //アイコン設置
            if (particle)
            {
                standby[_m.num].GetComponent<UnitMotionControl>().SetAilment(_m.ailment, true);
            }
            //リセット→フェードイン移動
            var gapX = (_m.remake) ? 15 : 20;
            // Player units are pushed gapX to the right and others to the left, so the later move
            // to the default X reads as an entrance; a remake starts 15 units away instead of 20.
            if (0 == _m.dominion)
            {
                standby[_m.num].transform.position = new Vector3(standby[_m.num].transform.position.x + gapX, standby[_m.num].transform.position.y, standby[_m.num].transform.position.z);
            }
            else
            {
                standby[_m.num].transform.position = new Vector3(standby[_m.num].transform.position.x - gapX, standby[_m.num].transform.position.y, standby[_m.num].transform.position.z);
            }

            // The sprite is hidden when _m.enable is false, but the position and setup above still
            // apply, so a later action can show it in place.
            if (_m.enable)
            {
                standby[_m.num].GetComponent<UnitMotionControl>().sprite.enabled = true;
            }
            else
            {
                standby[_m.num].GetComponent<UnitMotionControl>().sprite.enabled = false;
            }
            // Balances the increment above; an exception before this line would leave isMake
            // raised and stall every wait on it.
            isMake--;
            exec_time = Time.realtimeSinceStartup - exec_time;
            CDebug.Logx(CDEnum.BTL, "--[" + _m.num.ToString("00") + " ユニットオブジェクト作成時間(総合)：" + exec_time.ToString("0.00000") + "] ");
            yield break;
        }

        /// <summary>
        /// Runs the first entrance of all standby units, after both the opening plate and every
        /// surprise plate are gone, playing one movement sound for each present legion leader.
        /// </summary>
        private IEnumerator UnitMoveFirst()
        {
            //開戦プレート演出終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => isWarfare);
            //奇襲プレート演出終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => 0 < isSurprise);


            // Logs how many standby objects the entrance will cover.
            CDebug.Logx(CDEnum.BTL, "初回ユニット移動：" + (standby.Count).ToString());
            // Each unit's tween starts here, but the leader sound yields below pause the loop, so
            // units after index 0, 6 and 12 start their tweens 0.1 s later each.
            for (int ss = 0; ss < standby.Count; ss++)
            {
                // D comes from the unit's motion control; units below 3 move to their stored
                // default X, the rest to its negation because their transforms were mirrored in
                // Units.
                if (standby[ss].GetComponent<UnitMotionControl>().D < 3)
                {
                    // A bounce tween of 0.5 s staggered by 0.02 s per index; the callbacks change
                    // _isAction directly, so the logging check in the isAction setter is skipped.
                    standby[ss].transform.DOMoveX(standby[ss].GetComponent<UnitMotionControl>().defaultStandbyPosition.x, 0.5f).SetDelay(ss * 0.02f).SetEase(Ease.OutBounce).OnStart(() =>
                        {
                            _isAction++;
                        }).OnComplete(() =>
                        {
                            _isAction--;
                        });
                }
                else
                {
                    // Delay is rebased from index 18 at 0.01 s per step, so index 20 waits 0.02 s.
                    standby[ss].transform.DOMoveX(-standby[ss].GetComponent<UnitMotionControl>().defaultStandbyPosition.x, 0.5f).SetDelay((ss - 18) * 0.01f).SetEase(Ease.OutBounce).OnStart(() =>
                    {
                        _isAction++;
                    }).OnComplete(() =>
                    {
                        _isAction--;
                    });
                }

                // Only indexes 0, 6 and 12 trigger a sound, one per player legion.
                if (ss == 0 || ss == 6 || ss == 12)//各レギオンの部隊長だけ
                {
                    // Maps the leader index to its BTL_Player entry: 0 to 0, 6 to 1, 12 to 2.
                    int t = ss == 0 ? 0 : ss == 6 ? 1 : 2;
                    // A legion whose CheckUnit returns UnitCode.Valid plays no sound and adds no
                    // delay.
                    if (calc.BTL_Player[t].CheckUnit() != UnitCode.Valid)
                    {
                        // The first movement entry id decides which sound from STR_BATTLE_SOUNDS
                        // plays: index 14 for the two listed ids, index 0 otherwise.
                        if (calc.BTL_Player[t].LEADER.unitDatas.movement[0].id == "T001" || calc.BTL_Player[t].LEADER.unitDatas.movement[0].id == "T002")
                        {
                            //移動効果音(馬)
                            SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[14]);
                        }
                        else
                        {
                            //移動効果音ユニット１
                            SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[0]);
                        }
                        // Realtime wait, so the gap between leader sounds ignores Time.timeScale.
                        yield return new WaitForSecondsRealtime(0.1f);
                    }
                }
            }
        }


        /// <summary>
        /// ユニット表示 配置移動（入れ替わり含む）
        /// </summary>
        private IEnumerator UnitMove(string mode)
        {
            // Set before StageMove so the waits on isStage in Action, CreateField and the unit
            // updates hold until the stage clears the flag.
            isStage = true;
            //Black解除
            mainCamera.GetComponent<PostEffectMonoTone>().enabled = false;
            //ユニット生成終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => 0 < isMake);
            //ステージのユニット入場
            Scenery.GetComponent<StageData>().StageMove(mode);
            // Only "in" hides the division cursors and waits for the stage entrance before the
            // standby area moves; "out" starts both movements back to back.
            if ("in" == mode)
            {
                //師団カーソル非表示
                foreach (var obj in ctrlMain.statusDiviPanels)
                {
                    // Division panel slots can be null, so each is checked before its cursor
                    // images are reached.
                    if (!obj.IsNull())
                    {
                        foreach (var img in obj.GetComponent<DivisionStatusController>().cursor)
                        {
                            img.enabled = false;
                        }
                    }
                }
                //ステージのユニット登場終了待機
                yield return new WaitForSecondsSkipFunc(-1f, () => isStage);

            }
            //待機エリアのユニット入場
            unitSprite.StandbyAreaMove(mode);
        }

        /// <summary>
        /// 師団プレート作成
        /// </summary>
        /// <returns></returns>
        private IEnumerator CreateDiviPlate(DiviPlateCode dpc)
        {
            //戦闘準備
            ctrlMain.CreateDivisionPanel(dpc);
            // Builds the panel synchronously; the yield only makes it fit the cue coroutine
            // interface.
            yield break;
        }

        /// <summary>
        /// 師団ステータス表示
        /// </summary>
        /// <param name="usc">ユニット画像初期化情報</param>
        /// <param name="dpc">師団プレートの現在情報</param>
        private IEnumerator CreateDivisionStatus(List<UnitSpriteCode> usc, List<DiviPlateCode> dpc)
        {
            // Six plate slots, one per legion index 0 to 5, so a legion without a diviPlate cue
            // keeps the default entry.
            var divi = DataSetDef.SetInitialize<DiviPlateCode>(6);
            //ユニット生成終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => 0 < isMake);
            //攻防レギオン判定
            var judge = new List<int>() { 0, 0 };
            for (int s = 0; s < dpc.Count; s++)
            {
                judge[dpc[s].dominion] = dpc[s].legion + 1;
            }
            var bchecker = new List<int>() { 5, 11, 17, 23, 29, 35 };
            var leg0 = new List<UnitSpriteCode>();
            var leg1 = new List<UnitSpriteCode>();
            var leg2 = new List<UnitSpriteCode>();
            var leg3 = new List<UnitSpriteCode>();
            var leg4 = new List<UnitSpriteCode>();
            var leg5 = new List<UnitSpriteCode>();
            // Units are bucketed by standby number in blocks of six: num 14 goes to leg2 and num
            // 31 to leg5.
            for (int s = 0; s < usc.Count; s++)
            {
                //レギオン分け
                if (usc[s].num < 6) { leg0.Add(usc[s]); }
                else if (usc[s].num < 12) { leg1.Add(usc[s]); }
                else if (usc[s].num < 18) { leg2.Add(usc[s]); }
                else if (usc[s].num < 24) { leg3.Add(usc[s]); }
                else if (usc[s].num < 30) { leg4.Add(usc[s]); }
                else { leg5.Add(usc[s]); }
            }
            // A later plate for the same legion overwrites an earlier one.
            for (int s = 0; s < dpc.Count; s++)
            {
                divi[dpc[s].legion] = dpc[s];
            }
            // These six logs list the standby numbers in each bucket, or N/A when a bucket is
            // empty.
            CDebug.Logx(CDEnum.BTL, "leg0(" + leg0.Count.ToString() + ")=" + (leg0.Count == 0 ? "N/A" : string.Join("/", leg0.ConvertAll<string>(a => a.num.ToString()).ToArray())));
            CDebug.Logx(CDEnum.BTL, "leg1(" + leg1.Count.ToString() + ")=" + (leg1.Count == 0 ? "N/A" : string.Join("/", leg1.ConvertAll<string>(a => a.num.ToString()).ToArray())));
            CDebug.Logx(CDEnum.BTL, "leg2(" + leg2.Count.ToString() + ")=" + (leg2.Count == 0 ? "N/A" : string.Join("/", leg2.ConvertAll<string>(a => a.num.ToString()).ToArray())));
            CDebug.Logx(CDEnum.BTL, "leg3(" + leg3.Count.ToString() + ")=" + (leg3.Count == 0 ? "N/A" : string.Join("/", leg3.ConvertAll<string>(a => a.num.ToString()).ToArray())));
            CDebug.Logx(CDEnum.BTL, "leg4(" + leg4.Count.ToString() + ")=" + (leg4.Count == 0 ? "N/A" : string.Join("/", leg4.ConvertAll<string>(a => a.num.ToString()).ToArray())));
            CDebug.Logx(CDEnum.BTL, "leg5(" + leg5.Count.ToString() + ")=" + (leg5.Count == 0 ? "N/A" : string.Join("/", leg5.ConvertAll<string>(a => a.num.ToString()).ToArray())));

            //戦闘準備
            yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg0, divi[0], calc.battleDivision[0]));
            // Legions 0 and 3 are always built; legions 1, 4, 2 and 5 are built from units only
            // when their bucket has members and otherwise get the empty overload, with side 0 for
            // 1 and 2 and side 1 for 4 and 5.
            yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg3, divi[3], calc.battleDivision[3]));
            // Each populated legion is awaited in turn, so panels appear in the order 0, 3, 1, 4,
            // 2, 5.
            if (leg1.Count > 0) { yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg1, divi[1], calc.battleDivision[1])); } else { ctrlMain.CreateDiviStatus(0, 1); }
            if (leg4.Count > 0) { yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg4, divi[4], calc.battleDivision[4])); } else { ctrlMain.CreateDiviStatus(1, 4); }
            if (leg2.Count > 0) { yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg2, divi[2], calc.battleDivision[2])); } else { ctrlMain.CreateDiviStatus(0, 2); }
            if (leg5.Count > 0) { yield return StartCoroutine(ctrlMain.CreateDiviStatus(leg5, divi[5], calc.battleDivision[5])); } else { ctrlMain.CreateDiviStatus(1, 5); }

            //ターゲットカーソル（指定,対象）
            ctrlMain.CreateTargetCursor();

            //画面表示終了
            ctrlMain.CreateStatus = false;
        }
        #endregion

        #region [背景・BGM]
        /// <summary>
        /// 背景・BGM等
        /// </summary>
        /// <returns></returns>
        private IEnumerator CreateField(FieldDatacode _f)
        {
            //ステージ移動終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => startCutin && isStage);
            // The field waits first for the stage while a cutin has started, then for the cutin
            // itself if the tag asked for it and cutins are enabled, and finally for any running
            // action.
            if (_f.cutin && viewCutin)
            {
                //カットイン終了待機
                yield return new WaitForSecondsSkipFunc(-1f, () => IsCutin);
            }
            //アクション終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => 0 < isAction);
            // The field controller's own coroutine is awaited, so the synchronised cue runner sees
            // this one finish only after the field is built.
            yield return StartCoroutine(ctrlField.CreateField(_f));

        }
        #endregion

        #region [戦場効果アイコン表示]
        /// <summary>
        /// Replaces all tactics effect icons with those in the tag, once any cutin linked to the
        /// tag has ended.
        /// </summary>
        private IEnumerator CreateTacticsEffectIcon(TacticsEffectIconCode _t)
        {
            // Waits for the cutin only when both the tag and the viewCutin option ask for it.
            if (_t.cutin && viewCutin)
            {
                //カットイン終了待機
                yield return new WaitForSecondsSkipFunc(-1f, () => IsCutin);
            }
            // Icons are cleared even when the new list is empty, so an empty tag removes every
            // icon.
            ctrlTactics.DeleteAll();
            if (0 < _t.eff.Count)
            {
                foreach (TacticsEffectIconCode.TacticsEffetInstance eff in _t.eff)
                {
                    // Entries with an empty icon name are skipped; the others are created on their
                    // side with their text.
                    if (!eff.icon.IsEmpty())
                    {
                        CDebug.Logx(CDEnum.BTL, "アイコン：" + eff.icon);
                        ctrlTactics.CreateTacticsEffectIcon(eff.side, ctrlTactics.GetIcons(eff.icon),eff.text);
                    }
                }

            }
              
        }
        #endregion

        #region [戦闘準備]
        /// <summary>
        /// 戦闘準備
        /// </summary>
        /// <param name="_reg">各種初期化データ</param>
        private IEnumerator BattleInit(RegistCode _reg)
        {
            // Marks the view shown before any loading so the base class treats it as visible
            // during setup.
            IsShow = true;
            //背景画像設置
            yield return AssetLoad.AssetBundleMount("backimage/" + _reg.scenery);
            // The backdrop texture becomes a sprite with a centred pivot and 1 pixel per unit,
            // then the bundle is unmounted once the stage holds the sprite.
            var image = AssetLoad.Load<Texture2D>("backimage/" + _reg.scenery);
            Scenery.GetComponent<StageData>().CreateStage(Sprite.Create(image, new Rect(0.0f, 0.0f, image.width, image.height), new Vector2(0.5f, 0.5f), 1.0f), _reg.scenery);
            AssetLoad.AssetBundleUnMount("backimage/" + _reg.scenery);

            //背景音楽流し
            CDebug.Logx(CDEnum.BTL, "音楽ファイル：" + _reg.music + " モード：" + gamedata.battleData.mode.ToString());
            // Music plays only in battle mode and only when the tag names a track.
            if (false == _reg.music.IsEmpty() && gamedata.battleData.mode)
            {
                yield return AssetLoad.AssetBundleMount("musicaudio/" + _reg.music);
                var clip = AssetLoad.Load<AudioClip>("musicaudio/" + _reg.music);
                Scenery.GetComponent<StageData>().MusicPlay(clip);
            }

            //師団編成表示に切替
            if (statusMode == 0)//ユニット表示
            { ctrlMain.SetActiveDivisonParent(false); }
            else//師団編成表示
            { ctrlMain.SetActiveDivisonParent(true); }

            //フェードイン(fadeで他の処理の遅延をキャッチしようと思ったけど、数秒後にフリーズすることがあるので放置)
            yield return fadePanel.GetComponent<Image>().DOFade(0f, 0.5f * xWait).WaitForCompletion(); //Initの最初に処理しないと一瞬戦闘待機モーションが表示される。

            //パーティクル・効果音を事前読み込みする
            for (int d = 0; d < calc.battleDivision.Count; d++)
            {
                // Divisions whose CheckUnit returns UnitCode.Valid are skipped entirely, and
                // inside a division only positions whose CheckUnit(u) is true are preloaded.
                if (calc.battleDivision[d].CheckUnit() == UnitCode.Valid) { continue; }
                for (int u = 0; u < calc.battleDivision[d].unit.Count; u++)
                {
                    DataSet.UnitData ud;
                    // The two caches keep each particle and sound bundle to one mount per battle;
                    // a name already in the list is skipped.
                    if (calc.battleDivision[d].CheckUnit(u))
                    {
                        ud = calc.battleDivision[d].unit[u];
                        //①パーティクル個性効果音
                        if (!ud.unitDatas.effects[0].IsEmpty() && particleCache.FindIndex(a => a == ud.unitDatas.effects[0]) == -1)
                        {
                            particleCache.Add(ud.unitDatas.effects[0]);
                            yield return AssetLoad.AssetBundleMount("Particle@" + ud.unitDatas.effects[0]);
                            CDebug.Logx(CDEnum.BTL, "パーティクル読み込み[個人]：" + ud.unitDatas.effects[0]);
                        }
                        // The unit's second effect entry is treated as a sound and mounted under
                        // effectaudio.
                        if (!ud.unitDatas.effects[1].IsEmpty() && soundCache.FindIndex(a => a == ud.unitDatas.effects[1]) == -1)
                        {
                            soundCache.Add(ud.unitDatas.effects[1]);
                            yield return AssetLoad.AssetBundleMount("effectaudio/" + ud.unitDatas.effects[1]);
                            CDebug.Logx(CDEnum.BTL, "効果音読み込み[個人]：" + ud.unitDatas.effects[1]);
                        }

                        //②戦術効果
                        foreach (DataSet.TacticsData tac in ud.unitDatas.tactics)
                        {
                            if (!tac.id.IsEmpty())
                            {
                                // Tactics are looked up by id in the shared tactics data set; an
                                // id with no match is skipped.
                                var tc = UserDataSet.tacticsDataSet.Find(a => a.id == tac.id);
                                if (tc.IsNull()) continue;
                                //パーティクル
                                for (int i = 0; i < tc.display.Count; i++)
                                {
                                    // Each non-empty display entry of a tactic is mounted as a
                                    // particle bundle, using the same cache as the unit particles.
                                    if (!tc.display[i].IsEmpty() && particleCache.FindIndex(a => a == tc.display[i]) == -1)
                                    {
                                        particleCache.Add(tc.display[i]);
                                        yield return AssetLoad.AssetBundleMount("Particle@" + tc.display[i]);
                                        CDebug.Logx(CDEnum.BTL, "パーティクル読み込み[戦術]：" + tc.display[i]);
                                    }
                                }
                                //効果音
                                for (int i = 0; i < tc.sound.Count; i++)
                                {
                                    if (!tc.sound[i].IsEmpty() && soundCache.FindIndex(a => a == tc.sound[i]) == -1)
                                    {
                                        soundCache.Add(tc.sound[i]);
                                        yield return AssetLoad.AssetBundleMount("effectaudio/" + tc.sound[i]);
                                        CDebug.Logx(CDEnum.BTL, "効果音読み込み[戦術]：" + tc.sound[i]);
                                    }
                                }
                                // Voice bundles are mounted without a cache check, so a voice
                                // shared by several tactics is mounted each time it is found.
                                if (!tc.voice.IsEmpty())
                                {
                                    //音声
                                    yield return AssetLoad.AssetBundleMount("voiceaudio/" + tc.voice);
                                    CDebug.Logx(CDEnum.BTL, "音声読み込み[戦術]：" + tc.voice);
                                }
                            }
                        }
                    }
                }
            }
            // All common battle sounds are mounted up front so later PlaySound calls by index have
            // their bundles ready.
            for (int i = 0; i < DataSetDef.STR_BATTLE_SOUNDS.Count; i++)
            {
                yield return AssetLoad.AssetBundleMount("effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[i]);
            }
            //③味方移動時効果音ユニット２・敵移動時効果音ユニット１・敵移動時効果音ユニット２
            yield return AssetLoad.AssetBundleMount("effectaudio/TMA1_click9in2");
            // Two more fixed effect sounds are mounted along with the one above, outside the
            // common sound list.
            yield return AssetLoad.AssetBundleMount("effectaudio/TN11");
            yield return AssetLoad.AssetBundleMount("effectaudio/TN08");

            //開戦演出を別処理で開始する
            StartCoroutine(ShowWarfarePlate(_reg.time));


            // The warfare plate coroutine was started without waiting; in battle mode the surprise
            // plates are awaited here, and ShowSurprisePlate itself holds until the warfare plate
            // is gone.
            if (gamedata.battleData.mode)
            {
                //遭遇戦演出
                yield return StartCoroutine(ShowSurprisePlate(_reg.surprise));
            }
            //演出終了待機（開戦＋奇襲パネル）
            yield return new WaitForSecondsSkipFunc(-1f, () => isWarfare && 0 < isSurprise);

            //BGMを流した後に音声再生するとBGMが止まるので、ここに移動した。演出終了待機後に音声を流せるので結果オーライ
            //開戦音声（声だけど「戦い」なので演出終了待機させてもいいかなと）
            if (!_reg.voice.IsEmpty())
            {
                yield return AssetLoad.AssetBundleMount("voiceaudio/" + _reg.voice);
                var clip = AssetLoad.Load<AudioClip>("voiceaudio/" + _reg.voice);
                AssetLoad.AssetBundleUnMount("voiceaudio/" + _reg.voice);
                SoundManager5.Instance.PlayVoice(clip, _reg.voice, true, 0);
            }

            // Marks that loading and the opening plates are done before waiting for the status
            // panels built by CreateDivisionStatus.
            makeEnd = true;
            //Root_BS表示終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => ctrlMain.CreateStatus);
            //攻防レギオン番号・作戦空域地形効果表示
            ctrlStance.CreateWindow();
            //フェードパネル消す
            fadePanel.SetActive(false);
            // Logged only after the stance window is created and the fade panel is deactivated.
            CDebug.Logx(CDEnum.BTL, "＋＋戦闘表示準備完了＋＋");
        }
        #endregion

        #region [開戦演出]

        /// <summary>
        /// 開戦プレート解除処理
        /// </summary>
        public void HideWarfarePlate()
        {
            // Clearing isWarfare releases ShowWarfarePlate, ShowResultPlate, UnitMoveFirst,
            // ShowSurprisePlate and the BattleInit wait.
            CDebug.Logx(CDEnum.BTL, "開戦プレート消去");
            isWarfare = false;
        }

        /// <summary>
        /// 開戦プレート表示
        /// </summary>
        private IEnumerator ShowWarfarePlate(int time)
        {
            CDebug.Logx(CDEnum.BTL, "開戦プレート表示");
            // time indexes the image list directly; 0 shows the first label text and any other
            // value shows the second.
            WarfarePanle.GetComponent<Image>().sprite = warfarePanleImages[time];
            if (time == 0) { WarfarePanleText.text = "開戦"; } else { WarfarePanleText.text = "夜戦"; }
            WarfarePanle.SetActive(true);
            // The tween sequence ends by calling HideWarfarePlate, so the wait that follows holds
            // for the whole slide in, pause and slide out.
            MoveWarfarePanle();
            //演出終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => isWarfare);
        }
        /// <summary>
        /// 戦闘結果プレート表示
        /// </summary>
        private IEnumerator ShowResultPlate(int result)
        {
            // Reuses the warfare panel: it is moved back to its start point and isWarfare is set
            // again so the final wait holds until the slide finishes.
            CDebug.Logx(CDEnum.BTL, "戦闘結果プレート表示");
            //プレートの位置修正
            WarfarePanle.GetComponent<RectTransform>().localPosition = new Vector3(800f, 80f);
            isWarfare = true;

            //あんまり長い曲が終末に来ると画面がうるさすぎるので短めを使用
            if (gamedata.battleData.mode)//実戦以外はBGMを再生しない
            {
                // A negative result picks the first ending track and anything else the second, and
                // only in battle mode.
                if (result < 0)//勝利
                {
                    yield return AssetLoad.AssetBundleMount("musicaudio/td17_bgm43");
                    var clip = AssetLoad.Load<AudioClip>("musicaudio/td17_bgm43");
                    SoundManager5.Instance.PlayBgm(clip, false);
                }
                else//敗北
                {
                    yield return AssetLoad.AssetBundleMount("musicaudio/td17_bgm44");
                    var clip = AssetLoad.Load<AudioClip>("musicaudio/td17_bgm44");
                    SoundManager5.Instance.PlayBgm(clip, false);
                }
            }

            // The incoming result is remapped to an image index: with the player attacking, −2
            // shows the third label and image 3, 1 gives image 5, 2 or 3 give 4, −1 or −3 give 2,
            // and anything else gives 0.
            if (gamedata.battleData.attacker == 0)//プレイヤーが攻撃側
            {
                switch (result)
                {
                    case -3: case -1: WarfarePanleText.text = "完勝"; result = 2; break;//完全勝利(１ユニットも喪失はいない)
                    case 1: WarfarePanleText.text = "全滅"; result = 5; break;
                    case 2: case 3: WarfarePanleText.text = "敗走"; result = 4; break;//１ユニットも撃墜しない
                    case -2: WarfarePanleText.text = "優勢"; result = 3; break;//お互いに被害がある
                    default: WarfarePanleText.text = "引分"; result = 0; break;
                }
            }
            else//侵略側側が攻撃側
            {
                // Same image indexes as the player-attacking branch, but 1, 2, 3 and −2 use the
                // defending labels, with −2 and 2 or 3 sharing one label on different images.
                switch (result)
                {
                    case -3: case -1: WarfarePanleText.text = "完勝"; result = 2; break;//完全勝利(１ユニットも喪失はいない)
                    case 1: WarfarePanleText.text = "陥落"; result = 5; break;//以後防衛側判定
                    case 2: case 3: WarfarePanleText.text = "防衛"; result = 4; break;//１ユニットも撃墜しない
                    case -2: WarfarePanleText.text = "防衛"; result = 3; break;//お互いに被害がある
                    default: WarfarePanleText.text = "引分"; result = 0; break;
                }
            }

            // Uses the remapped result, not the original one, as the image index.
            WarfarePanle.GetComponent<Image>().sprite = warfarePanleImages[result];
            WarfarePanle.SetActive(true);
            MoveWarfarePanle();
            //演出終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => isWarfare);
        }

        /// <summary>
        /// Slides the plate to the centre over 0.75 × xWait, holds 0.5 s unscaled, slides it out to
        /// −830 and then clears isWarfare through HideWarfarePlate.
        /// </summary>
        private void MoveWarfarePanle()
        {
            DOTween.Sequence()
                .Append(WarfarePanle.GetComponent<RectTransform>().DOAnchorPosX(0, 0.75f * xWait).SetEase(Ease.OutExpo))
                .AppendInterval(0.5f)
                .Append(WarfarePanle.GetComponent<RectTransform>().DOAnchorPosX(-830f, 0.75f * xWait).SetEase(Ease.InExpo))
                .AppendCallback(() => { HideWarfarePlate(); });
        }
        #endregion

        #region [奇襲演出]
        /// <summary>
        /// 奇襲プレート解除処理
        /// </summary>
        public void HideSurprisePlate(GameObject obj)
        {
            // Each call removes one plate from the count; ShowSurprisePlate and UnitMoveFirst hold
            // until it reaches zero.
            isSurprise--;
            Object.Destroy(obj);
        }


        /// <summary>
        /// Each entry is a slot 0..5. Slots 0-2 use prefab 1 on the left, and 3-5 use prefab 0 on
        /// the right. Each banner slides to ±stop_x, pauses, then slides back to ±750.
        /// </summary>
        private IEnumerator ShowSurprisePlate(List<int> divi)
        {
            //開戦プレート演出終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => isWarfare);

            //表示座標
            int pos_x = 750;
            //表示カウンター
            var stop_x = new List<int>() { 294, 392, 392, 294, 392, 392 };
            // Slot index order is middle, lower, upper for each side, matching the stop_x list:
            // slot 0 or 3 stops at 294, the others at 392.
            var pos = new List<Vector3>()//待機位置
            {
                //左３
                 new Vector3(-pos_x, 68f),
                 new Vector3(-pos_x, -128f),
                 new Vector3(-pos_x, 264f),
                 //右３
                 new Vector3(pos_x, 68f),
                 new Vector3(pos_x, -128f),
                 new Vector3(pos_x, 264f)
             };


            // With divi = [4] one plate is built from prefab 0 at (750, −128), slides to x 392,
            // pauses 0.25 × xWait and returns to 750, and its callback then lowers isSurprise.
            for (int i = 0; i < divi.Count; i++)
            {
                CDebug.Logx(CDEnum.BTL, "＋＋＋奇襲プレート作成＋＋＋");
                // Counted before the plate exists so waits on isSurprise cannot pass between
                // creation and the tween.
                isSurprise++;
                // obj is declared inside the loop body, so each sequence callback destroys its own
                // plate.
                var obj = Instantiate(surprisePanlePrefab[divi[i] < 3 ? 1 : 0], surpriseParent.transform);
                obj.GetComponent<RectTransform>().localPosition = pos[divi[i]];
                obj.name = "Surp:" + divi[i];
                //偏差的な間
                yield return new WaitForSecondsRealtime(0.1f * xWait);
                // The 0.1 × xWait realtime pause before each sequence staggers plate entries.
                DOTween.Sequence()
                    .Append(obj.GetComponent<RectTransform>().DOAnchorPosX(divi[i] < 3 ? -stop_x[divi[i]] : stop_x[divi[i]], 1f * xWait).SetEase(Ease.OutExpo))
                    .AppendInterval(0.25f * xWait)
                    .Append(obj.GetComponent<RectTransform>().DOAnchorPosX(divi[i] < 3 ? -pos_x : pos_x, 1f * xWait).SetEase(Ease.InExpo))
                    .AppendCallback(() =>
                    {
                        HideSurprisePlate(obj);
                    });
            }

            // The skip watcher starts only after every plate is created, so a key press during
            // creation is not seen.
            var col = StartCoroutine(ClickSkip());
            //演出終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => 0 < isSurprise);
            // Stops the watcher if it is still running once the plates are gone.
            if (col != null) StopCoroutine(col);
        }

        /// <summary>
        /// Polls once per frame while plates remain, and on any key press forces the count to zero
        /// and completes every tween.
        /// </summary>
        private IEnumerator ClickSkip()
        {
            while (0 < isSurprise)
            {
                if (Input.anyKeyDown)
                {
                    // Zeroing the count releases the waits on isSurprise at once, independent of
                    // the plate callbacks.
                    isSurprise = 0;
                    CDebug.Logx(CDEnum.BTL, "クリック スキップ");
                    // Completes every active DOTween tween, not only the surprise plates, so unit
                    // and warfare plate tweens also jump to their ends.
                    DOTween.CompleteAll();
                    break;
                }
                yield return null;
            }
        }
        #endregion

        #region [動画制御BOOL]
        //動画表示

        /// <summary>
        /// 戦闘表示開始
        /// </summary>
        private IEnumerator ShowMotion(RegistCode _reg)
        {
            CDebug.Logx(CDEnum.BTL, "戦闘表示開始");
            // Only sets IsShow; the RegistCode argument is not read.
            IsShow = true;
            yield break;
        }

        //動画削除
        /// <summary>
        /// 戦闘表示終了
        /// </summary>
        private IEnumerator CloseMotion()
        {
            CDebug.Logx(CDEnum.BTL, "戦闘表示終了");
            // Only clears IsShow for the base class.
            IsShow = false;
            yield break;
        }
        //動画キャンセル
        /// <summary>
        /// 強制完了
        /// </summary>
        private IEnumerator AllComplete()
        {
            CDebug.Logx(CDEnum.BTL, "全表示終了");
            DOTween.CompleteAll();
            yield break;
        }
        #endregion

        /// <summary>
        /// フェードイン
        /// </summary>
        public IEnumerator BlackIn()
        {
            CDebug.Logx(CDEnum.BTL, "フェードイン");
            // Fades in over a fixed 0.5 s, not scaled by xWait, then deactivates the panel and
            // adds another 0.5 s realtime pause.
            yield return fadePanel.GetComponent<Image>().DOFade(0f, 0.5f).OnComplete(() => { fadePanel.SetActive(false); }).WaitForCompletion();
            yield return new WaitForSecondsRealtime(0.5f);
        }

        /// <summary>
        /// フェードアウト
        /// </summary>
        public IEnumerator BlackOut()
        {
            CDebug.Logx(CDEnum.BTL, "フェードアウト");
            // The panel is activated first because BlackIn and BattleInit leave it inactive, and a
            // fade on an inactive object would not be seen.
            fadePanel.SetActive(true);
            yield return fadePanel.GetComponent<Image>().DOFade(1f, 0.5f).WaitForCompletion();

        }

        //ボタンナビゲーション設定
        public void SetNavigation()
        {
        }

        /// <summary>
        /// 戦闘終了処理
        /// </summary>
        /// <returns></returns>
        private IEnumerator Delete()
        {
            CDebug.Logx(CDEnum.BTL, "終了消去処理 Delete()");
            //移動終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => 0 < isAction);
            CDebug.Logx(CDEnum.BTL, "移動終了+++");
            // Resets isMode on the first eight standby objects only, after all running actions
            // have ended.
            for (int i = 0; i < 8; i++)
            { standby[i].GetComponent<UnitMotionControl>().isMode = 0; }
            // Releases the modal and clears isWaitModal so the next "modal" cue can activate the
            // wait canvas again.
            CoreModalControl.Instance.RestorModal();
            isWaitModal = false;

        }

        /// <summary>
        /// ウエイト処理起動
        /// </summary>
        private void OnActiveWaitModal()
        {
            CDebug.Logx(CDEnum.BTL, "<b>isWaitModal=</b>" + isWaitModal.ToString());
            // A second "modal" cue while already modal does nothing beyond the log.
            if (isWaitModal == false)
            {
                CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + waitCanvas.name + "]＋＋＋");
                CoreModalControl.Instance.ActiveModal(waitCanvas);
                // The modal is unlocked here and locked again in OnPassiveWaitModal before it is
                // restored.
                CoreModalControl.Instance.SetLock(false);
                isWaitModal = true;
                CDebug.Logx(CDEnum.BTL, "<color=#FF4444>" + "--ウエイトモーダル表示" + "(" + isWaitModal.ToString() + ")--" + "</color>");
            }

        }

        /// <summary>
        /// モーダル解除
        /// </summary>
        /// <returns></returns>
        private IEnumerator OnPassiveWaitModal()
        {
            // Holds on isClickSkip before releasing, then clears the wait, cutin-run and modal
            // flags together.
            yield return new WaitForSecondsSkipFunc(-1f, () => !isClickSkip);

            CoreModalControl.Instance.SetLock(true);
            CoreModalControl.Instance.RestorModal();
            isWaitModal = false;
            isTagExe = false;
            modalMode = false;
            CDebug.Logx(CDEnum.BTL, "<color=#FF4444>" + "--ウエイトモーダル解除-実行-" + "(" + isWaitModal.ToString() + ")--" + "</color>");
        }
        private IEnumerator RoundBattlingEnd()
        {
            // With click advance on, −1 is passed with the isClickSkip predicate; otherwise zWait
            // seconds is passed instead.
            yield return new WaitForSecondsSkipFunc(isClick ? -1 : zWait, () => !isClickSkip);
            // Clearing this tells the battle control that the round's fighting display is over.
            ctrl.roundBattling = false;
            CDebug.Logx(CDEnum.BTL, "<color=#FF4444>" + "--ラウンド戦闘終了処理-実行-" + "(" + ctrl.roundBattling.ToString() + ")--" + "</color>");
        }

        /// <summary>
        /// Plays every cutin gathered by "assist" cues in one pass, after the stage and standby
        /// movement have finished.
        /// </summary>
        private IEnumerator AssistCutin()
        {
            //カットインウエイト（移動終了後）
            yield return new WaitForSecondsSkipFunc(-1f, () => isStage && isStandbyMove);

            //アシスト特有
            ctrlAssist.SetPlay();
            CDebug.Logx(CDEnum.BTL, "<color=orange>" + "++アシストカットイン開始[" + _assistCutinTag.Count.ToString() + "]" + "(cutin:" + IsCutin.ToString() + ")++" + "</color>");
            // The whole gathered list goes to the controller at once.
            ctrlAssist.CutinUnit(_assistCutinTag);
            //終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => IsCutin);
            // Cleared after playback so the next "assist" cues start a new batch.
            _assistCutinTag.Clear();
        }
        /// <summary>
        /// Plays one assist cutin on the controller chosen by cc.side, with no wait for unit
        /// movement.
        /// </summary>
        private IEnumerator AssistCutin2(AssistCutinCode cc)
        {
            //アシスト特有
            ctrlAssist2[cc.side].SetPlay();
            CDebug.Logx(CDEnum.BTL, "<color=#8b4513>" + "++新式アシストカットイン開始[" + _assistCutinTag.Count.ToString() + "]" + "(cutin:" + IsCutin.ToString() + ")++" + "</color>");
            // The code object is passed whole; the controller reads what it needs from it.
            ctrlAssist2[cc.side].CutinUnit(cc);
            //終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => IsCutin);
            _assistCutinTag.Clear();
        }
        /// <summary>
        /// カットイン処理
        /// </summary>
        private IEnumerator Cutin(CutinCode cc)
        {
            // Set before the movement wait so CreateField and CreateVersusPanel, which hold while
            // startCutin and isStage are both true, do not start during the cutin's lead-in.
            startCutin = true;
            ctrlCutin.SetPlay();

            //カットインウエイト（移動終了後）
            yield return new WaitForSecondsSkipFunc(-1f, () => isStage && isStandbyMove);

            CDebug.Logx(CDEnum.BTL, "<color=#d2691e>" + "++戦術カットイン開始[" + cc.type.ToString() + "]" + "(cutin:" + IsCutin.ToString() + ")++" + "</color>");
            // Type 0 uses the unit's own cutin; any other type loads a full image from the
            // mainimage bundle named in the tag.
            if (cc.type == 0)//スタンダード
            {
                ctrlCutin.CutinUnit(cc);
            }
            else
            {
                yield return AssetLoad.AssetBundleMount("mainimage/" + cc.image);
                var image = AssetLoad.Load<Texture2D>("mainimage/" + cc.image);
                // The sprite is built with a centred pivot and 1 pixel per unit, and the bundle is
                // unmounted after the controller has it.
                ctrlCutin.CutinGrap(cc, Sprite.Create(image, new Rect(0.0f, 0.0f, image.width, image.height), new Vector2(0.5f, 0.5f), 1.0f));
                AssetLoad.AssetBundleUnMount("mainimage/" + cc.image);

            }
            //終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => IsCutin);
            // Cleared only after the cutin has ended, releasing the field and versus waits.
            startCutin = false;
        }

        /// <summary>
        /// Builds the versus panel after any started cutin's stage movement and, when the tag and
        /// options call for it, after the cutin itself.
        /// </summary>
        IEnumerator CreateVersusPanel(VersusPanelCode _v)
        {
            CDebug.Logx(CDEnum.BTL, "+++バーサスパネル+++");
            CDebug.Logx(CDEnum.BTL, "_v.cutin=" + _v.cutin.ToString() + " viewCutin=" + viewCutin.ToString() + " isCutin=" + IsCutin.ToString() + "/startCutin=" + startCutin.ToString());
            //カットインウエイト
            yield return new WaitForSecondsSkipFunc(-1f, () => startCutin && isStage);
            // Only the tag's own cutin flag together with the viewCutin option adds the wait for
            // IsCutin.
            if (_v.cutin && viewCutin) { yield return new WaitForSecondsSkipFunc(-1f, () => IsCutin); }
            ctrlVersus.CreatePanel(_v);
        }
        /// <summary>
        /// 攻撃・防御処理.
        /// </summary>
        private IEnumerator Action(ActionCode ac)
        {
            // Plays one attack or defence step: it prepares the battle object, waits for movement,
            // cutins and the unit's waiting flag, then runs the motion, plate, damage, particles
            // and life-state animation.
            var exec_time = Time.realtimeSinceStartup;
            // Held for the whole step and lowered before the final wait, so other coroutines
            // testing isAction hold until every running step finishes.
            isAction++;
            //自動戦闘ではこいつ無いと戊辰戦争7/6で文章が噛み合わない
            battles[ac.locate].GetComponent<UnitMotionControl>().waiting = true;

            //ユニット選択番号>絶対番号>師団,相対位置
            var numbers = calc.ConvertLocalLocation(ac.num);
            // numbers[0] is the division and numbers[1] the position within it, used to fetch the
            // unit data.
            CDebug.Logx(CDEnum.BTL, "総合番号：" + ac.num.ToString() + " => [師団：" + numbers[0] + " 位置：" + numbers[1] + "]");
            var unit = calc.battleDivision[numbers[0]].unit[numbers[1]];
            CDebug.Logx(CDEnum.BTL, "行動処理【" + unit.unique + "】　行動タイプ：" + (ac.type == 0 ? "攻撃" : "防御") + "　絶対番号：" + ac.num.ToString() + "　戦闘師団：" + ac.division.ToString() + "　相対位置：" + ac.locate.ToString());

            // The battle object is activated but its sprite is hidden, given the first shader
            // material and its ailment particles are switched off until the waits below are done.
            battles[ac.locate].SetActive(true);

            battles[ac.locate].GetComponent<UnitMotionControl>().sprite.enabled = false;
            battles[ac.locate].GetComponent<UnitMotionControl>().sprite.material = unitSpriteCtrl.shederMaterialList[0];
            battles[ac.locate].GetComponent<UnitMotionControl>().SwitchAilmentParticle(false);



            //各種情報設定
            battles[ac.locate].GetComponent<UnitMotionControl>().ActionInit(unit, ac, AssetLoad.Load<Sprite>(ac.image));
            // Links the unit status panel, and in status mode 1 the division panel, to this motion
            // control so they can follow the unit.
            statusUnitPanels[ac.num].GetComponent<UnitStatusControl>().SetMotionControl(battles[ac.locate].GetComponent<UnitMotionControl>());
            //師団編成表示
            if (statusMode == 1)
            {
                statusDiviPanels[ac.division].GetComponent<DivisionStatusController>().SetMotionControl(battles[ac.locate].GetComponent<UnitMotionControl>());
            }


            //演出ウエイト（開始前）
            var str = "";
            // Type 0 is an attack and anything else a defence, which changes only the builder line
            // and the log.
            if (ac.type == 0)//攻撃
            {
                str = "<color=#FF0000>ATT-No." + ac.num + "</color>\n";
                CDebug.Logx(CDEnum.BTL, "<color=red>" + "++攻撃側処理[" + ac.num.ToString() + "]" + "(cutin:" + IsCutin.ToString() + ")++" + "</color>");
            }
            else//防御
            {
                str = "<color=#00FF00>DEF-No." + ac.num + ":mode=" + ac.mode + " :value=" + ac.value + "</color>\n";
                CDebug.Logx(CDEnum.BTL, "<color=green>" + "--防御側処理[" + ac.num.ToString() + "]" + "(cutin:" + IsCutin.ToString() + ")--" + "</color>");
            }
            // The same string is removed at the end of the step with Replace, so the builder holds
            // only steps still running.
            tagTest.builder.Append(str);

            //移動終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => isStage);
            //移動終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => isStandbyMove);
            if (ac.cutin && viewCutin)
            {
                //カットイン終了待機
                yield return new WaitForSecondsSkipFunc(-1f, () => IsCutin);
            }
            //行動終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => battles[ac.locate].GetComponent<UnitMotionControl>().waiting);

            // Time spent waiting, logged before the visible part of the step starts.
            var resexec_time = Time.realtimeSinceStartup - exec_time;
            CDebug.Logx(CDEnum.BTL, "<color=#008844>" + "＋" + (ac.type == 0 ? "攻撃" : "防御") + "各種待機終了(" + ac.num.ToString() + ")" + "--[待機時間：" + resexec_time.ToString("0.00000") + "]" + "</color>");

            CDebug.Logx(CDEnum.BTL, "＋" + (ac.type == 0 ? "攻撃" : "防御") + "待機後の処理開始+[" + ac.num.ToString() + "]");
            //生死で表示状態明示（蘇生中は不可視）
            if (ac.life != "Resuscitation") { battles[ac.locate].GetComponent<UnitMotionControl>().sprite.enabled = true; }
            // Ailment particles return once the waits are over; the sprite above stays hidden for
            // a resuscitating unit.
            battles[ac.locate].GetComponent<UnitMotionControl>().SwitchAilmentParticle(true);//結果表示用ウインドウパーティクル表示
                                                                                             //メッセージ

            if (_optoinData.battleOption.speaker != 3 &&
                null != ac.script && 0 < ac.script.Count && !ac.script[1].IsEmpty())//攻撃側&&防御側
            {
                CDebug.Logx(CDEnum.BTL, "+攻撃セリフ表示+[" + ac.script[0] + "]=" + ac.script[1]);
                // Range counters on divisions above 2 get the counter board; every other case gets
                // the attacker board.
                if (ac.RangeCounter && ac.division > 2)
                {
                    attackerBoard = Instantiate(counterBoardPrefab, variousParent.transform);
                }
                else
                {
                    attackerBoard = Instantiate(attackerBoardPrefab, variousParent.transform);
                }
                attackerBoard.SetActive(false);
                // Offset of the board: range counters on divisions above 2 at position 4 shift −10
                // and at position 5 shift −25, and all others stay at 0.
                var temp = 0f;
                if (ac.RangeCounter && ac.division > 2)
                {
                    if (ac.locate == 4) { temp = -10; }
                    if (ac.locate == 5) { temp = -25; }
                }
                // The board follows guide beacon 4 of the acting unit, with the offset applied.
                attackerBoard.GetComponent<AttackScript>().Init(viewCamera, variousParent, battles[ac.locate].GetComponent<UnitMotionControl>().guideBeacons[4], new Vector2(temp, 0f), this);

                // Range counters get a 0.6 scale in both directions, with X negated for divisions
                // above 2 and positive for divisions below 3.
                if (ac.RangeCounter && ac.division > 2)
                {
                    //仮臨対応 レンジカウンタ発生時、左右逆反転と吹き出しの拡大を行う
                    attackerBoard.GetComponent<AttackScript>().Scaling(-0.6f, 0.6f);
                }
                if (ac.RangeCounter && ac.division < 3)
                {
                    attackerBoard.GetComponent<AttackScript>().Scaling(+0.6f, 0.6f);
                }

                attackerBoard.name = string.Format("AS :" + ac.script[0]);
                // Moved to the first child of variousParent, so it renders before later siblings.
                attackerBoard.transform.SetSiblingIndex(0);
                attackerBoard.gameObject.SetActive(true);
                // The board's View coroutine runs on its own and is not awaited.
                StartCoroutine(attackerBoard.GetComponent<AttackScript>().View(ac.script));
            }
            // Realtime delay of 0.075 s per delay unit: a delay of 4 waits 0.3 s before the
            // motion.
            yield return new WaitForSecondsRealtime(ac.delay * 0.075f);
            CDebug.Logx(CDEnum.BTL, "ユニットオブジェクト：" + battles[ac.locate].name + " activ? " + battles[ac.locate].activeSelf);
            CDebug.Logx(CDEnum.BTL, "ユニットモーション：" + ac.mode);
            // Any mode not listed, including "Zero", plays no motion here.
            switch (ac.mode)
            {
                case "Hit":
                    battles[ac.locate].GetComponent<UnitMotionControl>().Hit(0.25f * xWait);
                    break;
                case "Heal":
                    battles[ac.locate].GetComponent<UnitMotionControl>().Heal();
                    break;
                case "Parry":
                case "Block":
                    // The parry push is +0.5 for divisions below 3 and −0.5 for the others.
                    battles[ac.locate].GetComponent<UnitMotionControl>().Parrying(0.25f * xWait, (ac.division < 3 ? 0.5f : -0.5f));
                    break;
                case "Fear":
                    battles[ac.locate].GetComponent<UnitMotionControl>().Crisis(0.5f * xWait);
                    break;
                case "Evade":
                    battles[ac.locate].GetComponent<UnitMotionControl>().Evade(0.25f * xWait);
                    break;
            }
            // The plate coroutine runs in parallel and is not awaited.
            if (viewPlate)
            {
                StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().Panel(ac, viewCamera, variousParent));
            }
            // Damage numbers are awaited only for these modes; "Parry" and "Evade" skip them.
            if (ac.mode == "Hit" || ac.mode == "Heal" || ac.mode == "Block" || ac.mode == "Fear" || ac.mode == "Zero")
            {
                yield return StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().Damage(ac, viewCamera, damageParent));
            }
            GameObject par = null;
            // 0 for divisions below 3 and 1 for the others, used to pick the self-explosion
            // anchor.
            var n = ac.division < 3 ? 0 : 1;
            //エフェクト・効果音
            if (!ac.particle.IsEmpty() && particle)
            {
                CDebug.Logx(CDEnum.BTL, "効果パーティクル:" + ac.particle + " / 効果音:" + ac.sound + " / 爆発:" + ac.typeExplosion.ToString() + "");
                par = AssetLoad.Load<GameObject>("particle@" + ac.particle);

                // Forced explosions anchor the particle on the side's self-explosion transform;
                // otherwise "Hit" uses the hit beacon and every other mode the bottom beacon.
                if (ac.typeExplosion)//強制爆発
                {
                    StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().PlayParticle(par, ac.sound, Beacon.Hit, selfExplosion[n].transform));
                }
                else//通常
                {
                    if (ac.mode == "Hit")
                    { StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().PlayParticle(par, ac.sound, Beacon.Hit)); }
                    else
                    { StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().PlayParticle(par, ac.sound, Beacon.Bottom)); }
                }

            }
            CDebug.Logx(CDEnum.BTL, "[" + ac.division.ToString() + "," + ac.locate.ToString() + "]" + "<" + (ac.type == 0 ? "攻撃" : "防御") + ">エフェクト=" + (par.IsNull() ? "<Null>" : par.name));
            // Ailments are updated only when particle display is on.
            if (particle)
            {
                battles[ac.locate].GetComponent<UnitMotionControl>().SetAilment(ac.ailment);
            }
            // Self-explosion plays on the side chosen by division, again only with particles on.
            if (ac.selfExp && particle)
            {
                selfExplosion[((ac.division < 3) ? 0 : 1)].GetComponent<ParticleSystem>().Play();
                SoundManager5.Instance.PlaySound("", "effectaudio/");
            }
            // Death, resuscitation and recovery animations are awaited before the count drops;
            // recovery and resuscitation then return the unit to its normal pose.
            switch (ac.life)
            {
                case "Death":
                    CDebug.Logx(CDEnum.BTL, "死亡モーション");
                    yield return StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().Dead());
                    break;
                case "Resuscitation":
                    CDebug.Logx(CDEnum.BTL, "蘇生モーション");
                    yield return StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().Resuscitation());
                    battles[ac.locate].GetComponent<UnitMotionControl>().Normal();
                    break;
                case "Recovery":
                case "Revive":
                    CDebug.Logx(CDEnum.BTL, "再生モーション");
                    yield return StartCoroutine(battles[ac.locate].GetComponent<UnitMotionControl>().Recovery(ac.type, ac.hp[0], viewCamera, damageParent, variousParent, ac.life));
                    battles[ac.locate].GetComponent<UnitMotionControl>().Normal();
                    break;
                default:
                    CDebug.Logx(CDEnum.BTL, "通常待機モーション");
                    // Any other life value returns to the normal pose, with true passed only for
                    // "Fear".
                    battles[ac.locate].GetComponent<UnitMotionControl>().Normal(ac.mode == "Fear");
                    break;
            }

            // Lowered before the wait below, so each step waits for all other running steps, and
            // the last to finish releases them all.
            isAction--;
            exec_time = Time.realtimeSinceStartup - exec_time;
            CDebug.Logx(CDEnum.BTL, "<color=green>" + "＋" + (ac.type == 0 ? "攻撃" : "防御") + "側処理終了(" + ac.num.ToString() + ")" + "--[処理時間：" + exec_time.ToString("0.00000") + "]</color>");

            //ウエイト（次のオブジェクト移動終了待機）
            yield return new WaitForSecondsSkipFunc(-1f, () => isAction > 0);
            // Set only after every action has finished, along with removing this step's builder
            // line.
            battles[ac.locate].GetComponent<UnitMotionControl>().isClick = true;
            tagTest.builder.Replace(str, "");
            yield break;
        }

        /// <summary>
        /// ステータス表示更新(ユニット)
        /// </summary>
        private IEnumerator EntryUpdateUnit(UnitUpdateCode _c)
        {
            // Updates one unit status panel once the stage has moved and any linked cutin has
            // ended.
            CDebug.Logx(CDEnum.BTL, "<color=blue>" + "--ステータス更新(ユニット)[" + _c.num.ToString() + "]" + "--" + "</color>");
            yield return new WaitForSecondsSkipFunc(-1f, () => isStage);
            if (_c.cutin && viewCutin)
            {
                //ウエイト（カットイン終了待機）
                yield return new WaitForSecondsSkipFunc(-1f, () => IsCutin);
            }

            // Selects the unit's division on the main panel before its numbers change.
            ctrlMain.DivisionSelect(_c.division);

            //HPスライドで発動してもおかしくないのでスライドと切り離して待機
            statusUnitPanels[_c.num].GetComponent<UnitStatusControl>().StatusUpdata(_c);
            // Recovery values are applied only after the battle object at _c.locate raises
            // recoveryEvent.
            if (0 < _c.recovery.Count)
            {
                //パーティクル待機
                yield return new WaitForSecondsSkipFunc(-1f, () => !battles[_c.locate].GetComponent<UnitMotionControl>().recoveryEvent);
                statusUnitPanels[_c.num].GetComponent<UnitStatusControl>().RecoveryUpdata(_c);
            }
            // Last-prayer healing shows only in status mode 0.
            if (statusMode == 0 && _c.lastPrayer.Count > 0)
            {
                // Scaled-time wait, so unlike the realtime waits elsewhere it follows
                // Time.timeScale.
                yield return new WaitForSeconds(0.25f * xWait);
                // The log below reads lastPrayer as current HP, max HP and heal amount, in that
                // order.
                statusUnitPanels[_c.num].GetComponent<UnitStatusControl>().SetLastPlayerHealing(damageTextPanel[2], _c.lastPrayer);
                CDebug.Logx(CDEnum.BTL, $"終の奇跡：{_c.num}　　現HP：{_c.lastPrayer[0]}　最大HP：{_c.lastPrayer[1]}　回復量：{_c.lastPrayer[2]}");
            }
            CDebug.Logx(CDEnum.BTL, "<color=blue>" + "--ステータス(ユニット)更新終了[" + _c.num.ToString() + "]" + "--" + "</color>");
            yield break;

        }
        /// <summary>
        /// ステータス表示更新(師団)
        /// </summary>
        private IEnumerator EntryUpdateDivi(DiviUpdateCode _c)
        {
            // Updates one division panel once the stage has moved and any linked cutin has ended;
            // the cue handler has already hidden all cursors.
            CDebug.Logx(CDEnum.BTL, "<color=blue>" + "--ステータス更新(師団)[" + _c.division.ToString() + "](cutin:" + IsCutin.ToString() + ")--" + "</color>");
            //移動終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => isStage);
            if (_c.cutin && viewCutin)
            {
                //カットイン終了待機
                yield return new WaitForSecondsSkipFunc(-1f, () => IsCutin);
            }
            CDebug.Logx(CDEnum.BTL, "<color=#8888FF>" + "--ステータス(師団)更新実行[" + _c.division.ToString() + "組]" + "[" + _c.locate?.ToString() + "番]" + "[再生HP:" + string.Join("/", _c.recovery.ConvertAll<string>(a => a.ToString()).ToArray()) + "]" + "--" + "</color>");
            // Indexed by _c.division, so the panel list must hold an entry for every division
            // number sent.
            statusDiviPanels[_c.division].GetComponent<DivisionStatusController>().StatusUpdata(_c);
            CDebug.Logx(CDEnum.BTL, "<color=blue>" + "--ステータス(師団)更新終了[" + _c.division.ToString() + "]" + "--" + "</color>");
            yield break;

        }

        /// <summary>
        /// 終の奇跡 演出
        /// </summary>
        private IEnumerator ViewLastPrayers(LastPrayerCode _c)
        {
            // Runs the last-prayer cutin after stage movement, any cutin and all actions have
            // finished.
            CDebug.Logx(CDEnum.BTL, $"<color=blue>--[J041]終の奇跡 演出タグ [{_c.division}](cutin:{IsCutin})--</color>");

            //移動終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => isStage);
            // Waits for the current cutin whenever cutins are enabled, with no tag flag involved.
            if (viewCutin)
            { yield return new WaitForSecondsSkipFunc(-1f, () => IsCutin); }
            //アクション終了待機
            yield return new WaitForSecondsSkipFunc(-1f, () => 0 < isAction);

            CDebug.Logx(CDEnum.BTL, $"[J041]終の奇跡 演出実行[{_c.division}組]");

            // newHP sets the loop length, and members, maxHP, recHP and mode are read at the same
            // index.
            var now = _c.division;
            // Only members with a non-empty name are logged.
            for (int i = 0; i < _c.newHP.Count; i++)
            {
                if (!_c.members[i].IsEmpty()) { CDebug.Logx(CDEnum.BTL, $"　-> [{now}-{i}] 【{_c.members[i]}】 現在HP: {_c.newHP[i]} 最大HP: {_c.maxHP[i]} 回復量: {_c.recHP[i]} モード: {_c.mode[i]}"); }
            }
            //発動UIを表示
            ctrlLastPrayer.gameObject.SetActive(true);
            // The object is activated before CutinUnit, and the code then holds while the
            // controller's isMove count is above zero.
            ctrlLastPrayer.CutinUnit(_c);

            //UI演出の終了を待つ
            yield return new WaitForSecondsSkipFunc(-1f, () => ctrlLastPrayer.isMove > 0);

            yield break;
        }
        #region [手順管理]
        /// <summary>
        /// 戦闘結果表示
        /// </summary>
        private IEnumerator ViewResult()
        {
            //遅延対策
            yield return new WaitForSecondsSkip(1f * xWait);
            // After a 1 × xWait delay it holds while the encounter explosion is still playing, so
            // the result window does not cover it.
            yield return new WaitForSecondsSkip(-1f, () => encountExplosion.GetComponent<ParticleSystem>().isPlaying);
            CDebug.Logx(CDEnum.BTL, "戦闘結果表示");
            // _resultTag was decoded by the "result" cue just before this coroutine was queued.
            ctrlResult.View(_resultTag);



            yield break;
        }

        /// <summary>
        /// 戦闘中会話処理
        /// </summary>
        public IEnumerator BattleScript(ScriptCode _sc)
        {
            // Speech waits for every running action, then opens the script view as the modal
            // unless it is already showing.
            yield return new WaitForSecondsSkipFunc(-1f, () => 0 < isAction);
            CDebug.Logx(CDEnum.BTL, "戦闘会話(.IsShow:" + battleScript.GetComponent<ScriptControl>().IsShow.ToString() + "):" + _sc.lines);
            // A script that is already showing keeps its modal, so consecutive lines do not stack
            // modals.
            if (false == battleScript.GetComponent<ScriptControl>().IsShow)
            {
                CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + battleScript.name + "]＋＋＋");
                CoreModalControl.Instance.ActiveModal(battleScript);
            }
            yield return StartCoroutine(battleScript.GetComponent<ScriptControl>().ViewScript(_sc));
            CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + waitCanvas.name + "]＋＋＋");
            // After the script the wait canvas becomes the modal again; BattleScriptEnd restores
            // it.
            CoreModalControl.Instance.ActiveModal(waitCanvas);


        }
        /// <summary>
        /// 戦闘会話終了
        /// </summary>
        /// <returns></returns>
        public IEnumerator BattleScriptEnd()
        {
            // The modal is restored before the script is hidden.
            CoreModalControl.Instance.RestorModal();
            CDebug.Logx(CDEnum.BTL, "<b>IsShow=</b>" + battleScript.GetComponent<ScriptControl>().IsShow.ToString());
            // Hides the script view so the next "script" cue makes it modal again.
            battleScript.GetComponent<ScriptControl>().HideScript();
            CDebug.Logx(CDEnum.BTL, "戦闘会話終了");
            yield break;
        }

        /// <summary>
        /// Turns the monochrome camera effect on or off, waiting for the current cutin first when
        /// turning it on with cutins enabled.
        /// </summary>
        private IEnumerator TheWorld(bool b)
        {
            //効果時間終了待機
            if (b && viewCutin)
            {
                yield return new WaitForSecondsSkipFunc(-1f, () => IsCutin);
            }
            // Only the "theWorld" cue calls this, always with true; UnitMove turns the effect off.
            mainCamera.GetComponent<PostEffectMonoTone>().enabled = b;
            yield break;
        }


        /// <summary>
        /// With particles off, neither the explosion nor its sound plays, and ViewResult's wait on
        /// the particle passes straight away.
        /// </summary>
        private void PlayEncountExplosion()
        {
            if (particle)
            {
                encountExplosion.GetComponent<ParticleSystem>().Play();
                SoundManager5.Instance.PlaySound("", "effectaudio/" + DataSetDef.STR_BATTLE_SOUNDS[9]);
            }
        }
        /// <summary>
        /// 戦闘終了時のスタンバイのユニット消去
        /// </summary>
        private void StandByUpdata()
        {
            // Standby objects are laid out six per division, so division s position m is slot 6 ×
            // s + m: division 4 position 2 is slot 26.
            for (int s = 0; s < calc.battleDivision.Count; s++)
            {
                if (calc.battleDivision[s].CheckUnit() == UnitCode.Valid) { continue; }
                for (int m = 0; m < calc.battleDivision[s].unit.Count; m++)
                {
                    if (calc.battleDivision[s].CheckUnit(m))
                    {
                        if (calc.battleDivision[s].unit[m].DEATH)
                        {
                            // Dead units lose their standby sprite but stay in the list and in
                            // place.
                            standby[(6 * s + m)].GetComponent<UnitMotionControl>().sprite.enabled = false;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Shows the encounter speech on the standby unit numbered es.num, reusing the attack board
        /// prefab.
        /// </summary>
        private void EncountScript(EncountScript es)
        {
            standby[es.num].GetComponent<UnitMotionControl>().StandbyScriptView(attackerBoardPrefab, variousParent, viewCamera, es.script);
        }

        /// <summary>
        /// 天候変更
        /// </summary>
        public void ChangeWeather()
        {
            CDebug.Logx(CDEnum.BTL, "天候：変更＃＃＃");
            // Weather is changed on the stage as soon as this is called, not through a queued
            // coroutine.
            Scenery.GetComponent<StageData>().StageWeatherControl();
        }
        #endregion

        #region [データ管理]

        /// <summary>
        /// tag[0] names the cue and the whole array is passed to each Decode; an empty array throws
        /// at the log line, and an unknown name only logs.
        /// </summary>
        public override void OnExecCue(string[] tag)
        {
            //処理開始
            CDebug.Logx(CDEnum.BTL, tag[0] + ".タグ処理：tag[" + string.Join("/", tag) + "]");
            switch (tag[0])
            {
                #region [基本]
                // The register tag is decoded into the shared instance, so a later "open" cue sees
                // the same values.
                case "regist":
                    //戦闘初期化情報設定
                    _registTag.Decode(tag);
                    //画像登録
                    StartCoroutineSynchronized(BattleInit(_registTag));
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]戦場作成</b>");
                    break;
                case "open":
                    StartCoroutineSynchronized(ShowMotion(_registTag));
                    break;
                case "close":
                    StartCoroutineSynchronized(CloseMotion());
                    break;
                #endregion
                #region [ユニット&師団ステータス]
                // Each "make" cue adds its code to _unitLegionTags, and "diviStatus" later reads
                // the whole list, so unit cues must come first.
                case "make":
                    //各ユニット設定情報設定ユニット（ｘレギオンごと）
                    var m = new UnitSpriteCode();
                    m.Decode(tag);
                    //画像登録
                    StartCoroutineSynchronized(Units(m));
                    // Added after the coroutine is queued; the list gathers every unit for
                    // CreateDivisionStatus.
                    _unitLegionTags.Add(m);
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]ユニット作成</b>");
                    break;
                // Plates are also collected for CreateDivisionStatus, and a later plate for the
                // same legion overwrites an earlier one there.
                case "diviPlate":
                    //各ユニット設定情報設定師団
                    var d = new DiviPlateCode();
                    d.Decode(tag);
                    //画像登録
                    StartCoroutineSynchronized(CreateDiviPlate(d));
                    _diviLegionTag.Add(d);
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]師団プレート作成</b>");
                    break;
                case "field":
                    //背景BGM等
                    var f = new FieldDatacode();
                    f.Decode(tag);
                    //画像登録
                    StartCoroutineSynchronized(CreateField(f));
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]フィールド情報作成</b>");
                    break;
                // Passes the live lists, so units added after this cue can still show up if the
                // coroutine has not read them yet.
                case "diviStatus"://作成する師団グループタグ
                    //Units登録終了後に実施
                    StartCoroutineSynchronized(CreateDivisionStatus(_unitLegionTags, _diviLegionTag));
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]師団ステータス作成(レギオン表示)</b>");
                    break;
                #endregion

                // Only a flag is set here; ViewInit holds until it is set and no unit is still
                // being built.
                case "makeStart":
                    //UIサポート系処理が画像生成終了を待ってたら永遠に生成されない
                    makeStart = true;
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]ユニット情報作成終了[" + makeStart.ToString() + "]</b>");
                    break;
                case "tacticsIcons":
                    var ti = new TacticsEffectIconCode();
                    ti.Decode(tag);
                    StartCoroutineSynchronized(CreateTacticsEffectIcon(ti));
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]戦術効果アイコン</b>");
                    break;


                #region [動画監視制御]

                // Decoded and queued with no handling in the cue method itself.
                case "unitUpdate":
                    var uu = new UnitUpdateCode();
                    uu.Decode(tag);
                    StartCoroutineSynchronized(EntryUpdateUnit(uu));
                    break;
                // Cursors are hidden immediately, before the queued update runs.
                case "diviUpdate":
                    //カーソル消去
                    for (int i = 0; i < statusDiviPanels.Count; i++)
                    {
                        if (!statusDiviPanels[i].IsNull()) { statusDiviPanels[i].GetComponent<DivisionStatusController>().CursorHideAll(); }
                    }
                    var du = new DiviUpdateCode();
                    du.Decode(tag);
                    StartCoroutineSynchronized(EntryUpdateDivi(du));
                    break;
                case "LastPrayer":
                    //終の奇跡演出
                    var lp = new LastPrayerCode();
                    lp.Decode(tag);
                    StartCoroutineSynchronized(ViewLastPrayers(lp));
                    break;

                case "vsPanel":
                    var vsc = new VersusPanelCode();
                    vsc.Decode(tag);
                    StartCoroutineSynchronized(CreateVersusPanel(vsc));
                    break;

                // With cutins off the tag is neither decoded nor queued; only the log runs.
                case "assist2":
                    if (viewCutin)
                    {
                        var ac2 = new AssistCutinCode();
                        ac2.Decode(tag);
                        StartCoroutineSynchronized(AssistCutin2(ac2));
                    }
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]新式アシストスキルカットイン開始</b>");
                    break;
                // Only gathers; nothing plays until an "assistView" cue, and with cutins off
                // nothing is gathered.
                case "assist":
                    //画像情報取得
                    if (viewCutin)
                    {
                        var ac = new CutinCode();
                        ac.Decode(tag);
                        _assistCutinTag.Add(ac);
                    }
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]アシストスキルカットイン集計</b>");
                    break;
                // Plays the gathered batch only when cutins are enabled; otherwise the list stays
                // as it is.
                case "assistView":
                    if (viewCutin)
                    { StartCoroutineSynchronized(AssistCutin()); }
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]アシストスキルカットイン開始</b>");
                    break;
                // With cutins off the tag is not decoded, so startCutin stays false and the field
                // and versus waits do not hold for it.
                case "cutin":
                    //画像情報取得
                    if (viewCutin)
                    {
                        var cc = new CutinCode();
                        cc.Decode(tag);
                        StartCoroutineSynchronized(Cutin(cc));
                    }
                    CDebug.Logx(CDEnum.BTL, "<b>[" + tag[0] + "]戦術スキルカットイン</b>");
                    break;
                case "action":
                    //画像情報取得
                    var ts = new ActionCode();
                    ts.Decode(tag);
                    StartCoroutineSynchronized(Action(ts));
                    break;
                case "delete":
                    StartCoroutineSynchronized(Delete());
                    break;
                case "viewResult":
                    // tag[1] is parsed with int.Parse, so a missing element or non-numeric text
                    // throws here.
                    StartCoroutineSynchronized(ShowResultPlate(int.Parse(tag[1])));
                    break;
                // Runs at once rather than queued, so the modal is active before any later cue's
                // coroutine starts.
                case "modal":
                    //戦闘中ウエイトモーダル化
                    OnActiveWaitModal();
                    break;
                // Release is queued so it happens after earlier queued steps.
                case "restore":
                    //戦闘中ウエイトモーダル解除
                    StartCoroutineSynchronized(OnPassiveWaitModal());
                    break;
                #endregion
                // Both cue names share the round-end handling.
                case "lastFight":
                case "lastAttack":
                    //Actionタグ末尾でやろうと思ったけど戦術発動率100％で発生できていたら表示されないから、ここに移動して表示されるようにした作戦
                    StartCoroutineSynchronized(RoundBattlingEnd());
                    break;
                // A new round runs the same entrance as "unitIn".
                case "nextRound":
                    StartCoroutineSynchronized(UnitMove("in"));
                    break;
                // The result tag is decoded into the shared instance before ViewResult reads it.
                case "result":
                    //無条件に戦闘終了処理
                    _resultTag.Decode(tag);
                    StartCoroutineSynchronized(ViewResult());
                    break;

                case "script":
                    var sc = new ScriptCode();
                    sc.Decode(tag);
                    StartCoroutineSynchronized(BattleScript(sc));
                    break;
                case "scriptEnd":
                    StartCoroutineSynchronized(BattleScriptEnd());
                    break;
                // A new instance replaces the old geographic data; it is only stored here.
                case "makeGeographic":
                    _geograpTag = new GeographicCode();
                    _geograpTag.Decode(tag);
                    break;

                case "blackin":
                    StartCoroutineSynchronized(BlackIn());
                    break;
                case "blackout":
                    StartCoroutineSynchronized(BlackOut());
                    break;
                // The first entrance waits for the opening and surprise plates, unlike "unitIn".
                case "unitFirst":
                    StartCoroutineSynchronized(UnitMoveFirst());
                    break;
                case "unitIn":
                    StartCoroutineSynchronized(UnitMove("in"));
                    break;
                case "unitOut":
                    StartCoroutineSynchronized(UnitMove("out"));
                    break;

                // Runs at once; ViewResult later holds while this particle is still playing.
                case "explosion":
                    //Encountタグ担当処理遭遇戦終了
                    PlayEncountExplosion();
                    break;

                // Always turns the effect on; the next UnitMove turns it off.
                case "theWorld":
                    StartCoroutineSynchronized(TheWorld(true));
                    break;
                // Hides dead standby units at once.
                case "standbyUpdata":
                    StandByUpdata();
                    break;

                // Hands the final update to the encounter panel controller without queuing.
                case "LastStatusUpdata":
                    ctrlEncount.EncountUpdata();
                    break;

                // Shown at once on the numbered standby unit, not queued.
                case "encountScript":
                    var es = new EncountScript();
                    es.Decode(tag);
                    EncountScript(es);
                    break;
            }

        }
        public override void SetInitialize(object obj)
        {
        }
        public override void DrawUpdate()
        {
        }
        #endregion

        private IEnumerator test()
        {
            CoreSystem.WaitForSecondsSkipEvent wfs = null;

            yield return new WaitForSecondsSkipFunc(-1f, () => true);

            wfs.OnSkip();
            yield return new WaitForSecondsSkipEvent(-1f, ref wfs);
        }
    }
}
