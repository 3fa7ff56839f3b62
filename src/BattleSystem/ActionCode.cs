/*
 * Converts battle events (an action, a last-prayer result, a unit or division update, a script
 * line and a terrain list) to and from tag strings through the OptionDecoder base. Each Encode
 * clears the shared _options list and adds a head word. It then adds one entry per field, either
 * as "key=value" or as a bare flag word, and passes the array to Save. Each Decode calls Load and
 * walks _options, splitting every entry at '=' and picking the field by substring match on the
 * key. List values are joined with '/', and '<>', ':' and ';' separate deeper levels.
 */
using System.Collections.Generic;
using System;

namespace BattleSystem
{
    // バトル用行動コードクラス
    public class ActionCode : OptionDecoder
    {
        public int type;                //行動タイプ
        public int num;                 //ユニットナンバー
        public int locate;              //配置場所
        public int division;            //部隊記号
        public string image;            //イメージ記号 
        public string mode;             //モード記号
        public string value;            //値記号
        public List<int> target;        //目標場所
        public bool range;              //範囲指定
        public string attack;           //使用記号
        public bool protect;            //防御要請
        public string particle;         //パーティクル
        public string sound;            //サウンド
        public bool typeExplosion;      //爆発
        public SkillPanels panels;      //スキルパネル
        public List<string> script;     //スクリプト保存用
        public string life;             //通信生存記号
        public List<int> hp;            //反映HP
        public bool friendlyFire;       //フレンドリーファイアー
        public bool dawn;               //【夜明け】ブースト
        public bool cutin;              //カットインフラグ
        public bool selfExp;            //自身の最終祈攻撃
        public List<string> ailment;    //状態異常
        public int delay;               //実行タイミング
        public bool RangeCounter;       //範囲反撃

        /// <summary>
        /// Creates every list and the panel set that Encode and Decode reach through Count, Add or
        /// an index, so a fresh instance can be encoded or decoded at once; image, attack, value,
        /// particle, sound and life are not assigned here.
        /// </summary>
        public ActionCode()
        {
            range = false;
            protect = false;
            target = new List<int>();
            panels = new SkillPanels();
            mode = "";
            script = new List<string>();
            cutin = false;
            // ailment gets one empty string per entry of DataSetDef.STR_TAGAILMENT, so its slots
            // line up with that table by position, and Decode relies on those slots existing when
            // it writes by index.
            ailment = DataSetDef.SetInitialize(DataSetDef.STR_TAGAILMENT.Count, "");
            hp = new List<int>();
            friendlyFire = false;
            dawn = false;
            delay = 0;
            RangeCounter = false;
        }
        /// <summary>
        /// Fills every field through Set instead of the default constructor, so the copy takes all
        /// of dat's values, including its lists via DataSetDef.ListCopy.
        /// </summary>
        public ActionCode(ActionCode dat)
        {
            Set(dat);
        }

        // データコピー
        public void Set(ActionCode dat)
        {
            type = dat.type;
            num = dat.num;
            locate = dat.locate;
            division = dat.division;
            image = dat.image;
            attack = dat.attack;
            protect = dat.protect;
            particle = dat.particle;
            sound = dat.sound;
            typeExplosion = dat.typeExplosion;
            life = dat.life;
            friendlyFire = dat.friendlyFire;
            dawn = dat.dawn;
            selfExp = dat.selfExp;
            delay = dat.delay;
            RangeCounter = dat.RangeCounter;
            value = dat.value;
            range = dat.range;
            target = DataSetDef.ListCopy(dat.target);
            panels = new SkillPanels(dat.panels);
            mode = dat.mode;
            script = DataSetDef.ListCopy(dat.script);
            cutin = dat.cutin;
            ailment = DataSetDef.ListCopy(dat.ailment);
            hp = DataSetDef.ListCopy(dat.hp);
        }
        // データエンコード
        // {'action types=" num=" mode=" image=" target=" value=" packutack=" particle=" sound=""};
        public string Encode()
        {
            // _options is shared with Decode and the base class, so clearing it first keeps
            // entries from an earlier Encode or Decode out of this output.
            _options.Clear();
            // "action" is always the first entry; type, num, locate, division and image follow on
            // every call, and image is wrapped into a resource path, e.g. image "12" gives
            // image=unitresource@bfs12:bf12, with {0} used twice so both parts carry the same
            // symbol.
            _options.Add("action");
            //行動タイプ
            _options.Add(string.Format("type={0}", type));
            //ユニットNo
            _options.Add(string.Format("num={0}", num));
            //指定場所
            _options.Add(string.Format("locate={0}", locate));
            //部隊記号
            _options.Add(string.Format("division={0}", division));
            //モーション
            _options.Add(string.Format("image=unitresource@bfs{0}:bf{0}", image));
            //モード
            if (!mode.IsEmpty())
            {
                // The default constructor sets mode to "", so an untouched code carries no mode
                // entry at all.
                _options.Add(string.Format("mode={0}", mode));
            }
            //範囲指定
            if (range)
            {
                // Flags are written as bare words with no '='; Decode only checks that the key is
                // present, so presence alone means true.
                _options.Add("range");
            }
            //防御要請
            if (protect)
            {
                _options.Add("protect");
            }
            //攻撃タイプ
            if (!attack.IsEmpty())
            {
                _options.Add(string.Format("attack={0}", attack));
            }
            //その他記号&数値
            if (!value.IsEmpty()) {
                _options.Add(string.Format("value={0}", value));
            }
            // HP
            if (hp.Count > 0)
            {
                // Numeric lists are written as '/'-joined text, e.g. hp [120, 80] gives hp=120/80;
                // an empty list writes nothing, and Decode then leaves hp as it was.
                _options.Add(string.Format("hp={0}", 
                    string.Join("/", hp.ConvertAll(a => a.ToString()).ToArray())));
            }
            //目標場所
            if (target.Count > 0)
            {
                _options.Add(string.Format("target={0}", 
                    string.Join("/", target.ConvertAll(a => a.ToString()).ToArray())));
            }
            //パーティクル
            if (!particle.IsEmpty())
            {
                _options.Add(string.Format("particle={0}", particle));
            }
            //サウンド
            if (!sound.IsEmpty())
            {
                _options.Add(string.Format("sound={0}", sound));
            }
            //スキルパネル
            if (!panels.IsNull())
            {
                // panels.Join packs all three panel categories into one value, so the whole panel
                // set travels as a single entry.
                _options.Add(string.Format("panels={0}", panels.Join()));
            }
            //スクリプト
            if (script != null && script.Count > 0)
            {
                // Decode splits this value at every '/', so each script entry must be free of '/'
                // to come back as one item.
                _options.Add(string.Format("script={0}", string.Join("/", script.ToArray())));
            }
            //通信生存記号
            if (!life.IsEmpty())
            {
                _options.Add(string.Format("life={0}", life));
            }
            //ステータス異常
            if (ailment.FindIndex(a => a != "") != -1)
            {
                // Written only when at least one slot is non-empty, but then every slot goes out,
                // empty ones included, e.g. ["", "x", ""] gives ailment=/x/, so slot positions
                // survive the round trip.
                _options.Add(string.Format("ailment={0}", string.Join("/", ailment.ToArray())));
            }
            
            // カットイン
            if (cutin)
            {
                _options.Add("cutin");
            }
            // フレンドリーファイアー
            if (friendlyFire)
            {
                _options.Add("friendlyFire");
            }
            // 対象に自身が含まれる
            if (selfExp)
            {
                _options.Add("selfExplosion");
            }
            // ブースト
            if (dawn)
            {
                _options.Add("dawn");
            }
            //爆発
            if (typeExplosion)
            {
                // typeExplosion travels under the word "central", not under its field name, and
                // Decode matches that same word.
                _options.Add("central");
            }
            // 遅延実行タイミング
            _options.Add("delay=" + delay.ToString());
            // 範囲反撃
            if (RangeCounter) {
                // The key starts with a capital R and Contains is case-sensitive, so the earlier
                // "range" test in Decode does not catch this word.
                _options.Add("RangeCounter");
            }
            // delay has no empty check, so every encoded action carries a delay entry, e.g.
            // delay=0 for a default code.
            return Save(_options.ToArray());
        }
        // データデコード
        public void Decode(string[] _tag)
        {
            // Load fills _options from the tag array, and every later step reads only _options.
            Load(_tag);

            // Reset so cutin is true only when this tag carries the word; range, protect, the
            // other flags and the lists get no such reset, so flags already true stay true and
            // decoded list items are appended after existing ones.
            cutin = false;
            foreach (var o in _options)
            {
                if (o != null)
                {
                    // Splitting at every '=' makes opt[0] the key and opt[1] the text up to any
                    // second '='; a bare flag gives a one-element array, which the flag branches
                    // handle because they never read opt[1].
                    var opt = o.Split('=');
                    // Keys are matched by substring in this order and the first hit wins, so a new
                    // key that contains an earlier key's text, such as "type" or "num", must be
                    // tested before that earlier branch.
                    if (opt[0].Contains("type")) type = int.Parse(opt[1]);
                    else if (opt[0].Contains("num")) num = int.Parse(opt[1]);
                    else if (opt[0].Contains("locate")) locate = int.Parse(opt[1]);
                    else if (opt[0].Contains("division")) division = int.Parse(opt[1]);
                    else if (opt[0].Contains("image")) image = opt[1];
                    else if (opt[0].Contains("range")) range = true;
                    else if (opt[0].Contains("protect")) protect = true;
                    else if (opt[0].Contains("attack")) attack = opt[1];
                    else if (opt[0].Contains("mode")) mode = opt[1];
                    else if (opt[0].Contains("value")) value = opt[1];
                    else if (opt[0].Contains("hp"))
                    {
                        // hp=120/80 becomes 120 and 80 appended to hp; every piece must parse as
                        // an int.
                        var buff = opt[1].Split('/');
                        foreach (var b in buff) {
                            hp.Add(int.Parse(b));
                        }
                    }
                    else if (opt[0].Contains("target"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            target.Add(int.Parse(b));
                        }
                    }
                    else if (opt[0].Contains("particle")) particle = opt[1];
                    else if (opt[0].Contains("sound")) sound = opt[1];
                    else if (opt[0].Contains("panels")) panels.Split(opt[1]);
                    else if (opt[0].Contains("script"))
                    {
                        // Script pieces are kept as strings in their encoded order.
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            script.Add(b);
                        }
                    }
                    else if (opt[0].Contains("life")) life = opt[1];
                    else if (opt[0].Contains("cutin")) cutin = true;
                    else if (opt[0].Contains("friendlyFire")) friendlyFire = true;
                    else if (opt[0].Contains("dawn")) dawn = true;
                    else if (opt[0].Contains("central")) typeExplosion = true;
                    else if (opt[0].Contains("selfExplosion")) selfExp = true;
                    else if (opt[0].Contains("delay")) delay = int.Parse(opt[1]);
                    else if (opt[0].Contains("ailment"))
                    {
                        // Slots are overwritten by position, so ailment keeps its length: "/x/"
                        // sets slot 1 to "x" and slots 0 and 2 to "". The encoded list may not be
                        // longer than ailment.
                        var buff = opt[1].Split('/');
                        for (int i = 0; i < buff.Length; i++)
                        {
                            ailment[i] = buff[i];
                        }
                    }
                    else if (opt[0].Contains("RangeCounter")) RangeCounter = true;
                }
            }
        }
        

        /// <summary>
        /// Holds skill panel ids in three lists, one per Category, where the enum values 0, 1 and 2
        /// match att, def and env in that order; Split relies on this when it casts its loop index
        /// to a Category.
        /// </summary>
        public class SkillPanels
        {
            public enum Category { att, def, env }
            public List<string> att;
            public List<string> def;
            public List<string> env;

            public SkillPanels()
            {
                att = new List<string>();
                def = new List<string>();
                env = new List<string>();
            }
            /// <summary>
            /// Returns true only when all three lists are empty; ActionCode.Encode uses it to leave
            /// out the panels entry.
            /// </summary>
            public bool IsNull()
            {
                if (att.Count > 0)
                {
                    return false;
                }
                if (def.Count > 0)
                {
                    return false;
                }
                if (env.Count > 0)
                {
                    return false;
                }

                return true;
            }
            /// <summary>
            /// Skips the default constructor's list creation, but Set assigns all three lists, so
            /// none of them stays null.
            /// </summary>
            public SkillPanels(SkillPanels dat)
            {
                Set(dat);
            }
            // データクリア
            public void Clear()
            {
                att.Clear();
                def.Clear();
                env.Clear();
            }
            // データコピー
            public void Set(SkillPanels dat)
            {
                att = DataSetDef.ListCopy(dat.att);
                def = DataSetDef.ListCopy(dat.def);
                env = DataSetDef.ListCopy(dat.env);
            }
            // 攻撃パネル分散記録
            public void Set(List<string> a, List<string> d, List<string> e)
            {
                // Stores the caller's list references as they are, so later changes to a, d or e
                // show up in this object, and the reverse.
                att = a;
                def = d;
                env = e;
            }
            // カテゴリー分散記録
            public void Add(Category category, string id)
            {
                // Adds id only if the chosen list does not hold it yet, so each category keeps
                // unique ids in first-seen order; a Category value outside the three cases adds
                // nothing.
                switch (category)
                {
                    case Category.att:
                        if (att.FindIndex(a => a == id) == -1) att.Add(id);
                        break;

                    case Category.def:
                        if (def.FindIndex(a => a == id) == -1) def.Add(id);
                        break;

                    case Category.env:
                        if (env.FindIndex(a => a == id) == -1) env.Add(id);
                        break;
                }
            }
            //カテゴリー配合
            public string Join()
            {
                // Lists are joined with '/' and categories with '<>', e.g. att [a1, a2], def []
                // and env [e1] give a1/a2<><>e1; empty categories still keep their separators so
                // each category stays at a fixed position.
                return string.Join("/", att.ToArray()) + "<>"
                    + string.Join("/", def.ToArray()) + "<>"
                    +string.Join("/", env.ToArray());
            }
            public void Split(string s)
            {
                // Splitting a1/a2<><>e1 at '<>' gives [a1/a2, "", e1]; the loop reads exactly
                // three parts, which is what Join produces.
                var opt = s.Split(new string[] { "<>"}, StringSplitOptions.None);
                for (int i = 0; i < 3; i++)
                {
                    // An empty part is skipped because splitting "" at '/' would give one empty
                    // string, and Add would record it as an id.
                    if (opt[i] == "") continue;
                    var buff = opt[i].Split(new string[] { "/" }, StringSplitOptions.None);
                    for (int j = 0; j < buff.Length; j++)
                    {
                        // The loop index becomes the category (0 to att, 1 to def, 2 to env), and
                        // because Add drops duplicates, splitting into a non-empty SkillPanels
                        // merges ids instead of replacing them.
                        Add((Category)i, buff[j]);
                    }
                }

                // Logs each category's resulting count together with its raw encoded text under
                // CDEnum.BTL.
                CDebug.Logx(CDEnum.BTL,
                    string.Format(" 攻撃パネル：att[{0}] = {1}", att.Count, opt[0]));
                CDebug.Logx(CDEnum.BTL,
                    string.Format(" 防御パネル：def[{0}] = {1}", def.Count, opt[1]));
                CDebug.Logx(CDEnum.BTL,
                    string.Format(" 環境パネル：env[{0}] = {1}", env.Count, opt[2]));
            }
        }
        
    }

    /// <summary>
    /// 最終祈リコード
    /// </summary>
    public class LastPrayerCode : OptionDecoder
    {
        public int division;          //部隊記号
        public List<string> members;  //メンバーナンバー
        public List<string> images;   //イメージ
        public List<int> newHP;       //新しいHP
        public List<int> maxHP;       //最大HP
        public List<int> recHP;       //回復HP
        public List<int> mode;

        /// <summary>
        /// Starts with six empty lists, while division keeps the int default of 0.
        /// </summary>
        public LastPrayerCode()
        {
            members = new List<string>();
            images = new List<string>();
            newHP = new List<int>();
            maxHP = new List<int>();
            recHP = new List<int>();
            mode = new List<int>();
        }
        // データエンコード
        // {'LastPrayer images="num/num" newHP="hp/hp" maxHP="hp/hp"}
        public string Encode()
        {
            // Writes "LastPrayer" first, then division on every call and each list only when it is
            // non-empty, each list as '/'-joined text.
            _options.Clear();
            _options.Add("LastPrayer");
            //部隊記号
            _options.Add(string.Format("division={0}", division));
            //メンバー
            if (members.Count > 0)
            {
                _options.Add(string.Format("members={0}", 
                    string.Join("/", members.ConvertAll(a => a.ToString()).ToArray())));
            }
            //イメージ
            if (images.Count > 0)
            {
                _options.Add(string.Format("images={0}",
                    string.Join("/", images.ConvertAll(a => a.ToString()).ToArray())));
            }
            //新しいHP
            if (newHP.Count > 0)
            {
                _options.Add(string.Format("newHP={0}",
                    string.Join("/", newHP.ConvertAll(a => a.ToString()).ToArray())));
            }
            //最大HP
            if (maxHP.Count > 0)
            {
                _options.Add(string.Format("maxHP={0}",
                    string.Join("/", maxHP.ConvertAll(a => a.ToString()).ToArray())));
            }
            //回復HP
            if (recHP.Count > 0)
            {
                _options.Add(string.Format("recHP={0}",
                    string.Join("/", recHP.ConvertAll(a => a.ToString()).ToArray())));
            }
            //ステータス
            if (mode.Count > 0)
            {
                _options.Add(string.Format("mode={0}",
                    string.Join("/", mode.ConvertAll(a => a.ToString()).ToArray())));
            }
            return Save(_options.ToArray());
        }
        // データデコード
        public void Decode(string[] _tag)
        {
            // Nothing is cleared before or after Load, so decoding into an instance that already
            // holds values appends the new list items after them.
            Load(_tag);
            foreach (var o in _options)
            {
                if (o != null)
                {
                    var opt = o.Split('=');
                    // Keys are matched by substring and the first hit wins; newHP, maxHP and recHP
                    // all contain "HP" and are told apart by their full names.
                    if (opt[0].Contains("division")) division = int.Parse(opt[1]);
                    else if (opt[0].Contains("members"))
                    {
                        // members=3/5 becomes "3" and "5"; members and images stay strings, while
                        // the HP lists and mode parse each piece as an int.
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            members.Add(b);
                        }
                    }
                    else if (opt[0].Contains("images"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            images.Add(b);
                        }
                    }
                    else if (opt[0].Contains("newHP"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            newHP.Add(int.Parse(b));
                        }
                    }
                    else if (opt[0].Contains("maxHP"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            maxHP.Add(int.Parse(b));
                        }
                    }
                    else if (opt[0].Contains("recHP"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            recHP.Add(int.Parse(b));
                        }
                    }
                    else if (opt[0].Contains("mode"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            mode.Add(int.Parse(b));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// ユニットアップデートコード
    /// </summary>
    public class UnitUpdateCode : OptionDecoder
    {
        public int num;                 //ユニット
        public int locate;              //ユニット
        public int division;            //部隊記号
        public List<int> hp;            //HP
        public List<int> recovery;      //回復HP
        public List<int> lastPrayer;    //最終祈数値
        public int target;              //ターゲット
        public int cursor;              //転生カーソル
        public List<int> status;        //ステータス
        public List<string> ailment;    //状態異常
        public bool cutin;              //カットインフラグ
        public string life;             //通信生存記号

        public UnitUpdateCode()
        {
            hp = new List<int>();
            recovery = new List<int>(); ;
            lastPrayer = new List<int>();
            status = new List<int>();
            ailment = new List<string>();
            // -1 means unset: Encode writes target and cursor only when they are above -1, and
            // Decode leaves them at -1 when their keys are absent.
            target = -1;
            cursor = -1;
        }
        // データエンコード
        // {'unitUpdate num="" hp="" recovery="" status=""}
        public string Encode()
        {
            // Writes "unitUpdate" first, then num, locate and division on every call, with the
            // lists following only when they have entries, except status.
            _options.Clear();
            _options.Add("unitUpdate");
            //ユニット
            _options.Add(string.Format("num={0}", num));
            //ユニット
            _options.Add(string.Format("locate={0}", locate));
            //部隊記号
            _options.Add(string.Format("division={0}", division));
            //HP
            if (hp.Count > 0)
            {
                _options.Add(string.Format("hp={0}",
                    string.Join("/", hp.ConvertAll(a => a.ToString()).ToArray())));
            }
            //回復HP
            if (recovery.Count > 0)
            {
                _options.Add(string.Format("recovery={0}",
                    string.Join("/", recovery.ConvertAll(a => a.ToString()).ToArray())));
            }
            //最終祈数値
            if (lastPrayer.Count > 0)
            {
                _options.Add(string.Format("lastPrayer={0}",
                    string.Join("/", lastPrayer.ConvertAll(a => a.ToString()).ToArray())));
            }
            

            //ステータス
            _options.Add(string.Format("status={0}", 
                string.Join("/", status.ConvertAll(a => a.ToString()).ToArray())));
            //ステータス異常
            if (ailment.Count > 0)
            {
                // status above is written even when empty, as "status=", while ailment is written
                // only when it has entries; ailment here is plain '/'-joined text with no fixed
                // slot count.
                _options.Add(string.Format("ailment={0}", string.Join("/", ailment.ToArray())));
            }
            // カットイン
            if (cutin)
            {
                _options.Add("cutin");
            }
            // ターゲット
            if (target > -1)
            {
                // A target of 0 is written; only negative values are left out.
                _options.Add("target="+target.ToString());
            }
            // カーソル
            if (cursor > -1)
            {
                _options.Add("cursor="+cursor.ToString());
            }
            //通信生存記号
            if (!life.IsEmpty())
            {
                _options.Add(string.Format("life={0}", life));
            }
            return Save(_options.ToArray());
        }
        // データデコード
        public void Decode(string[] _tag)
        {
            // Load fills _options and cutin is reset, but the lists are only appended to, so
            // Decode expects a fresh instance to get only the tag's values.
            Load(_tag);
            cutin = false;
            foreach (var o in _options)
            {
                if(o != null)
                {
                    var opt = o.Split('=');
                    // num is tested first, so any later key containing "num" would land in this
                    // branch instead of its own.
                    if (opt[0].Contains("num")) num = int.Parse(opt[1]);
                    else if (opt[0].Contains("locate")) locate = int.Parse(opt[1]);
                    else if (opt[0].Contains("division")) division = int.Parse(opt[1]);
                    else if (opt[0].Contains("hp"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            hp.Add(int.Parse(b));
                        }
                    }
                    else if (opt[0].Contains("recovery"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            recovery.Add(int.Parse(b));
                        }
                    }
                    else if (opt[0].Contains("lastPrayer"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            lastPrayer.Add(int.Parse(b));
                        }
                    }
                    else if (opt[0].Contains("status"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            // Empty pieces are skipped, so "status=" decodes to an empty list
                            // instead of passing "" to int.Parse, which throws FormatException;
                            // "status=1//2" gives [1, 2].
                            if (!b.IsEmpty()) status.Add(int.Parse(b));
                        }
                    }
                    else if (opt[0].Contains("ailment"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            // Ailment pieces are appended as strings, with empty pieces kept.
                            ailment.Add(b);
                        }
                    }
                    else if (opt[0].Contains("cutin")) cutin = true;
                    else if (opt[0].Contains("target")) target = int.Parse(opt[1]);
                    else if (opt[0].Contains("cursor")) cursor = int.Parse(opt[1]);
                    else if (opt[0].Contains("life")) life = opt[1];
                }
            }
        }
    }

    /// <summary>
    /// 部隊アップデートコード
    /// </summary>
    public class DiviUpdateCode : OptionDecoder
    {
        public List<int> locate;                  //ユニット場所
        public int division;                      //部隊記号
        public List<HP> hp;                      //HP
        public List<HP> recovery;            //回復HP
        public List<int> lastPrayer;             //最終祈数値
        public int att;                           //部隊攻撃力
        public List<int> def;                      //部隊防御力
        public List<int> status;                  //ステータス
        public bool cutin;                        //カットインフラグ
        public List<string> life;                 //通信生存記号

        public DiviUpdateCode()
        {
            // hp is filled by SetInitialize with a count of 6 and a default HP, giving Decode
            // slots to overwrite by index; Encode writes every slot, each default slot as -1:0:0.
            hp = DataSetDef.SetInitialize(6, new HP());
            locate = new List<int>();
            recovery = new List<HP>();
            // Pre-filled with six zeros, so Encode always writes lastPrayer; Decode replaces
            // those zeros with the decoded values.
            lastPrayer = DataSetDef.SetInitialize<int>(6, 0);
            // status is filled by SetInitialize with a count of 4, and Decode overwrites these
            // slots by position.
            status = DataSetDef.SetInitialize<int>(4, 0);
            def = new List<int>();
            // -1 marks no division attack value: Encode leaves att out, while 0 or more is
            // written.
            att = -1;
            // Decode writes life by index for each slot, reading buff[i] for every i below
            // life.Count, so an encoded life needs at least as many pieces as life has slots;
            // Encode writes all slots, so its own output meets this.
            life = DataSetDef.SetInitialize<string>(6, "");
        }
        // データエンコード
        // {'diviUpdate num="1,2,3,4" target="2" hp="1:100/2:11" status="1/1/1/1" cutin}
        public string Encode()
        {
            // Writes "diviUpdate" first, then locate, division, hp and status on every call, even
            // when locate is empty.
            _options.Clear();
            _options.Add("diviUpdate");
            //ユニット
            _options.Add(string.Format("locate={0}",
                    string.Join("/", locate.ConvertAll(a => a.ToString()).ToArray())));
            //部隊記号
            _options.Add(string.Format("division={0}", division));
            //HP
            _options.Add(string.Format("hp={0}",
                     string.Join("/", hp.ConvertAll(a => a.Join()).ToArray())));
            //回復HP
            if (recovery.Count > 0) {
                // Each HP goes out as loc:now:max and the entries are '/'-joined, so
                // recovery=2:80:100/3:50:90 carries two units.
                _options.Add(string.Format("recovery={0}",
                    string.Join("/", recovery.ConvertAll(a => a.Join()).ToArray())));
            }
            //最終祈数値
            if (lastPrayer.Count > 0)
            {
                _options.Add(string.Format("lastPrayer={0}",
                    string.Join("/", lastPrayer.ConvertAll(a => a.ToString()).ToArray())));
            }
            //ステータス
            _options.Add(string.Format("status={0}",
                    string.Join("/", status.ConvertAll(a => a.ToString()).ToArray())));
            // カットイン
            if (cutin)
            {
                _options.Add("cutin");
            }
            // 攻撃力
            if (att > -1)
            {
                // att is written as att=N only once it has been set.
                _options.Add("att="+att.ToString());
            }
            if (def.Count > 0)
            {
                // def values are '/'-joined like the other numeric lists and left out when empty.
                _options.Add("def=" +string.Join("/",
                    def.ConvertAll(a => a.ToString()).ToArray()));
            }
            
            // 通信生存記号
            _options.Add(string.Format("life={0}", string.Join("/", life.ToArray())));
            // life is written every time, with empty slots as empty text between slashes, e.g. six
            // empty slots give life=/////.
            return Save(_options.ToArray());
        }
        // データデコード
        public void Decode(string[] _tag)
        {
            // Load fills _options; cutin is reset, while locate, recovery and def are appended to,
            // and hp, status and life are overwritten by position.
            Load(_tag);
            cutin = false;
            foreach (var o in _options)
            {
                if(o != null)
                {
                    var opt = o.Split('=');
                    // locate is tested first, so this branch also takes any key containing
                    // "locate"; empty pieces are skipped, so "locate=" yields no entries.
                    if (opt[0].Contains("locate"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            if(!b.IsEmpty()) locate.Add(int.Parse(b));
                        }
                    }
                    else if (opt[0].Contains("division")) division = int.Parse(opt[1]);
                    else if (opt[0].Contains("hp"))
                    {
                        // Each piece is parsed into a fresh HP and stored by position, replacing
                        // the default in that slot; the tag must not have more pieces than hp has
                        // slots.
                        var buff = opt[1].Split('/');
                        for(int i = 0; i < buff.Length; i++)
                        {
                            HP addHp = new HP();
                            addHp.Split(buff[i]);
                            hp[i] = addHp;
                        }
                    }
                    else if (opt[0].Contains("recovery"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            HP addHp = new HP();
                            addHp.Split(b);
                            recovery.Add(addHp);
                        }
                    }
                    else if (opt[0].Contains("lastPrayer"))
                    {
                        var buff = opt[1].Split('/');
                        lastPrayer.Clear();
                        foreach (var b in buff)
                        {
                            lastPrayer.Add(int.Parse(b));
                        }
                    }
                    else if (opt[0].Contains("status"))
                    {
                        var buff = opt[1].Split('/');
                        for(int i = 0; i < buff.Length; i++)
                        {
                            // Overwrites status by position, so slots past the encoded count keep
                            // their earlier values.
                            status[i] = int.Parse(buff[i]);
                        }
                    }
                    else if (opt[0].Contains("cutin")) cutin = true;
                    else if (opt[0].Contains("att")) att = int.Parse(opt[1]);
                    else if (opt[0].Contains("def"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            // def pieces are appended after any values already present.
                            def.Add(int.Parse(b));
                        }
                    }
                    else if (opt[0].Contains("life"))
                    {
                        var buff = opt[1].Split('/');
                        for(int i = 0; i < life.Count; i++)
                        {
                            life[i] = buff[i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds one unit's HP as position, current value and maximum; Join and Split use
        /// loc:now:max, e.g. 2:80:100, and Split needs three ':'-separated int parts.
        /// </summary>
        public class HP
        {
            public int loc;     //場所
            public int now;  //現在の値
            public int max;     //最大値

            /// <summary>
            /// Returns now as a fraction of max, e.g. 80 and 100 give 0.8; it uses float division,
            /// so a max of 0, as in a new HP, gives NaN or infinity instead of an exception.
            /// </summary>
            public float GetHpPer => (float)now / max;


            public HP()
            {
                // loc -1 marks an HP that has no position yet.
                loc = -1;
                now = 0;
                max = 0;
            }
            public string Join()
            {
                return loc.ToString() + ":" + now.ToString() + ":" + max.ToString();
            }
            public void Split(string s)
            {
                var opt = s.Split(':');
                loc = int.Parse(opt[0]);
                now = int.Parse(opt[1]);
                max = int.Parse(opt[2]);
            }
        }
    }

    // スクリプトコード
    public class ScriptCode : OptionDecoder
    {
        public int side;
        public string name;
        public string image;
        public string voice;
        public string lines;
        public bool end;

        public ScriptCode()
        {
            // A side of 2 is the default and means no side entry, because Encode writes side only
            // for values below 2; a decoded tag without side leaves side unchanged.
            side = 2;
            name = "";
            image = "";
            voice = "";
            end = false;
        }
        // データエンコード
        // {'script name="" lines=""}
        public string Encode()
        {
            // Writes "script" first, then the optional fields, and always ends with lines.
            _options.Clear();
            _options.Add("script");
            if (side < 2)
            {
                _options.Add(string.Format("side={0}", side));
            }
            //名前
            if (name != "")
            {
                _options.Add(string.Format("name={0}", name));
            }
            //表情
            if (image != "")
            {
                // Uses the same resource path wrapping as ActionCode, e.g. image "3" gives
                // unitresource@bfs3:bf3.
                _options.Add(string.Format("image=unitresource@bfs{0}:bf{0}", image));
            }
            //ボイス
            if (voice != "")
            {
                _options.Add(string.Format("voice={0}", voice));
            }
            //終了
            if (end)
            {
                // bool formatting writes this as end=True, but Decode only checks that the key is
                // present.
                _options.Add(string.Format("end={0}", end));
            }
            //テキスト
            _options.Add(string.Format("lines={0}", lines));

            // lines is written every time; a null lines formats as empty text, so the tag ends
            // with "lines=" and decodes back to "".
            return Save(_options.ToArray());
        }
        // データデコード
        public void Decode(string _tag)
        {
            // Splits the text at each single space and passes the pieces as separate tag entries
            // to the array overload.
            Decode(_tag.Split(' '));
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            // end is reset so it is true only when this tag carries it; the other fields keep
            // their values when their keys are absent.
            end = false;
            foreach (var o in _options)
            {
                if (o != null)
                {
                    var opt = o.Split('=');
                    // Keys are matched by substring in the order side, name, image, voice, lines,
                    // end, and the first hit wins.
                    if (opt[0].Contains("side")) side = int.Parse(opt[1]);
                    else if (opt[0].Contains("name")) name = opt[1];
                    else if (opt[0].Contains("image")) image = opt[1]; 
                    else if (opt[0].Contains("voice")) voice = opt[1];
                    else if (opt[0].Contains("lines")) lines = opt[1];
                    else if (opt[0].Contains("end")) end = true;
                }
            }
        }
    }
    // 地形コード
    public class GeographicCode : OptionDecoder
    {
        /// <summary>
        /// name and value are parallel lists: entry i of one goes with entry i of the other, and
        /// View and Encode index value by name's count.
        /// </summary>
        public List<string> name;
        public List<int> value;

        public GeographicCode()
        {
            name = new List<string>();
            value = new List<int>();
        }
        public void View()
        {
            CDebug.Logx(CDEnum.BTL, "### Geographic Class ###");
            string s = "[Geographic]";
            for (int i = 0; i < name.Count; i++)
            {
                // Custom format "+##;-##" shows positives with a plus sign and negatives with a
                // minus, e.g. 10 shows as +10 and -5 as -5.
                s += string.Format("【{0}:{1}】",
                    name[i], value[i].ToString("+##;-##"));
            }
            CDebug.Logx(CDEnum.BTL, s);
        }
        // データエンコード
        // {'geographic cell=""}
        public string Encode()
        {
            _options.Clear();
            // The head word written here is "makeGeographic", followed by a single cell entry.
            _options.Add("makeGeographic");
            List<string> buff = new List<string>();
            for (int i = 0; i < name.Count; i++)
            {
                // Each cell is name;value, e.g. forest and 10 give forest;10, and the cells are
                // '/'-joined into one entry.
                buff.Add(name[i] + ";" + value[i]);
            }
            _options.Add(string.Format("cell={0}",
                    string.Join("/", buff.ToArray())));

            return Save(_options.ToArray());
        }
        // データデコード
        public void Decode(string[] _tag)
        {
            // Both lists are cleared before Load, so each Decode replaces the terrain set instead
            // of adding to it.
            name.Clear();
            value.Clear();
            Load(_tag);
            foreach (var o in _options)
            {
                if (o != null)
                {
                    var opt = o.Split('=');
                    if (opt[0].Contains("cell"))
                    {
                        var buff = opt[1].Split('/');
                        foreach (var b in buff)
                        {
                            // forest;10 splits into the name forest and the value 10, so each
                            // piece needs a ';' followed by an int.
                            var b_buff = b.Split(';');
                            name.Add(b_buff[0]);
                            value.Add(int.Parse(b_buff[1]));
                        }
                    }
                }
            }
        }
    }
}
