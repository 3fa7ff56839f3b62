using System;

namespace CoreSystem.AdvSystem
{
    /// <summary>The class whose public methods the scenario scripts call by name (one per game).</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class AdvEventUserClassAttribute : Attribute
    {
    }

    /// <summary>A processor called for each tag of a script before it is read: OnProcess(string[] tokens, List&lt;string&gt; output).</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class XmlPreDecoderEventAttribute : Attribute
    {
    }

    /// <summary>A processor called first for each cut read: OnProcess(ViewControlDataLoad).</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class XmlPostDecoderEventPriorityAttribute : Attribute
    {
    }

    /// <summary>A processor called after the priority ones for each cut read: OnProcess(string option, ViewControlDataLoad).</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class XmlPostDecoderEventAttribute : Attribute
    {
    }
}
