/*
 * Draws the two medal slots, their current titles, and a 14-row page of candidate titles for the
 * selected slot. Slot contents come from the employ data and candidates from
 * MedalCanvasControl.GetFilterAll2. UpdateData is the normal view: it clears testview, applies the
 * slot's position and the search field text, and pages with the slider. ViewData and ViewDataList
 * set testview and preview titles with no position filter, and ClearData blanks the slots and
 * rows.
 */
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace EmployScene
{
    public class TitlelistsHandler : CoreMonoBehaviour
    {
        [SerializeField]
        [SetComponent("medal{0}/Button", 2)]
        private ButtonExpander[] _medal;

        [SerializeField]
        [SetComponent("titlelists{0}", 2)]
        private TitlelistsBlockHandler[] _settitle;

        [SerializeField]
        [SetComponent("plate_list/list/title{0}", 14)]
        private TitlelistsBlockHandler[] _title;

        [SerializeField]
        private MedalCanvasControl _medalCanvas;

        /// <summary>
        /// Candidates currently listed; MedalCanvasControl.OnSetTitle searches it by index.
        /// </summary>
        public List<TitleDataSet> titles = new List<TitleDataSet>();

        /// <summary>
        /// True while a preview from ViewData or ViewDataList is shown; UpdateData clears it.
        /// </summary>
        public bool testview;

        [SerializeField]
        private ValuePagesSlider2Control _slider;

        [SerializeField]
        private InputField _skillsh;

        private void Start()
        {
        }

        private void Update()
        {
        }

        /// <summary>
        /// sel 0 maps to position 1 and sel 1 to position 2. Any other value checks neither slot
        /// button and passes position 0, which GetFilterAll2 treats as no position filter.
        /// </summary>
        public void UpdateData(int sel)
        {
            testview = false;
            titles.Clear();
            EmployData employData = FunctionSet.Instance.employ.employData;
            int target = 0;
            if (sel == 0)
            {
                target = 1;
            }
            if (sel == 1)
            {
                target = 2;
            }
            _medal[0].SetActiveCheck(target == 1);
            _medal[1].SetActiveCheck(target == 2);
            for (int i = 0; i < 2; i++)
            {
                // A slot with no tmedal shows no icon, label or current title, even when a title
                // is stored for it.
                if (employData.tmedal[i] != null)
                {
                    string path = "itemresource@{0}:{1}".Params(employData.tmedal[i].id.Split('-')[0], employData.tmedal[i].id);
                    _medal[i].IconTarget.sprite = AssetLoad.Load<Sprite>(path);
                    _medal[i].IconTarget.enabled = true;
                    if (employData.titles[i] != null)
                    {
                        _medal[i].MLabelTarget.text = employData.titles[i].name;
                        _settitle[i].SetData(employData.titles[i], b: false, employData.tmedal[i]);
                    }
                    else
                    {
                        _medal[i].MLabelTarget.text = "";
                        _settitle[i].ResetDraw();
                    }
                }
                else
                {
                    _medal[i].IconTarget.enabled = false;
                    _medal[i].MLabelTarget.text = "";
                    _settitle[i].ResetDraw();
                }
            }
            // A null tmedal for the selected slot makes GetFilterAll2 scan every medal item, and
            // sel is also used as an index into tmedal and titles.
            titles = _medalCanvas.GetFilterAll2(employData.selectUnit, employData.tmedal[sel], target, _skillsh.text);
            // The slider max is the number of titles beyond one page: 20 titles give 6, and 14 or
            // fewer give 0.
            _slider.SetMax(Mathf.Max(titles.Count - 14, 0));
            int page = _slider.page;
            for (int j = 0; j < 14; j++)
            {
                _title[j].SetButton(b: false);
                // Row j shows titles[page + j]. With 20 titles on page 6, rows 0 to 13 show titles
                // 6 to 19 and no row is reset.
                if (j < titles.Count - page)
                {
                    TitleDataSet titleDataSet = titles[page + j];
                    // A row is checked when its title equals the one stored for the selected slot.
                    _title[j].SetData(titleDataSet, titleDataSet == employData.titles[sel], titleDataSet.itemdata);
                }
                else
                {
                    _title[j].ResetDraw();
                }
            }
        }

        /// <summary>
        /// The preview starts at the first title regardless of the slider page and draws rows
        /// unchecked; a null im clears the view instead.
        /// </summary>
        public void ViewData(ItemData im)
        {
            if (im != null)
            {
                testview = true;
                titles.Clear();
                EmployData employData = FunctionSet.Instance.employ.employData;
                titles = _medalCanvas.GetFilterAll2(employData.selectUnit, im, 0);
                for (int i = 0; i < 14; i++)
                {
                    _title[i].SetButton(b: false);
                    if (i < titles.Count)
                    {
                        _title[i].SetData(titles[i], b: false, titles[i].itemdata);
                    }
                    else
                    {
                        _title[i].ResetDraw();
                    }
                }
            }
            else
            {
                ClearData();
            }
        }

        /// <summary>
        /// Each item replaces titles, so the rows show the list for the last item in im, drawn
        /// without a medal icon. When testview is still false after the loop, nothing is drawn
        /// after ClearData.
        /// </summary>
        public void ViewDataList(List<ItemData> im)
        {
            ClearData();
            titles.Clear();
            EmployData employData = FunctionSet.Instance.employ.employData;
            for (int i = 0; i < im.Count; i++)
            {
                if (im != null)
                {
                    testview = true;
                    titles = _medalCanvas.GetFilterAll2(employData.selectUnit, im[i], 0);
                }
            }
            if (!testview)
            {
                return;
            }
            int page = _slider.page;
            for (int j = 0; j < 14; j++)
            {
                _title[j].SetButton(b: false);
                if (j < titles.Count - page)
                {
                    _title[j].SetData(titles[page + j], b: false);
                }
                else
                {
                    _title[j].ResetDraw();
                }
            }
        }

        /// <summary>
        /// Resets the slider to page 0 with no extra pages, and hides the slot icons, labels and
        /// all rows. testview and the current-title blocks are left as they are.
        /// </summary>
        public void ClearData()
        {
            _slider.page = 0;
            _slider.SetMax(0);
            for (int i = 0; i < 2; i++)
            {
                _medal[i].IconTarget.enabled = false;
                _medal[i].MLabelTarget.text = "";
            }
            for (int j = 0; j < 14; j++)
            {
                _title[j].ResetDraw();
            }
        }
    }
}
