using System.Collections.Generic;

namespace BattleSystem
{
    /// <summary>
    /// A cut-in ("cutin"; BattleView also reads "assist" tags with it): type 0 is the unit cut-in of unit
    /// unit of division divi (id is the unit's id, for its offset), any other type shows the picture image.
    /// </summary>
    public class CutinCode : OptionDecoder
    {
        public int divi;
        public int unit;
        public int type;
        public string id = "";
        public string image = "";
        public string voice = "";
        public string text = "";

        // {'cutin divi= unit= type= id= image= voice= text=}
        public string Encode()
        {
            _options.Clear();
            _options.Add("cutin");
            _options.Add("divi=" + divi);
            _options.Add("unit=" + unit);
            _options.Add("type=" + type);
            _options.Add("id=" + Esc(id));
            _options.Add("image=" + Esc(image));
            _options.Add("voice=" + Esc(voice));
            _options.Add("text=" + Esc(text));
            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (var o in Pairs())
            {
                switch (o.Key)
                {
                    case "divi": divi = ParseInt(o.Value); break;
                    case "unit": unit = ParseInt(o.Value); break;
                    case "type": type = ParseInt(o.Value); break;
                    case "id": id = Unesc(o.Value); break;
                    case "image": image = Unesc(o.Value); break;
                    case "voice": voice = Unesc(o.Value); break;
                    case "text": text = Unesc(o.Value); break;
                }
            }
        }
    }

    /// <summary>
    /// The assist cut-in of one side ("assist2"): parallel lists, one entry per assisting unit.
    /// </summary>
    public class AssistCutinCode : OptionDecoder
    {
        public int side;
        public List<string> id = new List<string>();
        public List<int> unit = new List<int>();
        public List<string> image = new List<string>();
        public List<string> voice = new List<string>();
        public List<string> text = new List<string>();

        // {'assist2 side= id=a/b unit=1/2 image=a/b voice=/ text=a/b}
        public string Encode()
        {
            _options.Clear();
            _options.Add("assist2");
            _options.Add("side=" + side);
            _options.Add("id=" + Strs(id));
            _options.Add("unit=" + Ints(unit));
            _options.Add("image=" + Strs(image));
            _options.Add("voice=" + Strs(voice));
            _options.Add("text=" + Strs(text));
            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (var o in Pairs())
            {
                switch (o.Key)
                {
                    case "side": side = ParseInt(o.Value); break;
                    case "id": id = ParseStrs(o.Value); break;
                    case "unit": unit = ParseInts(o.Value); break;
                    case "image": image = ParseStrs(o.Value); break;
                    case "voice": voice = ParseStrs(o.Value); break;
                    case "text": text = ParseStrs(o.Value); break;
                }
            }
            // a list of one empty entry is written as nothing: keep the lists parallel
            while (voice.Count < unit.Count) voice.Add("");
            while (image.Count < unit.Count) image.Add("");
            while (text.Count < unit.Count) text.Add("");
            while (id.Count < unit.Count) id.Add("");
        }
    }

    /// <summary>
    /// The versus panel before an action ("vsPanel"): side is the attacking side, units the two units shown
    /// (left first); cutin makes it wait for the running cut-in.
    /// </summary>
    public class VersusPanelCode : OptionDecoder
    {
        public int side;
        public bool cutin;
        public List<VsUnitInfo> units = new List<VsUnitInfo>();

        public class VsUnitInfo
        {
            public int job;
            public List<int> hp = new List<int>();
            public List<int> status = new List<int>();
            public string unique = "";
        }

        // {'vsPanel side= cutin unit=job;hp:max;pow:def:spd:wis;unique ...}
        public string Encode()
        {
            _options.Clear();
            _options.Add("vsPanel");
            _options.Add("side=" + side);
            if (cutin)
            {
                _options.Add("cutin");
            }
            foreach (VsUnitInfo u in units)
            {
                _options.Add("unit=" + u.job + ";" + Ints(u.hp, ":") + ";" + Ints(u.status, ":") + ";" + Esc(u.unique));
            }
            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            Load(_tag);
            cutin = false;
            units = new List<VsUnitInfo>();
            foreach (var o in Pairs())
            {
                switch (o.Key)
                {
                    case "side": side = ParseInt(o.Value); break;
                    case "cutin": cutin = true; break;
                    case "unit":
                        string[] f = o.Value.Split(';');
                        units.Add(new VsUnitInfo
                        {
                            job = ParseInt(f[0]),
                            hp = ParseInts(f[1], ':'),
                            status = ParseInts(f[2], ':'),
                            unique = Unesc(f[3]),
                        });
                        break;
                }
            }
        }
    }
}
