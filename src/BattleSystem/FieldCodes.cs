/*
 * Turns battle data into option tags and back for the battle setup, the field panel, the field
 * effect icons and the encounter lines. Each Encode clears the shared _options list, adds the tag
 * name, adds its key=value entries and hands the array to Save. Each Decode calls Load and then
 * switches on the keys from Pairs(). Unknown keys are skipped. A field whose key is missing keeps
 * its old value, except for the values a Decode resets before its loop. Records with several
 * fields pack them into one value separated by ';', and Decode reads them back by position.
 */
using System.Collections.Generic;

namespace BattleSystem
{
    /// <summary>
    /// The battle's setup ("regist"): the field (arena, background scenery, music, sound, the opening voice),
    /// the time slot, the divisions that surprise (surprise) and the terrain bonus per tribe (ground).
    /// </summary>
    public class RegistCode : OptionDecoder
    {
        /// <summary>
        /// All strings start empty, so an Encode before any assignment writes "key=" entries
        /// instead of failing on null.
        /// </summary>
        public string arena = "";
        public int time;
        public List<int> surprise = new List<int>();
        public string scenery = "";
        public string music = "";
        public string sound = "";
        public string voice = "";
        public Dictionary<string, int> ground = new Dictionary<string, int>();

        // {'regist arena= time= surprise=1/4 scenery= music= sound= voice= ground=tribe;5/tribe;-3}
        public string Encode()
        {
            _options.Clear();
            _options.Add("regist");
            _options.Add("arena=" + Esc(arena));
            _options.Add("time=" + time);
            _options.Add("surprise=" + Ints(surprise));
            _options.Add("scenery=" + Esc(scenery));
            _options.Add("music=" + Esc(music));
            _options.Add("sound=" + Esc(sound));
            _options.Add("voice=" + Esc(voice));
            // Each tribe becomes an "escaped-name;bonus" entry, and the entries are joined with
            // '/'. For example, {forest: 5, sea: -3} gives "ground=forest;5/sea;-3". The bonus is
            // an int, so only the name goes through Esc.
            var g = new List<string>();
            foreach (KeyValuePair<string, int> kv in ground)
            {
                g.Add(Esc(kv.Key) + ";" + kv.Value);
            }
            _options.Add("ground=" + string.Join("/", g));
            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (var o in Pairs())
            {
                switch (o.Key)
                {
                    case "arena": arena = Unesc(o.Value); break;
                    case "time": time = ParseInt(o.Value); break;
                    case "surprise": surprise = ParseInts(o.Value); break;
                    case "scenery": scenery = Unesc(o.Value); break;
                    case "music": music = Unesc(o.Value); break;
                    case "sound": sound = Unesc(o.Value); break;
                    case "voice": voice = Unesc(o.Value); break;
                    case "ground":
                        // The dictionary is rebuilt on each "ground" key. If the same tribe
                        // appears twice in one value, the later bonus wins, because the indexer
                        // assignment overwrites.
                        ground = new Dictionary<string, int>();
                        // An empty value means no tribes. Without this check, splitting "" gives
                        // one empty entry with no f[1].
                        if (o.Value != "")
                        {
                            foreach (string e in o.Value.Split('/'))
                            {
                                string[] f = e.Split(';');
                                ground[Unesc(f[0])] = ParseInt(f[1]);
                            }
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The field panel ("field"): round is battleCount/battleRound, the time of the week, the force ratio,
    /// barrier, wall and barrier damage per side, one entry per division slot, and the skill panel lists
    /// of the two sides.
    /// </summary>
    public class FieldDatacode : OptionDecoder
    {
        public List<int> round = new List<int>();
        public int week;
        public int time;
        public float ratio;
        public List<int> barrier = new List<int>();
        public List<int> wall = new List<int>();
        public List<int> barrierDamage = new List<int>();
        public bool cutin;
        public List<FieldDivisionData> division = new List<FieldDivisionData>();
        /// <summary>
        /// There are two lists by default, one per side, so Encode always writes at least panel0
        /// and panel1.
        /// </summary>
        public List<string>[] panelLists = { new List<string>(), new List<string>() };

        /// <summary>A division slot: force -1 (and icon "") for an empty slot; correction is the force correction.</summary>
        public class FieldDivisionData
        {
            public int num;
            public int force;
            public string icon = "";
            public int policy;
            public int alignment;
            public int correction;
        }

        // {'field round=c/r week= time= ratio= barrier=a/b wall=a/b barrierDamage=a/b cutin div=num;force;icon;policy;alignment;correction panel0=a/b panel1=}
        public string Encode()
        {
            _options.Clear();
            _options.Add("field");
            _options.Add("round=" + Ints(round));
            _options.Add("week=" + week);
            _options.Add("time=" + time);
            _options.Add("ratio=" + Float(ratio));
            _options.Add("barrier=" + Ints(barrier));
            _options.Add("wall=" + Ints(wall));
            _options.Add("barrierDamage=" + Ints(barrierDamage));
            if (cutin)
            {
                _options.Add("cutin");
            }
            foreach (FieldDivisionData d in division)
            {
                // The field order num;force;icon;policy;alignment;correction must match the f[0]
                // to f[5] reads in Decode. Any change has to be made on both sides.
                _options.Add("div=" + d.num + ";" + d.force + ";" + Esc(d.icon) + ";" + d.policy + ";" + d.alignment + ";" + d.correction);
            }
            if (panelLists != null)
            {
                // One "panelN" key per list. A three-list array writes panel0, panel1 and panel2.
                for (int i = 0; i < panelLists.Length; i++)
                {
                    _options.Add("panel" + i + "=" + Strs(panelLists[i]));
                }
            }
            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            Load(_tag);
            // cutin is a flag with no value, and division is built up one "div" key at a time.
            // Both are reset so that a decoder used more than once does not carry over the last
            // tag's flag or append to its divisions.
            cutin = false;
            division = new List<FieldDivisionData>();
            // Decode starts from two empty lists, so both sides exist even when the tag has no
            // panel keys.
            var panels = new List<List<string>> { new List<string>(), new List<string>() };
            foreach (var o in Pairs())
            {
                switch (o.Key)
                {
                    case "round": round = ParseInts(o.Value); break;
                    case "week": week = ParseInt(o.Value); break;
                    case "time": time = ParseInt(o.Value); break;
                    case "ratio": ratio = ParseFloat(o.Value); break;
                    case "barrier": barrier = ParseInts(o.Value); break;
                    case "wall": wall = ParseInts(o.Value); break;
                    case "barrierDamage": barrierDamage = ParseInts(o.Value); break;
                    case "cutin": cutin = true; break;
                    case "div":
                        string[] f = o.Value.Split(';');
                        division.Add(new FieldDivisionData
                        {
                            num = ParseInt(f[0]),
                            force = ParseInt(f[1]),
                            icon = Unesc(f[2]),
                            policy = ParseInt(f[3]),
                            alignment = ParseInt(f[4]),
                            correction = ParseInt(f[5]),
                        });
                        break;
                    default:
                        // Any key starting with "panel" and followed by a number is read here. For
                        // example, "panel12" gives n = 12, and the list is padded with empty lists
                        // up to index 12. "panel-1" parses to -1 and is rejected. "panelX" fails
                        // TryParse and is ignored.
                        if (o.Key.StartsWith("panel") && int.TryParse(o.Key.Substring(5), out int n) && n >= 0)
                        {
                            while (panels.Count <= n) panels.Add(new List<string>());
                            // A repeated panelN key replaces the earlier list rather than merging
                            // with it.
                            panels[n] = ParseStrs(o.Value);
                        }
                        break;
                }
            }
            // The result always has at least two entries, and is longer only up to the highest
            // panel index decoded plus one.
            panelLists = panels.ToArray();
        }
    }

    /// <summary>The field effect icons ("tacticsIcons"): one entry per effect with its side, icon label and text.</summary>
    public class TacticsEffectIconCode : OptionDecoder
    {
        public bool cutin;
        public List<TacticsEffetInstance> eff = new List<TacticsEffetInstance>();

        public class TacticsEffetInstance
        {
            /// <summary>
            /// side is the number in the first field of the record.
            /// </summary>
            public int side;
            public string icon = "";
            public string text = "";
        }

        // {'tacticsIcons cutin eff=side;icon;text ...}
        public string Encode()
        {
            _options.Clear();
            _options.Add("tacticsIcons");
            if (cutin)
            {
                _options.Add("cutin");
            }
            foreach (TacticsEffetInstance e in eff)
            {
                // The record is side;icon;text. Only the two strings are escaped, and Decode
                // unescapes the same two.
                _options.Add("eff=" + e.side + ";" + Esc(e.icon) + ";" + Esc(e.text));
            }
            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            Load(_tag);
            // As in FieldDatacode, the flag and the list of records are cleared before the keys
            // are read, so each decode describes only its own tag.
            cutin = false;
            eff = new List<TacticsEffetInstance>();
            foreach (var o in Pairs())
            {
                switch (o.Key)
                {
                    case "cutin": cutin = true; break;
                    case "eff":
                        // The eff fields are read by position, so their order must stay side,
                        // icon, text in both methods.
                        string[] f = o.Value.Split(';');
                        eff.Add(new TacticsEffetInstance { side = ParseInt(f[0]), icon = Unesc(f[1]), text = Unesc(f[2]) });
                        break;
                }
            }
        }
    }

    /// <summary>The encounter lines of one standby unit ("encountScript"): num indexes the standby units.</summary>
    public class EncountScript : OptionDecoder
    {
        /// <summary>
        /// num is decoded as-is, without a range check.
        /// </summary>
        public int num;
        /// <summary>
        /// As the format line shows, the list is the speaker's name followed by the line, joined
        /// into one "script=" value.
        /// </summary>
        public List<string> script = new List<string>();

        // {'encountScript num= script=name/line}
        public string Encode()
        {
            // Unlike the other codes, this tag has no flag or record keys, so Decode resets
            // nothing. A tag without "script" leaves the previous list in place.
            _options.Clear();
            _options.Add("encountScript");
            _options.Add("num=" + num);
            _options.Add("script=" + Strs(script));
            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (var o in Pairs())
            {
                switch (o.Key)
                {
                    case "num": num = ParseInt(o.Value); break;
                    case "script": script = ParseStrs(o.Value); break;
                }
            }
        }
    }
}
