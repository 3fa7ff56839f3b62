using UnityEngine;
using UnityEngine.Events;

namespace CoreSystem.Expander
{
    /// <summary>
    /// An info panel with two slots: the data being looked at (pointer over an entry) and the
    /// stacked data (the entry picked by a click). The panel shows the looked-at data, else the
    /// stacked one, else nothing.
    /// </summary>
    public abstract class InfoHandlerBase : CoreMonoBehaviour
    {
        [System.Serializable]
        public class DataEvent : UnityEvent<object>
        {
        }

        // 表示データが設定された（istarget のとき）
        [SerializeField]
        private DataEvent _OnSetData = new DataEvent();

        // スタックが変わった（解除は null）
        [SerializeField]
        private DataEvent _OnSetStack = new DataEvent();

        private object _data;
        private object _stack;

        public bool IsStack
        {
            get { return _stack != null; }
        }

        public abstract void ViewData();

        public abstract void ViewClear();

        /// <summary>
        /// The data shown: the looked-at data, else the stacked one.
        /// </summary>
        public T GetData<T>() where T : class
        {
            return (_data ?? _stack) as T;
        }

        /// <summary>
        /// The data chosen: the stacked data, else the looked-at one.
        /// </summary>
        public T GetDataSelect<T>() where T : class
        {
            return (_stack ?? _data) as T;
        }

        public T GetStackData<T>() where T : class
        {
            return _stack as T;
        }

        /// <summary>
        /// Shows data; istarget also tells the listeners of the set-data event.
        /// </summary>
        public void SetData(object data, bool istarget = true)
        {
            _data = data;
            UpdateData();
            if (istarget)
            {
                _OnSetData.Invoke(data);
            }
        }

        public void ClearData()
        {
            _data = null;
            UpdateData();
        }

        public void SetDataStack(object data)
        {
            _stack = data;
            _data = null;
            UpdateData();
            _OnSetStack.Invoke(data);
        }

        public void ClearStack()
        {
            bool had = _stack != null;
            _stack = null;
            UpdateData();
            if (had)
            {
                _OnSetStack.Invoke(null);
            }
        }

        public void UpdateData()
        {
            if (GetData<object>() != null)
            {
                ViewData();
            }
            else
            {
                ViewClear();
            }
        }

        /// <summary>
        /// Hides the panel and drops the looked-at data; all also drops the stack.
        /// </summary>
        public void OnHide(bool all = false)
        {
            _data = null;
            if (all && _stack != null)
            {
                _stack = null;
                _OnSetStack.Invoke(null);
            }
            ViewClear();
        }
    }
}
