/*
 * Fills the unit info panel from the DivUnitData held by the base handler. ViewData copies the
 * unit's portrait, texts, stats, job and divine icons and equipped item names onto the child
 * controls, and only then shows the panel. When there is no data or no unit, ViewClear hides the
 * panel.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The unit info panel: shows the DivUnitData looked at or stacked (portrait, names, level, hp,
/// status, job, divines and equipment); the panel is hidden while there is none.
/// </summary>
public class UnitInfoHandler : InfoHandlerBase
{
    [SerializeField, SetComponent("panel")]
    private GameObject _panel;

    [SerializeField, SetComponent("panel/image")]
    private Image _image;

    [SerializeField, SetComponent("panel/unique")]
    private ValueControl _unique;

    [SerializeField, SetComponent("panel/name")]
    private ValueControl _name;

    [SerializeField, SetComponent("panel/level")]
    private ValueControl _level;

    [SerializeField, SetComponent("panel/hp")]
    private ValueControl _hp;

    // 攻撃 防御 速度 知力
    [SerializeField, SetComponent("panel/status{0}", 4)]
    private ValueControl[] _status;

    [SerializeField, SetComponent("panel/job")]
    private Image _job;

    [SerializeField, SetAsset("JobImageObjects")]
    private JobImageObject _jobs;

    [SerializeField, SetComponent("panel/divine{0}", 2)]
    private Image[] _divine;

    [SerializeField, SetAsset("DivineImageObjects")]
    private DivineImageObject _divines;

    // 装備中のアイテム名
    [SerializeField, SetComponent("panel/equip{0}", 3)]
    private ValueControl[] _equips;

    public override void ViewData()
    {
        DivUnitData dv = GetData<DivUnitData>();
        // A DivUnitData whose unit is null is handled the same as having no data.
        UnitData unit = dv != null ? dv.unit : null;
        if (unit == null)
        {
            ViewClear();
            return;
        }
        // Only the first image1 entry is used, and the same value fills both placeholders of the
        // asset path.
        _image.sprite = AssetLoad.Load<Sprite>(string.Format("unitresource@bfs{0}:bs{0}", unit.image1[0]));
        _image.enabled = true;
        _unique.text = unit.unique;
        _name.text = unit.unitDatas.name;
        _level.value1 = unit.LEVEL;
        _hp.value1 = unit.hp.now;
        _hp.max1 = unit.hp.max;
        int[] status = { unit.POW, unit.DEF, unit.SPD, unit.WIS };
        // The loop stops at the shorter array, so any extra status control keeps its previous
        // value.
        for (int i = 0; i < _status.Length && i < status.Length; i++)
        {
            _status[i].value1 = status[i];
        }
        // The job value indexes the sprite table directly, so it must lie inside that table.
        _job.sprite = _jobs.sprites[unit.job];
        for (int i = 0; i < _divine.Length; i++)
        {
            // Slots past the unit's divine count get -1. Any value outside the sprite table hides
            // the icon; for example, d = 5 with four sprites hides it.
            int d = i < unit.divine.Count ? unit.divine[i] : -1;
            _divine[i].enabled = d >= 0 && d < _divines.sprites.Length;
            if (_divine[i].enabled)
            {
                _divine[i].sprite = _divines.sprites[d];
            }
        }
        for (int i = 0; i < _equips.Length; i++)
        {
            ItemData item = null;
            // An index of -1 marks an empty slot. Otherwise the saved item whose index matches is
            // looked up, and if none matches the slot shows an empty name.
            if (i < unit.equips.Count && unit.equips[i].index != -1)
            {
                int index = unit.equips[i].index;
                item = UserDataSet.Save.itemData.Find(a => a.index == index);
            }
            _equips[i].text = item != null ? item.name : "";
        }
        // The panel becomes visible only after every field has been written.
        _panel.SetActive(true);
    }

    public override void ViewClear()
    {
        _panel.SetActive(false);
    }
}
