using System.Collections.Generic;
using Newtonsoft.Json;

namespace BattleSystem
{
    /// <summary>
    /// The battle result window ("result"). difference (HP lost), HP and maxHP have one slot per division
    /// (0-2 player, 3-5 enemy); result is the damage dealt, damage the damage taken; unit, unique, title and
    /// comment describe the unit shown.
    /// </summary>
    public class ResultCode : OptionDecoder
    {
        public List<string> materials = new List<string>();
        public List<string> equips = new List<string>();
        public int trehun;
        public int rating;
        public List<int> rate = new List<int>();
        public List<int> difference = new List<int> { 0, 0, 0, 0, 0, 0 };
        public List<int> HP = new List<int> { 0, 0, 0, 0, 0, 0 };
        public List<int> maxHP = new List<int> { 0, 0, 0, 0, 0, 0 };
        public int result;
        public int damage;
        public int image;
        public string text = "";
        public int exp;
        public int gold;
        public int score;
        public List<int> reward = new List<int>();
        public int side;
        public string unit = "";
        public string unique = "";
        public string title = "";
        public string comment = "";

        // {'result materials=a/b equips=a/b trehun= rating= rate=a/b difference= HP= maxHP= result= damage= image= text= exp= gold= score= reward= side= unit= unique= title= comment=}
        public string Encode()
        {
            _options.Clear();
            _options.Add("result");
            _options.Add("materials=" + Strs(materials));
            _options.Add("equips=" + Strs(equips));
            _options.Add("trehun=" + trehun);
            _options.Add("rating=" + rating);
            _options.Add("rate=" + Ints(rate));
            _options.Add("difference=" + Ints(difference));
            _options.Add("HP=" + Ints(HP));
            _options.Add("maxHP=" + Ints(maxHP));
            _options.Add("result=" + result);
            _options.Add("damage=" + damage);
            _options.Add("image=" + image);
            _options.Add("text=" + Esc(text));
            _options.Add("exp=" + exp);
            _options.Add("gold=" + gold);
            _options.Add("score=" + score);
            _options.Add("reward=" + Ints(reward));
            _options.Add("side=" + side);
            _options.Add("unit=" + Esc(unit));
            _options.Add("unique=" + Esc(unique));
            _options.Add("title=" + Esc(title));
            _options.Add("comment=" + Esc(comment));
            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (var o in Pairs())
            {
                switch (o.Key)
                {
                    case "materials": materials = ParseStrs(o.Value); break;
                    case "equips": equips = ParseStrs(o.Value); break;
                    case "trehun": trehun = ParseInt(o.Value); break;
                    case "rating": rating = ParseInt(o.Value); break;
                    case "rate": rate = ParseInts(o.Value); break;
                    case "difference": difference = ParseInts(o.Value); break;
                    case "HP": HP = ParseInts(o.Value); break;
                    case "maxHP": maxHP = ParseInts(o.Value); break;
                    case "result": result = ParseInt(o.Value); break;
                    case "damage": damage = ParseInt(o.Value); break;
                    case "image": image = ParseInt(o.Value); break;
                    case "text": text = Unesc(o.Value); break;
                    case "exp": exp = ParseInt(o.Value); break;
                    case "gold": gold = ParseInt(o.Value); break;
                    case "score": score = ParseInt(o.Value); break;
                    case "reward": reward = ParseInts(o.Value); break;
                    case "side": side = ParseInt(o.Value); break;
                    case "unit": unit = Unesc(o.Value); break;
                    case "unique": unique = Unesc(o.Value); break;
                    case "title": title = Unesc(o.Value); break;
                    case "comment": comment = Unesc(o.Value); break;
                }
            }
        }
    }

    /// <summary>One battle's line in the final result (kept in gameData.finalViewList as JSON).</summary>
    public class FinalResultBattleCode
    {
        public int index;
        public int side;
        public string field = "";
        public string invader = "";
        public int result;
        public List<Divisions> enemys = new List<Divisions>();
        public List<Divisions> players = new List<Divisions>();

        /// <summary>A division: damage taken, HP left and its ratio, and the unit images by slot ("*" after a dead one).</summary>
        public class Divisions
        {
            public string name = "";
            public int damage;
            public int hp;
            public float percent;
            public string[] icon = { "", "", "", "", "", "" };
        }

        public string Encode()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

    /// <summary>An item won, for the final result (kept in gameData.finalItemList as JSON).</summary>
    public class FinalResultTreasureCode
    {
        public string id = "";
        public string name = "";
        public int count;

        public string Encode()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
