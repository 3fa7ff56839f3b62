/*
 * Drives the modal medal panel of the employ scene. It keeps the selected medal slot in select,
 * forwards medal and title changes to the EmpolyControl parent, and after each change has
 * TitlelistsHandler redraw from the employ data. It also builds the candidate title lists that
 * TitlelistsHandler asks for: it matches each medal item's id from EmployData.GetMedalId against
 * medal[0] in the title table, filters by slot position and search text, and orders by position.
 * OnOpen and OnClose tie the panel's visibility to the IsShow flag and to input locking, and
 * OnCancel hands the panel to CoreModalControl.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using EquipScene;
using FunctionSets;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EmployScene
{
    public class MedalCanvasControl : ControlBase, IModalStartDelay, MedalCanvasInterface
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
        /// Selected medal slot. TitlelistsHandler.UpdateData treats 0 as the position-1 slot and 1
        /// as the position-2 slot, and GetFilterSelect and GetFilterSelectFirst get the same
        /// mapping by passing select + 1.
        /// </summary>
        public int select;

        [SerializeField]
        private EquipInfoHandler _infoHandler;

        public bool IsPanelShow
        {
            get
            {
                return _panel.activeSelf;
            }
        }

        /// <summary>
        /// The panel starts hidden; Show, OnShow or OnOpen turn it on.
        /// </summary>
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
        /// Shows equip type 17 in the equip list, which is the same type GetFilterAll and
        /// GetFilterAll2 collect medal items from. It then redraws the title list for the selected
        /// slot.
        /// </summary>
        public void DrawUpdate()
        {
            _EquipCanvas.SetFilter(17);
            _EquipCanvas.SetData(0);
            _Titlelists.UpdateData(select);
        }

        public void MedalUpdate(object obj)
        {
            // A null argument passes the cast and is ignored; a non-null object of another type
            // makes the cast throw.
            ItemData itemData = (ItemData)obj;
            if (itemData != null)
            {
                _Titlelists.ViewData(itemData);
            }
        }

        /// <summary>
        /// Clicking the slot that is already selected overwrites that slot's tmedal entry with its
        /// medal entry before the redraw. Clicking the other slot only moves the selection.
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
        /// Deletes the slot given by the button, which may differ from select, but the redraw still
        /// uses select.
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
        /// Finds the clicked row by its button index, which TitlelistsBlockHandler.SetData sets
        /// from the title's index. The slot's medal is set first, to the item the title was listed
        /// under (stored in itemdata by GetFilterAll2), and then the title, so both go into the
        /// same slot.
        /// </summary>
        public void OnSetTitle(ButtonEventData e)
        {
            TitleDataSet t = _Titlelists.titles.Find((TitleDataSet a) => a.index == e.buttonIndex);
            _parent.OnSetMedal(t.itemdata, select);
            _parent.OnSetTitle(t, select);
            _Titlelists.UpdateData(select);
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
        /// In preview mode (testview, set by TitlelistsHandler.ViewData), hovering a title returns
        /// to the normal list for the selected slot, because UpdateData clears testview. Outside
        /// preview mode it shows the skill comment for id.
        /// </summary>
        public void OnTitlesEnter(string id)
        {
            if (_Titlelists.testview)
            {
                _Titlelists.UpdateData(select);
            }
            else
            {
                OnSkillComment(id);
            }
        }

        /// <summary>
        /// Works like the string overload. Outside preview mode it also fills the item info with
        /// the title's medal item and shows the comment of the title's attached skill.
        /// </summary>
        public void OnTitlesEnter(TitleDataSet titles)
        {
            if (_Titlelists.testview)
            {
                _Titlelists.UpdateData(select);
            }
            else
            {
                _infoHandler.SetData(titles.itemdata, istarget: false);
                OnSkillComment(titles.attach.id);
            }
        }

        [Obsolete]
        public List<TitleDataSet> GetFilterAll(ItemData im, int pos, string st = "")
        {
            List<TitleDataSet> list = new List<TitleDataSet>();
            List<ItemData> list2 = new List<ItemData>();
            if (im != null)
            {
                list2.Add(im);
            }
            else
            {
                list2 = Save.itemData.FindAll((ItemData a) => a.equipType.id == 17 && a.max > 0);
            }
            foreach (ItemData v in list2)
            {
                List<TitleDataSet> list3 = new List<TitleDataSet>();
                int mx = EmployData.GetMedalId(v);
                list3 = ((pos != 0) ? LDTitleDataSet.Instance.FindAll((TitleDataSet a) => !string.IsNullOrEmpty(a.name) && a.medal[0] == mx && (a.pos == pos || a.pos == 0)) : LDTitleDataSet.Instance.FindAll((TitleDataSet a) => !string.IsNullOrEmpty(a.name) && a.medal[0] == mx));
                list3 = GetFilterSort(list3);
                foreach (TitleDataSet item in list3)
                {
                    UserDataSet.skills.GetSkill(item.id);
                    string name = item.attach.name;
                    if (string.IsNullOrEmpty(st) || (!string.IsNullOrEmpty(st) && name.Contains(st)))
                    {
                        item.itemdata = v;
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Works like GetFilterAll, but keeps an item's titles only when ud is non-null and
        /// GetEmployGrowth accepts the item for that unit, so a null ud gives an empty list.
        /// Example: with pos 2 and an empty st, an item with medal id 4 contributes its named
        /// titles whose medal[0] is 4 and whose pos is 2 or 0, ordered pos 0 first, then pos 2.
        /// </summary>
        public List<TitleDataSet> GetFilterAll2(UnitData ud, ItemData im, int pos, string st = "")
        {
            List<TitleDataSet> list = new List<TitleDataSet>();
            List<ItemData> list2 = new List<ItemData>();
            if (im != null)
            {
                list2.Add(im);
            }
            else
            {
                list2 = Save.itemData.FindAll((ItemData a) => a.equipType.id == 17 && a.max > 0);
            }
            foreach (ItemData v in list2)
            {
                if (ud == null || !FunctionSet.Instance.employ.GetEmployGrowth(ud, v))
                {
                    continue;
                }
                List<TitleDataSet> list3 = new List<TitleDataSet>();
                int mx = EmployData.GetMedalId(v);
                list3 = ((pos != 0) ? LDTitleDataSet.Instance.FindAll((TitleDataSet a) => !string.IsNullOrEmpty(a.name) && a.medal[0] == mx && (a.pos == pos || a.pos == 0)) : LDTitleDataSet.Instance.FindAll((TitleDataSet a) => !string.IsNullOrEmpty(a.name) && a.medal[0] == mx));
                list3 = GetFilterSort(list3);
                foreach (TitleDataSet item in list3)
                {
                    string name = item.attach.name;
                    // The search text is matched as a substring of the attached skill's name; an
                    // empty st keeps every title.
                    if (string.IsNullOrEmpty(st) || (!string.IsNullOrEmpty(st) && name.Contains(st)))
                    {
                        // Tags the title with the medal item it came from. UpdateData passes this
                        // to the row for its icon, and OnSetTitle sets it as the slot's medal.
                        item.itemdata = v;
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        public List<TitleDataSet> GetFilter(int mx, int pos)
        {
            List<TitleDataSet> list = new List<TitleDataSet>();
            // An mx of -1 means no medal and yields an empty list; a nonzero pos keeps titles
            // for that slot or pos 0.
            if (mx != -1)
            {
                list = LDTitleDataSet.Instance.FindAll((TitleDataSet a) => a.medal[0] == mx && (pos == 0 || a.pos == pos || a.pos == 0));
                Debug.Log("mx= " + mx + " tb= " + list.Count);
            }
            return GetFilterSort(list);
        }

        /// <summary>
        /// Reorders titles by pos: all pos 1 first, then pos 0, then pos 2, keeping the input order
        /// within each group and dropping any other pos value. Example: pos values [2, 0, 1, 0]
        /// come out as [1, 0, 0, 2].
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

        /// <summary>
        /// Uses select + 1 as the position, so slot 0 asks for position-1 titles and slot 1 asks
        /// for position-2 titles, each together with position 0.
        /// </summary>
        public List<TitleDataSet> GetFilterSelect(int im)
        {
            return GetFilter(im, select + 1);
        }

        /// <summary>
        /// Returns null when mx is -1 or nothing matches. Otherwise it returns the first title in
        /// GetFilterSort order: for slot 0 a position-1 title comes before position-0 ones, and for
        /// slot 1 a position-0 title comes before position-2 ones.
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

        /// <summary>
        /// Changes the slot without redrawing; the next UpdateData call uses it.
        /// </summary>
        public void SetSelect(int n)
        {
            select = n;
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

        /// <summary>
        /// An open while IsShow is already set only unlocks input and skips the refresh. A first
        /// open refreshes the parent's medal state and the lists, and only then sets IsShow and
        /// unlocks input.
        /// </summary>
        public override IEnumerator OnOpen()
        {
            if (IsShow)
            {
                OnUnlockInput();
                yield break;
            }
            _panel.SetActive(true);
            _parent.OnInitMedal();
            _Titlelists.UpdateData(select);
            DrawUpdate();
            IsShow = true;
            _panel.gameObject.SetActive(value: true);
            OnUnlockInputFirst();
        }

        /// <summary>
        /// Clears IsShow and locks input before hiding, so the next OnOpen refreshes again.
        /// </summary>
        public override IEnumerator OnClose()
        {
            IsShow = false;
            OnlockInput();
            _panel.gameObject.SetActive(value: false);
            yield break;
        }

        public void OnCancel(ButtonEventData e)
        {
            CoreModalControl.Instance.RestorModal(base.gameObject, required: false);
        }

        public override void OnKeyUpdate()
        {
        }
    }
}
