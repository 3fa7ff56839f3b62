using System.Collections.Generic;
using CoreSystem;
using DataSet;
using FunctionSets;

namespace EmployScene
{
    /// <summary>
    /// The unit list source of the employ screen: besides the hired units it lists those that can be
    /// hired (every unit that is not locked, release 0 and above), which the list's hire-state and
    /// compatibility filters sort out. Counts are {hired, not hired, total}.
    /// </summary>
    public class UnitListEmployHandler : CoreMonoBehaviour, IUnitListHandler
    {
        public DivUnitData SetDivUnitData(DivUnitData dv)
        {
            return dv;
        }

        public int[] GetUnitCount()
        {
            int[] counts = new int[3];
            foreach (UnitData u in UserDataSet.Save.unitData.player)
            {
                if (u.release > -1)
                {
                    counts[u.release == 1 ? 0 : 1]++;
                    counts[2]++;
                }
            }
            return counts;
        }

        /// <summary>favorite: the marked ones, cate0: all, cate1 / cate2: category other than / equal to 0.</summary>
        public List<UnitData> GetUnitList(UnitListHandler.MenuMode mode)
        {
            return UserDataSet.Save.unitData.player.FindAll(u => u.release > -1 && (
                mode == UnitListHandler.MenuMode.cate0 ||
                (mode == UnitListHandler.MenuMode.favorite && u.favorite) ||
                (mode == UnitListHandler.MenuMode.cate1 && u.category != 0) ||
                (mode == UnitListHandler.MenuMode.cate2 && u.category == 0)));
        }
    }
}
