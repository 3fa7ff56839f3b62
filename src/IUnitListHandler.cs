using System.Collections.Generic;
using DataSet;
using FunctionSets;

/// <summary>
/// Supplies a UnitListHandler (on the same canvas) with the units of each menu.
/// </summary>
public interface IUnitListHandler
{
    /// <summary>
    /// Completes a tile's DivUnitData for this screen (drag/drop locks ...) and returns it.
    /// </summary>
    DivUnitData SetDivUnitData(DivUnitData dv);

    int[] GetUnitCount();

    List<UnitData> GetUnitList(UnitListHandler.MenuMode mode);
}
