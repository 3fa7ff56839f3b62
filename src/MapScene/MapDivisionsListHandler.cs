using System.Collections.Generic;
using CoreSystem.Expander;
using DataSet;
using UnityEngine;

namespace MapScene
{
    /// <summary>
    /// The division list of the town panel (one for the player, one for the enemy): the chosen
    /// divisions ("select_0".."select_2") and the ones that can be chosen ("pool_n", n being the index
    /// the add button passes), each with the town it stands in. ButtomMode picks the command row
    /// shown (0 station, 1 attack, 2 capture); SetButtomMode enables its apply buttons.
    /// </summary>
    public class MapDivisionsListHandler : MonoBehaviour
    {
        [SerializeField] private GameObject _panel;
        [SerializeField] private GameObject[] _buttomModes;
        [SerializeField] private ButtonExpander[] _buttomModeApply;

        public int ButtomMode;

        private MapData _town;
        private List<DivisionData> _select = new List<DivisionData>();
        private List<DivisionData> _pool = new List<DivisionData>();
        private List<DivStatusFunction.TempMapHeadData> _heads = new List<DivStatusFunction.TempMapHeadData>();

        public void SetMapData(MapData m)
        {
            _town = m;
        }

        /// <summary>Shows the lists at once (the callers give no delay but 0).</summary>
        public void OnShow(List<DivisionData> select, List<DivisionData> pool, List<DivStatusFunction.TempMapHeadData> heads, float delay = 0f)
        {
            SetData(select, pool, heads);
            _panel.SetActive(true);
            DataUpdate();
        }

        public void UpdateShow(List<DivisionData> select, List<DivisionData> pool, List<DivStatusFunction.TempMapHeadData> heads)
        {
            SetData(select, pool, heads);
            DataUpdate();
        }

        private void SetData(List<DivisionData> select, List<DivisionData> pool, List<DivStatusFunction.TempMapHeadData> heads)
        {
            _select = select ?? new List<DivisionData>();
            _pool = pool ?? new List<DivisionData>();
            _heads = heads ?? new List<DivStatusFunction.TempMapHeadData>();
        }

        public void DataUpdate()
        {
            Transform root = _panel.transform;
            MapText.Set(root, "town", _town != null ? _town.name : "");
            for (int i = 0; i < _select.Count; i++)
            {
                MapText.Set(root, "select_" + i, Row(i, _select[i]), _select[i]);
            }
            MapText.HideFrom(root, "select_", _select.Count);
            for (int i = 0; i < _pool.Count; i++)
            {
                MapText.Set(root, "pool_" + i, Row(i, _pool[i]) + " (" + TownName(_pool[i]) + ")", _pool[i]);
            }
            MapText.HideFrom(root, "pool_", _pool.Count);
            for (int i = 0; i < _buttomModes.Length; i++)
            {
                _buttomModes[i].SetActive(i == ButtomMode);
            }
        }

        private static string Row(int index, DivisionData d)
        {
            return "[" + index + "] " + d.unique + " HP " + d.HP + "/" + d.MAXHP + (d.enable ? "" : " 行動済");
        }

        /// <summary>The town of the list's heads whose corps hold d; "未配置" for an unstationed one.</summary>
        private string TownName(DivisionData d)
        {
            DivStatusFunction.TempMapHeadData head = _heads.Find(h => h.id != -1 && h.crops != null && h.crops.Contains(d.id));
            if (head != null)
            {
                return head.name;
            }
            MapData town = d.IsPosition ? UserDataSet.Save.mapData.GetID(d.position) : null;
            return town != null ? town.name : "未配置";
        }

        public void SetButtomMode(bool b)
        {
            foreach (ButtonExpander button in _buttomModeApply)
            {
                button.SetInteractable(b, true, true);
                button.SetActiveCheck(b);
            }
        }

        public void OnHide()
        {
            _panel.SetActive(false);
        }
    }
}
