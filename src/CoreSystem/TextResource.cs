using System.Collections.Generic;
using UnityEngine;

namespace CoreSystem
{
    /// <summary>
    /// The game's text sheets: Resources "textresource/{file}", one "key,text" per line (the text is the
    /// rest of the line, commas included; a line starting with "#" is a comment). A missing key gives the
    /// key itself, so a caller never mistakes it for an empty message.
    /// </summary>
    public static class TextResource
    {
        private static readonly Dictionary<string, Dictionary<string, string>> _sheets = new Dictionary<string, Dictionary<string, string>>();

        /// <param name="newline">turns each "\n" written in the sheet into a line break</param>
        public static string Get(string file, string key, bool newline = false)
        {
            if (!Sheet(file).TryGetValue(key ?? "", out string text))
            {
                Debug.Log("TextResource: " + file + " has no " + key);
                return key;
            }
            return newline ? text.Replace("\\n", "\n") : text;
        }

        private static Dictionary<string, string> Sheet(string file)
        {
            if (_sheets.TryGetValue(file, out var sheet))
                return sheet;
            sheet = new Dictionary<string, string>();
            TextAsset asset = AssetLoad.Load<TextAsset>("textresource/" + file);
            if (asset != null)
            {
                foreach (string raw in asset.text.Split('\n'))
                {
                    string line = raw.TrimEnd('\r');
                    int comma = line.IndexOf(',');
                    if (line.StartsWith("#") || comma <= 0)
                        continue;
                    sheet[line.Substring(0, comma)] = line.Substring(comma + 1);
                }
            }
            _sheets[file] = sheet;
            return sheet;
        }
    }
}
