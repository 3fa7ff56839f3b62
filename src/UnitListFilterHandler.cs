/*
 * Drives a filter and sort panel for a unit list: each button handler edits the shared filter
 * state held in UnitListHandler.switchs, redraws its own section from that state, then calls
 * _parent.UpdateData so the list is rebuilt with the new filters. The state is static and is read
 * back at each redraw, so it survives closing the panel and is restored on the next Start or
 * SetMenu. Boolean sections (jobs, types, divines, mothers, equips, employ, compti) share one
 * pattern: toggle one flag, toggle all flags at once, reset all to true, and some also offer a
 * "select only this one" mode. Single-choice sections (search mode, divs, sorts) disable the
 * current choice's button so it acts like a radio group.
 */
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.UI;

public class UnitListFilterHandler : CoreMonoBehaviour
{
    [SerializeField] private UnitListHandler _parent;
    [SerializeField, SetComponent("panel/searchs/search{0}", 4)] private ButtonExpander[] _search;
    [SerializeField, SetComponent("panel/searchs/InputField")] private InputField _InputField;
    [SerializeField, SetComponent("panel/jobs/job{0}", 7)] private ButtonExpander[] _job;
    [SerializeField, SetComponent("panel/jobs/reset")] private ButtonExpander _jobreset;
    [SerializeField, SetComponent("panel/types/type{0}", 13)] private ButtonExpander[] _type;
    [SerializeField, SetComponent("panel/types/reset")] private ButtonExpander _typereset;
    [SerializeField, SetComponent("panel/divines/divine{0}", 6)] private ButtonExpander[] _divine;
    [SerializeField, SetComponent("panel/divines/reset")] private ButtonExpander _divinereset;
    [SerializeField, SetComponent("panel/mothers/mother{0}", 14)] private ButtonExpander[] _mother;
    [SerializeField, SetComponent("panel/mothers/reset")] private ButtonExpander _motherreset;
    [SerializeField, SetComponent("panel/equips/equip{0}", 14)] private ButtonExpander[] _equip;
    [SerializeField, SetComponent("panel/equips/reset")] private ButtonExpander _equipreset;
    [SerializeField, SetComponent("panel/sorts/updown")] private ButtonExpander _sortupdown;
    /// <summary>
    /// Not path-bound like the others, so its buttons are matched by their own buttonIndex in
    /// OnSetSortUpdate rather than by array position.
    /// </summary>
    [SerializeField] private ButtonExpander[] _sort;
    [SerializeField, SetComponent("./UnitListCanvas/buttonplate/subpanel/Cate{0}", 7)] private ButtonExpander[] _Cate;
    /// <summary>
    /// Summary buttons beside the list, one slot per section: 0 search, 1 jobs, 2 types, 3 divines,
    /// 4 mothers, 5 equips, 6 shows the divs label.
    /// </summary>
    [SerializeField, SetComponent("./UnitListCanvas/unitlist/listbuton/fil{0}", 7)] private ButtonExpander[] _fil;
    /// <summary>
    /// May contain null slots; the update loop skips them. Slot i is paired with switchs.employ[i],
    /// so the array must not be longer than that flag array.
    /// </summary>
    [SerializeField] private ButtonExpander[] _employ;
    [SerializeField] private ButtonExpander[] _compti;
    [SerializeField, SetComponent("panel/divs/div{0}", 3)] private ButtonExpander[] _divs;
    [SerializeField, SetComponent("panel/opt/opt{0}", 2)] private ButtonExpander[] _opt;


    // Start is called before the first frame update
    void Start()
    {
        // The count is fixed at 13, so both _type and DataSetDef.STR_UNITDATASET_TYPE need at
        // least 13 entries or this throws.
        for (int i = 0; i < 13; i++)
        {
            _type[i].MLabelTarget.text = TextResource.Get("scene_division", DataSetDef.STR_UNITDATASET_TYPE[i]);
        }
     
        // Restores the search text from the static state so reopening the panel shows the last
        // search.
        _InputField.text = UnitListHandler.switchs.search;
        OnSetJobOptUpdate(IsSetEnabled2(UnitListHandler.switchs.jobs));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Redraws the sections from the current state without calling UpdateData; callers that change
    /// state call UpdateData themselves afterwards.
    /// </summary>
    public void SetMenu()
    {
        OnSetSearchUpdate();
        OnSetJobUpdate();
        OnSetTypeUpdate();
        OnSetDivineUpdate();
        OnSetEquipUpdate();
        OnSetSortUpdate();
        OnSetDivsUpdate();
        OnSetCompatiUpdate();
        OnSetEmployUpdate();
        OnSetOptsUpdate();
    }

    // 全部フラグが立っているか
    public bool IsSetEnabled(bool[] bs)
    {
        int sum = 0;
        for (int i = 0; i < bs.Length; i++)
        {
            if(bs[i]) sum++;
        }

        return sum == bs.Length;
    }

    public bool IsSetEnabled3(bool[] bs)
    {
        int sum = 0;
        for (int i = 0; i < bs.Length; i++)
        {
            if (bs[i]) sum++;
        }

        return sum == bs.Length;
    }

    // 立っているものが１つのみ
    public bool IsSetEnabled(bool[] bs,int n)
    {
        List<int> l = new List<int>();
        for (int i = 0; i < bs.Length; i++)
        {
            if (bs[i]) l.Add(i);
        }

        return l.Count == 1 && l[0] == n;
    }

    /// <summary>
    /// Returns the index of the only true flag, or -1 when none or several are set: [F,F,T] gives
    /// 2, [T,F,T] gives -1.
    /// </summary>
    public int IsSetEnabled2(bool[] bs)
    {
        List<int> l = new List<int>();
        for (int i = 0; i < bs.Length; i++)
        {
            if (bs[i]) l.Add(i);
        }

        if (l.Count != 1) return -1;

        return l[0];
    }

    /// <summary>
    /// Label for a section's bulk button: the first string when every flag is already set (pressing
    /// will clear them all), the second otherwise (pressing will set them all), matching the
    /// OnSet...Set handlers.
    /// </summary>
    public string IsSetEnabledName(bool[] bs)
    {
        if (IsSetEnabled(bs)) return "解除";
        return "一括";
    }



    /// <summary>
    /// Clears all filters at once; the shared state is reset before SetMenu so the redraw reads the
    /// new values, and UpdateData runs only once at the end.
    /// </summary>
    public void OnSetResetSet(ButtonEventData e)
    {
        UnitListHandler.switchs.Reset();
        _InputField.text = "";
        SetMenu();
        OnSetDivsUpdate();

        _parent.UpdateData();
    }

    public void OnSetDivsSet(ButtonEventData e)
    {
        UnitListHandler.switchs.divs = e.buttonIndex;
        OnSetDivsUpdate();
        _parent.UpdateData();
    }

    /// <summary>
    /// Disables the selected division button; switchs.divs must be 0, 1 or 2 since it indexes the
    /// three-entry label array, and anything else throws.
    /// </summary>
    public void OnSetDivsUpdate()
    {
        for (int i = 0; i < _divs.Length; i++)
        {
            _divs[i].interactable = !(UnitListHandler.switchs.divs == i);
        }

        string[] strs = new string[]
        {
            TextResource.Get("scene_division", "t全て"),
            TextResource.Get("scene_division", "t編成済"),
            TextResource.Get("scene_division", "t未編成"),
        };

        _fil[6].MLabelTarget.text = strs[UnitListHandler.switchs.divs];
    }

    /// <summary>
    /// Cycles the division through 0 → 1 → 2 → 0 from a single list button, e.g. 2 becomes 3 and
    /// wraps to 0.
    /// </summary>
    public void OnSetDivsSetOpt(ButtonEventData e)
    {
        int n = UnitListHandler.switchs.divs;
        n++;
        if (n >= 3) n = 0;
        UnitListHandler.switchs.divs = n;
        OnSetDivsUpdate();
        _parent.UpdateData();
    }

    /// <summary>
    /// Clears both the input field and the stored search so the two stay in step.
    /// </summary>
    public void OnSetSearchReset(ButtonEventData e)
    {
        _InputField.text = "";
        UnitListHandler.switchs.search = "";

        OnSetSearchUpdate();

        _parent.UpdateData();
    }

    public void OnSetSearchSet(ButtonEventData e)
    {
        UnitListHandler.switchs.searchs = e.buttonIndex;
        OnSetSearchUpdate();
        _parent.UpdateData();
    }

    /// <summary>
    /// Receives the field's text on each call and stores it unchanged, then refilters.
    /// </summary>
    public void OnSetSearch(string s)
    {
        UnitListHandler.switchs.search = s;
        OnSetSearchUpdate();
        _parent.UpdateData();
    }

    public void OnSetSearchUpdate()
    {
        for (int i = 0; i < _search.Length; i++)
        {
            _search[i].interactable = !(UnitListHandler.switchs.searchs == i);
        }

        // The search summary button looks active only while a search string is stored.
        _fil[0].SetInteractableText(!UnitListHandler.switchs.search.IsEmpty());
    }


    /// <summary>
    /// Bulk toggle: if every job is on, all are turned off; otherwise all are turned on, e.g.
    /// [T,F,T] becomes [T,T,T] and pressing again gives [F,F,F]. The category buttons are then made
    /// clickable again.
    /// </summary>
    public void OnSetJobSet(ButtonEventData e)
    {
        bool t = IsSetEnabled(UnitListHandler.switchs.jobs);

        for (int i = 0; i < UnitListHandler.switchs.jobs.Length; i++)
        {
            UnitListHandler.switchs.jobs[i] = t ? false : true;
        }

        for (int i = 0; i < _Cate.Length; i++)
        {
            _Cate[i].interactable = true;
        }

        OnSetJobUpdate();
        _parent.UpdateData();
    }

    public void OnSetJobReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.jobs.Length; i++)
        {
            UnitListHandler.switchs.jobs[i] = true;
        }

        OnSetJobUpdate();
        _parent.UpdateData();
    }

    public void OnSetJob(ButtonEventData e)
    {
        UnitListHandler.switchs.jobs[e.buttonIndex] = !UnitListHandler.switchs.jobs[e.buttonIndex];
        OnSetJobUpdate();
        _parent.UpdateData();
    }

    /// <summary>
    /// Exclusive select: only the pressed index stays true, e.g. index 2 on seven jobs gives
    /// [F,F,T,F,F,F,F].
    /// </summary>
    public void OnSetJobOpt(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.jobs.Length; i++)
        {
            UnitListHandler.switchs.jobs[i] = i == e.buttonIndex;
        }

        OnSetJobUpdate();
        _parent.UpdateData();
    }

    /// <summary>
    /// Each category button i reads switchs.jobs[i], so jobs must be at least as long as _Cate. It
    /// passes the flag as is, while the panel job buttons pass its negation.
    /// </summary>
    public void OnSetJobOptUpdate(int n)
    {
        for (int i = 0; i < _Cate.Length; i++)
        {
            _Cate[i].SetSwapSpriteDisble(UnitListHandler.switchs.jobs[i]);
        }
    }

    /// <summary>
    /// Panel button i reads switchs.jobs[i]; the bulk label and the job summary slot follow whether
    /// every job is on, and the category buttons are redrawn last.
    /// </summary>
    public void OnSetJobUpdate()
    {
        for (int i = 0; i < _job.Length; i++)
        {
            _job[i].SetSwapSpriteDisble(!UnitListHandler.switchs.jobs[i]);
            _job[i].SetInteractableIconText(UnitListHandler.switchs.jobs[i]);
        }

        _jobreset.MLabelTarget.text = IsSetEnabledName(UnitListHandler.switchs.jobs);
        _fil[1].SetInteractableText(!IsSetEnabled(UnitListHandler.switchs.jobs));
        OnSetJobOptUpdate(IsSetEnabled2(UnitListHandler.switchs.jobs));
    }

    /// <summary>
    /// Same all-on/all-off bulk toggle as the jobs section, applied to the type flags.
    /// </summary>
    public void OnSeTypeSet(ButtonEventData e)
    {
        bool t = IsSetEnabled(UnitListHandler.switchs.types);

        for (int i = 0; i < UnitListHandler.switchs.types.Length; i++)
        {
            UnitListHandler.switchs.types[i] = t ? false : true;
        }

        OnSetTypeUpdate();
        _parent.UpdateData();
    }

    public void OnSeTypeReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.types.Length; i++)
        {
            UnitListHandler.switchs.types[i] = true;
        }

        OnSetTypeUpdate();
        _parent.UpdateData();
    }

    public void OnSetType(ButtonEventData e)
    {
        UnitListHandler.switchs.types[e.buttonIndex] = !UnitListHandler.switchs.types[e.buttonIndex];
        OnSetTypeUpdate();
        _parent.UpdateData();
    }

    /// <summary>
    /// A type counts as filtered on the summary button only when at least one type flag is off.
    /// </summary>
    public void OnSetTypeUpdate()
    {
        for (int i = 0; i < _type.Length; i++)
        {
            _type[i].SetSwapSpriteDisble(!UnitListHandler.switchs.types[i]);
            _type[i].SetInteractableIconText(UnitListHandler.switchs.types[i]);
        }

        _typereset.MLabelTarget.text = IsSetEnabledName(UnitListHandler.switchs.types);
        _fil[2].SetInteractableText(!IsSetEnabled(UnitListHandler.switchs.types));
    }

    /// <summary>
    /// Bulk toggle for divines: all on becomes all off, any other mix becomes all on.
    /// </summary>
    public void OnSeDivineSet(ButtonEventData e)
    {
        bool t = IsSetEnabled(UnitListHandler.switchs.divines);

        for (int i = 0; i < UnitListHandler.switchs.divines.Length; i++)
        {
            UnitListHandler.switchs.divines[i] = t ? false : true;
        }

        OnSetDivineUpdate();
        _parent.UpdateData();
    }

    public void OnSeDivineReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.divines.Length; i++)
        {
            UnitListHandler.switchs.divines[i] = true;
        }

        OnSetDivineUpdate();
        _parent.UpdateData();
    }

    public void OnSetDivine(ButtonEventData e)
    {
        UnitListHandler.switchs.divines[e.buttonIndex] = !UnitListHandler.switchs.divines[e.buttonIndex];
        OnSetDivineUpdate();
        _parent.UpdateData();
    }

    public void OnSetDivineUpdate()
    {
        for (int i = 0; i < _divine.Length; i++)
        {
            _divine[i].SetSwapSpriteDisble(!UnitListHandler.switchs.divines[i]);
            _divine[i].SetInteractableIconText(UnitListHandler.switchs.divines[i]);
        }

        _divinereset.MLabelTarget.text = IsSetEnabledName(UnitListHandler.switchs.divines);
        _fil[3].SetInteractableText(!IsSetEnabled(UnitListHandler.switchs.divines));
    }


    /// <summary>
    /// Bulk toggle for mothers: all on becomes all off, any other mix becomes all on.
    /// </summary>
    public void OnSetMotherSet(ButtonEventData e)
    {
        bool t = IsSetEnabled(UnitListHandler.switchs.mothers);

        for (int i = 0; i < UnitListHandler.switchs.mothers.Length; i++)
        {
            UnitListHandler.switchs.mothers[i] = t ? false : true;
        }

        OnSetMotherUpdate();
        _parent.UpdateData();
    }

    public void OnSetMotherReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.mothers.Length; i++)
        {
            UnitListHandler.switchs.mothers[i] = true;
        }

        OnSetMotherUpdate();
        _parent.UpdateData();
    }

    public void OnSetMother(ButtonEventData e)
    {
        UnitListHandler.switchs.mothers[e.buttonIndex] = !UnitListHandler.switchs.mothers[e.buttonIndex];
        OnSetMotherUpdate();
        _parent.UpdateData();
    }

    /// <summary>
    /// The loop count is fixed at 13, so the enabled-heroine list must have at least 13 entries and
    /// _mother at least 13 buttons. Buttons whose entry is null or not open are disabled with the
    /// icon hidden, whatever their flag is.
    /// </summary>
    public void OnSetMotherUpdate()
    {
        var list = UserDataSet.Save.heroineData.GetHeroineEnableIndex();

        for (int i = 0; i < 13; i++)
        {
            // Writing the index back keeps each button's click mapped to the matching
            // switchs.mothers slot.
            _mother[i].buttonIndex = i;

            if (list[i] != null && list[i].spawns.open)
            {
                // The sprite key is the fixed prefix followed by the entry's iconImage.
                _mother[i].IconTarget.sprite = AssetLoad.Resource<Sprite>("chip_face_mam_L:" + list[i].iconImage);
                _mother[i].SetSwapSpriteDisble(!UnitListHandler.switchs.mothers[i]);
                _mother[i].SetInteractableIconText(UnitListHandler.switchs.mothers[i]);
                _mother[i].interactable = true;
                _mother[i].IconTarget.enabled = true;
            }
            else
            {
                _mother[i].interactable = false;
                _mother[i].IconTarget.enabled = false;
            }
        }

        _motherreset.MLabelTarget.text = IsSetEnabledName(UnitListHandler.switchs.mothers);
        _fil[4].SetInteractableText(!IsSetEnabled(UnitListHandler.switchs.mothers));
    }

    /// <summary>
    /// Button entry point that forwards the pressed index to the integer overload.
    /// </summary>
    public void OnSetMotherOpt(ButtonEventData e)
    {
        OnSetMotherOpt(e.buttonIndex);
    }

    /// <summary>
    /// Exclusive select on mothers; the first loop's interactable values are then recomputed by
    /// OnSetMotherUpdate for the first 13 buttons from each entry's open state.
    /// </summary>
    public void OnSetMotherOpt(int n)
    {
        for (int i = 0; i < _mother.Length; i++)
        {
            _mother[i].interactable = !(i == n);
        }

        for (int i = 0; i < UnitListHandler.switchs.mothers.Length; i++)
        {
            UnitListHandler.switchs.mothers[i] = i == n;
        }

        OnSetMotherUpdate();
        _parent.UpdateData();
    }


    /// <summary>
    /// Bulk toggle for equips: all on becomes all off, any other mix becomes all on.
    /// </summary>
    public void OnSeEquipSet(ButtonEventData e)
    {
        bool t = IsSetEnabled(UnitListHandler.switchs.equips);

        for (int i = 0; i < UnitListHandler.switchs.equips.Length; i++)
        {
            UnitListHandler.switchs.equips[i] = t ? false : true;
        }

        OnSetEquipUpdate();
        _parent.UpdateData();
    }

    public void OnSeEquipReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.equips.Length; i++)
        {
            UnitListHandler.switchs.equips[i] = true;
        }

        OnSetEquipUpdate();
        _parent.UpdateData();
    }

    public void OnSetEquip(ButtonEventData e)
    {
        UnitListHandler.switchs.equips[e.buttonIndex] = !UnitListHandler.switchs.equips[e.buttonIndex];
        OnSetEquipUpdate();
        _parent.UpdateData();
    }

    public void OnSetEquipUpdate()
    {
        for (int i = 0; i < _equip.Length; i++)
        {
            _equip[i].SetSwapSpriteDisble(!UnitListHandler.switchs.equips[i]);
            _equip[i].SetInteractableIconText(UnitListHandler.switchs.equips[i]);
        }

        _equipreset.MLabelTarget.text = IsSetEnabledName(UnitListHandler.switchs.equips);
        _fil[5].SetInteractableText(!IsSetEnabled(UnitListHandler.switchs.equips));
    }


    /// <summary>
    /// Flips the sort direction; the label shows "↑" while sortupdown is false and "↓" while it is
    /// true.
    /// </summary>
    public void OnSetSortUpDownSet(ButtonEventData e)
    {
        UnitListHandler.switchs.sortupdown = !UnitListHandler.switchs.sortupdown;
        OnSetSortUpdate();
        _parent.UpdateData();
    }

    public void OnSetSortSet(ButtonEventData e)
    {
        UnitListHandler.switchs.sorts = e.buttonIndex;
        OnSetSortUpdate();
        _parent.UpdateData();
    }

    /// <summary>
    /// Compares against each button's own buttonIndex, so the chosen sort's button is disabled even
    /// if _sort is ordered differently.
    /// </summary>
    public void OnSetSortUpdate()
    {
        for (int i = 0; i < _sort.Length; i++)
        {
            _sort[i].interactable = UnitListHandler.switchs.sorts != _sort[i].buttonIndex;
        }

        _sortupdown.MLabelTarget.text = !UnitListHandler.switchs.sortupdown ? "↑" : "↓";
    }
    /// <summary>
    /// Employ has only reset and per-button toggles, with no bulk toggle or summary button.
    /// </summary>
    public void OnSetEmployReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.employ.Length; i++)
        {
            UnitListHandler.switchs.employ[i] = true;
        }

        OnSetEmployUpdate();
        _parent.UpdateData();
    }

    public void OnSetEmploy(ButtonEventData e)
    {
        UnitListHandler.switchs.employ[e.buttonIndex] = !UnitListHandler.switchs.employ[e.buttonIndex];
        OnSetEmployUpdate();
        _parent.UpdateData();
    }

    /// <summary>
    /// Null slots are skipped, so gaps in _employ are allowed.
    /// </summary>
    public void OnSetEmployUpdate()
    {
        for (int i = 0; i < _employ.Length; i++)
        {
            if (_employ[i] != null)
            {
                _employ[i].SetSwapSpriteDisble(!UnitListHandler.switchs.employ[i]);
                _employ[i].SetActiveText(UnitListHandler.switchs.employ[i]);
            }
        }
    }

    public void OnSetCompatiReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.compti.Length; i++)
        {
            UnitListHandler.switchs.compti[i] = true;
        }

        OnSetCompatiUpdate();
        _parent.UpdateData();
    }

    public void OnSetCompati(ButtonEventData e)
    {
        UnitListHandler.switchs.compti[e.buttonIndex] = !UnitListHandler.switchs.compti[e.buttonIndex];
        OnSetCompatiUpdate();
        _parent.UpdateData();
    }

    /// <summary>
    /// Same as the employ section except that the flag drives the icon instead of the text.
    /// </summary>
    public void OnSetCompatiUpdate()
    {
        for (int i = 0; i < _compti.Length; i++)
        {
            if (_compti[i] != null)
            {
                _compti[i].SetSwapSpriteDisble(!UnitListHandler.switchs.compti[i]);
                _compti[i].SetActiveIcon(UnitListHandler.switchs.compti[i]);
            }
        }
    }

    public void OnSetOptsReset(ButtonEventData e)
    {
        for (int i = 0; i < UnitListHandler.switchs.opts.Length; i++)
        {
            UnitListHandler.switchs.opts[i] = 0;
        }

        OnSetOptsUpdate();
        _parent.UpdateData();
    }

    /// <summary>
    /// Cycles one option through 0 → 1 → 2 → 0; the value is later used directly as an index into
    /// the three labels.
    /// </summary>
    public void OnSetOpts(ButtonEventData e)
    {
        UnitListHandler.switchs.opts[e.buttonIndex]++;
        if (UnitListHandler.switchs.opts[e.buttonIndex] > 2) UnitListHandler.switchs.opts[e.buttonIndex] = 0;
        OnSetOptsUpdate();
        _parent.UpdateData();
    }

    /// <summary>
    /// Only the first two option buttons get labels, so opts needs at least two entries, each
    /// between 0 and 2.
    /// </summary>
    public void OnSetOptsUpdate()
    {
        string[] strs = new string[]
        {
            "--",
            "<100",
            "100",
        };

        _opt[0].MLabelTarget.text = strs[UnitListHandler.switchs.opts[0]];
        _opt[1].MLabelTarget.text = strs[UnitListHandler.switchs.opts[1]];
    }



    /// <summary>
    /// Only hides the panel; the filter state stays in UnitListHandler.switchs.
    /// </summary>
    public void OnClose(ButtonEventData e)
    {
        gameObject.SetActive(false);
    }
}
