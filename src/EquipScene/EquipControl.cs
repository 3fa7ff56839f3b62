/*
 * Drives the equipment screen: buying, selling and using items, and equipping or unequipping them
 * on a unit's three slots. It coordinates four canvases: a unit list, a unit info panel whose
 * stacked DivUnitData is the current unit, an equipment list with an item-info stack, and a bottom
 * menu. The int EquipMode holds the active mode and steers most handlers: -1 is none, 0 is buy, 1
 * is sell, 2 is use, and 3 to 5 target slots 0 to 2. Every change goes through
 * FunctionSet.Instance.equip, then plays a sound and refreshes the canvases through OnUpdateData
 * or the same four-step sequence.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using CoreSystem.Lite;

namespace EquipScene
{
    public class EquipControl : ControlBase, IModalStartDelay
    {
        [SerializeField]
        [SetComponent("UnitListCanvas")]
        private UnitListHandler _UnitListCanvas;

        [SerializeField]
        [SetComponent("UnitInfoCanvas")]
        private UnitInfoHandler _UnitInfoCanvas;

        [SerializeField]
        [SetComponent("BottomCanvas")]
        private BottomMenuHandler _BottomCanvas;

        [SerializeField]
        [SetComponent("EquipCanvas")]
        private EquipListHandler _EquipCanvas;

        [SerializeField]
        private AudioClip _buyAudio;
        
        [SerializeField]
        private AudioClip _buyAudio2;

        [SerializeField]
        private AudioClip _saleAudio;

        [SerializeField]
        private AudioClip _setEquip;

        [SerializeField]
        private AudioClip _rejectEquip;

        [SerializeField]
        private bool _singleClickMode;

        [SerializeField]
        private bool _singleClickEquipMode;

        /// <summary>
        /// Last item passed to OnSetEquip. A second click on the same instance performs the mode's
        /// action unless a single-click flag is set.
        /// </summary>
        private ItemData ItemEquip;
        /// <summary>
        /// -1 means no mode; the value is handed to _EquipCanvas.SetMenuMode whenever it changes.
        /// </summary>
        public int EquipMode = -1;

        private void Awake()
        {
        }

        private void Start()
        {
            _BottomCanvas.UpdateData();
            _UnitInfoCanvas.ClearData();
            // Registers this object with the modal controller, which presumably drives OnOpen and
            // OnClose.
            CoreModalControl.Instance.ActiveModal(gameObject);
        }

        private void Update()
        {
        }

        public override IEnumerator OnOpen()
        {
            // On a repeat open, only input is unlocked and the screen state is kept.
            if (IsShow)
            {
                OnUnlockInput();
            }
            else
            {
                // First open resets the equipment list, filter and unit list, with no unit shown
                // and the current mode applied, before the opening motion plays.
                IsShow = true;
                _EquipCanvas.ClearData();
                _EquipCanvas.SetFilter(0);
                _UnitListCanvas.SetData(0);
                _EquipCanvas.UpdateDataUnit(null);
                _EquipCanvas.SetMenuMode(EquipMode);

                if (_FrontView != null)
                {
                    yield return _FrontView.OpenMotion();
                }

                // Input stays locked until the front view's open motion has finished.
                OnUnlockInputFirst();
                InformationCutinControl.Instance.SetDialogId(5);
            }
        }

        public override IEnumerator OnClose()
        {
            // IsShow is cleared first so that the next OnOpen takes the full reset path.
            IsShow = false;
            OnlockInput();
            if (_FrontView != null)
            {
                yield return _FrontView.CloseMotion();
            }
        }

        public override void OnKeyUpdate()
        {
        }

        public override void OnRightClick()
        {
            // A right click acts as a click on the bottom menu's Command button.
            CoreModalControl.ExecuteEventClick("BottomCanvas/menu/Command");
        }

        public void OnUpdateData()
        {
            // Rebinds the equipment list to the stacked unit first, so the three UpdateData calls
            // that follow redraw against it.
            SetUnitEquip();
            _UnitListCanvas.UpdateData();
            _EquipCanvas.UpdateData();
            _UnitInfoCanvas.UpdateData();
        }

        public void OnModeSet(ButtonEventData e)
        {
            // Switching modes drops any shown item and the pending click, so a half-finished
            // double click can't act in the new mode.
            _EquipCanvas.itemInfo.ClearStack();
            ItemEquip = null;

            // Pressing the active mode's button again turns it off (-1) and plays no sound.
            if (EquipMode == e.buttonIndex)
            {
                EquipMode = -1;
            }
            else
            {
                PlaySound(soundResources.Check);
                EquipMode = e.buttonIndex;
            }

            // The filter is reset to 0 for every mode; only use mode (2) switches to filter 16.
            _EquipCanvas.SetFilter(0);
            if (EquipMode == 2)
            {
                _EquipCanvas.SetFilter(16);
            }

            _EquipCanvas.SetMenuMode(EquipMode);

            SetUnitEquips();
            _UnitListCanvas.UpdateData();
            _EquipCanvas.UpdateData();
            _UnitInfoCanvas.UpdateData();
        }

        public void OnUnitSelect(ButtonEventData e)
        {
            // Works only while the info panel holds a unit. The button index becomes the mode, for
            // example 4 for slot 1.
            DivUnitData vs = _UnitInfoCanvas.GetStackData<DivUnitData>();

            if (vs != null)
            {
                EquipMode = e.buttonIndex;
                _EquipCanvas.SetMenuMode(EquipMode);
                ItemEquip = null;
                PlaySound(soundResources.Sets);
                SetUnitEquip2();
            }
        }

        public void OnSetEquipData(ExpanderData e)
        {
            OnSetEquip(e.Data);
        }

        public void OnSetEquip(object e)
        {
            // The cast assumes the expander data holds an ItemData.
            ItemData im = (ItemData)e;
            DivUnitData vs = _UnitInfoCanvas.GetStackData<DivUnitData>();
            switch (EquipMode)
            {
                //購入
                case 0:
                {
                    // Acts only on the second click of the same item, unless _singleClickMode is
                    // set. A non-empty string from ErrorCheckBuy is shown as a dialog instead.
                    if (ItemEquip == im || _singleClickMode)
                    {
                        string str = FunctionSet.Instance.equip.ErrorCheckBuy(im);
                        if (str.IsEmpty())
                        {
                            FunctionSet.Instance.equip.OnEquipBay(im);
                            _BottomCanvas.UpdateData();
                            // Items whose equip type id is 13 use the second purchase sound.
                            if (im.equipType.id == 13)
                            {
                                PlaySound(_buyAudio2);
                            }
                            else
                            {
                                PlaySound(_buyAudio);
                            }

                            OnUpdateData();
                        }
                        else
                        {
                            DialogControl.QueueDialog("", str, null, DialogControl.Mode.Check);
                        }
                    }

                    break;
                }

                //売却
                case 1:
                {
                    if (ItemEquip == im || _singleClickMode)
                    {
                        string str = FunctionSet.Instance.equip.ErrorCheckSale(im);
                        if (str.IsEmpty())
                        {
                            FunctionSet.Instance.equip.OnEquipSale(im);
                            _BottomCanvas.UpdateData();
                            PlaySound(_saleAudio);
                            OnUpdateData();
                        }
                        else
                        {
                            DialogControl.QueueDialog("", str, null, DialogControl.Mode.Check);
                        }
                    }

                    break;
                }

                //使用
                case 2:
                {
                    if (ItemEquip == im || _singleClickMode)
                    {
                        // Only items whose dataset equip type id is 16 can be used. The list is
                        // refreshed whether or not ErrorCheckUse passes.
                        if (im.dataset.equipType.id == 16)
                        {
                            if ((FunctionSet.Instance.equip.ErrorCheckUse(im)).IsEmpty())
                            {
                                FunctionSet.Instance.equip.OnEquipUse(im);
                                _BottomCanvas.UpdateData();
                                OnUpdateData();
                            }

                            OnUpdateData();
                        }
                    }

                    break;
                }

                case 3:
                {
                    // Slot modes use their own single-click flag, and they act only when a unit is
                    // stacked and IsStandbyPosEnable is true; mode 3 maps to slot 0.
                    if (ItemEquip == im || _singleClickEquipMode)
                    {
                        if (vs != null)
                        {
                            if (vs.unit != null && vs.unit.IsStandbyPosEnable)
                            {
                                OnEjectDropEquip(0, vs, im);
                            }
                        }
                    }

                    break;
                }
                case 4:
                {
                    if (ItemEquip == im || _singleClickEquipMode)
                    {
                        if (vs != null)
                        {
                            if (vs.unit != null && vs.unit.IsStandbyPosEnable)
                            {
                                OnEjectDropEquip(1, vs, im);
                            }
                        }
                    }

                    break;
                }
                case 5:
                {
                    if (ItemEquip == im || _singleClickEquipMode)
                    {
                        if (vs != null)
                        {
                            if (vs.unit != null && vs.unit.IsStandbyPosEnable)
                            {
                                OnEjectDropEquip(2, vs, im);
                            }
                        }
                    }

                    break;
                }
            }

            // Stored after every mode, so a first click only arms the item and a second click on
            // the same instance acts.
            ItemEquip = im;
        }

        /// <summary>
        /// Toggles item im in slot n. It does nothing unless the slot's equipID matches the item's
        /// type. If the slot already holds this item's index, the item is ejected; otherwise it is
        /// equipped only while stock remains, so max 3 with 3 equipped gives 0 and nothing happens.
        /// </summary>
        public void OnEjectDropEquip(int n, DivUnitData du, ItemData im)
        {
            if (du.unit.unitDatas.equipID[n] == im.equipType.id)
            {
                if (du.unit.equips[n].index == im.index)
                {
                    OnEjectEquip(n, du);
                }
                else
                {
                    if ((im.max - im.equips) > 0)
                    {
                        FunctionSet.Instance.equip.OnDropEquip(n, du.unit, im);

                        PlaySound(_setEquip);
                        OnUpdateData();
                    }
                }
            }
        }

        /// <summary>
        /// Buys one item, only in buy mode, only when no spare stock is left (max == equips), and
        /// only when slot n accepts the item's type. It returns true only if the purchase went
        /// through, and it neither equips nor refreshes the lists.
        /// </summary>
        public bool OnDropEquipBay(int n, DivUnitData du, ItemData im)
        {
            bool r = false;
            if (EquipMode == 0 && (im.max - im.equips) == 0 && du.unit.unitDatas.equipID[n] == im.equipType.id)
            {
                string str = FunctionSet.Instance.equip.ErrorCheckBuy(im);
                if (str.IsEmpty())
                {
                    FunctionSet.Instance.equip.OnEquipBay(im);
                    _BottomCanvas.UpdateData();
                    r = true;
                }
                else
                {
                    DialogControl.QueueDialog("", str, null, DialogControl.Mode.Check);
                }
            }

            return r;
        }

        /// <summary>
        /// Equips im into slot n when stock remains and the type matches. When sn is true, the
        /// purchase sound plays in place of the equip sound.
        /// </summary>
        public void OnDropEquip(int n, DivUnitData du, ItemData im, bool sn = false)
        {
            if ((im.max - im.equips) > 0 && du.unit.unitDatas.equipID[n] == im.equipType.id)
            {
                FunctionSet.Instance.equip.OnDropEquip(n, du.unit, im);

                if (sn)
                {
                    PlaySound(_buyAudio);
                }
                else
                {
                    PlaySound(_setEquip);
                }

                OnUpdateData();

                // After the refresh, im is shown in the item-info panel only if the stacked unit
                // is this same unit and the mode is this slot's mode (n + 3).
                if (_UnitInfoCanvas.IsStack)
                {
                    if (_UnitInfoCanvas.GetStackData<DivUnitData>().unit == du.unit)
                    {
                        if (EquipMode == n + 3)
                        {
                            _EquipCanvas.itemInfo.SetDataStack(im);
                        }
                    }
                }
            }
        }

        public void OnEjectEquip(int n, DivUnitData du)
        {
            // An index of -1 marks an empty slot, so ejecting an empty slot does nothing and plays
            // no sound.
            if (du.unit.equips[n].index != -1)
            {
                FunctionSet.Instance.equip.OnEjectEquip(n, du.unit);

                PlaySound(_rejectEquip);
                OnUpdateData();
            }
        }

        public void OnEquipBay(ButtonEventData e)
        {
            // Acts on the item shown in the item-info panel; with nothing shown, the button does
            // nothing.
            if (_EquipCanvas.itemInfo.IsStack)
            {
                ItemData vs = _EquipCanvas.itemInfo.GetDataSelect<ItemData>();
                string str = FunctionSet.Instance.equip.ErrorCheckBuy(vs);
                if (str.IsEmpty())
                {
                    EquipBay(vs);
                }
                else
                {
                    DialogControl.QueueDialog("", str, null, DialogControl.Mode.Check);
                }
            }
        }

        /// <summary>
        /// Performs the purchase with no error check, so callers must run ErrorCheckBuy first. It
        /// refreshes only the equipment and bottom canvases.
        /// </summary>
        public void EquipBay(ItemData im)
        {
            FunctionSet.Instance.equip.OnEquipBay(im);
            _EquipCanvas.UpdateData();
            _BottomCanvas.UpdateData();
            PlaySound(_buyAudio);
        }

        public void OnEquipSale(ButtonEventData e)
        {
            if (_EquipCanvas.itemInfo.IsStack)
            {
                ItemData vs = _EquipCanvas.itemInfo.GetDataSelect<ItemData>();
                string str = FunctionSet.Instance.equip.ErrorCheckSale(vs);
                if (str.IsEmpty())
                {
                    EquipSale(vs);
                }
                else
                {
                    DialogControl.QueueDialog("", str, null, DialogControl.Mode.Check);
                }
            }
        }

        /// <summary>
        /// Performs the sale with no check; OnEquipSale runs ErrorCheckSale before it.
        /// </summary>
        public void EquipSale(ItemData im)
        {
            FunctionSet.Instance.equip.OnEquipSale(im);
            _EquipCanvas.UpdateData();
            _BottomCanvas.UpdateData();
            PlaySound(_saleAudio);
        }

        public void OnEquipUse(ButtonEventData e)
        {
            if (_EquipCanvas.itemInfo.IsStack)
            {
                ItemData vs = _EquipCanvas.itemInfo.GetDataSelect<ItemData>();
                string str = FunctionSet.Instance.equip.ErrorCheckUse(vs);
                if (str.IsEmpty())
                {
                    EquipUse(vs);
                }
                else
                {
                    DialogControl.QueueDialog("", str, null, DialogControl.Mode.Check);
                }
            }
        }

        /// <summary>
        /// Unlike EquipBay and EquipSale, this also runs the full OnUpdateData, because using an
        /// item can change unit data.
        /// </summary>
        public void EquipUse(ItemData im)
        {
            FunctionSet.Instance.equip.OnEquipUse(im);
            _BottomCanvas.UpdateData();
            OnUpdateData();
        }

        public void OnUnitEjectEquip(ButtonEventData e)
        {
            // The button index is the slot number from 0 to 2. Units whose IsStandbyPosEnable is
            // false can't be changed.
            int n = e.buttonIndex;
            DivUnitData vs = _UnitInfoCanvas.GetStackData<DivUnitData>();
            if (vs != null)
            {
                if (vs.unit != null && vs.unit.IsStandbyPosEnable)
                {
                    if (vs.unit.equips[n].index != -1)
                    {
                        FunctionSet.Instance.equip.OnEjectEquip(n, vs.unit);
                        PlaySound(_rejectEquip);
                        OnUpdateData();
                    }
                }
            }
        }

        public void SetUnitStack(object e)
        {
            Debug.Log("SetUnitStack= " + e);
            // A null or unit-less entry takes the clearing path below.
            DivUnitData vs = (DivUnitData)e;
            if (vs != null)
            {
                if (vs.unit != null)
                {
                    SetUnitEquip2();
                    return;
                }
            }

            // With no unit selected, slot modes (3 to 5) fall back to none; buy, sell and use
            // modes are kept.
            if (EquipMode > 2)
            {
                EquipMode = -1;
            }

            _EquipCanvas.SetMenuMode(EquipMode);
            _EquipCanvas.UpdateDataUnit(null);
            _EquipCanvas.itemInfo.ClearStack();
        }

        /// <summary>
        /// Like SetUnitEquips, but it also reapplies the current mode before binding the unit.
        /// </summary>
        public void SetUnitEquip()
        {
            DivUnitData vs = _UnitInfoCanvas.GetStackData<DivUnitData>();
            if (vs != null)
            {
                if (vs.unit != null)
                {
                    _EquipCanvas.SetMenuMode(EquipMode);
                    _EquipCanvas.UpdateDataUnit(vs.unit);
                    return;
                }
            }

            _EquipCanvas.UpdateDataUnit(null);
        }

        public void SetUnitEquip2()
        {
            _EquipCanvas.itemInfo.ClearStack();
            SetUnitEquips();
            _UnitListCanvas.UpdateData();
            _EquipCanvas.UpdateData();
            _UnitInfoCanvas.UpdateData();

            // In a slot mode, the matching slot is selected and its item shown; mode 5 selects
            // slot 2.
            if (EquipMode > 2)
            {
                _EquipCanvas.SetUnitSelect(EquipMode - 3);
                _EquipCanvas.SetItemStack(EquipMode - 3);
            }
        }

        public void SetUnitEquips()
        {
            DivUnitData divUnitData = _UnitInfoCanvas.GetStackData<DivUnitData>();
            if (divUnitData != null)
            {
                if (divUnitData.unit != null)
                {
                    _EquipCanvas.UpdateDataUnit(divUnitData.unit);
                    return;
                }
            }

            _EquipCanvas.UpdateDataUnit(null);
        }

        public void OnUnitAllEjectEquip(ButtonEventData e)
        {
            // The handler asks for yes/no confirmation first, and only a yes answer runs the
            // overload below.
            DialogControl.QueueDialog("", "すべてのユニットの装備を;解除しますか？", (b) =>
            {
                if (b)
                {
                    OnUnitAllEjectEquip();
                }
            }, DialogControl.Mode.YesNo);
        }

        public void OnUnitAllEjectEquip()
        {
            FunctionSet.Instance.equip.OnUnitAllEjectEquip();

            PlaySound(_rejectEquip);
            OnUpdateData();
        }

        public void OnDivisionAllEjectEquip(ButtonEventData e)
        {
            DialogControl.QueueDialog("", "すべての師団の装備を;解除しますか？", (b) =>
            {
                if (b)
                {
                    OnDivisionAllEjectEquip();
                }
            }, DialogControl.Mode.YesNo);
        }

        public void OnDivisionAllEjectEquip()
        {
            FunctionSet.Instance.equip.OnDivisionAllEjectEquip();

            PlaySound(_rejectEquip);
            OnUpdateData();
        }

        public void OnXDivisionAllEjectEquip(ButtonEventData e)
        {
            DialogControl.QueueDialog("", "編成されていないユニットの装備を;解除しますか？", (b) =>
            {
                if (b)
                {
                    OnXDivisionAllEjectEquip();
                }
            }, DialogControl.Mode.YesNo);
        }

        public void OnXDivisionAllEjectEquip()
        {
            FunctionSet.Instance.equip.OnXDivisionAllEjectEquip();

            PlaySound(_rejectEquip);
            OnUpdateData();
        }

        public void OnDivisionSetEquip(ButtonEventData e)
        {
            DivisionSetEquip(e.buttonIndex);
        }

        public void DivisionSetEquip(int n)
        {
            // n indexes the player's division list. Disabled divisions are ignored and play no
            // sound.
            DivisionData dd = UserDataSet.Save.divisions.player[n];
            if (dd.enable)
            {
                FunctionSet.Instance.equip.OnDivisionSetEquip(dd);

                PlaySound(_setEquip);
                OnUpdateData();
            }
        }

        public void OnDivisionEjectEquip(ButtonEventData e)
        {
            DivisionEjectEquip(e.buttonIndex);
        }

        public void DivisionEjectEquip(int n)
        {
            DivisionData dd = UserDataSet.Save.divisions.player[n];
            if (dd.enable)
            {
                FunctionSet.Instance.equip.OnDivisionEjectEquip(dd);

                PlaySound(_rejectEquip);
                OnUpdateData();
            }
        }

        public void OnDropEquip0(ButtonEventData e)
        {
            DivUnitData vd = _UnitInfoCanvas.GetStackData<DivUnitData>();
            if (vd != null)
            {
                if (vd.unit != null && vd.unit.IsStandbyPosEnable)
                {
                    // Drop handlers read the dragged item from the second expander entry (index 1)
                    // and target the slot fixed by the method name.
                    ItemData vs = e.expanderData[1].Get<ItemData>();
                    OnDropEquip(0, vd, vs);
                }
            }
        }

        public void OnDropEquip1(ButtonEventData e)
        {
            DivUnitData vd = _UnitInfoCanvas.GetStackData<DivUnitData>();
            if (vd != null)
            {
                if (vd.unit != null && vd.unit.IsStandbyPosEnable)
                {
                    ItemData vs = e.expanderData[1].Get<ItemData>();
                    OnDropEquip(1, vd, vs);
                }
            }
        }

        public void OnDropEquip2(ButtonEventData e)
        {
            DivUnitData vd = _UnitInfoCanvas.GetStackData<DivUnitData>();
            if (vd != null)
            {
                if (vd.unit != null && vd.unit.IsStandbyPosEnable)
                {
                    ItemData vs = e.expanderData[1].Get<ItemData>();
                    OnDropEquip(2, vd, vs);
                }
            }
        }

        public void OnDropEquipX(ButtonEventData e)
        {
            DivUnitData vd = _UnitInfoCanvas.GetStackData<DivUnitData>();
            if (vd != null)
            {
                if (vd.unit != null && vd.unit.IsStandbyPosEnable)
                {
                    ItemData vs = e.expanderData[1].Get<ItemData>();
                    // In this handler, the button index chooses the slot.
                    OnDropEquip(e.buttonIndex, vd, vs);
                }
            }
        }

        public void OnDropEquipUnit(ButtonEventData e)
        {
            DivUnitData vd = _UnitInfoCanvas.GetStackData<DivUnitData>();
            if (vd != null)
            {
                if (vd.unit != null)
                {
                    if (vd.unit.IsStandbyPosEnable)
                    {
                        // Ejects all three slots in turn; OnEjectEquip is called here for every
                        // slot, empty or not, and only one sound is played.
                        FunctionSet.Instance.equip.OnEjectEquip(0, vd.unit);
                        FunctionSet.Instance.equip.OnEjectEquip(1, vd.unit);
                        FunctionSet.Instance.equip.OnEjectEquip(2, vd.unit);

                        PlaySound(_rejectEquip);
                        OnUpdateData();
                    }
                }
            }
        }

        public void OnSetEquipUnit(ButtonEventData e)
        {
            DivUnitData vd = _UnitInfoCanvas.GetStackData<DivUnitData>();
            if (vd != null)
            {
                if (vd.unit != null)
                {
                    if (vd.unit.IsStandbyPosEnable)
                    {
                        // Equips the unit in one call through OnSetUnitEquipExec.
                        FunctionSet.Instance.equip.OnSetUnitEquipExec(vd.unit);

                        PlaySound(_setEquip);
                        OnUpdateData();
                    }
                }
            }
        }
    }
}
