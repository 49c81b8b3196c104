// Stand-in for NGUI's Localization: a dictionary; Get gives the key back when it has none.
using System.Collections.Generic;

public static class Localization
{
    public static Dictionary<string, string> dictionary = new Dictionary<string, string>();

    public static bool Exists(string key)
    {
        return dictionary.ContainsKey(key);
    }

    public static string Get(string key)
    {
        string value;
        return dictionary.TryGetValue(key, out value) ? value : key;
    }
}
