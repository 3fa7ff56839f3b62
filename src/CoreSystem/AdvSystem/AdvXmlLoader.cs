/*
 * Turns a scenario text resource into an AdvCutData. Decode first rewrites the raw text tag by tag
 * with a regular expression, so a shorthand tag does not have to be valid XML until it has been
 * expanded. It then parses the XML and reads the cuts in document order. Two slot dictionaries,
 * one for backgrounds and one for characters, are carried from cut to cut, so each cut gets a
 * snapshot of the stage as all earlier cuts left it. The processor lists are found by reflection
 * on each Decode, created once per Decode and reused for every cut.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// Reads a scenario script (Resources "adv/scenario/NAME", XML): a root holding &lt;cut&gt; elements.
    /// First every tag goes through the [XmlPreDecoderEvent] processors as its words (a shorthand such as
    /// &lt;Char name L file face/&gt; becomes the engine tags it stands for); then each cut is read on top of
    /// the stage left by the cuts before it, and goes through the [XmlPostDecoderEventPriority] and then the
    /// [XmlPostDecoderEvent] processors.
    ///
    /// Tags of a cut: BgSprite_n, Sprite_n, SpriteM_n, SpriteClear_n, SpriteClearALL, Trans (the stage;
    /// PreWait is passed over, as a click ends the moves at once, and so are the attributes abs, loop and a
    /// move's rot); window (name, face, add0; the text inside); voice, voiceback, sound, atoms, systemsound, bgm
    /// (file); set (name, value), if (name, value, jump), call (jump; "Method(args)" inside); select (jump,
    /// call; the text inside). Attributes of a cut: label, next (the label that follows), end, option (the
    /// option list given to the [XmlPostDecoderEvent] processors).
    /// </summary>
    public static class AdvXmlLoader
    {
        public const string FOLDER = "adv/scenario/";

        /// <summary>The words a shorthand tag is padded to, so that its trailing arguments may be left out.</summary>
        private const int MIN_TOKENS = 8;

        /// <summary>
        /// Matches each run from '&lt;' to the next '&gt;' that has no other angle bracket in
        /// between. This covers start, empty, end, declaration and comment tags in the raw text.
        /// </summary>
        private static readonly Regex TagPattern = new Regex("<[^<>]*>");

        public static AdvCutData Load(string name)
        {
            TextAsset text = AssetLoad.Load<TextAsset>(FOLDER + name);
            if (text == null)
            {
                throw new ArgumentException("ADV: no scenario " + name);
            }
            // The name given to the data is the resource name with ".xml" appended.
            return Decode(name + ".xml", text.text);
        }

        public static AdvCutData Decode(string fileName, string xml)
        {
            // The expansion runs on the raw string, before XDocument.Parse, because a shorthand
            // such as <Char name L file face/> has attributes without values and would not parse
            // as XML.
            string expanded = PreDecode(xml, Processors<XmlPreDecoderEventAttribute>());
            XDocument doc = XDocument.Parse(expanded);
            var data = new AdvCutData { fileName = fileName };
            // These dictionaries live for the whole Decode call; the Sprite tags of one cut change
            // what later cuts start from.
            var bg = new SortedDictionary<int, ViewImageData>();
            var chars = new SortedDictionary<int, ViewImageData>();
            List<XmlPrePostProcessBass> priority = Processors<XmlPostDecoderEventPriorityAttribute>();
            List<XmlPrePostProcessBass> post = Processors<XmlPostDecoderEventAttribute>();
            // Only direct children of the root named "cut" are read; other root children are
            // ignored.
            foreach (XElement e in doc.Root.Elements("cut"))
            {
                ViewControlData cut = ReadCut(e, bg, chars);
                // Post processing runs after ReadCut has filled in the stage snapshot, so
                // processors see and may change the finished cut before it is stored.
                PostDecode(cut, priority, post);
                data.cuts.Add(cut);
            }
            return data;
        }

        private static List<XmlPrePostProcessBass> Processors<T>() where T : Attribute
        {
            // Sorting by full name with ordinal comparison gives a fixed processor order that does
            // not depend on assembly enumeration. Each processor needs a public parameterless
            // constructor.
            return AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(AdvScriptRunner.SafeTypes)
                .Where(t => typeof(XmlPrePostProcessBass).IsAssignableFrom(t) && !t.IsAbstract && t.IsDefined(typeof(T), false))
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .Select(t => (XmlPrePostProcessBass)Activator.CreateInstance(t))
                .ToList();
        }

        private static string PreDecode(string xml, List<XmlPrePostProcessBass> processors)
        {
            return TagPattern.Replace(xml, m =>
            {
                string tag = m.Value;
                // End tags, declarations and comments pass through untouched.
                if (tag.StartsWith("</") || tag.StartsWith("<?") || tag.StartsWith("<!"))
                {
                    return tag;
                }
                string inner = tag.Substring(1, tag.Length - 2).Trim();
                // The trailing slash of an empty element is dropped before splitting, and it is
                // not added back. Whatever the processor writes replaces the whole tag.
                if (inner.EndsWith("/"))
                {
                    inner = inner.Substring(0, inner.Length - 1);
                }
                string[] tokens = Tokens(inner);
                if (tokens.Length == 0)
                {
                    return tag;
                }
                // The first processor that returns true wins; its output pieces are joined and
                // replace the tag. A tag no processor claims stays as written.
                foreach (XmlPrePostProcessBass p in processors)
                {
                    var output = new List<string>();
                    bool done;
                    try
                    {
                        done = p.OnProcess(tokens, output);
                    }
                    catch (Exception e)
                    {
                        // The tag text is added to the message so a bad shorthand can be found in
                        // the script, and the original exception is kept as the inner exception.
                        throw new FormatException("ADV: bad tag " + tag + ": " + e.Message, e);
                    }
                    if (done)
                    {
                        return string.Concat(output);
                    }
                }
                return tag;
            });
        }

        /// <summary>The words of a tag, split at spaces; "..." keeps spaces and "" is an empty word.</summary>
        private static string[] Tokens(string inner)
        {
            var list = new List<string>();
            var word = new StringBuilder();
            bool quoted = false;
            // Set by a quote as well as by a character, so a quoted empty "" still ends up as a
            // word.
            bool any = false;
            foreach (char ch in inner)
            {
                if (ch == '"')
                {
                    quoted = !quoted;
                    any = true;
                }
                else if (char.IsWhiteSpace(ch) && !quoted)
                {
                    // Runs of whitespace outside quotes do not create empty words. A quote in the
                    // middle of a word only toggles the mode: a"b c"d gives the single word ab cd.
                    if (any)
                    {
                        list.Add(word.ToString());
                    }
                    word.Clear();
                    any = false;
                }
                else
                {
                    word.Append(ch);
                    any = true;
                }
            }
            if (any)
            {
                list.Add(word.ToString());
            }
            if (list.Count == 0)
            {
                return new string[0];
            }
            // Words are padded with "" up to eight. For example, Char name L (three words) becomes
            // eight words, and processors can read the later positions without a length check.
            // Tags with more than eight words keep them all.
            while (list.Count < MIN_TOKENS)
            {
                list.Add("");
            }
            return list.ToArray();
        }

        private static void PostDecode(ViewControlData cut, List<XmlPrePostProcessBass> priority, List<XmlPrePostProcessBass> post)
        {
            foreach (XmlPrePostProcessBass p in priority)
            {
                // A priority processor that returns false stops the rest of the post processing
                // for this cut, including the whole second list.
                if (!p.OnProcess(cut))
                {
                    return;
                }
            }
            foreach (XmlPrePostProcessBass p in post)
            {
                if (!p.OnProcess(cut.option, cut))
                {
                    return;
                }
            }
        }

        private static ViewControlData ReadCut(XElement e, SortedDictionary<int, ViewImageData> bg, SortedDictionary<int, ViewImageData> chars)
        {
            // Missing attributes become "" through Attr; end is true only for the exact lowercase
            // text "true".
            var cut = new ViewControlData
            {
                labelname = Attr(e, "label"),
                next = Attr(e, "next"),
                end = Attr(e, "end") == "true",
                option = Attr(e, "option"),
            };
            foreach (XElement c in e.Elements())
            {
                string tag = c.Name.LocalName;
                int slot;
                // Slot also needs the rest of the name to be an integer. A tag such as BgSprite_x
                // matches none of the prefixes, falls through to ReadTag, and throws as an unknown
                // tag.
                if (Slot(tag, "BgSprite_", out slot))
                {
                    SetImage(Image(bg, slot), c);
                }
                else if (Slot(tag, "SpriteClear_", out slot))
                {
                    // Removes only a character slot; backgrounds are cleared only by
                    // SpriteClearALL.
                    chars.Remove(slot);
                }
                else if (Slot(tag, "SpriteM_", out slot))
                {
                    // Motions are stored on this cut alone and are not carried into later cuts.
                    cut.motion.Add(Motion(slot, c));
                }
                else if (Slot(tag, "Sprite_", out slot))
                {
                    SetImage(Image(chars, slot), c);
                }
                else
                {
                    ReadTag(cut, tag, c, bg, chars);
                }
            }
            // The snapshots are listed in ascending slot order because the dictionaries are
            // sorted, and each entry goes through Clone before it is stored.
            cut.bgimage = bg.Values.Select(i => i.Clone()).ToList();
            cut.mainimage = chars.Values.Select(i => i.Clone()).ToList();
            // True when at least one select tag was read into this cut.
            cut.select_enable = cut.select.Count > 0;
            return cut;
        }

        private static void ReadTag(ViewControlData cut, string tag, XElement c, SortedDictionary<int, ViewImageData> bg, SortedDictionary<int, ViewImageData> chars)
        {
            switch (tag)
            {
                case "SpriteClearALL":
                    // Clears both backgrounds and characters for this cut and for every cut after
                    // it.
                    bg.Clear();
                    chars.Clear();
                    break;
                case "Trans":
                    // A Trans without a time sets 0.
                    cut.trans = Float(Attr(c, "time"));
                    break;
                case "PreWait":
                    break;
                case "window":
                    cut.window_enable = true;
                    cut.window.name = Attr(c, "name");
                    // Value joins the text of all descendant nodes, so markup inside the window
                    // keeps only its text.
                    cut.window.text = c.Value.Trim();
                    if (c.Attribute("face") != null)
                    {
                        // The face is only set when a face attribute is present; a missing add0
                        // gives "".
                        cut.window.faceimage_enable = true;
                        cut.window.face.image = Attr(c, "face");
                        cut.window.face.addimage[0] = Attr(c, "add0");
                    }
                    break;
                case "voice":
                    cut.audio.voice.file = Attr(c, "file");
                    break;
                case "voiceback":
                    cut.audio.voiceback.file = Attr(c, "file");
                    break;
                case "sound":
                    // Sound tags add to a list, so one cut can play several sounds. Every other
                    // audio tag overwrites a single file, and the last such tag in the cut wins.
                    cut.audio.sound.Add(new ViewSoundData { file = Attr(c, "file") });
                    break;
                case "atoms":
                    cut.audio.atoms.file = Attr(c, "file");
                    break;
                case "systemsound":
                    cut.audio.systemsound.file = Attr(c, "file");
                    break;
                case "bgm":
                    cut.audio.bgm.file = Attr(c, "file");
                    break;
                case "set":
                    // Commands keep their document order, which is the order in which they are
                    // run.
                    cut.events.Add(new ViewEventData { type = tag, name = Attr(c, "name"), value = Attr(c, "value") });
                    break;
                case "if":
                    cut.events.Add(new ViewEventData { type = tag, name = Attr(c, "name"), value = Attr(c, "value"), jump = Attr(c, "jump") });
                    break;
                case "call":
                    // For call, the method text is the element's content, not an attribute.
                    cut.events.Add(new ViewEventData { type = tag, value = c.Value.Trim(), jump = Attr(c, "jump") });
                    break;
                case "select":
                    cut.select.Add(new ViewSelectData { text = c.Value.Trim(), jump = Attr(c, "jump"), call = Attr(c, "call") });
                    break;
                default:
                    // Expanded shorthand must also produce only the tags listed here, or the load
                    // fails.
                    throw new FormatException("ADV: unknown tag <" + tag + ">");
            }
        }

        private static bool Slot(string tag, string prefix, out int slot)
        {
            slot = 0;
            // "Sprite_2" gives slot 2. "Sprite_" or "Sprite_a" fail the parse and return false; a
            // leading sign is accepted, so "Sprite_-1" gives -1.
            return tag.StartsWith(prefix) && int.TryParse(tag.Substring(prefix.Length), NumberStyles.Integer, CultureInfo.InvariantCulture, out slot);
        }

        private static ViewImageData Image(SortedDictionary<int, ViewImageData> slots, int id)
        {
            ViewImageData image;
            // The first mention of a slot id creates the slot, so a Sprite tag both creates and
            // updates.
            if (!slots.TryGetValue(id, out image))
            {
                image = new ViewImageData { id = id };
                slots[id] = image;
            }
            return image;
        }

        /// <summary>Sets what the tag gives; what it leaves out stays as the slot had it.</summary>
        private static void SetImage(ViewImageData image, XElement c)
        {
            if (c.Attribute("name") != null) image.tag = Attr(c, "name");
            if (c.Attribute("file") != null) image.image = Attr(c, "file");
            if (c.Attribute("add0") != null) image.addimage[0] = Attr(c, "add0");
            if (c.Attribute("add1") != null) image.addimage[1] = Attr(c, "add1");
            if (c.Attribute("pos") != null) image.transform.position = Vector(Attr(c, "pos"));
            if (c.Attribute("rot") != null) image.transform.rotation = Vector(Attr(c, "rot"));
            if (c.Attribute("scale") != null) image.transform.scale = Vector(Attr(c, "scale"));
            if (c.Attribute("color") != null) image.color = ColorOf(Attr(c, "color"));
            if (c.Attribute("enable") != null) image.enable = Attr(c, "enable") == "true";
        }

        private static ViewMotionData Motion(int slot, XElement c)
        {
            // The ease name is read from the attribute "int". A missing time or delay gives 0.
            var m = new ViewMotionData
            {
                id = slot,
                ease = Attr(c, "int"),
                time = Float(Attr(c, "time")),
                delay = Float(Attr(c, "delay")),
            };
            // Position and scale stay at their defaults when absent; color_enable marks whether a
            // color was given at all.
            if (c.Attribute("pos") != null) m.position = Vector(Attr(c, "pos"));
            if (c.Attribute("scale") != null) m.scale = Vector(Attr(c, "scale"));
            if (c.Attribute("color") != null)
            {
                m.color = ColorOf(Attr(c, "color"));
                m.color_enable = true;
            }
            return m;
        }

        private static string Attr(XElement e, string name)
        {
            XAttribute a = e.Attribute(name);
            // Never returns null, so callers can compare or parse the result directly.
            return a == null ? "" : a.Value;
        }

        private static float Float(string s)
        {
            // An empty value gives 0; any other text that is not a number makes float.Parse throw
            // FormatException and stops the load.
            return string.IsNullOrEmpty(s) ? 0f : float.Parse(s, CultureInfo.InvariantCulture);
        }

        private static float[] Numbers(string s, int count)
        {
            // With count 3, "1x2" gives [1, 2, 0]. Extra parts are ignored, and an empty part
            // gives 0.
            string[] parts = s.Split('x');
            var v = new float[count];
            for (int i = 0; i < count && i < parts.Length; i++)
            {
                v[i] = Float(parts[i]);
            }
            return v;
        }

        /// <summary>"AxBxC" as a vector.</summary>
        private static Vector3 Vector(string s)
        {
            float[] v = Numbers(s, 3);
            return new Vector3(v[0], v[1], v[2]);
        }

        /// <summary>"RxGxBxA" as a color.</summary>
        private static Color ColorOf(string s)
        {
            float[] v = Numbers(s, 4);
            // Alpha is 1 when only three parts are given: "1x0x0" is opaque red, while "1x0x0x0.5"
            // has alpha 0.5. A trailing "x" makes a fourth, empty part, so alpha becomes 0.
            return new Color(v[0], v[1], v[2], s.Split('x').Length > 3 ? v[3] : 1f);
        }
    }
}
