/*
 * Runs an event-driven division screen that lays out the player and enemy division lists for the
 * selected town and then hands control to the cutin dialog or to the player. OnOpen has two paths,
 * gated by the inherited IsShow flag. The first open resets the unit selection, fills the
 * temporary lists and shows the town. A later reopen only refreshes the player division data and
 * unlocks input. OnClose clears IsShow so that the next OnOpen runs the full setup again, locks
 * input, and waits on the function component's close coroutine. The button handlers pass straight
 * through to the shared DivStatusFunction.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace MapScene
{
    /// <summary>
    /// 師団コマンドコントローラー
    /// </summary>
    public class DivEventControl : ControlBase, IModalStartDelay
    {
        /// <summary>
        /// 都市情報表示先
        /// </summary>
        [SerializeField]
        private MapBaseInfoHandler _townInfo;

        /// <summary>
        /// ユニット情報表示先
        /// </summary>
        [SerializeField, SetComponent("UnitInfoCanvas")]
        private UnitInfoHandler _unitinfo;

        /// <summary>
        /// 戦術スキル説明
        /// </summary>
        [SerializeField]
        private OperationScene.OperationTacSkillControl _TacticsSelectCanvas;

        /// <summary>
        /// 戦闘機能
        /// </summary>
        [SerializeField, SetComponent("this")]
        private DivStatusFunction _func;

        /// <summary>
        /// 戦闘機能
        /// </summary>
        [SerializeField]
        private GameObject _BattleButton;

        /// <summary>
        /// Background objects hidden on first open; indexes 0 and 1 are read directly, so at least
        /// two entries must be assigned.
        /// </summary>
        [SerializeField]
        private GameObject[] _backev;

        /// <summary>
        /// 起動時のみ実行
        /// </summary>
        private void Awake()
        {
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Start()
        {
        }

        /// <summary>
        /// キー入力
        /// </summary>
        private void Update()
        {
        }

        /// <summary>
        /// 初期表示
        /// </summary>
        /// <returns></returns>
        public override System.Collections.IEnumerator OnOpen()
        {
            // 初回のみここで表示を行い、次以後は復帰をする
            if (IsShow)
            {
                // 備考：以後表示、おそらくユニット入れ替えなどで復帰したとき
                // ユニットの更新アニメーション

                _func.playeDivsDataUpdate();

                // A reopen skips the dialog check, so input unlocks at once.
                OnUnlockInput();
            }
            else
            { // 備考：始めて開く

                // Set before the setup steps so that any later OnOpen takes the refresh path until
                // OnClose clears the flag.
                IsShow = true;

                // Both background objects start hidden on this screen.
                _backev[0].SetActive(false);
                _backev[1].SetActive(false);

                // Clears the previous unit selection before the temporary lists are rebuilt from
                // the save.
                UserDataSet.Save.mapData.UIDatas.ResetUnit();

                // The player temporary list is built before the enemy one, and both must exist
                // before the switch calls below read them.
                _func.SetTempList();

                _func.SetEnemyTemp();

                // The town comes from the saved UI selection, and it is shown with a zero delay
                // argument.
                _townInfo.OnShow(UserDataSet.Save.mapData.UIDatas.selectTown, 0.0f);

                // The battle button is enabled and the bottom mode is set to 1 on every first
                // open.
                _BattleButton.SetActive(true);
                _func.SetButtomMode(1);

                // 備考：師団メニュー用
                _func.SwitchDivision();
                // Opens the enemy side on its status view, whereas DivStatusControl opens the
                // plain enemy list.
                _func.SwitchEnemyDivisionStatus();

                // When dialog 2 has queued entries, the dialog runs and input stays locked here.
                // Otherwise the player gets control at once.
                if (InformationCutinControl.Instance.IsDialogingCount(2) > 0)
                {
                    InformationCutinControl.Instance.SetDialogId(2, null);
                }
                else
                {
                    OnUnlockInput();
                }
            }

            yield break;
        }

        /// <summary>
        /// 離脱アニメーション
        /// </summary>
        /// <returns></returns>
        public override System.Collections.IEnumerator OnClose()
        {
            // Cleared before anything else, so the next open rebuilds everything.
            IsShow = false;

            // Input is locked for the whole close sequence.
            OnlockInput();

            _func.OnHide();

            // OnClose finishes only when the function component's close coroutine has ended.
            yield return _func.OnCloseEvent();
        }

        /// <summary>
        /// キー操作受け取り
        /// </summary>
        public override void OnKeyUpdate() { }

        /// <summary>
        /// Right-click does nothing on this screen, so it cannot be dismissed that way.
        /// </summary>
        public override void OnRightClick() { }

        /// <summary>
        /// 師団メニュー
        /// </summary>
        public void SwitchDivision(ButtonEventData e)
        {
            _func.SwitchDivision();
        }

        /// <summary>
        /// ステータス表示切り替え
        /// </summary>
        public void SwitchDivisionStatus(ButtonEventData e)
        {
            _func.SwitchDivisionStatus();
        }

        /// <summary>
        /// 部隊表示切り替え
        /// </summary>
        public void SwitchEnemyDivision(ButtonEventData e)
        {
            // Both enemy handlers log their call before delegating.
            Debug.Log("SwitchEnemyDivision");
            _func.SwitchEnemyDivision();
        }

        /// <summary>
        /// 部隊ステータス表示切り替え
        /// </summary>
        public void SwitchEnemyDivisionStatus(ButtonEventData e)
        {
            Debug.Log("SwitchEnemyDivisionStatus");
            _func.SwitchEnemyDivisionStatus();
        }
    }
}
