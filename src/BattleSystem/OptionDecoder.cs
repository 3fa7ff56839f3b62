/*
 * Shared helpers for the battle's tag codes. A subclass fills _options and joins them with Save,
 * or it passes a space-split tag to Load and reads it back through Pairs, with the list and number
 * helpers converting each value. Lists use '/' as separator, and Esc keeps the separators out of
 * string values so that a value never splits the tag.
 */
using System.Collections.Generic;
using System.Globalization;

namespace BattleSystem
{
    /// <summary>
    /// Base of the battle's tag codes. A tag is "keyword opt opt=value ...", the options separated by
    /// spaces (BattleView gets it split on spaces, keyword first). Save joins the options, Load keeps the
    /// options after the keyword in _options.
    /// </summary>
    public class OptionDecoder
    {
        protected List<string> _options = new List<string>();

        protected string Save(string[] options)
        {
            return string.Join(" ", options);
        }

        protected void Load(string[] tag)
        {
            _options.Clear();
            // Index 0 is the keyword; empty entries, such as those from two spaces in a row, are
            // dropped.
            for (int i = 1; i < tag.Length; i++)
            {
                if (!string.IsNullOrEmpty(tag[i]))
                {
                    _options.Add(tag[i]);
                }
            }
        }

        /// <summary>The options as key and value (the value is "" for a flag).</summary>
        protected IEnumerable<KeyValuePair<string, string>> Pairs()
        {
            foreach (string o in _options)
            {
                // Only the first '=' splits, so "a=b=c" gives key "a" and value "b=c".
                int eq = o.IndexOf('=');
                yield return eq < 0
                    ? new KeyValuePair<string, string>(o, "")
                    : new KeyValuePair<string, string>(o.Substring(0, eq), o.Substring(eq + 1));
            }
        }

        /// <summary>Text made safe for a value: the separators ' ' '=' '/' ';' ':' are escaped.</summary>
        protected static string Esc(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }
            // '%' is replaced first so a '%' already in the text becomes "%25" before any escape
            // is added: "50% off" becomes "50%25%20off".
            return s.Replace("%", "%25").Replace(" ", "%20").Replace("=", "%3D").Replace("/", "%2F").Replace(";", "%3B").Replace(":", "%3A");
        }

        protected static string Unesc(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }
            // The reverse order, with "%25" last, keeps "%2520" as "%20" rather than turning it
            // into a space.
            return s.Replace("%3A", ":").Replace("%3B", ";").Replace("%2F", "/").Replace("%3D", "=").Replace("%20", " ").Replace("%25", "%");
        }

        protected static string Ints(List<int> list, string sep = "/")
        {
            return list == null ? "" : string.Join(sep, list.ConvertAll(a => a.ToString(CultureInfo.InvariantCulture)));
        }

        protected static List<int> ParseInts(string s, char sep = '/')
        {
            var list = new List<int>();
            // An empty string gives an empty list, matching what Ints writes for an empty list, so
            // an empty list survives the round trip.
            if (!string.IsNullOrEmpty(s))
            {
                foreach (string v in s.Split(sep))
                {
                    list.Add(ParseInt(v));
                }
            }
            return list;
        }

        protected static string Strs(List<string> list)
        {
            return list == null ? "" : string.Join("/", list.ConvertAll(Esc));
        }

        protected static List<string> ParseStrs(string s)
        {
            var list = new List<string>();
            if (!string.IsNullOrEmpty(s))
            {
                foreach (string v in s.Split('/'))
                {
                    list.Add(Unesc(v));
                }
            }
            return list;
        }

        protected static int ParseInt(string s)
        {
            // Both sides use the invariant culture; a malformed number throws FormatException.
            return int.Parse(s, CultureInfo.InvariantCulture);
        }

        protected static string Float(float f)
        {
            // "R" writes enough digits for ParseFloat to get the same float back.
            return f.ToString("R", CultureInfo.InvariantCulture);
        }

        protected static float ParseFloat(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }
    }
}
