/*
 * Runs the division screen opened on a selected town: it shows the player and enemy division
 * lists, lets the player commit a new composition, and heals units or whole divisions. OnOpen
 * reads the selected town from the saved UI data. On the first open it chooses the temporary lists
 * and the bottom button mode from the town's dominion, the event-battle flag and the enemy count,
 * then slides both lists in. The apply handlers lock input, hide the buttons and unit info, and
 * run a coroutine around DivStatusFunction.ApplyDivision. They then refresh the bottom menu and
 * either unlock input, hand control to the map scene, or restore the previous modal. OnClose
 * undoes the camera lock, the line drawing and the selection; it keeps the UI selection data when
 * the map state is battle.
 */
using System.Collections;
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
    public class DivStatusControl : ControlBase, IModalStartDelay
    {
        /// <summary>
        /// マップシーン制御クラス
        /// </summary>
        [SerializeField]
        private MapSceneControl _mapScene;

        /// <summary>
        /// 補足機能
        /// </summary>
        [SerializeField]
        private TargetDrawer _TargetDrawer;

        /// <summary>
        /// 下メニュー
        /// </summary>
        [SerializeField]
        private BottomMenuHandler _BottomCanvas;

        /// <summary>
        /// プレイヤー部隊一覧
        /// </summary>
        [SerializeField]
        private RectTransform _playeDivs;

        /// <summary>
        /// 敵部隊一覧
        /// </summary>
        [SerializeField]
        private RectTransform _enemyDivs;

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
        /// 編成ボタン
        /// </summary>
        [SerializeField]
        private AudioClip _applyAudio;

        /// <summary>
        /// 回復ボタン
        /// </summary>
        [SerializeField]
        private AudioClip _recoveryAudio;

        /// <summary>
        /// 戻るボタン
        /// </summary>
        [SerializeField, SetComponent("Return")]
        private GameObject _ReturnButton;

        /// <summary>
        /// Supplies the map camera that is locked while the screen is open in zoom mode.
        /// </summary>
        [SerializeField]
        private MapMove2Handler _MapMoveHandler;

        public bool evented;

        /// <summary>
        /// 起動時のみ実行
        /// </summary>
        private void Awake() { }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Start() { }

        /// <summary>
        /// キー入力
        /// </summary>
        private void Update() { }

        /// <summary>
        /// 初期表示
        /// </summary>
        /// <returns></returns>
        public override IEnumerator OnOpen()
        {
            // Every branch below depends on this town, so a town must be selected before the
            // screen opens.
            MapData townData = UserDataSet.Save.mapData.UIDatas.selectTown;
            // In zoom mode the camera is locked so the map cannot move under the modal. OnClose
            // unlocks it under the same condition.
            if (_mapScene.ZoomSwitch)
            {
                _MapMoveHandler.Camera.IsLock = true;
            }

            // 初回のみここで表示を行い、次以後は復帰をする
            if (IsShow)
            {
                // 備考：以後表示、おそらくユニット入れ替えなどで復帰したとき
                // ユニットの更新アニメーション

                _func.playeDivsDataUpdate();

                OnUnlockInput();
            }
            else
            { // 備考：始めて開く
                // Marks the screen as shown, so later opens take the cheaper refresh path above.
                IsShow = true;

                // Hides any leftover function UI before the lists are rebuilt.
                _func.OnHide();

                // Folds dominion into two cases: 0 stays 0 and any other value, for example 2,
                // becomes 1.
                int dominion = townData.dominion == 0 ? 0 : 1;

                _ReturnButton.SetActive(true);

                _func.SetButtomMode(false);

                // Dominion 0 fills both the player and enemy-side lists from the town and uses
                // player bottom mode 0.
                if (dominion == 0)
                {
                    _func.SetTemp(townData);
                    _func.SetEnemyPlayerTemp(townData);
                    _func.SetButtomModePlayer(0);
                }
                else
                {
                    // For any other dominion the enemy list is filled first, so GetEnemyCount
                    // below sees it.
                    _func.SetEnemyTemp();
                    // Event battles use the plain town list with mode 1. Otherwise SetTempBattle
                    // is used, and the mode is 1 when enemies remain and 2 when the count is zero.
                    if (_mapScene.IsEventBattle)
                    {
                        _func.SetTemp(townData);
                        _func.SetButtomModePlayer(1);
                    }
                    else
                    {
                        if (_func.GetEnemyCount() > 0)
                        {
                            _func.SetTempBattle(townData);
                            _func.SetButtomModePlayer(1);
                        }
                        else
                        {
                            _func.SetTempBattle(townData);
                            _func.SetButtomModePlayer(2);
                        }
                    }
                }

                // The town panel is shown only after the lists are prepared.
                _func.TownInfo2.OnShow(townData);

                // 備考：師団メニュー用
                _func.SwitchDivision();

                // Both lists are switched on after the town panel so they open with the prepared
                // data.
                _func.SwitchEnemyDivision();

                // 備考：師団メニュー用終了

                Vector3 enemyDivsPos = _enemyDivs.anchoredPosition;
                // The layout position is saved, the list is jumped 324 units to the left, and then
                // it is tweened back over 0.5 s with OutQuint. A list laid out at (0,-30)
                // therefore slides in from (-324,-30).
                _enemyDivs.anchoredPosition = new Vector3(-324, -30, 0);

                _enemyDivs.DOAnchorPos(enemyDivsPos, 0.5f).SetEase(Ease.OutQuint);

                Vector3 playeDivsPos = _playeDivs.anchoredPosition;
                // The player list mirrors this, starting from x = 350 and tweening back to its
                // saved position.
                _playeDivs.anchoredPosition = new Vector3(350, -30, 0);

                _playeDivs.DOAnchorPos(playeDivsPos, 0.5f).SetEase(Ease.OutQuint);
                // Only event battles check dialog 2. When it has queued entries, input stays
                // locked while it plays.
                if (_mapScene.IsEventBattle)
                {
                    if (InformationCutinControl.Instance.IsDialogingCount(2) > 0)
                    {
                        InformationCutinControl.Instance.SetDialogId(2);
                    }
                    else
                    {
                        OnUnlockInput();
                    }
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
        public override IEnumerator OnClose()
        {
            // Cleared so the next OnOpen runs the full first-open setup.
            IsShow = false;

            OnlockInput();

            // Reverses what the first open turned on: the return button, the map lines, the
            // function UI, the town panel and the target selection.
            _ReturnButton.SetActive(false);

            _mapScene.DrawLinesUpdates(false);

            _func.OnHide();

            _func.TownInfo2.OnHide();
            _TargetDrawer.SelectReset();

            // The UI selection data survives only when the map state is battle, because the battle
            // flow set up by ApplyDivisionBattle still needs targetTown.
            if (UserDataSet.Save.mapData.mapstate != UIMapState.battle)
            {
                UserDataSet.Save.mapData.UIDatas.Reset();
            }

            // Mirrors the lock in OnOpen, then waits 0.5 s before the close completes.
            if (_mapScene.ZoomSwitch)
            {
                _MapMoveHandler.Camera.IsLock = false;
                yield return new WaitForSeconds(0.5f);
            }
        }

        /// <summary>
        /// キー操作受け取り
        /// </summary>
        public override void OnKeyUpdate() { }

        /// <summary>
        /// Right-click goes back to the previous modal, except during an event battle, where the
        /// screen cannot be dismissed.
        /// </summary>
        public override void OnRightClick()
        {
            if (!_mapScene.IsEventBattle)
            {
                CoreModalControl.Instance.RestorModal();
            }
        }

        /// <summary>
        /// 編成
        /// </summary>
        public void ApplyDivision(ButtonEventData e)
        {
            // Input is locked and the buttons and unit info are hidden before the coroutine
            // starts, so the selection cannot change while the division is applied.
            OnlockInput();
            _func.SetButtomMode(false);
            _func.UnitInfo.OnHide(true);

            StartCoroutine(ApplyDivision());
        }

        /// <summary>
        /// Plays the apply sound, waits for ApplyDivision(false), refreshes the bottom menu totals,
        /// and only then gives input back.
        /// </summary>
        public IEnumerator ApplyDivision()
        {
            PlaySound(_applyAudio);
            yield return _func.ApplyDivision(false);

            _BottomCanvas.UpdateData();

            OnUnlockInput();
        }

        public void ApplyDivisionBattle(ButtonEventData e)
        {
            // Each apply variant below acts only when IsDvTmp is true. Otherwise the click is
            // ignored, except in ApplyDivisionClose.
            if (_func.IsDvTmp == true)
            {
                OnlockInput();
                _func.SetButtomMode(false);
                _func.UnitInfo.OnHide(true);
                // The selected town is copied into targetTown before the battle starts, and
                // OnClose keeps it while the map state is battle.
                UserDataSet.Save.mapData.UIDatas.targetTown = UserDataSet.Save.mapData.UIDatas.selectTown;

                // Nothing here unlocks input again, so control passes to the battle flow.
                _func.ApplyDivisionBattle();
            }
        }

        public void ApplyDivisionHeld(ButtonEventData e)
        {
            if (_func.IsDvTmp == true)
            {
                OnlockInput();
                _func.SetButtomMode(false);
                _func.UnitInfo.OnHide(true);
                UserDataSet.Save.mapData.UIDatas.targetTown = UserDataSet.Save.mapData.UIDatas.selectTown;

                StartCoroutine(ApplyDivisionHeld());
            }
        }

        /// <summary>
        /// Applies with true, then rebuilds the lists as in the dominion-0 branch of OnOpen,
        /// because after holding, the town is treated as the player's own. It refreshes the menus
        /// and finally yields to the map scene's held sequence.
        /// </summary>
        public IEnumerator ApplyDivisionHeld()
        {
            PlaySound(_applyAudio);
            yield return _func.ApplyDivision(true);
            MapData townData = UserDataSet.Save.mapData.UIDatas.selectTown;
            _func.SetTemp(townData);
            _func.SetEnemyPlayerTemp(townData);
            _func.SetButtomModePlayer(0);

            _func.SwitchDivision();
            _func.SwitchEnemyDivision();

            _BottomCanvas.UpdateData();

            // Input is not unlocked here, so it stays locked until the map scene's sequence
            // finishes.
            yield return _mapScene.OnPlayerHeld();
        }

        /// <summary>
        /// Without a pending temporary division this simply closes. Otherwise the division is
        /// applied first and then the screen closes.
        /// </summary>
        public void ApplyDivisionClose(ButtonEventData e)
        {
            if (_func.IsDvTmp == true)
            {
                OnlockInput();
                _func.SetButtomMode(false);
                _func.UnitInfo.OnHide(true);
                StartCoroutine(ApplyDivisionClose());
            }
            else
            {
                CoreModalControl.Instance.RestorModal();
            }
        }

        public IEnumerator ApplyDivisionClose()
        {
            PlaySound(_applyAudio);
            yield return _func.ApplyDivision(false);

            // The previous modal is restored only after the apply has completed.
            CoreModalControl.Instance.RestorModal();
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        public void CancelDivision(ButtonEventData e)
        {
            // イベント戦闘中は閉じられなくする
            if (!_mapScene.IsEventBattle)
            {
                // Same event-battle guard as OnRightClick.
                CoreModalControl.Instance.RestorModal();
            }
        }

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
            _func.SwitchEnemyDivision();
        }

        /// <summary>
        /// 部隊ステータス表示切り替え
        /// </summary>
        public void SwitchEnemyDivisionStatus(ButtonEventData e)
        {
            _func.SwitchEnemyDivisionStatus();
        }

        /// <summary>
        /// 部隊追加
        /// </summary>
        public void AddDivision(ButtonEventData e)
        {
            // The button index chooses the slot passed to the function component; the same holds
            // for removal.
            _func.AddDivision(e.buttonIndex);
        }

        /// <summary>
        /// 部隊切り替え
        /// </summary>
        public void RemoveDivision(ButtonEventData e)
        {
            _func.RemoveDivision(e.buttonIndex);
        }

        /// <summary>
        /// 部隊スキル設定
        /// </summary>
        public void OnSetSkill(ButtonEventData e)
        {
            DivisionData selectDiv = UserDataSet.Save.divisions.player[e.buttonIndex];
            OnlockInput();

            // Input stays locked while the tactics-skill modal is open, and the whole player
            // division list is passed with the chosen index.
            _TacticsSelectCanvas.SetData(UserDataSet.Save.divisions.player, e.buttonIndex);
            CoreModalControl.Instance.ActiveModal(_TacticsSelectCanvas.gameObject);
        }

        /// <summary>
        /// ユニット回復
        /// </summary>
        public void OnUnitRecovery(UnitData unit)
        {
            // Type 2 is the unit check. An empty error string means the heal is allowed, and any
            // other text is shown in a check dialog instead.
            string error = FunctionSet.Instance.recovery.ErrorCheck(2, unit, null);

            if (StringExtensions.IsEmpty(error))
            {
                UnitRecovery(unit);
            }
            else
            {
                DialogControl.QueueDialog("", error, null, DialogControl.Mode.Check);
            }
        }

        public void UnitRecovery(UnitData unit)
        {
            // Units already at full HP are skipped silently, with no sound and no refresh. After a
            // heal, the target info, the division status and the bottom menu are all refreshed.
            if (unit.hp.now < unit.hp.max)
            {
                Debug.Log("UnitRecovery");
                FunctionSet.Instance.recovery.UnitRecovery(unit);
                PlaySound(_recoveryAudio);
                _TargetDrawer.InfoTargetUpdate();
                _func.UpdateDivisionStatus();
                _BottomCanvas.UpdateData();
            }
        }

        /// <summary>
        /// 師団回復
        /// </summary>
        public void OnDivisionRecovery(DivisionData division)
        {
            // Type 3 is the division check, with the unit argument null.
            string error = FunctionSet.Instance.recovery.ErrorCheck(3, null, division);

            if (StringExtensions.IsEmpty(error))
            {
                DivisionRecovery(division);
            }
            else
            {
                DialogControl.QueueDialog("", error, null, DialogControl.Mode.Check);
            }
        }

        public void DivisionRecovery(DivisionData division)
        {
            // Same full-HP guard as UnitRecovery, compared against the division's HP totals.
            if (division.HP < division.MAXHP)
            {
                Debug.Log("DivisionRecovery");
                FunctionSet.Instance.recovery.DivisionRecovery(division);
                PlaySound(_recoveryAudio);
                _TargetDrawer.InfoTargetUpdate();
                _func.UpdateDivisionStatus();
                _BottomCanvas.UpdateData();
            }
        }
    }
}
