// Stand-in for the localization package (not here): Language.Get gives the current language's text
// for a key, or the key itself where the table has none. Tables are KEY=text lines in
// Resources/Languages/<code>.txt beside the program; the game ships the English one.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public enum LanguageCode { EN, RU }

public static class Language
{
    static readonly Dictionary<LanguageCode, Dictionary<string, string>> _tables = new Dictionary<LanguageCode, Dictionary<string, string>>();

    /// <summary>RU where the system language is Russian, else EN.</summary>
    public static LanguageCode CurrentLanguage()
    {
        return Application.systemLanguage == SystemLanguage.Russian ? LanguageCode.RU : LanguageCode.EN;
    }

    public static string Get(string key)
    {
        LanguageCode code = CurrentLanguage();
        if (!_tables.TryGetValue(code, out Dictionary<string, string> table))
        {
            table = new Dictionary<string, string>();
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Languages", code + ".txt");
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) table[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            }
            _tables[code] = table;
        }
        return table.TryGetValue(key, out string text) ? text : key;
    }
}
