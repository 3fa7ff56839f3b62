namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// Base of the script processors. The attribute on the subclass says when the loader calls OnProcess
    /// and with what: [XmlPreDecoderEvent] (string[] tokens, List&lt;string&gt; output) for each tag before
    /// reading, true when it expanded the tag; [XmlPostDecoderEventPriority] (ViewControlDataLoad) and then
    /// [XmlPostDecoderEvent] (string option, ViewControlDataLoad) for each cut read, false to skip the
    /// processors after it.
    /// </summary>
    public abstract class XmlPrePostProcessBass
    {
        protected XmlDB _xdb;

        protected XmlPrePostProcessBass()
        {
            _xdb = XmlDB.Instance;
        }

        public abstract bool OnProcess(params object[] args);
    }
}
