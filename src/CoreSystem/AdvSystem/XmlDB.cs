/*
 * Reads the comma-separated table asset into three dictionaries keyed by each line's second field,
 * once, on first use of Instance; the script processors get that shared instance in their base
 * constructor. Blank lines and lines starting with '#' are skipped, lines with fewer than two
 * fields are dropped, and a later line with the same kind and key replaces the earlier one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// The tables the script processors read (Resources "adv/xmldb", CSV lines "kind,key,values..."):
    /// charDB the known speakers (char,name), voicechannelDB the voice channel of the voice files whose name
    /// contains the key (voicechannel,key,channel), faceDB the face placement of a character image
    /// (face,image,x,y,scale).
    /// </summary>
    public class XmlDB
    {
        public const string PATH = "adv/xmldb";

        private static XmlDB _instance;

        public static XmlDB Instance
        {
            // A missing asset still gives an empty table that is cached, but a load that throws
            // leaves _instance null, so the next access tries again.
            get { return _instance ?? (_instance = Load(PATH)); }
        }

        public Dictionary<string, object[]> charDB = new Dictionary<string, object[]>();
        public Dictionary<string, object[]> voicechannelDB = new Dictionary<string, object[]>();
        public Dictionary<string, object[]> faceDB = new Dictionary<string, object[]>();

        public static XmlDB Load(string path)
        {
            var db = new XmlDB();
            TextAsset text = AssetLoad.Load<TextAsset>(path);
            if (text == null)
            {
                Debug.LogError("ADV: no table " + path);
                return db;
            }
            foreach (string raw in text.text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] c = line.Split(',');
                if (c.Length < 2)
                {
                    continue;
                }
                switch (c[0])
                {
                    case "char":
                        // "char,k,a,b" stores {"a","b"}, while "char,k" stores an empty array.
                        db.charDB[c[1]] = c.Length > 2 ? c[2..] : new object[0];
                        break;
                    case "voicechannel":
                        // A missing or non-numeric field throws here and ends the whole load.
                        db.voicechannelDB[c[1]] = new object[] { int.Parse(c[2]) };
                        break;
                    case "face":
                        db.faceDB[c[1]] = new object[] { ParseFloat(c[2]), ParseFloat(c[3]), ParseFloat(c[4]) };
                        break;
                    default:
                        // An unknown kind fails the whole table instead of being skipped.
                        throw new FormatException("ADV: unknown table line " + line);
                }
            }
            return db;
        }

        private static float ParseFloat(string s)
        {
            // The invariant culture reads "1.5" the same whatever the system's decimal separator
            // is.
            return float.Parse(s, CultureInfo.InvariantCulture);
        }
    }
}
