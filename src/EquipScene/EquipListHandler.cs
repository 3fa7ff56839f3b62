using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using UnityEngine;

namespace EquipScene
{
    /// <summary>
    /// The item grid: lists the save's items for the menu mode (-1 none and 1 sell/2 use: owned
    /// items, 0 buy: items on sale, 3 to 5: owned items fitting that slot of the unit) and the
    /// filter (0 every type, else one equip type id), pages them onto its blocks, and shows the
    /// unit's three slots, the mode buttons and the step button (how many a buy, sale or use takes:
    /// EquipFunction.parIndex). itemInfo is the item info panel.
    /// </summary>
    public class EquipListHandler : CoreMonoBehaviour
    {
        [SerializeField, SetComponent("list/itemblock{0}", 20)]
        private EquipListBlockHandler[] _blocks;

        [SerializeField, SetComponent("list/page")]
        private ValueControl _pageView;

        // 購入 売却 使用
        [SerializeField, SetComponent("mode/mode{0}", 3)]
        private ButtonExpander[] _modes;

        // ユニットの装備枠（buttonIndex 3..5）
        [SerializeField, SetComponent("unit/slot{0}", 3)]
        private ButtonExpander[] _slots;

        // 数量 x1 x4 x10
        [SerializeField, SetComponent("mode/par")]
        private ButtonExpander _par;

        [SerializeField, SetComponent("info")]
        private EquipInfoHandler _itemInfo;

        private readonly List<ItemData> _items = new List<ItemData>();
        private int _filter;
        private int _menuMode = -1;
        private int _slot = -1;
        private int _page;
        private UnitData _unit;

        public EquipInfoHandler itemInfo
        {
            get { return _itemInfo; }
        }

        public void SetFilter(int equipTypeId)
        {
            _filter = equipTypeId;
            _page = 0;
            Draw();
        }

        public void SetData(int page)
        {
            _page = page;
            Draw();
        }

        public void UpdateData()
        {
            Draw();
        }

        public void ClearData()
        {
            _items.Clear();
            _page = 0;
            for (int i = 0; i < _blocks.Length; i++)
            {
                _blocks[i].SetData(null);
            }
            _itemInfo.ClearStack();
            _itemInfo.ClearData();
        }

        public void UpdateDataUnit(UnitData unit)
        {
            _unit = unit;
            Draw();
        }

        /// <summary>
        /// Modes below 3 drop the slot selection.
        /// </summary>
        public void SetMenuMode(int equipMode)
        {
            _menuMode = equipMode;
            if (_menuMode < 3)
            {
                _slot = -1;
            }
            _page = 0;
            Draw();
        }

        public void SetUnitSelect(int slot)
        {
            _slot = slot;
            Draw();
        }

        /// <summary>
        /// Stacks the item in the unit's slot in the info panel; an empty slot clears the stack.
        /// </summary>
        public void SetItemStack(int slot)
        {
            ItemData item = SlotItem(slot);
            if (item != null)
            {
                _itemInfo.SetDataStack(item);
            }
            else
            {
                _itemInfo.ClearStack();
            }
        }

        /// <summary>
        /// An item block's button: stacks its item in the info panel.
        /// </summary>
        public void OnSelect(ButtonEventData e)
        {
            ItemData item = e.expanderData.Length > 0 && e.expanderData[0] != null ? e.expanderData[0].Get<ItemData>() : null;
            if (item != null && _itemInfo.GetStackData<ItemData>() != item)
            {
                _itemInfo.SetDataStack(item);
            }
        }

        /// <summary>
        /// The step button: the next step (x1, x4, x10, then x1 again).
        /// </summary>
        public void SetSwitchPar(ButtonEventData e)
        {
            EquipFunction equip = FunctionSet.Instance.equip;
            equip.parIndex = (equip.parIndex + 1) % equip.parVal.Length;
            Draw();
        }

        public void OnPageAdd(ButtonEventData e)
        {
            _page++;
            Draw();
        }

        public void OnPageSub(ButtonEventData e)
        {
            _page--;
            Draw();
        }

        private ItemData SlotItem(int slot)
        {
            if (_unit == null || slot < 0 || slot >= _unit.equips.Count || _unit.equips[slot].index == -1)
            {
                return null;
            }
            int index = _unit.equips[slot].index;
            return UserDataSet.Save.itemData.Find(a => a.index == index);
        }

        private bool IsListed(ItemData a)
        {
            if (a == null || a.id.IsEmpty())
            {
                return false;
            }
            int type = a.equipType.id;
            if (_menuMode >= 3 && _menuMode <= 5 && _unit != null)
            {
                return type == _unit.unitDatas.equipID[_menuMode - 3] && a.max > 0;
            }
            if (_filter != 0 && type != _filter)
            {
                return false;
            }
            return _menuMode == 0 ? a.open : a.max > 0;
        }

        private void Draw()
        {
            _items.Clear();
            _items.AddRange(UserDataSet.Save.itemData.FindAll(IsListed));

            int size = Mathf.Max(1, _blocks.Length);
            int pages = Mathf.Max(1, (_items.Count + size - 1) / size);
            _page = Mathf.Clamp(_page, 0, pages - 1);
            for (int i = 0; i < _blocks.Length; i++)
            {
                int ix = _page * size + i;
                _blocks[i].SetData(ix < _items.Count ? _items[ix] : null);
            }
            _pageView.value1 = _page + 1;
            _pageView.max1 = pages;

            EquipFunction equip = FunctionSet.Instance.equip;
            _par.MLabelTarget.text = equip.parStr[equip.parIndex];

            for (int i = 0; i < _modes.Length; i++)
            {
                _modes[i].buttonIndex = i;
                _modes[i].SetActiveCheck(_menuMode == i);
            }
            for (int i = 0; i < _slots.Length; i++)
            {
                _slots[i].buttonIndex = i + 3;
                _slots[i].SetActiveCheck(_slot == i);
                bool has = _unit != null && i < _unit.unitDatas.equipID.Count && _unit.unitDatas.equipID[i] != -1;
                _slots[i].SetInteractable(has, true, true);
                ItemData item = SlotItem(i);
                if (item != null)
                {
                    _slots[i].MLabelTarget.text = item.name;
                    _slots[i].IconTarget.sprite = AssetLoad.Load<Sprite>("itemresource@{0}:{1}".Params(item.id.Split('-')[0], item.id));
                    _slots[i].IconTarget.enabled = true;
                }
                else
                {
                    int type = has ? _unit.unitDatas.equipID[i] : -1;
                    _slots[i].MLabelTarget.text = type >= 0 && type < DataSetDef.STR_EQUIPTYPE_NAME.Count ? DataSetDef.STR_EQUIPTYPE_NAME[type] : "";
                    _slots[i].IconTarget.enabled = false;
                }
            }
        }
    }
}
