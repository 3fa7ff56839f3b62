/*
 * Debug overlay for the battle scene, which turns itself off when RootManager.isStart is set. Each
 * frame it writes the live state of _view, _ctrl and _calc into text fields and flips the canvas,
 * panel, initiative view and info refresh by key. The effect and damage test buttons hide the
 * standby objects, open their panels and set _ctrl.battleProc to テスト終了. Their return handlers show
 * standby again, hide the battle objects and set battleProc back to 戦闘前会話. Every one of these mode
 * switches also sets procWaitSwitch to 4.
 */
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DataSet;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace BattleSystem
{
    public class TagTestController : MonoBehaviour
    {
        /// <summary>
        /// Reads the saved data set again on each access.
        /// </summary>
        protected UserDataSet _userData => UserDataSet.Save;

        public EffectTestController ETC;
        [HideInInspector]
        public StringBuilder builder = new StringBuilder();
        [HideInInspector]
        public bool effectTestButton = true;
        [HideInInspector]
        public bool initiative = true;


        // UI情報
        [Header("UI Information")]
        public Canvas canvas;
        public GameObject debugPanel;
        public GameObject effectTestPanel;
        public GameObject damageTestPanel;
        public Toggle consoleLog;
        public TextMeshProUGUI isSurprise;
        public TextMeshProUGUI isAction;
        public TextMeshProUGUI isProc;
        public TextMeshProUGUI isWaitSwitch;
        public TextMeshProUGUI isSkip;
        public TextMeshProUGUI isCutin;
        public TextMeshProUGUI isAuto;
        public TextMeshProUGUI isP2E;
        public TextMeshProUGUI isE2P;
        public TextMeshProUGUI initiativeView;
        public BattleView _view;
        public BattleCalc _calc;
        public BattleControl _ctrl;
        public Button effTest;
        public Button damTest;

        [HideInInspector]
        public int range;
        [HideInInspector]
        public int side;
        [HideInInspector]
        public int multi;
        /// <summary>
        /// Last value passed to Setwindow.
        /// </summary>
        bool isView = false;
        [HideInInspector]
        public int type;
        bool isPlay;
        bool effectTestMode = false;
        bool damageTestMode = false;
        /// <summary>
        /// display, panel and info track the canvas, the debug panel and the per-frame text
        /// refresh; each starts true.
        /// </summary>
        bool display = true;
        bool panel = true;
        bool info = true;

        /// <summary>
        /// battleDivision as it was when the damage test began, put back by OnDamageTestReturn.
        /// </summary>
        List<DivisionData> divisionBackup;
        private void Start()
        {
            // Both test panels start hidden and their buttons start disabled; Update turns the
            // buttons on once command input begins.
            effectTestPanel.SetActive(false);
            damageTestPanel.SetActive(false);
            effTest.interactable = false;
            damTest.interactable = false;

            // When RootManager.isStart is true, the whole overlay is turned off at startup.
            if (CoreSystem.RootManager.RootManager.isStart)
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Logs player and enemy unit data, then each division's unit slots, with empty slots
        /// printed as &lt;None&gt;.
        /// </summary>
        public void ViewUnitData()
        {
            Debug.Log("--- unitdata.player:" + _userData.unitData.player.Count + " -----------------------------------");
            foreach (var x in _userData.unitData.player)
            {
                Debug.Log("・UnitData[" + x.unique + "(Lv:" + x.levelData.level + "/Rank:" + x.levelData.rank + ")] type=" + x.unitDatas.type + "  HP=" + x.hp.now + "/" + x.hp.max);
            }
            Debug.Log("--- unitdata.enemy:" + _userData.unitData.enemy.Count + " -----------------------------------");
            foreach (var x in _userData.unitData.enemy)
            {
                Debug.Log("・UnitData[" + x.unique + "(Lv:" + x.levelData.level + "/Rank:" + x.levelData.rank + ")] type=" + x.unitDatas.type + "  HP=" + x.hp.now + "/" + x.hp.max);
            }

            Debug.Log("--- divisions.player:" + _userData.divisions.player.Count + " -----------------------------------");
            foreach (var x in _userData.divisions.player)
            {
                Debug.Log("[" + x.unique + "] unit=" + string.Join("/", x.unit.ConvertAll(a => a == null ? "<None>" : a.unique).ToArray()));
            }
            Debug.Log("--- divisions.enemy:" + _userData.divisions.enemy.Count + " -----------------------------------");
            foreach (var x in _userData.divisions.enemy)
            {
                Debug.Log("[" + x.unique + "] unit=" + string.Join("/", x.unit.ConvertAll(a => a == null ? "<None>" : a.unique).ToArray()));
            }
        }
        public void SetOpactiy(float val)
        {
            // Only the alpha follows val; the colour stays fixed.
            debugPanel.GetComponent<Image>().color = new Color(1.0f, 0.39215687f, 0.9411765f, val); ;
        }
        public void Setwindow(bool b)
        {
            isView = b;
            debugPanel.SetActive(b);
        }
        public void ConsoleLog()
        {
            // Switches Unity's global logger, so this affects every Debug.Log in the game, not
            // just this overlay.
            Debug.unityLogger.logEnabled = consoleLog.isOn;
        }
        public void OnDamageTestButton()
        {
            // Taken before the test changes anything, so OnDamageTestReturn can restore it.
            divisionBackup = _calc.battleDivision;
            damageTestMode = true;
            damageTestPanel.SetActive(true);
            debugPanel.SetActive(false);
            for (int i = 0; i < _view.standby.Count; i++)
            {
                _view.standby[i].SetActive(false);
            }
            _ctrl.battleProc = BattleControl.BattleProc.テスト終了;
            _ctrl.procWaitSwitch = 4;
        }
        /// <summary>
        /// Must follow OnDamageTestButton, since it restores divisionBackup as captured there.
        /// </summary>
        public void OnDamageTestReturn()
        {
            _calc.battleDivision = divisionBackup;
            damageTestMode = false;
            damageTestPanel.SetActive(false);
            debugPanel.SetActive(true);
            for (int i = 0; i < _view.standby.Count; i++)
            {
                _view.standby[i].SetActive(true);
            }
            for (int i = 0; i < _view.battles.Count; i++)
            {
                _view.battles[i].SetActive(false);
            }
            _ctrl.battleProc = BattleControl.BattleProc.戦闘前会話;
            _ctrl.procWaitSwitch = 4;
        }
        public void OnEffectTestButton()
        {
            effectTestMode = true;
            effectTestPanel.SetActive(true);
            debugPanel.SetActive(false);
            for (int i = 0; i < _view.standby.Count; i++)
            {
                _view.standby[i].SetActive(false);
            }
            // The panel's Init coroutine runs on this object, so it is tied to this object staying
            // active.
            StartCoroutine(effectTestPanel.GetComponent<EffectTestController>().Init());
            _ctrl.battleProc = BattleControl.BattleProc.テスト終了;
            _ctrl.procWaitSwitch = 4;
        }
        public void OnEffectTestReturn()
        {
            effectTestMode = false;
            effectTestPanel.SetActive(false);
            debugPanel.SetActive(true);
            for (int i = 0; i < _view.standby.Count; i++)
            {
                _view.standby[i].SetActive(true);
            }
            for (int i = 0; i < _view.battles.Count; i++) _view.battles[i].SetActive(false);
            _ctrl.battleProc = BattleControl.BattleProc.戦闘前会話;
            _ctrl.procWaitSwitch = 4;
        }
        void Update()
        {
            #region 情報表示
            if (info)
            {
                // Test buttons are usable only while command input is in progress and
                // effectTestButton is set.
                if (effectTestButton == true && _ctrl.battleProc == BattleControl.BattleProc.コマンド入力)
                {
                    effTest.interactable = true;
                    damTest.interactable = true;
                }
                else
                {
                    effTest.interactable = false;
                    damTest.interactable = false;
                }

                // Without optionData the StatusMode text keeps its previous value.
                if (!_view.optionData.IsNull()) isSurprise.text = "StatusMode： " + _view.statusMode;
                isAction.text = "行動数： " + _view.isAction;
                isProc.text = "行動序列：" + _ctrl.battleProc.ToString();
                isWaitSwitch.text = "実行制御：" + _ctrl.procWaitSwitch;
                isSkip.text = "クリック(実行待機)：" + _view.isClickSkip + "(" + _ctrl.tagExec + ")";
                isCutin.text = "カットイン：" + _view.IsCutin;
                isAuto.text = "自動戦闘：" + _view.isAuto;
                // Cleared and rebuilt every frame, one line per target, with two digits, e.g.
                // "P2E[0]=03".
                isP2E.text = "";
                isE2P.text = "";
                for (int i = 0; i < _calc.Player2EnemyTargetList.Count; i++)
                {
                    isP2E.text += "P2E[" + i + "]=" + _calc.Player2EnemyTargetList[i].ToString("00") + "\n";
                }
                for (int i = 0; i < _calc.Enemy2PlayerTargetList.Count; i++)
                {
                    isE2P.text += "E2P[" + i + "]=" + _calc.Enemy2PlayerTargetList[i].ToString("00") + "\n";
                }
            }
            #endregion
            if (Input.GetKeyDown(KeyCode.Delete) || Input.GetKeyDown(KeyCode.Backspace))
            {
                display = !display;
                canvas.enabled = display;
            }
            // && binds tighter than ||, so Insert toggles the panel only outside effect test mode,
            // while Backspace toggles it at any time.
            if (Input.GetKeyDown(KeyCode.Insert) && effectTestMode == false|| Input.GetKeyDown(KeyCode.Backspace))
            {
                panel = !panel;
                debugPanel.SetActive(panel);
            }
            if (Input.GetKeyDown(KeyCode.End) || Input.GetKeyDown(KeyCode.Backspace))
            {
                initiative = !initiative;
                initiativeView.gameObject.SetActive(initiative);
            }
            // Backspace appears in all four checks, so one press inverts display, panel,
            // initiative and info together.
            if (Input.GetKeyDown(KeyCode.Backspace))
            {
                info = !info;
            }
        }
    }
}
