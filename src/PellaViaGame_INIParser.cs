/*
 * Parses the whole file once in the constructor into a map from section name to key/value map; the
 * ReadValue overloads only look values up, the int and bool forms parsing the string lookup's
 * result.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Reads an INI file: [section] lines, key=value lines, and lines starting with ; or # as comments.
/// A key that is missing, or whose value does not read as the default's type, gives the default.
/// </summary>
public class PellaViaGame_INIParser {
    private Dictionary<string, Dictionary<string, string>> _sections = new Dictionary<string, Dictionary<string, string>>();

    public PellaViaGame_INIParser(string path){
        // Stays null until the first [section] line, so key=value lines above any header are
        // dropped.
        Dictionary<string, string> section = null;
        foreach (string raw in File.ReadAllLines(path)){
            string line = raw.Trim();
            if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                continue;
            if (line[0] == '[' && line[line.Length - 1] == ']'){
                string name = line.Substring(1, line.Length - 2).Trim();
                // A repeated header reopens the same dictionary, so its keys merge, and a repeated
                // key keeps its last value.
                if (!_sections.TryGetValue(name, out section)){
                    section = new Dictionary<string, string>();
                    _sections[name] = section;
                }
                continue;
            }
            int eq = line.IndexOf('=');
            // Splits at the first '=' only, so "a=b=c" gives key "a" and value "b=c"; eq > 0 skips
            // lines without '=' or with an empty key.
            if (eq > 0 && section != null)
                section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
        }
    }

    public string ReadValue(string section, string key, string defaultValue){
        Dictionary<string, string> keys;
        string value;
        if (_sections.TryGetValue(section, out keys) && keys.TryGetValue(key, out value))
            return value;
        return defaultValue;
    }

    public int ReadValue(string section, string key, int defaultValue){
        int value;
        // A missing key yields "", which fails TryParse and so gives the default.
        return int.TryParse(ReadValue(section, key, ""), out value) ? value : defaultValue;
    }

    public bool ReadValue(string section, string key, bool defaultValue){
        bool value;
        // bool.TryParse takes only "true" or "false" in any case, so "1" gives the default.
        return bool.TryParse(ReadValue(section, key, ""), out value) ? value : defaultValue;
    }
}
