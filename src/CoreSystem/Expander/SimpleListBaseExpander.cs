using System.Collections.Generic;
using UnityEngine;

namespace CoreSystem.Expander
{
    /// <summary>
    /// A row of a SimpleListBaseExpander: draws the entry it is given (null for an empty row).
    /// </summary>
    public interface ISimpleListExpander
    {
        void OnDrawData(object dat, bool en, int ix);
    }

    /// <summary>
    /// Put on each row; listIndex is the index in the list data of the entry the row shows.
    /// </summary>
    public class SimpleListBaseExpanderReciever : MonoBehaviour
    {
        public int listIndex = -1;
    }

    /// <summary>
    /// Holds a list of entries and pages them onto its rows (the ISimpleListExpander children,
    /// in order): one page is as many entries as there are rows.
    /// </summary>
    [AddComponentMenu("Core/Expander/SimpleListBaseExpander")]
    public class SimpleListBaseExpander : MonoBehaviour
    {
        private List<object> _datas = new List<object>();
        private int _page;

        /// <summary>
        /// Replaces the entries and redraws; reset goes back to the first page, otherwise the
        /// current page is kept as far as the new entries reach.
        /// </summary>
        public void SetDatas(List<object> datas, bool reset)
        {
            _datas = datas ?? new List<object>();
            if (reset)
            {
                _page = 0;
            }
            UpdateViewDatas();
        }

        public void UpdateViewDatas()
        {
            ISimpleListExpander[] rows = GetComponentsInChildren<ISimpleListExpander>(true);
            if (rows.Length == 0)
            {
                return;
            }
            int last = Mathf.Max(0, (_datas.Count - 1) / rows.Length);
            _page = Mathf.Clamp(_page, 0, last);
            for (int i = 0; i < rows.Length; i++)
            {
                int ix = _page * rows.Length + i;
                bool en = ix < _datas.Count;
                var row = (Component)rows[i];
                ExpanderParts.Own<SimpleListBaseExpanderReciever>(row).listIndex = ix;
                rows[i].OnDrawData(en ? _datas[ix] : null, en, ix);
            }
        }

        public void OnPageAdd(ButtonEventData e)
        {
            _page++;
            UpdateViewDatas();
        }

        public void OnPageSub(ButtonEventData e)
        {
            _page--;
            UpdateViewDatas();
        }
    }
}
