// Stand-in for the game's string table, which the host loads. A missing key reads as itself.
using System.Collections.Generic;

public static class GameStrings
{
    private static Dictionary<string, string> s_table = new Dictionary<string, string>();

    public static void Load(Dictionary<string, string> table)
    {
        s_table = table;
    }

    public static string Get(string key)
    {
        return s_table.TryGetValue(key, out string text) ? text : key;
    }

    public static string Format(string key, params object[] args)
    {
        return string.Format(Get(key), args);
    }
}
