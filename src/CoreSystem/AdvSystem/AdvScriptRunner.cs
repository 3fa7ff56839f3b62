/*
 * Looks up the one concrete AdvEventUserBase subclass marked [AdvEventUserClass] and creates an
 * instance of it for each runner. Call splits a call text into a name and argument strings, then
 * goes through the user's public instance methods and invokes the first one whose name, parameter
 * count and converted arguments all fit. The found type is held in a static field, so every runner
 * shares it after the first lookup. SafeTypes is shared with AdvXmlLoader, which uses it to list
 * types for its processors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// Calls the [AdvEventUserClass] class's public methods from the script, as "Name(arg, arg, ...)": the
    /// arguments (quoted or not) are converted to the parameters' types (string, int, float, bool). An int
    /// result is the method's return code (-1 go on, 0 condition hit); a bool result true counts as 0; a
    /// method without a result gives -1.
    /// </summary>
    public class AdvScriptRunner
    {
        public const int CONTINUE = -1;
        public const int HIT = 0;

        /// <summary>
        /// Filled by the first successful CreateUser and reused by every later runner; when the
        /// lookup throws, it stays null and the next call searches again.
        /// </summary>
        private static Type _userType;

        public AdvEventUserBase user;

        public AdvScriptRunner()
        {
            user = CreateUser();
        }

        /// <summary>A new instance of the class marked [AdvEventUserClass].</summary>
        public static AdvEventUserBase CreateUser()
        {
            if (_userType == null)
            {
                // FirstOrDefault means that when several classes carry the attribute, the first
                // one in assembly and type enumeration order is used.
                _userType = AppDomain.CurrentDomain.GetAssemblies()
                    .SelectMany(SafeTypes)
                    .FirstOrDefault(t => typeof(AdvEventUserBase).IsAssignableFrom(t) && !t.IsAbstract
                                         && t.IsDefined(typeof(AdvEventUserClassAttribute), false));
                if (_userType == null)
                {
                    throw new InvalidOperationException("ADV: no [AdvEventUserClass] class");
                }
            }
            // Activator.CreateInstance needs a public parameterless constructor, and each call
            // returns a new instance.
            return (AdvEventUserBase)Activator.CreateInstance(_userType);
        }

        internal static IEnumerable<Type> SafeTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // When some types of an assembly cannot be loaded, the exception's Types array
                // holds null in their places. Dropping the nulls keeps the loadable types, so one
                // broken assembly does not stop the search.
                return e.Types.Where(t => t != null);
            }
        }

        /// <summary>Runs the call text "Name(args)" and gives its return code.</summary>
        public int Call(string text)
        {
            string name;
            string[] args;
            Parse(text, out name, out args);
            foreach (MethodInfo m in user.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
            {
                ParameterInfo[] ps = m.GetParameters();
                // The name comparison is case-sensitive. Overloads are told apart first by
                // argument count and then by whether conversion succeeds.
                if (m.Name != name || ps.Length != args.Length)
                {
                    continue;
                }
                object[] values;
                // A failed conversion moves on to the next candidate: "Add(1.5)" is skipped by
                // Add(int) but can still match Add(float).
                if (!Convert(ps, args, out values))
                {
                    continue;
                }
                object result;
                try
                {
                    // Invoke wraps anything the method throws in TargetInvocationException, so the
                    // inner exception is the one logged.
                    result = m.Invoke(user, values);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError("ADV: " + text + " failed");
                    Debug.LogException(e.InnerException);
                    return CONTINUE;
                }
                if (result is int code)
                {
                    // Any int passes through unchanged, not only -1 and 0. AdventureDataModel
                    // treats only 0 (HIT) as a reason to jump.
                    return code;
                }
                if (result is bool b)
                {
                    return b ? HIT : CONTINUE;
                }
                return CONTINUE;
            }
            // Reached both when no method has this name and count and when every candidate
            // rejected the arguments.
            Debug.LogError("ADV: no method " + name + " taking " + args.Length + " arguments (" + text + ")");
            return CONTINUE;
        }

        private static void Parse(string text, out string name, out string[] args)
        {
            text = text.Trim();
            int open = text.IndexOf('(');
            if (open < 0)
            {
                // A call with no parentheses, such as "Reset", means a method with no parameters.
                name = text;
                args = new string[0];
                return;
            }
            // Searching from the end keeps nested parentheses inside the argument text. A missing
            // ')' gives -1, which is less than open and so throws.
            int close = text.LastIndexOf(')');
            if (close < open)
            {
                throw new FormatException("ADV: bad call " + text);
            }
            name = text.Substring(0, open).Trim();
            string inner = text.Substring(open + 1, close - open - 1);
            var list = new List<string>();
            // "Foo()" and "Foo(  )" give no arguments, not one empty argument.
            if (inner.Trim().Length > 0)
            {
                var word = new System.Text.StringBuilder();
                bool quoted = false;
                foreach (char ch in inner)
                {
                    if (ch == '"')
                    {
                        // The quotes themselves are dropped and only protect commas: the inner
                        // text "a, b", 3 yields the two words [a, b] and [3].
                        quoted = !quoted;
                    }
                    else if (ch == ',' && !quoted)
                    {
                        list.Add(word.ToString().Trim());
                        word.Clear();
                    }
                    else
                    {
                        word.Append(ch);
                    }
                }
                // The last word is added after the loop, so "F(1,)" yields two arguments, "1" and
                // "".
                list.Add(word.ToString().Trim());
            }
            args = list.ToArray();
        }

        private static bool Convert(ParameterInfo[] ps, string[] args, out object[] values)
        {
            values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                // Call has already matched args.Length to ps.Length, so args[i] is always present.
                // A null result means the conversion failed.
                object v = ConvertValue(args[i], ps[i].ParameterType);
                if (v == null)
                {
                    return false;
                }
                values[i] = v;
            }
            return true;
        }

        /// <summary>The text as a value of type type; null when it cannot be one.</summary>
        internal static object ConvertValue(string s, Type type)
        {
            if (type == typeof(string))
            {
                // Text is returned as is, so string parameters accept any argument.
                return s;
            }
            if (type == typeof(int))
            {
                int i;
                // Invariant culture keeps the parsing the same on every device locale;
                // NumberStyles.Integer allows surrounding whitespace and a leading sign.
                return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? (object)i : null;
            }
            if (type == typeof(float))
            {
                float f;
                return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? (object)f : null;
            }
            if (type == typeof(bool))
            {
                bool b;
                return bool.TryParse(s, out b) ? (object)b : null;
            }
            // Parameters of any other type never match, so such methods cannot be called from the
            // script.
            return null;
        }

        /// <summary>A script value: an int, a bool, or else the text.</summary>
        internal static object ParseValue(string s)
        {
            int i;
            // Int is tried before bool, so "1" becomes an int, "true" a bool, and "1.5" stays
            // text.
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
            {
                return i;
            }
            bool b;
            if (bool.TryParse(s, out b))
            {
                return b;
            }
            return s;
        }
    }
}
