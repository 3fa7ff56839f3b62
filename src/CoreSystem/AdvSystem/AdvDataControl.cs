using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CoreSystem.AdvSystem
{
    /// <summary>The gallery logs: images and music met in the scenarios, each once, in the order met.</summary>
    [DataContract]
    public class AdvDataControl
    {
        [DataMember] public List<string> imageLog = new List<string>();
        [DataMember] public List<string> bgmLog = new List<string>();

        public void SetImageLog(string name)
        {
            if (!string.IsNullOrEmpty(name) && !imageLog.Contains(name))
                imageLog.Add(name);
        }

        public void SetBgmLog(string name)
        {
            if (!string.IsNullOrEmpty(name) && !bgmLog.Contains(name))
                bgmLog.Add(name);
        }
    }

    /// <summary>
    /// The scenario player's state in a game: whether a scene is replayed from the gallery
    /// (RecollectionMode) and the name replacements applied to the scenario text (xmlbase).
    /// </summary>
    [DataContract]
    public class AdvDataControlUser
    {
        [DataMember] public bool RecollectionMode;
        [DataMember] public AdvXmlBase xmlbase = new AdvXmlBase();
    }

    /// <summary>Name replacements of the scenario text: a speaker or name written as the key is shown as the value.</summary>
    [DataContract]
    public class AdvXmlBase
    {
        [DataMember] public Dictionary<string, string> patch = new Dictionary<string, string>();

        public void SetPatch(string name, string newName)
        {
            patch[name] = newName;
        }

        /// <summary>The text with every replaced name shown as its replacement.</summary>
        public string Patch(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            foreach (KeyValuePair<string, string> p in patch)
            {
                if (p.Key != p.Value && !text.Contains(p.Value))
                {
                    text = text.Replace(p.Key, p.Value);
                }
            }
            return text;
        }
    }
}
