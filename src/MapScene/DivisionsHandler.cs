using System.Collections.Generic;
using FunctionSets;
using TMPro;
using UnityEngine;

namespace MapScene
{
    /// <summary>
    /// One division block: the division's name and its six slots ("unit_0".."unit_5"), each the unit's
    /// name and HP (holding the unit), the leader marked with ★; an enemy division is written in red.
    /// </summary>
    public class DivisionsHandler : MonoBehaviour
    {
        public void SetData(List<DivUnitData> units, bool enemy = false)
        {
            Color color = enemy ? LineDrawer.EnemyColor : Color.white;
            TextMeshProUGUI name = MapText.Label(transform, "name");
            name.text = units.Count > 0 && units[0].IsDivision ? units[0].division.unique : "";
            name.color = color;
            for (int i = 0; i < units.Count; i++)
            {
                DivUnitData d = units[i];
                MapText.Set(transform, "unit_" + i, d.IsUnit ? (d.leader ? "★" : "") + d.unit.unique + " HP " + d.unit.hp.now + "/" + d.unit.hp.max : "-", d.unit);
                MapText.Label(transform, "unit_" + i).color = color;
            }
            MapText.HideFrom(transform, "unit_", units.Count);
        }

        public void ClearData()
        {
            MapText.Set(transform, "name", "");
            MapText.HideFrom(transform, "unit_", 0);
        }
    }
}
