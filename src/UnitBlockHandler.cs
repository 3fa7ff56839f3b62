/*
 * Draws one unit slot in a unit list. SetData stores a DivUnitData in the attached expander data,
 * enables drag and drop from its numLock flags, and shows or hides the panel. ISetData fills the
 * portrait, HP, job, divine and equip icons from the unit, then UpdateStatus tints the portrait by
 * the unit's standby value and the view mode. Drop, drag-end and double-click events are passed up
 * to the parent UnitListHandler.
 */
using UnityEngine;
using UnityEngine.UI;

using CoreSystem;
using CoreSystem.Expander;
using UnityEngine.EventSystems;

using FunctionSets;
using DataSet;

public class UnitBlockHandler : CoreSystem.CoreMonoBehaviour
{
    [SerializeField] UnitListHandler _parent;

    [SerializeField, SetComponent("panel")] GameObject _panel;
    /// <summary>
    /// Shown by UpdateStatus when the standby value is 3 or more.
    /// </summary>
    [SerializeField, SetComponent("panel/Lock")] Image _Lock;   // カギ
    [SerializeField, SetComponent("panel/image")] Image _image;
    [SerializeField, SetComponent("panel/hp")] ValueControl _hp;
    /// <summary>
    /// ISetData indexes this array 0 to 2, so it must hold at least three images.
    /// </summary>
    [SerializeField, SetComponent("panel/equips{0}", 3)] Image[] _equips;
    [SerializeField, SetAsset("EquipImageObjects")] EquipImageObject _equipsId;
    [SerializeField, SetComponent("panel/job")] Image _job;
    [SerializeField, SetAsset("JobImageObjects")] JobImageObject _jobs;
    /// <summary>
    /// ISetData uses entries 0 and 1.
    /// </summary>
    [SerializeField, SetComponent("panel/divine{0}", 2)] Image[] _divine;
    [SerializeField, SetAsset("DivineImageObjects")] DivineImageObject _divines;
    [SerializeField, SetComponent("panel/mother")] Image _mother;
    [SerializeField, SetAsset("EvaluationImageObjects")] EvaluationImageObject _mothers;


    [SerializeField, SetComponent("this")] ExpanderData _exData;
    [SerializeField, SetComponent("this")] DrugExpander _DrugExpander = null;
    [SerializeField, SetComponent("this")] DropReciever _DropReciever = null;

    [SerializeField] int _lockCount = 0;
    /// <summary>
    /// Chooses the tint table in UpdateStatus; any value other than 1, 2 or 3 uses the default
    /// table.
    /// </summary>
    [SerializeField] int _viewmode;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Tints the portrait from unit.GetStandby2() under the table chosen by _viewmode: dark gray
    /// (0.3), mid gray (0.5) or white. For example, a standby value of 2 gives mid gray in view
    /// mode 1 but dark gray in view mode 3. Does nothing when there is no data or no unit.
    /// </summary>
    public void UpdateStatus()
    {
        if (_exData.IsNull == false)
        {
            var data = _exData.Get<DivUnitData>();
            UnitData unit = data.unit;
            if (unit != null)
            {
                int s = unit.GetStandby2();
                var c = new Color(0.3f,0.3f,0.3f);
                var d = new Color(0.5f,0.5f,0.5f);
                switch (_viewmode)
                {
                    default:
                        switch (s)
                        {
                            case 1:
                                _image.color = c;
                                break;
                            case 2:
                                _image.color = c;
                                break;
                            case 3:
                                _image.color = d;
                                break;
                            case 4:
                                _image.color = c;
                                break;
                            default:
                                _image.color = Color.white;
                                break;
                        }
                        break;
                    case 1:
                        //配置関連画面
                        switch (s)
                        {
                            case 1:
                                _image.color = c;
                                break;
                            case 2:
                                _image.color = d;
                                break;
                            case 3:
                                _image.color = d;
                                break;
                            case 4:
                                _image.color = d;
                                break;
                            default:
                                _image.color = Color.white;
                                break;
                        }
                        break;
                    // There is no case for 1 here, so a standby value of 1 stays white in this
                    // mode.
                    case 2:
                        //戦闘メンバー配置関連
                        switch (s)
                        {
                            case 2:
                                _image.color = c;
                                break;
                            case 3:
                                _image.color = d;
                                break;
                            case 4:
                                _image.color = c;
                                break;
                            default:
                                _image.color = Color.white;
                                break;
                        }
                        break;
                    case 3:
                        //編成リスト表示
                        switch (s)
                        {
                            case 1:
                                _image.color = c;
                                break;
                            case 2:
                                _image.color = c;
                                break;
                            case 3:
                                _image.color = c;
                                break;
                            // In mode 3 a value of 4 is white, the same as an unflagged unit.
                            case 4:
                                _image.color = Color.white;
                                break;
                            default:
                                _image.color = Color.white;
                                break;
                        }
                        break;
                }

                // The division menu overrides any tint with white, so this check has to stay after
                // the switch.
                if(_parent != null)
                    if(_parent.menuMode == UnitListHandler.MenuMode.division)
                    {
                        //配置一覧
                        _image.color = Color.white;
                    }
                if(_Lock != null)
                {
                    // The lock shows for standby values 3, 4 and higher in every view mode,
                    // independent of the tint.
                    _Lock.enabled = s >= 3;
                }
            }
        }
    }

    public void UpdateData()
    {
        ISetData();
    }
    /// <summary>
    /// The drag and drop flags are applied even for an empty slot. dv must not be null, since
    /// numLock and unit are read from it.
    /// </summary>
    public void SetData(DivUnitData dv)
    {
        _exData.Data = dv;
        SetDrugDrop(dv.numLock);
        // With a unit, the icons and favorite mark are refreshed and the panel is shown; without
        // one, the panel is hidden and ISetData is not run.
        if (dv.unit != null)
        {
            _exData.Data = dv;
            ISetData();
            // The true argument includes inactive children, so the favorite mark is found even
            // while the panel is still hidden; the null-conditional skips slots that have none.
            GetComponentInChildren<FavSetHandler>(true)?.UpdateData();
            _panel.SetActive(true);
        }
        else
        {
            _exData.Data = dv;
            _panel.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the panel and clears the expander data if it is assigned; the drag and drop flags keep
    /// their last values.
    /// </summary>
    public void ClearData()
    {
        if (_exData != null)
        {
            _exData.Clear();
        }
        _panel.SetActive(false);
    }


    /// <summary>
    /// Fills the icons only when a unit is present, but always ends in UpdateStatus, which returns
    /// early on its own when there is no unit.
    /// </summary>
    public void ISetData()
    {
        if (_exData.IsNull == false)
        {
            var data = _exData.Get<DivUnitData>();
            UnitData unit = data.unit;
            if (unit != null)
            {
                // The first image1 entry is used twice; for example an entry of 12 gives
                // unitresource@bfs12:ic12.
                string icn = string.Format("unitresource@bfs{0}:ic{0}", unit.image1[0]);
                AssetLoad.UpdateImage(_image, icn);
                _image.enabled = true;

                _hp.value1 = unit.hp.now;
                _hp.max1 = unit.hp.max;
                // unit.unitDatas.job must be a valid index into _jobs.sprites.
                _job.sprite = _jobs.sprites[unit.unitDatas.job];

                // Checks and indexes unit.divine; the second icon is hidden
                // whenever unit.divine[1] is -1.
                _divine[0].gameObject.SetActive(unit.divine[0] != -1);
                if (unit.divine[0] != -1)
                {
                    _divine[0].sprite = _divines.sprites[unit.divine[0]];
                    if(unit.divine[1] != -1)
                    {
                        _divine[1].sprite = _divines.sprites[unit.divine[1]];
                    }
                    _divine[1].gameObject.SetActive(unit.divine[1] != -1);
                }
                else
                {
                    // With no first divine, the second is hidden too, whatever unit.divine[1]
                    // holds.
                    _divine[1].gameObject.SetActive(false);
                }

                // Each of the three slots shows an icon only when its equipID is not -1 and lies
                // within the sprite array; otherwise the image is disabled. An ID with no equipped
                // item (equips[i].index of -1) is drawn gray, so ID 5 with index -1 shows sprite 5
                // in gray.
                for (int i = 0; i < 3; i++)
                {
                    int si = unit.unitDatas.equipID[i];
                    if (si != -1 && si<_equipsId.sprites.Length)
                    {
                        _equips[i].sprite = _equipsId.sprites[unit.unitDatas.equipID[i]];
                        _equips[i].color = (unit.equips[i].index == -1) ? Color.gray : Color.white;
                        _equips[i].enabled = true;
                    }
                    else
                    {
                        _equips[i].enabled = false;
                    }
                }
            }
        }
        UpdateStatus();
    }

    /// <summary>
    /// b[0] enables dragging and b[1] enables dropping, so b needs at least two entries; a
    /// component that is not assigned is skipped.
    /// </summary>
    public void SetDrugDrop(bool[] b)
    {
        if(_DrugExpander != null)
        {
            _DrugExpander.enabled = b[0];
        }
        if(_DropReciever != null)
        {
            _DropReciever.enabled = b[1];
        }
    }
    public void OnDrop(ButtonEventData e)
    {
        _parent.OnDrop(e);
    }
    /// <summary>
    /// The tint is refreshed before the parent is told. This forwarder and the other two need
    /// _parent to be set.
    /// </summary>
    public void OnEndDrug(ButtonEventData e)
    {
        UpdateStatus();
        _parent.OnEndDrug(e);
    }

    public void OnDoubleClick(ButtonEventData e)
    {
        _parent.OnDoubleClick(e);
    }
}
