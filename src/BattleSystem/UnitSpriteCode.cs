/*
 * Turns unit setup records and division plate records into option tags and back, built on
 * OptionDecoder. Encode clears the shared _options list, adds the tag word, then adds key=value
 * entries in a fixed order and passes them to Save. Decode calls Load with the tag's parts, walks
 * Pairs, assigns each known key and ignores the rest. String fields go through Esc and Unesc, and
 * list fields through Ints, Strs, ParseInts and ParseStrs. A unit's three flags travel as bare
 * words.
 */
using System.Collections.Generic;

namespace BattleSystem
{
    /// <summary>
    /// One unit to set up on the field ("make"): num is division*6+slot, index the unit's index in its
    /// side's table (dominion 0 player, 1 enemy), legion the number of divisions on its side.
    /// status is pow/def/spd/wis, hp is now/max.
    /// </summary>
    public class UnitSpriteCode : OptionDecoder
    {
        /// <summary>
        /// As the summary gives it, division 2 slot 3 encodes as num 15.
        /// </summary>
        public int num;
        public int dominion;
        public int index;
        public int legion;
        public int job;
        public string image = "";
        public string icon = "";
        public string scenery = "";
        public string name = "";
        public string particle = "";
        public string sound = "";
        /// <summary>
        /// Lists are written through Ints or Strs and replaced whole on decode, never merged.
        /// </summary>
        public List<int> divine = new List<int>();
        public List<int> hp = new List<int>();
        public List<int> status = new List<int>();
        public List<string> ailment = new List<string>();
        /// <summary>
        /// Encoded only when true, as a bare word, so their absence from a tag means false.
        /// </summary>
        public bool remake;
        public bool enable;
        public bool leader;

        // {'make num= dominion= index= legion= job= image= ... hp=now/max status=a/b/c/d remake enable leader}
        public string Encode()
        {
            // Without this, the entries from an earlier Encode call would still be in the list.
            _options.Clear();
            _options.Add("make");
            _options.Add("num=" + num);
            _options.Add("dominion=" + dominion);
            _options.Add("index=" + index);
            _options.Add("legion=" + legion);
            _options.Add("job=" + job);
            _options.Add("image=" + Esc(image));
            _options.Add("icon=" + Esc(icon));
            _options.Add("scenery=" + Esc(scenery));
            _options.Add("name=" + Esc(name));
            _options.Add("particle=" + Esc(particle));
            _options.Add("sound=" + Esc(sound));
            _options.Add("divine=" + Ints(divine));
            _options.Add("hp=" + Ints(hp));
            _options.Add("status=" + Ints(status));
            _options.Add("ailment=" + Strs(ailment));
            if (remake) _options.Add("remake");
            if (enable) _options.Add("enable");
            if (leader) _options.Add("leader");
            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            Load(_tag);
            // Flags are reset first because a tag leaves out false flags; otherwise a unit decoded
            // after one with enable set would keep it.
            remake = enable = leader = false;
            // Keys outside the switch are skipped, and a field whose key the tag lacks keeps the
            // value it had before Decode.
            foreach (var o in Pairs())
            {
                switch (o.Key)
                {
                    case "num": num = ParseInt(o.Value); break;
                    case "dominion": dominion = ParseInt(o.Value); break;
                    case "index": index = ParseInt(o.Value); break;
                    case "legion": legion = ParseInt(o.Value); break;
                    case "job": job = ParseInt(o.Value); break;
                    case "image": image = Unesc(o.Value); break;
                    case "icon": icon = Unesc(o.Value); break;
                    case "scenery": scenery = Unesc(o.Value); break;
                    case "name": name = Unesc(o.Value); break;
                    case "particle": particle = Unesc(o.Value); break;
                    case "sound": sound = Unesc(o.Value); break;
                    case "divine": divine = ParseInts(o.Value); break;
                    case "hp": hp = ParseInts(o.Value); break;
                    case "status": status = ParseInts(o.Value); break;
                    case "ailment": ailment = ParseStrs(o.Value); break;
                    // Matched on the key alone; any value that comes with it is not read.
                    case "remake": remake = true; break;
                    case "enable": enable = true; break;
                    case "leader": leader = true; break;
                }
            }
        }
    }

    /// <summary>A division's name plate ("diviPlate"): legion is the division index, tactical its tactic and level the tactic's use level.</summary>
    public class DiviPlateCode : OptionDecoder
    {
        public int legion;
        public int dominion;
        public int level;
        public string name = "";
        public string tactical = "";

        // {'diviPlate legion= dominion= level= name= tactical=}
        public string Encode()
        {
            _options.Clear();
            _options.Add("diviPlate");
            _options.Add("legion=" + legion);
            _options.Add("dominion=" + dominion);
            _options.Add("level=" + level);
            _options.Add("name=" + Esc(name));
            // name and tactical are escaped like the unit's strings, while the three numbers are
            // written plain.
            _options.Add("tactical=" + Esc(tactical));
            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            // Unlike UnitSpriteCode.Decode, nothing is reset here: every field keeps its earlier
            // value when its key is missing.
            Load(_tag);
            foreach (var o in Pairs())
            {
                switch (o.Key)
                {
                    case "legion": legion = ParseInt(o.Value); break;
                    case "dominion": dominion = ParseInt(o.Value); break;
                    case "level": level = ParseInt(o.Value); break;
                    case "name": name = Unesc(o.Value); break;
                    case "tactical": tactical = Unesc(o.Value); break;
                }
            }
        }
    }
}
