/*
 * Shows a single division in one slot handler together with the current recovery rate. The rate
 * index lives on the shared FunctionSet recovery object and is stepped forward or backward with
 * wrap-around by the page buttons. Each label refresh also redraws the division through
 * DataUpdate, which does nothing until SetData or OnShow supplies a division. OnShow assigns the
 * division, draws it and refreshes both the button label and the page label, so the slot can be
 * redrawn up to three times in one call.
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
    public class MapDivisionsHealHandler : CoreMonoBehaviour
    {


        /// <summary>
        /// Bound to the object this handler sits on, so OnHide hides the handler's own object.
        /// </summary>
        [SerializeField, SetComponent("this")]
        private GameObject _panel;

        [SerializeField, SetComponent("divmapblock0")]
        private DivisionsHandler _divs;

        [SerializeField, SetComponent("buttom/par")]
        private ButtonExpander _buttomPar;

        /// <summary>
        /// Null until SetData or OnShow; DataUpdate skips the redraw while it is null.
        /// </summary>
        DivisionData _data;

        [SerializeField]
        ValueControl _pages;

        private void Awake()
        {
        }

        void Start()
        {
            // Runs before any division is set, so the null check in DataUpdate keeps this to a
            // label refresh.
            SwitchParUpdatePage();
        }

        void Update()
        {

        }

        /// <summary>
        /// 個別用データ
        /// </summary>
        public List<DivUnitData> GetBaseDivUnit(DivisionData d)
        {
            List<DivUnitData> result = new List<DivUnitData>();

            // Six records per division, so d.divs needs six entries; -1 leaves a slot's record
            // without a unit.
            for (int i = 0; i < 6; ++i)
            {
                DivUnitData unit = new DivUnitData();
                unit.division = d;

                if (d.divs[i] != -1)
                {
                    // Ids containing "p" are looked up with GetPlayer, all others with GetEnemy.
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
                unit.leader = (d.leader == i);
                unit.token = "divunit";
                result.Add(unit);
            }

            return result;
        }

        public void SetData(DivisionData obj)
        {
            _data = obj;
            DataUpdate();
        }

        public void DataUpdate()
        {
            if (_data != null)
            {
                _divs.SetData(GetBaseDivUnit(_data));

            }
        }

        public void OnShow(DivisionData dd, int nx)
        {
            _panel.SetActive(true);
            _data = dd;

            // Drawn directly here, and both refresh calls below redraw again when their targets
            // exist.
            _divs.SetData(GetBaseDivUnit(_data));

            SwitchParUpdate();
            SwitchParUpdatePage();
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
            // Only wraps upward: reaching parVal.Length resets the index to 0.
            rec.parIndex = rec.parIndex >= rec.parVal.Length ? 0 : rec.parIndex;

            SwitchParUpdate();
        }

        public void SwitchParUpdate()
        {

            if (_buttomPar != null)
            {
                RecoveryFunction rec = FunctionSet.Instance.recovery;

                _buttomPar.MLabelTarget.text = rec.parStr[rec.parIndex];

                DataUpdate();
            }
        }

        public void SwitchParUpdatePage()
        {

            if (_pages != null)
            {
                RecoveryFunction rec = FunctionSet.Instance.recovery;

                // The page label comes from parStr at the current index, so parStr needs an entry
                // for each index in parVal's range.
                _pages.text = rec.parStr[rec.parIndex];

                DataUpdate();
            }
        }

        /// <summary>
        /// ページめくり
        /// </summary>
        public void SwitchParPage(int n)
        {
            RecoveryFunction rec = FunctionSet.Instance.recovery;

            rec.parIndex += n;
            // Checks run in this order, so a one-step move either way lands in range: with three
            // rates, 2 plus 1 becomes 0, and 0 minus 1 becomes -1, then 2.
            rec.parIndex = rec.parIndex >= rec.parVal.Length ? 0 : rec.parIndex;
            rec.parIndex = rec.parIndex < 0 ? rec.parVal.Length - 1 : rec.parIndex;
        }

        public void OnPageAdd(ButtonEventData e)
        {
            // OnPageAdd steps the index back by one and OnPageSub steps it forward; only the page
            // label is refreshed afterwards, not the button label.
            SwitchParPage(-1);
            SwitchParUpdatePage();
        }

        public void OnPageSub(ButtonEventData e)
        {
            SwitchParPage(1);
            SwitchParUpdatePage();
        }

    }
}
