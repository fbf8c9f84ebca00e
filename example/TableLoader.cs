using System.Collections.Generic;
using System.IO;
using System.Text;
using Google2u;

/// <summary>
/// Fills a sheet table from src/Data/&lt;Table&gt;.tsv (copied beside the program): every line after
/// the header goes to AddRowGeneric with its cells, the ID first.
/// </summary>
public static class TableLoader
{
    public static string DataFolder = Path.Combine(System.AppContext.BaseDirectory, "Data");

    public static T Load<T>(T table) where T : Google2uComponentBase
    {
        string[] lines = File.ReadAllLines(Path.Combine(DataFolder, typeof(T).Name + ".tsv"), Encoding.UTF8);
        table.Clear();
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Length > 0) table.AddRowGeneric(new List<string>(lines[i].Split('\t')));
        }
        return table;
    }
}
