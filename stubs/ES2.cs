// Stand-in for Easy Save 2 (ES2): values kept by key in one file under
// Application.persistentDataPath, so a later run reads them back. Each Save appends a line; the
// last line of a key wins, and the file is rewritten compact when it has grown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class ES2
{
    private static string _Path;
    private static long _Length = -1;
    private static int _Lines;
    private static readonly Dictionary<string, string> _Values = new Dictionary<string, string>();

    public static void Save<T>(T value, string key)
    {
        string text = value is DateTime time ? time.ToString("o", CultureInfo.InvariantCulture)
            : Convert.ToString(value, CultureInfo.InvariantCulture);
        Refresh();
        _Values[key] = text;
        if (++_Lines > 4 * _Values.Count + 64)
        {
            StringBuilder all = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in _Values) all.Append(Line(pair.Key, pair.Value));
            File.WriteAllText(_Path, all.ToString());
            _Lines = _Values.Count;
        }
        else
        {
            File.AppendAllText(_Path, Line(key, text));
        }
        _Length = new FileInfo(_Path).Length;
    }

    /// <summary>
    /// Throws when the key was never saved; ask Exists first.
    /// </summary>
    public static T Load<T>(string key)
    {
        Refresh();
        if (!_Values.TryGetValue(key, out string text))
            throw new KeyNotFoundException("ES2: no saved value for key " + key);
        if (typeof(T) == typeof(DateTime))
            return (T)(object)DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
    }

    public static bool Exists(string key)
    {
        Refresh();
        return _Values.ContainsKey(key);
    }

    private static string Line(string key, string value) => Escape(key) + "\t" + Escape(value) + "\n";

    private static string Escape(string text) =>
        text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");

    private static string Unescape(string text)
    {
        StringBuilder result = new StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '\\' && i + 1 < text.Length)
            {
                char next = text[++i];
                result.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next);
            }
            else
            {
                result.Append(text[i]);
            }
        }
        return result.ToString();
    }

    /// <summary>
    /// Rereads the file when the save folder or the file changed since this process last saw it.
    /// </summary>
    private static void Refresh()
    {
        string path = Path.Combine(Application.persistentDataPath, "save.es2.txt");
        long length = File.Exists(path) ? new FileInfo(path).Length : 0;
        if (path == _Path && length == _Length) return;

        _Path = path;
        _Length = length;
        _Values.Clear();
        _Lines = 0;
        if (length == 0) return;
        foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
        {
            int tab = line.IndexOf('\t');
            if (tab < 0) continue;
            _Values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
            _Lines++;
        }
    }
}
