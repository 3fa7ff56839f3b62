using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The unit roster canvas: takes the units of the current menu from its IUnitListHandler, filters
/// and sorts them by switchs (except the six-slot formation menus), and pages them onto its tiles.
/// </summary>
public class UnitListHandler : CoreMonoBehaviour
{
    public enum MenuMode
    {
        favorite,
        cate0,
        cate1,
        cate2,
        division,
        stor,
    }

    [System.Serializable]
    public class UnitEvent : UnityEvent<object>
    {
    }

    /// <summary>
    /// The filter and sort state of the roster, kept across scenes. Flag arrays are "shown"
    /// flags indexed by the value they filter.
    /// </summary>
    public class Switchs
    {
        public string search;

        /// <summary>
        /// What search matches: 0 name (unique), 1 unit name, 2 tribe, 3 special.
        /// </summary>
        public int searchs;

        public bool[] jobs = new bool[7];
        public bool[] types = new bool[13];
        public bool[] divines = new bool[6];

        /// <summary>
        /// By the unit's mother (parent); the last entry is for units without one.
        /// </summary>
        public bool[] mothers = new bool[14];

        /// <summary>
        /// By the equip types of the unit's slots.
        /// </summary>
        public bool[] equips = new bool[14];

        /// <summary>
        /// By release: 0 can be hired, 1 hired, 2 dismissed.
        /// </summary>
        public bool[] employ = new bool[3];

        /// <summary>
        /// By compatibility with the mother chosen for hiring (recipe value -1..2).
        /// </summary>
        public bool[] compti = new bool[4];

        /// <summary>
        /// false ascending, true descending.
        /// </summary>
        public bool sortupdown;

        /// <summary>
        /// Sort key: 0 list order, 1 level, 2 max hp, 3 pow, 4 def, 5 spd, 6 wis, 7 cost.
        /// </summary>
        public int sorts;

        /// <summary>
        /// [0] hp, [1] loyalty: 0 any, 1 below 100 (percent for hp), 2 at 100.
        /// </summary>
        public int[] opts = new int[2];

        /// <summary>
        /// 0 all, 1 in a division, 2 in none.
        /// </summary>
        public int divs;

        public Switchs()
        {
            Reset();
        }

        public void Reset()
        {
            search = "";
            searchs = 0;
            foreach (bool[] flags in new[] { jobs, types, divines, mothers, equips, employ, compti })
            {
                for (int i = 0; i < flags.Length; i++)
                {
                    flags[i] = true;
                }
            }
            sortupdown = false;
            sorts = 0;
            for (int i = 0; i < opts.Length; i++)
            {
                opts[i] = 0;
            }
            divs = 0;
        }
    }

    public static Switchs switchs = new Switchs();

    [SerializeField]
    private MenuMode _menuMode;

    [SerializeField, SetComponent("unitlist/list/unitblock{0}", 18)]
    private UnitBlockHandler[] _blocks;

    [SerializeField, SetComponent("buttonplate/mode{0}", 6)]
    private ButtonExpander[] _modes;

    [SerializeField, SetComponent("unitlist/page")]
    private ValueControl _pageView;

    // [0] 配置済 [1] 未配置 [2] 合計
    [SerializeField, SetComponent("unitlist/count{0}", 3)]
    private ValueControl[] _counts;

    // タイルのダブルクリック（DivUnitData）
    [SerializeField]
    private UnitEvent _OnDoubleClick = new UnitEvent();

    private readonly List<DivUnitData> _list = new List<DivUnitData>();
    private int _page;

    public MenuMode menuMode
    {
        get { return _menuMode; }
        set { _menuMode = value; }
    }

    private IUnitListHandler ListHandler
    {
        get { return GetComponentInChildren<IUnitListHandler>(true); }
    }

    private bool IsSlotMenu
    {
        get { return _menuMode == MenuMode.division || _menuMode == MenuMode.stor; }
    }

    /// <summary>
    /// Builds the list and shows page n.
    /// </summary>
    public void SetData(int n = 0)
    {
        _page = n;
        Build();
        Draw();
    }

    /// <summary>
    /// Rebuilds the list after a change; resetPage goes back to the first page, false keeps the
    /// page (after the units themselves changed).
    /// </summary>
    public void UpdateData(bool resetPage = true)
    {
        SetData(resetPage ? 0 : _page);
    }

    public void OnMenuMode(ButtonEventData e)
    {
        _menuMode = (MenuMode)e.buttonIndex;
        UpdateData();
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

    /// <summary>
    /// A tile dropped on a formation slot: a unit from another slot swaps with it, a unit from the
    /// roster goes into it.
    /// </summary>
    public void OnDrop(ButtonEventData e)
    {
        if (_menuMode != MenuMode.division || e.expanderData.Length < 2 || e.expanderData[0] == null || e.expanderData[1] == null)
        {
            return;
        }
        DivUnitData to = e.expanderData[0].Get<DivUnitData>();
        DivUnitData from = e.expanderData[1].Get<DivUnitData>();
        if (to == null || from == null || to.num < 0)
        {
            return;
        }
        if (from.num >= 0)
        {
            FunctionSet.Instance.division.SetDivision(from.num, from.pos, to.num, to.pos);
        }
        else if (from.unit != null)
        {
            FunctionSet.Instance.division.SetUnitDivision(from.unit.index, to.num, to.pos);
        }
        UpdateData(false);
    }

    public void OnEndDrug(ButtonEventData e)
    {
        UpdateData(false);
    }

    public void OnDoubleClick(ButtonEventData e)
    {
        DivUnitData dv = e.expanderData.Length > 0 && e.expanderData[0] != null ? e.expanderData[0].Get<DivUnitData>() : null;
        if (dv != null && dv.unit != null)
        {
            _OnDoubleClick.Invoke(dv);
        }
    }

    private void Build()
    {
        _list.Clear();
        IUnitListHandler handler = ListHandler;
        if (handler == null)
        {
            return;
        }
        List<UnitData> units = handler.GetUnitList(_menuMode);
        if (!IsSlotMenu)
        {
            units = Sort(units.Where(IsShown).ToList());
        }
        for (int i = 0; i < units.Count; i++)
        {
            var dv = new DivUnitData(units[i]);
            if (IsSlotMenu)
            {
                // 6枠ごとに1部隊
                dv.num = i / 6;
                dv.pos = i % 6;
                if (_menuMode == MenuMode.division)
                {
                    dv.division = UserDataSet.Save.divisions.player[dv.num];
                }
            }
            _list.Add(handler.SetDivUnitData(dv));
        }
    }

    private void Draw()
    {
        int size = Mathf.Max(1, _blocks.Length);
        int pages = Mathf.Max(1, (_list.Count + size - 1) / size);
        _page = Mathf.Clamp(_page, 0, pages - 1);
        for (int i = 0; i < _blocks.Length; i++)
        {
            int ix = _page * size + i;
            if (ix < _list.Count)
            {
                _blocks[i].SetData(_list[ix]);
            }
            else
            {
                _blocks[i].ClearData();
            }
        }
        for (int i = 0; i < _modes.Length; i++)
        {
            _modes[i].SetActiveCheck(i == (int)_menuMode);
        }
        _pageView.value1 = _page + 1;
        _pageView.max1 = pages;
        IUnitListHandler handler = ListHandler;
        if (handler != null)
        {
            int[] counts = handler.GetUnitCount();
            for (int i = 0; i < _counts.Length && i < counts.Length; i++)
            {
                _counts[i].value1 = counts[i];
            }
        }
    }

    private static bool IsShown(UnitData u)
    {
        if (u == null)
        {
            return false;
        }
        Switchs s = switchs;
        if (!s.search.IsEmpty())
        {
            string[] fields = { u.unique, u.unitDatas.name, u.tribe, u.special };
            string field = fields[Mathf.Clamp(s.searchs, 0, fields.Length - 1)] ?? "";
            if (field.IndexOf(s.search, System.StringComparison.OrdinalIgnoreCase) < 0)
            {
                return false;
            }
        }
        if (!Flag(s.jobs, u.unitDatas.job))
        {
            return false;
        }
        if (!Flag(s.types, DataSetDef.STR_UNITDATASET_TYPE.IndexOf(u.unitDatas.type)))
        {
            return false;
        }
        if (!AnyFlag(s.divines, u.divine))
        {
            return false;
        }
        if (!Flag(s.mothers, u.parent >= 0 && u.parent < s.mothers.Length - 1 ? u.parent : s.mothers.Length - 1))
        {
            return false;
        }
        if (!AnyFlag(s.equips, u.unitDatas.equipID))
        {
            return false;
        }
        if (!Flag(s.employ, u.release))
        {
            return false;
        }
        if (!Flag(s.compti, Compatibility(u)))
        {
            return false;
        }
        if (!Level(s.opts[0], u.hp.max > 0 ? u.hp.now * 100 / u.hp.max : 100))
        {
            return false;
        }
        if (!Level(s.opts[1], u.loyalty))
        {
            return false;
        }
        switch (s.divs)
        {
            case 1:
                return u.GetStandby() >= 1;
            case 2:
                return u.GetStandby() == 0;
        }
        return true;
    }

    // 範囲外の値は絞り込まない
    private static bool Flag(bool[] flags, int ix)
    {
        return ix < 0 || ix >= flags.Length || flags[ix];
    }

    private static bool AnyFlag(bool[] flags, IEnumerable<int> values)
    {
        bool any = false;
        foreach (int v in values)
        {
            if (v >= 0 && v < flags.Length)
            {
                if (flags[v])
                {
                    return true;
                }
                any = true;
            }
        }
        return !any;
    }

    private static bool Level(int opt, int value)
    {
        switch (opt)
        {
            case 1:
                return value < 100;
            case 2:
                return value >= 100;
        }
        return true;
    }

    /// <summary>
    /// The recipe value of the unit for the mother chosen for hiring, as an index into compti;
    /// -1 (nothing to compare) while no mother is chosen or the unit has no recipe.
    /// </summary>
    private static int Compatibility(UnitData u)
    {
        HeroineData hd = FunctionSet.Instance.employ.employData.heroineData;
        if (hd == null)
        {
            return -1;
        }
        RecipeDataSet recipe = LDRecipeDataSet.Instance.Find(a => a.index == u.index);
        if (recipe == null)
        {
            return -1;
        }
        return Mathf.Clamp(recipe.mother[hd.mother] + 1, 0, 3);
    }

    private static List<UnitData> Sort(List<UnitData> units)
    {
        System.Func<UnitData, int> key;
        switch (switchs.sorts)
        {
            case 1: key = u => u.LEVEL; break;
            case 2: key = u => u.hp.max; break;
            case 3: key = u => u.POW; break;
            case 4: key = u => u.DEF; break;
            case 5: key = u => u.SPD; break;
            case 6: key = u => u.WIS; break;
            case 7: key = u => u.cost; break;
            default: key = u => u.index; break;
        }
        return switchs.sortupdown ? units.OrderByDescending(key).ToList() : units.OrderBy(key).ToList();
    }
}
