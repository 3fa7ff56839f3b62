// The game's string extensions StringExtensions (global namespace): format
// shortcuts, the empty test used for data ids, and rich-text colour tags for log lines.
public static class StringExtensions
{
    /// <summary>string.Format with this string as the pattern: "id = {0}".Params(id).</summary>
    public static string Params(this string format, params object[] args)
    {
        return string.Format(format, args);
    }

    /// <summary>True for null and for DataSetDef.NULL (""), the marker of a blank data field.</summary>
    public static bool IsEmpty(this string str)
    {
        return string.IsNullOrEmpty(str);
    }

    /// <summary>A "name = value" line for a log: "_udat.targetTown".Field(mp).</summary>
    public static string Field(this string name, object value)
    {
        return name + " = " + (value == null ? "null" : value.ToString());
    }

    public static string Yellow(this string str)
    {
        return "<color=yellow>" + str + "</color>";
    }

    public static string Red(this string str)
    {
        return "<color=red>" + str + "</color>";
    }
}
