using System.Collections.Generic;

namespace DataSet
{
    /// <summary>The save's items, one per item table row and in table order (itemData[n] is row n).</summary>
    public class ItemDataControl : List<ItemData>
    {
        private IdIndex _dicId;

        /// <summary>The items by id; an unknown id gives null. It is rebuilt when the list has changed size.</summary>
        public IdIndex DicId
        {
            get
            {
                if (_dicId == null || _dicId.source != Count)
                {
                    _dicId = new IdIndex { source = Count };
                    foreach (ItemData item in this)
                    {
                        if (!item.id.IsEmpty() && !_dicId.ContainsKey(item.id))
                            _dicId.Add(item.id, item);
                    }
                }
                return _dicId;
            }
        }

        public class IdIndex : Dictionary<string, ItemData>
        {
            internal int source;

            public new ItemData this[string id]
            {
                get { return id != null && TryGetValue(id, out ItemData item) ? item : null; }
            }
        }
    }
}
