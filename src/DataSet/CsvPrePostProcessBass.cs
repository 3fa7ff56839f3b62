using System;

namespace DataSet
{
    /// <summary>
    /// Base of the CSV hooks of a master-data loader. A pre-processor ([CsvPreDecoderEvent]) gets each raw
    /// line as a string and returns the line to decode; a post-processor ([CsvPostDecoderEvent]) gets each
    /// decoded row and returns the row to keep (null drops it).
    /// </summary>
    public abstract class CsvPrePostProcessBass
    {
        public virtual object OnProcess(object obj, char spliter)
        {
            return obj;
        }
    }

    /// <summary>Marks a CsvPrePostProcessBass that runs on every raw line of the named loader's CSV.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class CsvPreDecoderEventAttribute : Attribute
    {
        public string LoaderName { get; }

        public CsvPreDecoderEventAttribute(string loaderName)
        {
            LoaderName = loaderName;
        }
    }

    /// <summary>Marks a CsvPrePostProcessBass that runs on every decoded row of the named loader.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class CsvPostDecoderEventAttribute : Attribute
    {
        public string LoaderName { get; }

        public CsvPostDecoderEventAttribute(string loaderName)
        {
            LoaderName = loaderName;
        }
    }
}
