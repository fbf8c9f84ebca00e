/*
 * Holds one news entry (an index, its text, a static flag and a life counter) and stores it
 * through ES2 with one key per field. Save and Load build keys of the form
 * NewsInfo_{_Index}_{field} in the shared Global._StringBuilder, so a record is found only by its
 * _Index. The caller must therefore set _Index before calling Load.
 */
using UnityEngine;

public class NewsInfo
{
    // UI
    public int _Index;
    public string _News;

    // Variable
    public bool _isStatic;
    public int _NewsLife;

    public NewsInfo()
    {
    }

    /// <summary>
    /// _NewsLife always starts at 0 for a new entry; the other three fields come from the caller.
    /// </summary>
    public NewsInfo(int index, string news, bool isStatic)
    {
        _Index = index;
        _News = news;
        _isStatic = isStatic;
        _NewsLife = 0;
    }

    public void Save()
    {
        // The shared builder is cleared before each key so no earlier text remains in it; with
        // _Index 3 this key is NewsInfo_3_Index.
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("NewsInfo_");
        Global._StringBuilder.Append(_Index);
        Global._StringBuilder.Append("_Index");
        ES2.Save(_Index, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("NewsInfo_");
        Global._StringBuilder.Append(_Index);
        Global._StringBuilder.Append("_News");
        ES2.Save(_News, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("NewsInfo_");
        Global._StringBuilder.Append(_Index);
        Global._StringBuilder.Append("_isStatic");
        ES2.Save(_isStatic, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("NewsInfo_");
        Global._StringBuilder.Append(_Index);
        Global._StringBuilder.Append("_NewsLife");
        ES2.Save(_NewsLife, Global._StringBuilder.ToString());
    }

    public void Load()
    {
        // The key is built from the _Index already in the object, so with _Index 3 this reads
        // NewsInfo_3_Index. The later keys use the loaded value, which is the same index when the
        // record was saved under it.
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("NewsInfo_");
        Global._StringBuilder.Append(_Index);
        Global._StringBuilder.Append("_Index");
        _Index = ES2.Load<int>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("NewsInfo_");
        Global._StringBuilder.Append(_Index);
        Global._StringBuilder.Append("_News");
        _News = ES2.Load<string>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("NewsInfo_");
        Global._StringBuilder.Append(_Index);
        Global._StringBuilder.Append("_isStatic");
        _isStatic = ES2.Load<bool>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("NewsInfo_");
        Global._StringBuilder.Append(_Index);
        Global._StringBuilder.Append("_NewsLife");
        _NewsLife = ES2.Load<int>(Global._StringBuilder.ToString());
    }
}
