/*
 * Shows up to three sortie divisions in one shared set of slot handlers, each expanded into six
 * per-slot unit records looked up as player or enemy according to the division id. OnShow fills
 * the slots and sets each selection marker from the division's enable flag. It then lights the
 * mode button matching ButtomMode, fills the win counter in enemy mode, and refreshes the
 * recovery-rate label, which redraws through DataUpdate. The rate index is kept on the shared
 * FunctionSet recovery object, so SetSwitchPar changes it for every view that reads it.
 */
using CoreSystem;
using CoreSystem.Expander;
using FunctionSets;
using DataSet;
using TMPro;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace MapScene
{
    /// <summary>
    /// 出撃中マップ部隊表示
    /// </summary>
    public class MapDivisionsHandler : CoreMonoBehaviour
    {
        public enum MenuMode
        {
            player,
            enemy,
        }

        [SerializeField]
        private MenuMode _menuMode;
        [SerializeField, SetComponent("paneldiv")]
        private GameObject _panel;
        
        [SerializeField, SetComponent("paneldiv/divmapblock{0}", 3)]
        private DivisionsHandler[] _divs;

        /// <summary>
        /// セレクトは部隊UIを選択すると付与
        /// </summary>
        [SerializeField, SetComponent("paneldiv/select{0}", 3)]
        private GameObject[] _sel;

        /// <summary>
        /// ボタン演出用(プレイヤー　エネミー）
        /// </summary>
        [SerializeField, SetComponent("paneldiv/buttom/mode{0}", 2)]
        private GameObject[] _buttomMode;

        [SerializeField, SetComponent("paneldiv/buttom/par")]
        private ButtonExpander _buttomPar;

        /// <summary>
        /// Bound to the same path as _buttomMode[1], so the win counter sits on the enemy mode
        /// button object and is visible only while that object is active.
        /// </summary>
        [SerializeField, SetComponent("paneldiv/buttom/mode1")]
        private ValueControl _buttomCount;

        /// <summary>
        /// The path starts with "paneldiv", like the other fields here.
        /// </summary>
        [SerializeField, SetComponent("paneldiv/buttom/mode{0}/apply", 2)]
        private ButtonExpander[] _buttomModeApply;

        /// <summary>
        /// OnShow reads this value as it stands and does not assign it, so it must already hold the
        /// wanted mode when OnShow runs.
        /// </summary>
        public int ButtomMode; //ボタンモード 0:プレイヤー 1:エネミー　処理振り分け用

        List<DivisionData> _data;
        private void Awake()
        {
            _panel.SetActive(false);
        }

        void Start()
        {
        }

        void Update()
        {

        }

        /// <summary>
        /// 基底データの取得
        /// </summary>
        public List<DivisionData> GetBaseDivs(List<string> bd)
        {
            List<DivisionData> result = new List<DivisionData>();

            for (int i = 0; i < 3; ++i)
            {
                // Reads bd[0] to bd[2], so bd needs three entries; unresolved ids are dropped and
                // later divisions move forward in the result.
                DivisionData _db = UserSave.divisions.FindDivision(bd[i]);
                if (_db != null)
                {
                    result.Add(_db);
                }
            }

            return result;
        }

        /// <summary>
        /// 個別用データ
        /// </summary>
        public List<DivUnitData> GetBaseDivUnit(DivisionData d)
        {
            List<DivUnitData> result = new List<DivUnitData>();

            // Six records per division regardless of occupancy, so d.divs needs six entries; -1
            // marks an empty slot that gets a record without a unit.
            for (int i = 0; i < 6; ++i)
            {
                DivUnitData unit = new DivUnitData();
                unit.division = d;

                if (d.divs[i] != -1)
                {
                    // Any id containing the letter "p" is resolved with GetPlayer and every other
                    // id with GetEnemy, so player and enemy divisions can share this panel.
                    if (d.id.Contains("p"))
                    {
                        unit.unit = UserSave.unitData.GetPlayer(d.divs[i]);
                    }
                    else
                    {
                        unit.unit = UserSave.unitData.GetEnemy(d.divs[i]);
                    }
                }
                unit.num = d.index;
                unit.pos = i;
                // True only for the slot whose index equals d.leader; an out-of-range leader marks
                // no slot.
                unit.leader = (d.leader == i);
                unit.token = "divunit";
                result.Add(unit);
            }

            return result;
        }

        public void SetData(MapData obj)
        {
            _data = GetBaseDivs(obj.corps);
            DataUpdate();
        }

        public void DataUpdate()
        {
            if (_data != null)
            {
                for (int i = 0; i < 3; ++i)
                {
                    // Slots beyond the list are hidden here, whereas OnShow only clears them.
                    if (i < _data.Count)
                    {
                        _divs[i].SetData(GetBaseDivUnit(_data[i]));
                        _divs[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        _divs[i].gameObject.SetActive(false);
                    }
                }
            }
        }

        public void OnShow(List<DivisionData> dd, int nx)
        {
            // The panel is shown before the list is checked, so an empty list still shows the
            // panel with cleared slots.
            _panel.SetActive(true);

            _data = dd;

            for (int i = 0; i < 3; ++i)
            {

                if (i < dd.Count)
                {
                    _divs[i].SetData(GetBaseDivUnit(_data[i]));

                    if (_sel[i] != null)
                    {
                        // The selection marker follows the division's enable flag; slots without a
                        // division have theirs switched off below.
                        _sel[i].SetActive(_data[i].enable);
                    }

                }
                else
                {
                    // Cleared rather than deactivated; when SwitchParUpdate later runs DataUpdate,
                    // these slots end up hidden.
                    _divs[i].ClearData();

                    if (_sel[i] != null)
                    {
                        _sel[i].SetActive(false);
                    }
                }
            }

            for (int i = 0; i < _buttomMode.Length; ++i)
            {

                if (_buttomMode[i] != null)
                {
                    // Only the button object whose index equals ButtomMode stays active, e.g. mode
                    // 1 shows mode1 and hides mode0.
                    _buttomMode[i].SetActive(i == ButtomMode);
                }

            }

            if (_buttomCount != null)
            {

                // In player mode the counter keeps whatever it showed before.
                if (ButtomMode == 1)
                {
                    // The counter shows the current win count against the map header's win target.
                    _buttomCount.value1 = UserSave.mapData.winCount;
                    _buttomCount.max1 = UserSave.mapData.headData.winData;
                }
            }

            // Refreshes the rate label and, when that button exists, redraws the slots once more.
            SwitchParUpdate();
        }

        public void OnShow()
        {
            _panel.SetActive(true);
        }

        public void OnHide()
        {
            _panel.SetActive(false);
        }

        public void SetSwitchPar(ButtonEventData e)
        {
            RecoveryFunction rec = FunctionSet.Instance.recovery;

            rec.parIndex += 1;
            // Wraps to 0 at parVal.Length, e.g. with three rates index 2 becomes 0.
            rec.parIndex = rec.parIndex >= rec.parVal.Length ? 0 : rec.parIndex;

            SwitchParUpdate();
        }

        public void SwitchParUpdate()
        {

            if (_buttomPar != null)
            {
                RecoveryFunction rec = FunctionSet.Instance.recovery;

                // parIndex wraps on parVal.Length but indexes parStr, so parStr needs an entry for
                // every rate index.
                _buttomPar.MLabelTarget.text = rec.parStr[rec.parIndex];

                DataUpdate();
            }

        }

        /// <summary>
        /// 現在部隊設定値をそのまま作戦に移す
        /// </summary>
        public void OnSetStrategy(ButtonEventData e)
        {
            int tid = UserSave.divisions.player[e.buttonIndex].target;
            tid++;
            // Cycles 0, 1, 2 and back to 0 for the player division at the button's index, then
            // redraws.
            tid %= 3;
            UserSave.divisions.player[e.buttonIndex].target = tid;
            DataUpdate();
        }

        /// <summary>
        /// Both apply buttons get the same interactable and active state from b, so
        /// _buttomModeApply needs at least two entries.
        /// </summary>
        public void SetButtomMode(bool b)
        {
            //カメラの状態に合わせてボタンを調節する

            _buttomModeApply[0].SetInteractable(b, true, true);
            _buttomModeApply[0].SetActiveCheck(b);
            _buttomModeApply[1].SetInteractable(b, true, true);
            _buttomModeApply[1].SetActiveCheck(b);

        }
    }
}
