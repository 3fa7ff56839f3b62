/*
 * Supplies unit lists and counts for a unit list screen from the saved player data. The count and
 * the favorite and category modes only consider units with release equal to 1. The division and
 * stor modes instead lay out saved groups as six slots each, adding null for empty positions.
 * SetDivUnitData returns its argument unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

using CoreSystem.Expander;

using FunctionSets;
using DataSet;

public class UnitListDivisionHandler : CoreSystem.CoreMonoBehaviour, IUnitListHandler
{
    public DivUnitData SetDivUnitData(DivUnitData dv)
    {
        return dv;
    }

    /// <summary>
    /// Returns the units with GetStandby() of at least 1, then the rest, then the total, counting
    /// released units only. For example, three released units with standby values 0, 2 and 1 give
    /// {2, 1, 3}.
    /// </summary>
    public int[] GetUnitCount()
    {
        int[] counts = new int[3];
        var plist = UserDataSet.Save.unitData.player;
        for (int i = 0; i < plist.Count; i++)
        {
            UnitData u = plist[i];
            if (u.release == 1)
            {
                if (u.GetStandby() >= 1)
                {
                    counts[0]++;
                }
                else
                {
                    counts[1]++;
                }
                counts[2]++;
            }
        }
        return counts;
    }

    public List<DataSet.UnitData> GetUnitList(UnitListHandler.MenuMode mode)
    {
        var result = new List<DataSet.UnitData>();
        switch (mode)
        {
            case UnitListHandler.MenuMode.favorite:
            {
                var plist = UserDataSet.Save.unitData.player;
                for (int i = 0; i < plist.Count; i++)
                {
                    UnitData u = plist[i];
                    if (u.release == 1)
                        if (u.favorite)
                        {
                            result.Add(u);
                        }
                }
            }
                break;
            // cate0 takes every released unit; cate1 and cate2 split that set by a nonzero or zero
            // category, so their sizes add up to cate0's.
            case UnitListHandler.MenuMode.cate0:
            {
                var plist = UserDataSet.Save.unitData.player;
                for (int i = 0; i < plist.Count; i++)
                {
                    UnitData u = plist[i];
                    if (u.release == 1)
                    {
                        result.Add(u);
                    }
                }
            }
                break;
            case UnitListHandler.MenuMode.cate1:
            {
                var plist = UserDataSet.Save.unitData.player;
                for (int i = 0; i < plist.Count; i++)
                {
                    UnitData u = plist[i];
                    if (u.release == 1)
                        if (u.category != 0)
                        {
                            result.Add(u);
                        }
                }
            }
                break;
            case UnitListHandler.MenuMode.cate2:
            {
                var plist = UserDataSet.Save.unitData.player;
                for (int i = 0; i < plist.Count; i++)
                {
                    UnitData u = plist[i];
                    if (u.release == 1)
                        if (u.category == 0)
                        {
                            result.Add(u);
                        }
                }
            }
                break;
            // Each division adds exactly six entries in order, so index i*6+j holds slot j of
            // division i (slot 2 of the second division is at index 8). A -1 slot adds null, so
            // callers must handle null entries, and each divs array needs at least six values.
            case UnitListHandler.MenuMode.division:
            {
                List<DivisionData> dlist = UserDataSet.Save.divisions.player;
                for (int i = 0; i < dlist.Count; i++)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        if (dlist[i].divs[j] != -1)
                        {
                            result.Add(UserDataSet.Save.unitData.GetPlayer(dlist[i].divs[j]));
                        }
                        else
                        {
                            result.Add(null);
                        }
                    }
                }
            }
                break;
            // Same six-entries-per-group layout as the division mode, but read from the stored
            // list.
            case UnitListHandler.MenuMode.stor:
            {
                List<DivisionDataControl.PlayerStor> dlist = UserDataSet.Save.divisions.playerStor;
                for (int i = 0; i < dlist.Count; i++)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        if (dlist[i].divs[j] != -1)
                        {
                            result.Add(UserDataSet.Save.unitData.GetPlayer(dlist[i].divs[j]));
                        }
                        else
                        {
                            result.Add(null);
                        }
                    }
                }
            }
                break;
        }
        
        // A mode with no case above returns an empty list.
        return result;
    }
}
