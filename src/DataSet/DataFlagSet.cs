using System.Collections.Generic;

namespace DataSet
{
    /// <summary>
    /// Named flags of a save (bool, int or string values). Reading a missing name through the
    /// indexer throws; GetValue gives a default instead.
    /// </summary>
    public class DataFlagSet : Dictionary<string, object>
    {
        public T GetValue<T>(string key, T defaultValue)
        {
            return TryGetValue(key, out object value) && value is T v ? v : defaultValue;
        }

        public void SetValue(string key, object value)
        {
            this[key] = value;
        }
    }
}
