using System.Collections;
using DataSet;
using UnityEngine;

namespace MapScene
{
    /// <summary>The town panel: the town's name, its owner and how many of its three corps slots are held.</summary>
    public class MapBaseInfoHandler : MonoBehaviour
    {
        [SerializeField] private GameObject _panel;

        /// <summary>Shows the town m, after delay seconds when delay is above 0.</summary>
        public void OnShow(MapData m, float delay = 0f)
        {
            StopAllCoroutines();
            if (delay > 0f)
            {
                StartCoroutine(ShowAfter(m, delay));
            }
            else
            {
                Show(m);
            }
        }

        private IEnumerator ShowAfter(MapData m, float delay)
        {
            yield return new WaitForSeconds(delay);
            Show(m);
        }

        private void Show(MapData m)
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
            StopAllCoroutines();
            _panel.SetActive(false);
        }
    }
}
