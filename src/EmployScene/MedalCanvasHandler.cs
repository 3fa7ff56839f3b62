/*
 * Non-modal medal panel with the same MedalCanvasInterface as MedalCanvasControl. It keeps the
 * selected slot in select, sends medal and title changes to the EmpolyControl parent, and has
 * TitlelistsHandler redraw after each one; TitlelistsReceiver calls OnViewMedal on hover and
 * OnSetMedal on click. Unlike MedalCanvasControl, title clicks are ignored in preview mode and set
 * only the title, and hovering only shows the skill comment. Titles are matched without the
 * nonempty-name check: by item, by medal id, or from the item id in GetFilterAll.
 */
using System;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using EquipScene;
using FunctionSets;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace EmployScene
{
    public class MedalCanvasHandler : CoreMonoBehaviour, MedalCanvasInterface
    {
        [SerializeField]
        private EmpolyControl _parent;

        [SerializeField]
        [SetComponent("panel")]
        private GameObject _panel;

        [SerializeField]
        [SetComponent("this")]
        private EquipListHandler _EquipCanvas;

        [SerializeField]
        [SetComponent("panel/titlelist")]
        private TitlelistsHandler _Titlelists;

        [SerializeField]
        [SetComponent("panel/comment")]
        private ValueControl _scomment;

        /// <summary>
        /// Selected medal slot; select + 1 is the title position used by GetFilterSelect, so 0 maps
        /// to 1 and 1 maps to 2.
        /// </summary>
        public int select;

        public bool IsPanelShow
        {
            get
            {
                return _panel.activeSelf;
            }
        }

        private void Awake()
        {
            _panel.SetActive(false);
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        public void PanelActive(bool b)
        {
            _panel.SetActive(b);
        }

        /// <summary>
        /// Shows equip type 17 in the equip list, then redraws the titles for the selected slot.
        /// </summary>
        public void DrawUpdate()
        {
            _EquipCanvas.SetFilter(17);
            _EquipCanvas.SetData(0);
            _Titlelists.UpdateData(select);
        }

        public void MedalUpdate(object obj)
        {
            ItemData itemData = (ItemData)obj;
            if (itemData != null)
            {
                _Titlelists.ViewData(itemData);
            }
        }

        /// <summary>
        /// Reselecting the current slot copies its medal entry over its tmedal entry before
        /// redrawing.
        /// </summary>
        public void OnSelectMedal(ButtonEventData e)
        {
            EmployData employData = FunctionSet.Instance.employ.employData;
            if (select == e.buttonIndex)
            {
                employData.tmedal[select] = employData.medal[select];
            }
            select = e.buttonIndex;
            _Titlelists.UpdateData(select);
        }

        public void OnSetMedalEvent(object obj)
        {
            // A null argument is ignored; a non-null object of another type makes the cast throw.
            ItemData itemData = (ItemData)obj;
            if (itemData != null)
            {
                OnSetMedal(itemData);
            }
        }

        public void OnSetMedal(ItemData im)
        {
            _parent.OnSetMedal(im, select);
            _Titlelists.UpdateData(select);
        }

        /// <summary>
        /// Deletes the button's slot but redraws for select.
        /// </summary>
        public void OnDeleteMedal(ButtonEventData e)
        {
            _parent.OnDeleteMedal(e.buttonIndex);
            _Titlelists.UpdateData(select);
        }

        public void OnDeleteMedal()
        {
            _parent.OnDeleteMedal(select);
            _Titlelists.UpdateData(select);
        }

        public void OnViewMedal(ItemData im)
        {
            _Titlelists.ViewData(im);
        }

        public void OnRecallMedal()
        {
            _Titlelists.UpdateData(select);
        }

        /// <summary>
        /// Clicks do nothing in preview mode (testview). Otherwise the row's title, found by button
        /// index, is set on the selected slot without changing that slot's medal.
        /// </summary>
        public void OnSetTitle(ButtonEventData e)
        {
            if (!_Titlelists.testview)
            {
                TitleDataSet titleDataSet = _Titlelists.titles.Find((TitleDataSet a) => a.index == e.buttonIndex);
                _parent.OnSetTitle(titleDataSet, select);
                _Titlelists.UpdateData(select);
            }
        }

        public void OnSkillComment(string id)
        {
            string text = "";
            PassiveDataSet passiveDataSet = LDPassiveDataSet.Instance.Find((PassiveDataSet a) => a.id == id);
            if (passiveDataSet != null)
            {
                text = passiveDataSet.comment;
            }
            _scomment.text = text;
        }

        /// <summary>
        /// In preview mode hovering returns to the normal list, because UpdateData clears testview.
        /// Otherwise it shows the attached skill's comment.
        /// </summary>
        public void OnTitlesEnter(TitleDataSet titles)
        {
            if (_Titlelists.testview)
            {
                _Titlelists.UpdateData(select);
            }
            else
            {
                OnSkillComment(titles.attach.id);
            }
        }

        /// <summary>
        /// Converts the item to its medal id with EmployData.GetMedalId; a null item gives an empty
        /// list. A pos of 0 keeps every title of that medal, and a nonzero pos keeps that position
        /// plus position 0. The result is ordered by GetFilterSort.
        /// </summary>
        public List<TitleDataSet> GetFilter(ItemData im, int pos)
        {
            List<TitleDataSet> list = new List<TitleDataSet>();
            if (im != null)
            {
                int mx = EmployData.GetMedalId(im);
                list = ((pos != 0) ? LDTitleDataSet.Instance.FindAll((TitleDataSet a) => a.medal[0] == mx && (a.pos == pos || a.pos == 0)) : LDTitleDataSet.Instance.FindAll((TitleDataSet a) => a.medal[0] == mx));
                Debug.Log("id= " + im.id + " mx= " + mx + " tb= " + list.Count);
            }
            return GetFilterSort(list);
        }

        /// <summary>
        /// An mx of -1 gives an empty list; otherwise it applies the same position rule as the item
        /// overload.
        /// </summary>
        public List<TitleDataSet> GetFilter(int mx, int pos)
        {
            List<TitleDataSet> list = new List<TitleDataSet>();
            if (mx != -1)
            {
                list = ((pos != 0) ? LDTitleDataSet.Instance.FindAll((TitleDataSet a) => a.medal[0] == mx && (a.pos == pos || a.pos == 0)) : LDTitleDataSet.Instance.FindAll((TitleDataSet a) => a.medal[0] == mx));
                Debug.Log("mx= " + mx + " tb= " + list.Count);
            }
            return GetFilterSort(list);
        }

        /// <summary>
        /// Takes the medal id from the second '-'-separated part of the item id minus one, so a
        /// part of 3 gives id 2, and keeps every title for it in GetFilterSort order. An id without
        /// '-', or with a non-numeric second part, throws.
        /// </summary>
        public List<TitleDataSet> GetFilterAll(ItemData im)
        {
            List<TitleDataSet> list = new List<TitleDataSet>();
            if (im != null)
            {
                int mx = int.Parse(im.id.Split('-')[1]) - 1;
                list = LDTitleDataSet.Instance.FindAll((TitleDataSet a) => a.medal[0] == mx);
            }
            return GetFilterSort(list);
        }

        /// <summary>
        /// Puts pos 1 titles first, then pos 0, then pos 2, keeping the input order within each
        /// group and dropping other pos values; for example [0, 2, 1] becomes [1, 0, 2].
        /// </summary>
        public List<TitleDataSet> GetFilterSort(List<TitleDataSet> tb)
        {
            List<TitleDataSet> list = new List<TitleDataSet>();
            int[] array = new int[3]
            {
            1,
            0,
            2
            };
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < tb.Count; j++)
                {
                    if (tb[j].pos == array[i])
                    {
                        list.Add(tb[j]);
                    }
                }
            }
            return list;
        }

        public List<TitleDataSet> GetFilterSelect(int im)
        {
            return GetFilter(im, select + 1);
        }

        /// <summary>
        /// Returns null when nothing matches. Otherwise it returns the first title after sorting,
        /// which for slot 1 puts a position-0 title ahead of position-2 ones.
        /// </summary>
        public TitleDataSet GetFilterSelectFirst(int im)
        {
            List<TitleDataSet> filter = GetFilter(im, select + 1);
            if (filter.Count <= 0)
            {
                return null;
            }
            return filter[0];
        }

        public void Show()
        {
            _panel.SetActive(true);
            _parent.OnInitMedal();
            DrawUpdate();
        }

        /// <summary>
        /// Sets select before the redraw so the panel opens on slot n.
        /// </summary>
        public void Show(int n)
        {
            _panel.SetActive(true);
            _parent.OnInitMedal();
            select = n;
            _Titlelists.UpdateData(select);
            DrawUpdate();
        }

        public void Hide()
        {
            _panel.SetActive(false);
        }

        /// <summary>
        /// Toggles the panel: shows and refreshes it when hidden, and hides it otherwise.
        /// </summary>
        public void OnShow(ButtonEventData e)
        {
            if (!_panel.activeSelf)
            {
                Show();
            }
            else
            {
                Hide();
            }
        }
    }
}
