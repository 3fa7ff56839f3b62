using DataSet;
using UnityEngine;

namespace MapScene
{
    /// <summary>The town panel: the town's name, its owner and how many of its three corps slots are held.</summary>
    public class MapBaseInfoHandler : MonoBehaviour
    {
        [SerializeField] private GameObject _panel;

        /// <summary>Shows the town m at once (the callers give no delay but 0).</summary>
        public void OnShow(MapData m, float delay = 0f)
        {
            if (m == null)
            {
                OnHide();
                return;
            }
            _panel.SetActive(true);
            Transform root = _panel.transform;
            MapText.Set(root, "name", m.name);
            bool owned = m.dominion >= 0 && m.dominion < DataSetDef.STR_DOMINIONS_NAME.Count;
            MapText.Set(root, "dominion", owned ? DataSetDef.STR_DOMINIONS_NAME[m.dominion] : "-");
            int corps = 0;
            for (int i = 0; i < 3 && i < m.corps.Count; i++)
            {
                if (!m.corps[i].IsEmpty() && m.corps[i] != "-")
                {
                    corps++;
                }
            }
            MapText.Set(root, "corps", corps + "/3");
        }

        public void OnHide()
        {
            _panel.SetActive(false);
        }
    }
}
