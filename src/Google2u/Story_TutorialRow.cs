/*
 * Holds one row of tutorial story text: an integer index and four trimmed text columns, built from
 * the strings of one sheet row. The constructor parses and trims once; after that, the indexer,
 * GetStringDataByIndex and GetStringData read the stored values back as strings, by column
 * position or by column name. The ID argument is accepted but not stored.
 */
using System;
using UnityEngine;
using System.Globalization;
namespace Google2u
{
 [Serializable]
 public class Story_TutorialRow : IGoogle2uRow 
 {
  public int _Index ;
  public string _Contents_KOR ;
  public string _Contents_ENG ;
  public string _Contents_JPN ;
  public string _Contents_CHN ;

  public Story_TutorialRow(string __ID, string __Index, string __Contents_KOR, string __Contents_ENG, string __Contents_JPN, string __Contents_CHN)
  {
   int out_Index;
   // NumberStyles.Any with the invariant culture lets values such as " 7 " or "1,000" parse the
   // same on any device locale. If parsing fails, the error is logged and _Index stays 0.
   if(int.TryParse(__Index, NumberStyles.Any, CultureInfo.InvariantCulture, out out_Index))
   {
    this._Index = out_Index;
   }
   else{Debug.LogError("Failed To Convert _Index string: " + __Index + " to int");}
   // Trim is called directly, so every content argument must be non-null.
   this._Contents_KOR = __Contents_KOR.Trim();
   this._Contents_ENG = __Contents_ENG.Trim();
   this._Contents_JPN = __Contents_JPN.Trim();
   this._Contents_CHN = __Contents_CHN.Trim();
  }
    

    /// <summary>
    /// Number of columns in the Google Document
    /// </summary>
  public int Length 
  {
        get
        {
            // Counts the five stored columns, matching indexes 0 to 4 below; the constructor's ID
            // is not one of them.
            return 5;
        }
  }
    

    /// <summary>
    /// Array access to the row members
    /// </summary>
    /// <param name="i">Column index</param>
    /// <returns></returns>
  public string this[int i]
  {
        get
        {
            return GetStringDataByIndex(i);
        }
    }
    

    /// <summary>
    /// Index based access to all row members data
    /// </summary>
    /// <param name="index">Column index</param>
    /// <returns></returns>
    public string GetStringDataByIndex(int index)
    {
        string val = string.Empty;
        // Columns 0 to 4 are the index as text, then _Contents_KOR, _ENG, _JPN and _CHN. Any other
        // index, including a negative one, returns an empty string instead of throwing.
        switch(index)
        {
            case 0: val = _Index.ToString(); break;
            case 1: val = _Contents_KOR.ToString(); break;
            case 2: val = _Contents_ENG.ToString(); break;
            case 3: val = _Contents_JPN.ToString(); break;
            case 4: val = _Contents_CHN.ToString(); break;
            default: break;
        }
        return val;
    }

    /// <summary>
    /// Named based access to all row members data
    /// </summary>
    /// <param name="colID">Named column id</param>
    /// <returns></returns>
    public string GetStringData(string colID)
    {
        switch(colID)
        {
            case "_Index": return _Index.ToString();
            case "_Contents_KOR": return _Contents_KOR.ToString();
            case "_Contents_ENG": return _Contents_ENG.ToString();
            case "_Contents_JPN": return _Contents_JPN.ToString();
            case "_Contents_CHN": return _Contents_CHN.ToString();
            // Names must match exactly, including case; an unknown name yields an empty string.
            default : return string.Empty;
        }
    }
    /// <summary>
    /// Builds one "{name : value} " pair per column, so a row with index 3 starts with "{_Index :
    /// 3} ". A space follows every pair, including the last.
    /// </summary>
    public override string ToString()
    {
        string result = string.Empty;
        result += "{_Index : " + _Index.ToString() + "} ";
        result += "{_Contents_KOR : " + _Contents_KOR.ToString() + "} ";
        result += "{_Contents_ENG : " + _Contents_ENG.ToString() + "} ";
        result += "{_Contents_JPN : " + _Contents_JPN.ToString() + "} ";
        result += "{_Contents_CHN : " + _Contents_CHN.ToString() + "} ";
        return result;
    }

 }
}
