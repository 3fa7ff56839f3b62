/*
 * Fills a loader's list from CSV text in one pass. The first usable line becomes a list of
 * columns, each with a member path, and every later line becomes a new row whose cells are
 * converted and written along those paths by reflection. Sub-objects and list slots are created as
 * needed. Processor instances are found once by scanning the loaded assemblies, and members once
 * per type and name; both caches are static and shared by all loaders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using DataSet;

namespace CoreSystem.Loader
{
    /// <summary>
    /// Decodes a master-data CSV into the rows of a loader (an LDDataSetBase list).
    /// Layout: cells are split on the separator without quoting. The first non-blank line is the header;
    /// its column 0 holds "#", and every other cell names the row member its column fills: a field
    /// ("index"), a list slot ("divine[1]") or a member of a sub-object ("basic.pow", "skillBase[2].power"),
    /// so a sub-object such as SkillData takes several columns. A column whose header is blank or starts
    /// with "#" is not read. A data line whose column 0 contains "#" is a comment. A blank cell leaves the
    /// row's default value.
    /// Each raw line goes through the loader's [CsvPreDecoderEvent] processors first; each decoded row goes
    /// through its [CsvPostDecoderEvent] processors, and a null result drops the row. A line that throws
    /// (a processor or a cell that cannot be read) is logged with its line number and skipped.
    /// </summary>
    public static class CsvDecoder
    {
        public const char SPLITER = ',';

        private static Dictionary<string, List<CsvPrePostProcessBass>> _pre;
        private static Dictionary<string, List<CsvPrePostProcessBass>> _post;

        /// <summary>
        /// A member lookup that fails throws before it is cached, so a bad header name fails again
        /// on every row that has a value in that column.
        /// </summary>
        private static readonly Dictionary<(Type, string), MemberInfo> _members = new Dictionary<(Type, string), MemberInfo>();

        /// <summary>
        /// names and indexes run in parallel, one pair per dot-separated header part; index -1
        /// means the part is a plain member, not a list slot.
        /// </summary>
        private sealed class Column
        {
            public int cell;
            public string header;
            public string[] names;
            public int[] indexes;
        }

        public static void Decode(IList list, Type rowType, string text, string loaderName)
        {
            FindProcessors();
            List<CsvPrePostProcessBass> pre = Processors(_pre, loaderName);
            List<CsvPrePostProcessBass> post = Processors(_post, loaderName);
            List<Column> columns = null;
            // Splitting on '\n' and trimming '\r' reads LF and CRLF text alike; n keeps counting
            // blank and comment lines, so logged line numbers match the file.
            string[] lines = (text ?? "").Split('\n');
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].TrimEnd('\r');
                if (line.Trim().Length == 0)
                    continue;
                try
                {
                    // Each pre-processor receives the previous one's output; the line is skipped
                    // when the chain ends in null or a non-string.
                    foreach (var p in pre)
                        line = p.OnProcess(line, SPLITER) as string;
                    if (line == null)
                        continue;
                    string[] cells = line.Split(SPLITER);
                    // The header also passes through the pre-processors, and its column 0 is never
                    // checked. If ReadHeader throws, columns stays null and the next non-blank
                    // line is tried as the header.
                    if (columns == null)
                    {
                        columns = ReadHeader(cells);
                        continue;
                    }
                    // Checked after pre-processing, so a processor can turn a line into a comment
                    // or out of one.
                    if (cells[0].IndexOf('#') >= 0)
                        continue;
                    // rowType needs a public parameterless constructor; a failure here is caught
                    // below like any other bad line.
                    object row = Activator.CreateInstance(rowType);
                    foreach (var c in columns)
                    {
                        // A short line leaves trailing columns at their defaults, and cells that
                        // have no header column are ignored.
                        if (c.cell < cells.Length && cells[c.cell].Trim().Length > 0)
                            Assign(row, c, 0, cells[c.cell].Trim());
                    }
                    // A post-processor may return a different row; a null ends the chain and drops
                    // the row.
                    foreach (var p in post)
                    {
                        if (row == null)
                            break;
                        row = p.OnProcess(row, SPLITER);
                    }
                    if (row != null)
                        list.Add(row);
                }
                catch (Exception e)
                {
                    // A row half filled when its line throws is not added, and decoding goes on
                    // with the next line.
                    UnityEngine.Debug.LogError(string.Format("<color=red>{0} line {1}: {2}</color>", loaderName, n + 1, e.Message));
                }
            }
        }

        private static List<Column> ReadHeader(string[] cells)
        {
            var columns = new List<Column>();
            for (int i = 1; i < cells.Length; i++)
            {
                string h = cells[i].Trim();
                if (h.Length == 0 || h.StartsWith("#"))
                    continue;
                string[] parts = h.Split('.');
                var c = new Column { cell = i, header = h, names = new string[parts.Length], indexes = new int[parts.Length] };
                for (int k = 0; k < parts.Length; k++)
                {
                    // e.g. "skillBase[2].power" gives names {skillBase, power} and indexes {2,
                    // -1}; a part with no closing bracket or a non-number index throws here.
                    int b = parts[k].IndexOf('[');
                    if (b < 0)
                    {
                        c.names[k] = parts[k];
                        c.indexes[k] = -1;
                    }
                    else
                    {
                        c.names[k] = parts[k].Substring(0, b);
                        c.indexes[k] = int.Parse(parts[k].Substring(b + 1, parts[k].IndexOf(']') - b - 1), CultureInfo.InvariantCulture);
                    }
                }
                columns.Add(c);
            }
            return columns;
        }

        /// <summary>
        /// Walks the header path one part per call, with k as the part index. A plain member
        /// creates a missing sub-object and recurses; a slot pads the list and recurses into or
        /// sets that element; the last part receives the converted cell.
        /// </summary>
        private static void Assign(object obj, Column c, int k, string text)
        {
            MemberInfo m = Member(obj.GetType(), c.names[k], c.header);
            Type type = MemberType(m);
            bool last = k == c.names.Length - 1;
            if (c.indexes[k] < 0)
            {
                if (last)
                {
                    SetValue(m, obj, Convert(text, type, c.header));
                    return;
                }
                // A new sub-object is stored before its members are set, so later columns with the
                // same path prefix reuse it.
                object child = GetValue(m, obj);
                if (child == null)
                {
                    child = Activator.CreateInstance(type);
                    SetValue(m, obj, child);
                }
                Assign(child, c, k + 1, text);
                return;
            }
            var list = GetValue(m, obj) as IList;
            if (list == null)
            {
                list = (IList)Activator.CreateInstance(type);
                SetValue(m, obj, list);
            }
            Type elem = ElementType(list.GetType());
            int idx = c.indexes[k];
            // e.g. slot 2 on an empty list adds three elements from NewElement before slot 2 is
            // written.
            while (list.Count <= idx)
                list.Add(NewElement(elem));
            if (last)
            {
                list[idx] = Convert(text, elem, c.header);
                return;
            }
            object item = list[idx];
            if (item == null)
            {
                item = Activator.CreateInstance(elem);
                list[idx] = item;
            }
            Assign(item, c, k + 1, text);
        }

        private static MemberInfo Member(Type type, string name, string header)
        {
            // Search order per type is public field, public property, any field declared on it,
            // then a declared field named with a leading '_'; base types are tried in turn until
            // one matches.
            if (_members.TryGetValue((type, name), out MemberInfo m))
                return m;
            const BindingFlags pub = BindingFlags.Instance | BindingFlags.Public;
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = type; t != null && m == null; t = t.BaseType)
            {
                m = (MemberInfo)t.GetField(name, pub)
                    ?? (MemberInfo)t.GetProperty(name, pub)
                    ?? (MemberInfo)t.GetField(name, all | BindingFlags.DeclaredOnly)
                    ?? t.GetField("_" + name, all | BindingFlags.DeclaredOnly);
            }
            if (m == null)
                throw new MissingMemberException(string.Format("column '{0}': {1} has no member '{2}'", header, type.Name, name));
            _members[(type, name)] = m;
            return m;
        }

        private static Type MemberType(MemberInfo m)
        {
            return m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
        }

        private static object GetValue(MemberInfo m, object obj)
        {
            return m is FieldInfo f ? f.GetValue(obj) : ((PropertyInfo)m).GetValue(obj);
        }

        private static void SetValue(MemberInfo m, object obj, object value)
        {
            if (m is FieldInfo f)
                f.SetValue(obj, value);
            else
                ((PropertyInfo)m).SetValue(obj, value);
        }

        /// <summary>
        /// Walks base types so a class deriving from List&lt;T&gt; still yields T; any other list
        /// type gives object, which Convert cannot read.
        /// </summary>
        internal static Type ElementType(Type listType)
        {
            for (Type t = listType; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                    return t.GetGenericArguments()[0];
            }
            return typeof(object);
        }

        private static object NewElement(Type elem)
        {
            // Value types get their default and strings get DataSetDef.NULL; other types get a new
            // instance only when they have a parameterless constructor, otherwise null.
            if (elem.IsValueType)
                return Activator.CreateInstance(elem);
            if (elem == typeof(string))
                return DataSetDef.NULL;
            return elem.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(elem) : null;
        }

        private static object Convert(string text, Type type, string header)
        {
            try
            {
                // Only string, bool, int, float and double are read, all with the invariant
                // culture, so '.' is always the decimal point.
                if (type == typeof(string))
                    return text;
                if (type == typeof(bool))
                    return ParseBool(text);
                if (type == typeof(int))
                    return int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
                if (type == typeof(float))
                    return float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
                if (type == typeof(double))
                    return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // A parse failure is rethrown naming the column and the cell text; the
                // unsupported-type exception below is outside the try and keeps its own message.
                throw new FormatException(string.Format("column '{0}': '{1}' is not a {2}", header, text, type.Name));
            }
            throw new NotSupportedException(string.Format("column '{0}': {1} cannot be read from a cell", header, type.Name));
        }

        private static bool ParseBool(string text)
        {
            // Compared after lower-casing; any other text throws, which Convert reports as a
            // FormatException for the column.
            switch (text.ToLowerInvariant())
            {
                case "1": case "true": case "○": case "yes": return true;
                case "0": case "false": case "×": case "no": case "-": return false;
            }
            throw new FormatException();
        }

        private static List<CsvPrePostProcessBass> Processors(Dictionary<string, List<CsvPrePostProcessBass>> map, string loaderName)
        {
            return map.TryGetValue(loaderName, out var list) ? list : new List<CsvPrePostProcessBass>();
        }

        private static void FindProcessors()
        {
            // Runs once, so assemblies loaded after the first Decode are not scanned.
            if (_pre != null)
                return;
            _pre = new Dictionary<string, List<CsvPrePostProcessBass>>();
            _post = new Dictionary<string, List<CsvPrePostProcessBass>>();
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = asm.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    // Types that failed to load are dropped, and the rest are still scanned.
                    types = Array.FindAll(e.Types, t => t != null);
                }
                foreach (Type t in types)
                {
                    if (t.IsAbstract || !typeof(CsvPrePostProcessBass).IsAssignableFrom(t))
                        continue;
                    // One instance per processor type is shared by all of its pre and post
                    // attributes, so one class can serve several loaders or both stages.
                    CsvPrePostProcessBass p = null;
                    foreach (CsvPreDecoderEventAttribute a in t.GetCustomAttributes(typeof(CsvPreDecoderEventAttribute), false))
                        Register(_pre, a.LoaderName, p = p ?? (CsvPrePostProcessBass)Activator.CreateInstance(t));
                    foreach (CsvPostDecoderEventAttribute a in t.GetCustomAttributes(typeof(CsvPostDecoderEventAttribute), false))
                        Register(_post, a.LoaderName, p = p ?? (CsvPrePostProcessBass)Activator.CreateInstance(t));
                }
            }
        }

        private static void Register(Dictionary<string, List<CsvPrePostProcessBass>> map, string loaderName, CsvPrePostProcessBass p)
        {
            if (!map.TryGetValue(loaderName, out var list))
                map[loaderName] = list = new List<CsvPrePostProcessBass>();
            list.Add(p);
        }
    }
}
