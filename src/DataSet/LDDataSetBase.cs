using System.Collections.Generic;

namespace DataSet
{
    /// <summary>
    /// A master-data table: the rows of the CSV "dataset/{TSelf name}" under Resources, decoded by
    /// CoreSystem.Loader.CsvDecoder with the processors registered for the TSelf name. Instance is the loaded
    /// table; it is read on first use, and ReadDataSet reads it again.
    /// </summary>
    public class LDDataSetBase<TSelf, TRow> : List<TRow>
        where TSelf : LDDataSetBase<TSelf, TRow>, new()
        where TRow : new()
    {
        private static TSelf _instance;

        public static TSelf Instance
        {
            get { return _instance ?? ReadDataSet(); }
        }

        public static TSelf ReadDataSet()
        {
            _instance = CoreSystem.AssetLoad.ReadDataSet<TSelf>("dataset/" + typeof(TSelf).Name);
            return _instance;
        }
    }
}
