// The game's string helpers MyStringExtensions (global namespace): reading
// strings made of list entries, such as a unit's tribe "竜夜" built from STR_TRIBE, and checking master-data
// fields against their allowed values.
using System.Collections.Generic;
using System.Text;

public static class MyStringExtensions
{
    /// <summary>
    /// The entries of <paramref name="list"/> found in the string, in the string's order and with repeats;
    /// anything else is dropped. "" when nothing matches (SkillsControl.GetSkill tests `!= ""`).
    /// </summary>
    public static string NTCheckStr(this string str, IList<string> list)
    {
        var sb = new StringBuilder();
        foreach (string entry in Split(str, list, out _))
            sb.Append(entry);
        return sb.ToString();
    }

    /// <summary>True when the string contains any of the non-empty words.</summary>
    public static bool NTCompareStr(this string str, params string[] words)
    {
        if (string.IsNullOrEmpty(str) || words == null) return false;
        foreach (string word in words)
        {
            if (!string.IsNullOrEmpty(word) && str.Contains(word)) return true;
        }
        return false;
    }

    /// <summary>How many times <paramref name="word"/> occurs (without overlap); 0 for a null or empty word.</summary>
    public static int NTCountStr(this string str, string word)
    {
        if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(word)) return 0;
        int count = 0;
        for (int i = str.IndexOf(word); i >= 0; i = str.IndexOf(word, i + word.Length))
            count++;
        return count;
    }

    /// <summary>One count per list entry: result[i] = how many times list[i] occurs in the string.</summary>
    public static List<int> NTGetStrListIndex(this string str, IList<string> list)
    {
        var counts = new List<int>(list.Count);
        for (int i = 0; i < list.Count; i++)
            counts.Add(str.NTCountStr(list[i]));
        return counts;
    }

    /// <summary>
    /// Checks a master-data field against its allowed values. A valid value comes back unchanged; an invalid
    /// one comes back with a red note appended, so the caller sees the error as a longer string.
    /// Single mode: the value must be one of the entries. Multiple mode (tribe, special): the value is a run
    /// of entries, repeats allowed, at most <paramref name="maxCount"/> of them.
    /// </summary>
    public static string NTCheckStrErrDisp(string val, IList<string> list, bool multiple = false, int maxCount = 1, bool allowEmpty = false)
    {
        val = val ?? "";
        string error = null;
        if (val.Length == 0)
        {
            if (!allowEmpty) error = "空欄";
        }
        else if (!multiple)
        {
            if (!list.Contains(val)) error = "未定義";
        }
        else
        {
            List<string> entries = Split(val, list, out string unknown);
            if (unknown.Length > 0) error = "未定義[" + unknown + "]";
            else if (entries.Count > maxCount) error = "個数超過[" + entries.Count + "/" + maxCount + "]";
        }
        return error == null ? val : val + " <color=red>(" + error + ")</color>";
    }

    /// <summary>
    /// Replaces fields of a <paramref name="separator"/>-joined line: the fields from index
    /// <paramref name="startLocate"/> up to, not including, <paramref name="changeLocate"/> become
    /// <paramref name="changeStr"/>. With changeLocate at or before startLocate nothing is removed and changeStr is
    /// inserted as a new field at startLocate. A line shorter than startLocate is padded with empty fields.
    /// </summary>
    public static string NTInsertCountIndexOf(string str, char separator, int startLocate, int changeLocate, string changeStr)
    {
        var fields = new List<string>((str ?? "").Split(separator));
        while (fields.Count < startLocate)
            fields.Add("");
        int remove = System.Math.Max(0, System.Math.Min(changeLocate, fields.Count) - startLocate);
        fields.RemoveRange(startLocate, remove);
        fields.Insert(startLocate, changeStr);
        return string.Join(separator.ToString(), fields);
    }

    // Reads the string left to right as list entries, the longest entry first at each position. Characters
    // that start no entry are collected in `unknown`.
    static List<string> Split(string str, IList<string> list, out string unknown)
    {
        var entries = new List<string>();
        var rest = new StringBuilder();
        int pos = 0;
        while (str != null && pos < str.Length)
        {
            string best = null;
            foreach (string entry in list)
            {
                if (string.IsNullOrEmpty(entry) || (best != null && entry.Length <= best.Length)) continue;
                if (str.Length - pos >= entry.Length && string.CompareOrdinal(str, pos, entry, 0, entry.Length) == 0) best = entry;
            }
            if (best == null)
            {
                rest.Append(str[pos]);
                pos++;
            }
            else
            {
                entries.Add(best);
                pos += best.Length;
            }
        }
        unknown = rest.ToString();
        return entries;
    }
}
