/*
 * Runs the hiring scene: opening and closing it, toggling the mother and medal panels, and turning
 * the player's picks of mother, unit, medals and titles into the shared data at
 * FunctionSet.Instance.employ.employData. Most handlers change that data, clear any medal and
 * title pair the current unit no longer accepts, call UpdateEmployData, then redraw the canvases
 * and UpdateButtons. Medals take two steps: OnSetMedal puts a pick in tmedal, and OnSetTitle moves
 * it into medal together with a title. The unit-list filter switches are kept in a static array
 * between openings, and the two option toggles are kept in the saved options.
 */
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.UI;
using DataSet;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BattleParts;
using CoreSystem.Task;
using UnityEngine.Events;
using T2UI.SelecterUI.CardSelecter;
using T2UI.SelecterUI;
using UnityEngine.UI;
using CoreSystem.UI.EspCheaker;
using UI.SelecterUI;

namespace EmployScene
{
    // シーンコントロール
    public class EmpolyControl : ControlBase, IModalStartDelay
    {

        // 表情関係のパラメータ
        #region
        
        // キャンバス
        #region
        [SerializeField, SetComponent("EmpolyCanvas")]
        private EmpolyCanvasHandler _EmpolyCanvas;

        // ユニットリストキャンバス
        [SerializeField, SetComponent("UnitListCanvas")]
        private UnitListHandler _UnitListCanvas;

        // フィルター設定
        [SerializeField, SetComponent("UnitListCanvas/filterset")]
        private UnitListFilterHandler _filterset;

        // ユニット情報設定
        [SerializeField, SetComponent("UnitInfoCanvas")]
        private UnitInfoHandler _UnitInfoCanvas;

        // BottomMenu
        [SerializeField, SetComponent("BottomCanvas")]
        private BottomMenuHandler _BottomCanvas;
        
        // 母親キャンバス
        [SerializeField, SetComponent("MotherCanvas")]
        private MotherCanvasHandler _MotherCanvas;

        // 称号キャンバス
        [SerializeField, SetComponent("MedalCanvas")]
        private MedalCanvasControl _MedalCanvas;
        #endregion

        // ボタンリスト
        #region

        // 「EmpolyCanvas/buttonplate/medalbutton」
        [SerializeField, SetComponent("EmpolyCanvas/buttonplate/medalbutton")]
        private ButtonExpander _medalbutton;

        // 「EmpolyCanvas/unit/panel/Done」
        [SerializeField, SetComponent("EmpolyCanvas/unit/panel/Done")]
        private ButtonExpander _donebutton;

        // 「EmpolyCanvas/dir」
        [SerializeField, SetComponent("EmpolyCanvas/dir")]
        private ButtonExpander _dirbutton;

        // 「EmpolyCanvas/crst」
        [SerializeField, SetComponent("EmpolyCanvas/crst")]
        private ButtonExpander _crstbutton;
        #endregion

        // 雇用完了演出
        #region
        [SerializeField, SetComponent("EmployUnitEventCanvas")]
        private EmployUnitEventControl _EmployUnitEvent;

        #endregion
        
        // 音声
        #region
        
        // 再契約音声
        [SerializeField]
        private AudioClip _rejectUnitAudio;
        #endregion


        // 操作固有
        #region
        
        // 演出のON/OFFの状態
        private static bool CreateDirct
        {
            // The completion-effect toggle lives in saved option slot 1, so the choice outlasts
            // this scene; CreateUnit passes it to the hire event.
            get { return OptionSaveSet.Save.defaultOption.Dialogs[1]; }
            set { OptionSaveSet.Save.defaultOption.Dialogs[1] = value; }
        }

        // リセット状態のON/OFF
        private static bool CreateReset
        {
            // The reset toggle lives in saved option slot 2; when it is on, CreateUnit clears the
            // selection after each hire.
            get { return OptionSaveSet.Save.defaultOption.Dialogs[2]; }
            set { OptionSaveSet.Save.defaultOption.Dialogs[2] = value; }
        }
        
        // フィルターの設定の状態
        static bool[] FileterComp = new bool[] { true,true,true,true};
        #endregion
        #endregion

        // 処理
        #region
        private void Awake()
        {

        }

        private void Start()
        {
            Debug.Log("OperationControl.Start".Red());
            _BottomCanvas.UpdateData();
            _UnitInfoCanvas.ClearData();

            // Makes this scene the active modal as soon as it starts.
            CoreModalControl.Instance.ActiveModal(gameObject);
        }

        private void Update()
        {
        }

        // シーン開始
        public override IEnumerator OnOpen()
        {
            // A scene that is already shown only gets its input unlocked again; the setup below
            // runs only on a first open.
            if (IsShow)
            {
                OnUnlockInput();
            }
            else
            {

                IsShow = true;

                for (int i = 0; i < 4; i++)
                {
                    // Restores the four unit-list filter switches that OnClose saved last time.
                    UnitListHandler.switchs.compti[i] = FileterComp[i];
                }

                // The hire data is cleared before the first draw, so every opening starts with no
                // mother, unit or medals chosen.
                FunctionSet.Instance.employ.employData.Clear();
                _EmpolyCanvas.DrawUpdate();
                _UnitListCanvas.SetData();			// 描画処理もあるので一度行う

                UpdateButtons();
                // Both option buttons are set from the saved toggles, with the swap-sprite flag
                // given the inverse of the toggle.
                _dirbutton.SetSwapSpriteDisble(!CreateDirct);
                _dirbutton.SetActiveText(CreateDirct);
                _crstbutton.SetSwapSpriteDisble(!CreateReset);
                _crstbutton.SetActiveText(CreateReset);
                _filterset.OnSetCompatiUpdate();
                // The front view is optional; without it the open motion is skipped and input is
                // unlocked at once.
                if (_FrontView != null)
                {
                    yield return _FrontView.OpenMotion();
                }
                OnUnlockInputFirst();

                InformationCutinControl.Instance.SetDialogId(6);
            }
        }

   


        // シーン終了
        public override IEnumerator OnClose()
    {
        
      

        // Input is locked before the close motion runs, so no handler fires while the scene
        // closes.
        IsShow = false;

        OnlockInput();

        // Saves the filter switches into the static array so the next OnOpen can restore them.
        for (int i = 0; i < 4; i++)
        {
            FileterComp[i] = UnitListHandler.switchs.compti[i];
        }

        if (_FrontView != null)
        {
          yield return _FrontView.CloseMotion(0.2f);
        }
    }

    // キー入力処理
        public override void OnKeyUpdate()
        {

        }
        
        public override void OnRightClick()
        {
            // A right click acts as a click on the bottom menu's Command button.
            CoreModalControl.ExecuteEventClick("BottomCanvas/menu/Command");
        }

        /// <summary>
        /// Sets the medal and hire buttons from the current panel state and hire data; handlers
        /// call this after each change.
        /// </summary>
        public void UpdateButtons()
        {
            var em = FunctionSet.Instance.employ.employData;
            
            _medalbutton.MLabelTarget.text = TextResource.Get("scene_employ", "b称号選択");

            // While the medal panel is open, the button becomes the confirm button and is checked
            // when either slot holds a medal. Otherwise it is checked only when a mother and a
            // unit are chosen and both slots are still empty.
            if (_MedalCanvas.IsPanelShow)
            {
                _medalbutton.MLabelTarget.text = TextResource.Get("scene_employ", "b称号確定");
                _medalbutton.IconTarget.enabled = true;
                if(em.medal[0] != null || em.medal[1] != null)
                {
                    _medalbutton.SetActiveCheck(true);
                }
                else
                {
                    _medalbutton.SetActiveCheck(false);
                }
            }
            else if (em.heroineData != null && em.selectUnit != null && em.medal[0] == null && em.medal[1] == null)
            {
                _medalbutton.SetActiveCheck(true);
                _medalbutton.IconTarget.enabled = false;
            }
            else
            {
                _medalbutton.SetActiveCheck(false);
                _medalbutton.IconTarget.enabled = false;
            }

            // er is 1 for rehiring a released unit, which also switches the label. The hire button
            // is enabled only when ErrorPreCheck passes for that case.
            int er = 0;
            if (em.selectUnit != null && em.selectUnit.release == 1)
            {
                er = 1;
                    _donebutton.MLabelTarget.text = TextResource.Get("scene_employ", "b再雇用する");
            }
            else{
                _donebutton.MLabelTarget.text = TextResource.Get("scene_employ", "b雇用する");
            }

            if (FunctionSet.Instance.employ.ErrorPreCheck(er))
            {
                _donebutton.SetActiveCheck(true);
                _donebutton.SetInteractable(true);
            }
            else
            {
                _donebutton.SetActiveCheck(false);
                _donebutton.SetInteractable(false);
            }
        }



        public void OnShowMotherClose(UnityEngine.EventSystems.BaseEventData e)
        {
            // This goes through the toggle, so it only hides the mother panel when it is open and
            // would open it otherwise.
            OnShowMother(null);
        }
                public void OnShowMother(ButtonEventData e)
                {
            // The medal panel is hidden first so the mother and medal panels are never shown
            // together.
            if (_MedalCanvas.IsPanelShow)
            {
                _MedalCanvas.Hide();
            }

            if (_MotherCanvas.IsPanelShow)
            {
                _MotherCanvas.Hide();
                PlaySound(soundResources.Close);
            }
            else
            {
                _MotherCanvas.Show();
                PlaySound(soundResources.Click);
            }

            UpdateButtons();
        }



        public void OnShowMedal(ButtonEventData e)
        {
            if (_MedalCanvas.IsPanelShow)
            {
                _MedalCanvas.Hide();
                PlaySound(soundResources.Close);
            }
            else
            {
                _MedalCanvas.Show();
                PlaySound(soundResources.Click);
            }
            UpdateButtons();
        }



        public void OnShowMedalSingle(ButtonEventData e)
        {
            // Picks the slot from the pressed button's index and gives modal focus to the medal
            // canvas.
            _MedalCanvas.SetSelect(e.buttonIndex);
            CoreModalControl.Instance.ActiveModal("MedalCanvas");
            PlaySound(soundResources.Click);
            UpdateButtons();
        }


        public void OnCloseMedal(ButtonEventData e)
        {
            _MedalCanvas.Hide();
            PlaySound(soundResources.Close);
            UpdateButtons();
        }



                // 特定のお母さんを文前のセット
                public void OnSetMother(ButtonEventData e)
                {
                    // The clicked entry carries the chosen HeroineData as its first expander item,
                    // and the unit-list filter is narrowed to her.
                    HeroineData hd = e.expanderData[0].Get<HeroineData>();
                    _filterset.OnSetMotherOpt(hd.mother);

            var em = FunctionSet.Instance.employ.employData;

            em.heroineData = hd;

            // お母さんとユニットがたまたま契約できない状態だったら、ユニットを選択解除にする

            if (em.selectUnit != null && 
                LDRecipeDataSet.Instance.Find(a => a.index == em.selectUnit.index).mother[em.heroineData.mother] == -1
                )
            {
                // Reached when the unit's recipe lists -1 for this mother, meaning she cannot give
                // that unit, so the unit and the info canvas stack are both cleared.
                em.selectUnit = null;
                _UnitInfoCanvas.ClearStack();
            }

            // 親称号がいない時は、強制的に全部解除する + 継承称号以外解除
            for (int i = 0; i < 2; i++)
            {
                // With a unit, a medal survives only if GetEmployGrowth accepts it for that unit.
                // With no unit, both slots are cleared. A cleared medal always takes its title
                // with it.
                if (em.selectUnit != null) 
                {
                    if (em.medal[i] != null &&
                      !FunctionSet.Instance.employ.GetEmployGrowth(em.selectUnit, em.medal[i]))
                    {
                        em.medal[i] = null;
                        em.titles[i] = null;
                    }
                }
                else
                {
                    em.titles[i] = null;
                    em.medal[i] = null;
                }
            }


                    PlaySound(soundResources.Sets);
                    FunctionSet.Instance.employ.UpdateEmployData();
                    _EmpolyCanvas.DrawUpdate();
                    // The unit list is refreshed because the mother filter changed above.
                    _UnitListCanvas.UpdateData(false);
                    UpdateButtons();
                }

                // ユニットのセット
                public void OnSetUnit(ButtonEventData e)
                {
                    // The selection comes from the info canvas. Only units that pass
                    // IsStandbyEnable and are not in the Never category are accepted; otherwise
                    // the data is left as it is, but it is still recomputed and redrawn below.
                    DivUnitData du = _UnitInfoCanvas.GetDataSelect<DivUnitData>();

            if (du.unit.IsStandbyEnable && du.unit.category != (int)UnitDataSet.Category.Never)
            {
                var em = FunctionSet.Instance.employ.employData;

                em.selectUnit = du.unit;
                em.unique = du.unit.unique;

                for (int i = 0; i < 2; i++)
                {
                    if (em.medal[i] != null &&
                    !FunctionSet.Instance.employ.GetEmployGrowth(em.selectUnit, em.medal[i]))
                    {
                        em.medal[i] = null;
                        em.titles[i] = null;
                    }
                }
            }

            FunctionSet.Instance.employ.UpdateEmployData();
                    _EmpolyCanvas.DrawUpdate();
        }


        /// <summary>
        /// The object overload for selecter callbacks also rejects a null unit, and plays the sound
        /// and redraws only when the unit is accepted.
        /// </summary>
        public void OnSetUnit(object e)
        {
            var em = FunctionSet.Instance.employ.employData;
            var du = (DivUnitData)e;

            if (du.unit != null && du.unit.IsStandbyEnable && du.unit.category != (int)UnitDataSet.Category.Never)
            {
                FunctionSet.Instance.employ.employData.selectUnit = du.unit;
                FunctionSet.Instance.employ.employData.unique = du.unit.unique;
                PlaySound(soundResources.Sets);

                for (int i = 0; i < 2; i++)
                {
                    if (em.medal[i] != null &&
                        !FunctionSet.Instance.employ.GetEmployGrowth(em.selectUnit, em.medal[i]))
                    {
                        em.medal[i] = null;
                        em.titles[i] = null;
                    }
                }

                FunctionSet.Instance.employ.UpdateEmployData();
                _EmpolyCanvas.DrawUpdate();
                UpdateButtons();
            }
        }



        // お母さんの所持リストから、メダルをセット
        public void OnSetMedal(ItemData im, int n)
        {
            var em = FunctionSet.Instance.employ.employData;
            // unitの現在の設定から、該当したメダルの指定合致を見る
            if (em.selectUnit != null && FunctionSet.Instance.employ.GetEmployGrowth(em.selectUnit, im))
            {
                // The medal is only held in tmedal here and does not count until OnSetTitle
                // commits it. It is ignored when no unit is chosen or the unit does not accept it.
                em.tmedal[n] = im;

                PlaySound(soundResources.Sets);
                _MedalCanvas.DrawUpdate();
            }
        }



        // メダルを削除
        public void OnDeleteMedal(ButtonEventData e)
        {
            OnDeleteMedal(e.buttonIndex);
        }


        public void OnDeleteMedal(int n)
        {
            var em = FunctionSet.Instance.employ.employData;
            // Clears all three slot arrays at index n together, so medal, tentative medal and
            // title stay in step.
            em.medal[n] = null;
            em.tmedal[n] = null;
            em.titles[n] = null;
            FunctionSet.Instance.employ.UpdateEmployData();
            _EmpolyCanvas.DrawUpdate();
            _MedalCanvas.DrawUpdate();
        }


        public void OnInitMedal()
        {
            var em = FunctionSet.Instance.employ.employData;
            for (int i = 0; i < 2; i++)
            {
                // Copies the committed medals into the tentative slots, so the medal panel starts
                // from the current picks.
                em.tmedal[i] = em.medal[i];
            }
        }


        // 称号情報の決定
        public void OnSetTitle(DataSet.TitleDataSet tit, int n)
        {
            // pos 0 fits either slot; any other pos must equal the slot number plus one, so slot 0
            // takes pos 1 and slot 1 takes pos 2. A title that does not fit is ignored.
            if (tit.pos == n + 1 || tit.pos == 0)
            {
                var em = FunctionSet.Instance.employ.employData;
                // This is where the tentative medal becomes the committed one, paired with the
                // chosen title.
                em.medal[n] = em.tmedal[n];
                em.titles[n] = tit;

                PlaySound(soundResources.Tick);

                FunctionSet.Instance.employ.UpdateEmployData();
                _EmpolyCanvas.DrawUpdate();
                _MedalCanvas.DrawUpdate();
                UpdateButtons();
            }
        }



    public void OnCreateDirect(ButtonEventData e)
    {
        // Flips the saved toggle and updates the button to match.
        CreateDirct = !CreateDirct;
        _dirbutton.SetSwapSpriteDisble(!CreateDirct);
        _dirbutton.SetActiveText(CreateDirct);
    }

    public void OnCreateReset(ButtonEventData e)
    {
        CreateReset = !CreateReset;
        _crstbutton.SetSwapSpriteDisble(!CreateReset);
        _crstbutton.SetActiveText(CreateReset);
    }





        // 雇用する処理。
        public void OnCreateUnit(ButtonEventData e)
        {
                // An empty result means every check passed; otherwise the message is shown in a
                // check dialog and nothing is hired.
                string error = FunctionSet.Instance.employ.ErrorCheckRelease();

                if (error.IsEmpty())
                {
                    CreateUnit();
                }
                else
                {
                    DialogControl.QueueDialog("", error, null, DialogControl.Mode.Check);
                }

        }


    public void CreateUnit()
    {
        // The name is taken from the input field rather than em.unique, so the latest typed text
        // is used.
        FunctionSet.Instance.employ.employData.unique = _EmpolyCanvas.GetUnique();
        // Payment comes first, then the data goes to the rehire path when the unit's release flag
        // is 1 and to a new hire otherwise.
        FunctionSet.Instance.employ.CreatePayed();

        if (FunctionSet.Instance.employ.employData.selectUnit.release == 1)
        {
            FunctionSet.Instance.employ.OnRejectUnitCreate();
        }
        else
        {
            FunctionSet.Instance.employ.OnCreateUnit();
        }

        // The hire event reads the unit image, name and mother before the reset below, because
        // Clear would remove them.
        _EmployUnitEvent.SetData(
            FunctionSet.Instance.employ.employData.selectUnit.image1[0],
            FunctionSet.Instance.employ.employData.unique,
            FunctionSet.Instance.employ.employData.heroineData,
            CreateDirct);

        if (CreateReset)
        {
            FunctionSet.Instance.employ.employData.Clear();
            _UnitInfoCanvas.ClearStack();
        }

        _UnitListCanvas.UpdateData(false);
        _EmpolyCanvas.DrawUpdate();
        _MedalCanvas.DrawUpdate();
        _UnitInfoCanvas.UpdateData();
        _BottomCanvas.UpdateData();
        UpdateButtons();

        // Activating the event canvas last shows the hire effect over the refreshed screen.
        CoreModalControl.Instance.ActiveModal("EmployUnitEventCanvas");
    }



            public void OnRejectUnit(ButtonEventData e)
            {
                // Asks for confirmation, with the message from OnRejectUnitDialog, and calls
                // RejectUnit only on yes.
                DialogControl.QueueDialog(
                    "",
                    FunctionSet.Instance.employ.OnRejectUnitDialog,
                    (bool b) =>
                    {
                        if (b)
                        {
                            RejectUnit();
                        }
                    },
                    DialogControl.Mode.YesNo);
    }

            public void RejectUnit()
            {
                // After the release, the scene plays its own release clip instead of a shared
                // sound and refreshes every canvas that shows units or medals.
                FunctionSet.Instance.employ.OnRejectUnit();
                PlaySound(_rejectUnitAudio);
                _UnitListCanvas.UpdateData(false);
                _EmpolyCanvas.DrawUpdate();
                _UnitInfoCanvas.UpdateData();
                _MedalCanvas.DrawUpdate();
                UpdateButtons();
            }
            #endregion
    }
}
