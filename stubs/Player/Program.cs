// The start (Unity player stand-in): loads the first scene from the player's table, runs frames and takes
// the user's typed commands (stdin or --script FILE): tree, call, key, mouse, wheel, frames, scene, quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.StandIn;
using Object = UnityEngine.Object;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            string scene = Scenes.Default;
            TextReader input = Console.In;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--script") input = new StreamReader(args[++i]);
                else scene = args[i];
            }
            Engine.SceneBuilder = Scenes.Build;
            if (!Engine.LoadSceneNow(scene)) return 1;
            Engine.Frame();
            var shell = new Shell(Console.Out);
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (!shell.Run(line)) break;
            }
            return 0;
        }
    }

    /// <summary>The typed commands: the user's hands and eyes on the running game.</summary>
    public class Shell
    {
        readonly TextWriter output;

        public Shell(TextWriter output) => this.output = output;

        /// <summary>Runs one command line; false on quit.</summary>
        public bool Run(string line)
        {
            string[] words = Split(line.Trim());
            if (words.Length == 0 || words[0].StartsWith("#")) return true;
            string[] rest = words.Skip(1).ToArray();
            try
            {
                switch (words[0])
                {
                    case "quit":
                        return false;
                    case "frames":
                        Engine.Frames(rest.Length > 0 ? int.Parse(rest[0]) : 1);
                        break;
                    case "tree":
                        Tree(rest.Length > 0 ? rest[0] : null);
                        break;
                    case "key":
                        Input.Press(Enum.Parse<KeyCode>(rest[0], true));
                        Engine.Frame();
                        break;
                    case "mouse":
                        // mouse left|right: a click; mouse down|up [left|right]: press and hold / let go (a drag);
                        // mouse at X Y: the pointer moves there (screen pixels)
                        int button = rest.Last() == "right" ? 1 : 0;
                        if (rest[0] == "at") Input.mousePosition = new Vector3(float.Parse(rest[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(rest[2], System.Globalization.CultureInfo.InvariantCulture), 0);
                        else if (rest[0] == "down") Input.MouseDown(button);
                        else if (rest[0] == "up") Input.MouseUp(button);
                        else Input.Click(button);
                        Engine.Frame();
                        break;
                    case "wheel":
                        Input.SetAxis("Mouse ScrollWheel", float.Parse(rest[0], System.Globalization.CultureInfo.InvariantCulture));
                        Engine.Frame();
                        break;
                    case "scene":
                        Engine.LoadSceneNow(rest[0]);
                        Engine.Frame();
                        break;
                    case "call":
                        Call(rest[0], rest.Skip(1).ToArray());
                        Engine.Frame();
                        break;
                    default:
                        output.WriteLine($"unknown command '{words[0]}' (tree, call, key, mouse, wheel, frames, scene, quit)");
                        break;
                }
            }
            catch (Exception e)
            {
                output.WriteLine($"error: {(e is TargetInvocationException t ? t.InnerException : e)}");
            }
            return true;
        }

        static string[] Split(string line)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char ch in line)
            {
                if (ch == '"') { quoted = !quoted; any = true; }
                else if (ch == ' ' && !quoted)
                {
                    if (any) words.Add(word.ToString());
                    word.Clear();
                    any = false;
                }
                else { word.Append(ch); any = true; }
            }
            if (any) words.Add(word.ToString());
            return words.ToArray();
        }

        // ---- tree ----

        void Tree(string path)
        {
            IEnumerable<GameObject> roots = path == null ? Engine.Roots() : new[] { FindObject(path) ?? throw new ArgumentException($"no object '{path}'") };
            foreach (GameObject go in roots) Print(go, 0);
        }

        void Print(GameObject go, int depth)
        {
            if (!go.activeSelf) return;
            var sb = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
            Transform t = go.transform;
            if (t.localPosition != Vector3.zero) sb.Append(" pos=").Append(t.localPosition);
            if (t.localEulerAngles != Vector3.zero) sb.Append(" rot=").Append(t.localEulerAngles);
            if (t.localScale != Vector3.one) sb.Append(" scale=").Append(t.localScale);
            foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
            {
                sb.Append(" [").Append(c.GetType().Name);
                foreach (string p in new[] { "text", "isOn", "value" })
                {
                    PropertyInfo prop = c.GetType().GetProperty(p, BindingFlags.Instance | BindingFlags.Public);
                    if (prop == null || prop.GetIndexParameters().Length > 0) continue;
                    object v = prop.GetValue(c);
                    if (v != null && !(v is Object)) sb.Append(' ').Append(p).Append("=\"").Append(v).Append('"');
                }
                sb.Append(']');
            }
            output.WriteLine(sb.ToString());
            foreach (Transform child in t) Print(child.gameObject, depth + 1);
        }

        static GameObject FindObject(string path)
        {
            string[] parts = path.Trim('/').Split('/', 2);
            foreach (GameObject root in Engine.Roots().Where(r => r.name == parts[0]))
            {
                if (parts.Length == 1) return root;
                Transform found = FindExisting(root.transform, parts[1]);
                if (found != null) return found.gameObject;
            }
            return null;
        }

        static Transform FindExisting(Transform t, string path)
        {
            foreach (string part in path.Split('/'))
            {
                t = t.Cast<Transform>().FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        // ---- call ----

        void Call(string target, string[] args)
        {
            // "path:Type.Method" takes the component on the object at that path (where a scene holds several)
            int colon = target.IndexOf(':');
            IEnumerable<GameObject> where = colon < 0 ? Engine.AllObjects()
                : new[] { FindObject(target.Substring(0, colon)) ?? throw new ArgumentException($"no object '{target.Substring(0, colon)}'") };
            target = target.Substring(colon + 1);
            int dot = target.LastIndexOf('.');
            string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
            Component component = where.OrderBy(g => g.activeInHierarchy ? 0 : 1)
                .SelectMany(g => g.GetComponents<Component>())
                .FirstOrDefault(c => c.GetType().Name == typeName || c.GetType().FullName == typeName)
                ?? throw new ArgumentException($"no component {typeName} in the scene");
            // the overload whose parameter count is nearest the args': each plain arg, and the name=value args together
            int arity = args.Count(a => !a.Contains('=')) + (args.Any(a => a.Contains('=')) ? 1 : 0);
            MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .Where(m => m.Name == methodName)
                .OrderBy(m => Math.Abs(m.GetParameters().Length - arity))
                .FirstOrDefault() ?? throw new ArgumentException($"{typeName} has no public method {methodName}");
            ParameterInfo[] ps = method.GetParameters();
            var values = new object[ps.Length];
            int next = 0;
            for (int i = 0; i < ps.Length; i++)
            {
                Type pt = ps[i].ParameterType;
                if (IsPlain(pt)) values[i] = next < args.Length ? Convert(args[next++], pt) : ps[i].HasDefaultValue ? ps[i].DefaultValue : Default(pt);
                else if (next < args.Length && !args[next].Contains('=') && Held(args[next], pt) is object held)
                {
                    // the game's data a list row stands for (its ExpanderData), as the row's button passes it on
                    values[i] = held;
                    next++;
                }
                else
                {
                    // a class-type parameter (e.g. the button's event data) built from name=value args
                    // (a constructor taking arguments, e.g. PointerEventData(EventSystem), gets their defaults)
                    ConstructorInfo ctor = pt.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .OrderBy(c => c.GetParameters().Length).First();
                    object obj = ctor.Invoke(ctor.GetParameters().Select(p => Default(p.ParameterType)).ToArray());
                    for (; next < args.Length && args[next].Contains('='); next++)
                    {
                        string[] kv = args[next].Split('=', 2);
                        FieldInfo f = pt.GetField(kv[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        PropertyInfo p = f == null ? pt.GetProperty(kv[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
                        Type ft = f?.FieldType ?? p?.PropertyType ?? throw new ArgumentException($"{pt.Name} has no member {kv[0]}");
                        object v = Convert(kv[1], ft);
                        if (f != null) f.SetValue(obj, v);
                        else p.SetValue(obj, v);
                    }
                    values[i] = obj;
                }
            }
            object result = method.Invoke(component, values);
            if (result is System.Collections.IEnumerator routine && component is MonoBehaviour mb) mb.StartCoroutine(routine);
            else if (method.ReturnType != typeof(void)) output.WriteLine($"=> {result}");
        }

        /// <summary>The data of type t that the scene object at path holds (CoreSystem.Expander.ExpanderData); else null.</summary>
        static object Held(string path, Type t)
        {
            object data = FindObject(path)?.GetComponents<CoreSystem.Expander.ExpanderData>().FirstOrDefault()?.Data;
            return t.IsInstanceOfType(data) ? data : null;
        }

        static bool IsPlain(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t);

        static object Default(Type t) => t.IsValueType ? Activator.CreateInstance(t) : null;

        static object Convert(string text, Type type)
        {
            if (type == typeof(string)) return text;
            if (type == typeof(GameObject)) return FindObject(text) ?? throw new ArgumentException($"no object '{text}'");
            if (typeof(Component).IsAssignableFrom(type))
                return FindObject(text)?.GetComponent(type) ?? throw new ArgumentException($"no {type.Name} at '{text}'");
            if (type.IsEnum) return Enum.Parse(type, text, true);
            if (type == typeof(bool)) return bool.Parse(text);
            return System.Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
