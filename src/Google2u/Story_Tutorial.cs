using System;
using System.Collections.Generic;
using UnityEngine;
namespace Google2u
{
  /// <summary>
  /// Lookups cast a rowIds value straight to a list position, so rowIds, rowNames and the order
  /// rows are added must stay aligned. ID_STORY_Tutorial_1 is Rows[0].
  /// </summary>
  public class Story_Tutorial : Google2uComponentBase, IGoogle2uDB
  {

    public enum rowIds
    {
 ID_STORY_Tutorial_1 , 
ID_STORY_Tutorial_2 , 
ID_STORY_Tutorial_3 , 
ID_STORY_Tutorial_4 , 
ID_STORY_Tutorial_5 , 
ID_STORY_Tutorial_6 , 
ID_STORY_Tutorial_7 , 
ID_STORY_Tutorial_8 , 
ID_STORY_Tutorial_9 , 
ID_STORY_Tutorial_10 , 

    }


    public List<Story_TutorialRow> Rows = new List<Story_TutorialRow>();


    /// <summary>
    /// Same names, same order as rowIds.
    /// </summary>
    public string[] rowNames = 
  {
   "ID_STORY_Tutorial_1" , 
"ID_STORY_Tutorial_2" , 
"ID_STORY_Tutorial_3" , 
"ID_STORY_Tutorial_4" , 
"ID_STORY_Tutorial_5" , 
"ID_STORY_Tutorial_6" , 
"ID_STORY_Tutorial_7" , 
"ID_STORY_Tutorial_8" , 
"ID_STORY_Tutorial_9" , 
"ID_STORY_Tutorial_10" , 

};


      /// <summary>
    /// Clears out all rows in the generated data.
    /// </summary>
    public override void Clear()
    {
      Rows.Clear();
    }
    public override void AddRowGeneric(List<string> input)
    {
        // input needs at least six entries: the row ID, the index, then the KOR, ENG, JPN and CHN
        // texts. Call order sets each row's position.
        Rows.Add(new Story_TutorialRow ( input[0], input[1], input[2], input[3], input[4], input[5]));
    }

    /// <summary>
    /// Called by component to get a generically cast typeless row
    /// </summary>
    /// <param name="in_RowString">string representation of row id enumeration</param>
    /// <returns>typeless Row class</returns>
    public IGoogle2uRow GetGenRow(string in_RowString) 
    {
      IGoogle2uRow c = null;
      try
      {
        // Enum.Parse is case-sensitive and also accepts a numeric string, so "3" reads Rows[3]. A
        // name outside rowIds logs an error and returns null.
        c = Rows[(int)Enum.Parse(typeof(Story_Tutorial.rowIds), in_RowString)];
      }
      catch (ArgumentException)
      {
        Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      return c;
    }

    public IGoogle2uRow GetGenRow(Story_Tutorial.rowIds in_RowID)
    {
      IGoogle2uRow c = null;
      try
      {
        c = Rows[(int)in_RowID];
      }
      catch (ArgumentOutOfRangeException e)
      {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return c;
    }

/// <summary>
/// Called By Enumeration As To Avoid Unecessary Type Casting
/// </summary>
/// <param name="in_RowID">Row Enumeration</param>
/// <returns>Typed class with all data members accessible</returns>
 public Story_TutorialRow GetRow(Story_Tutorial.rowIds in_RowID)
    {
      Story_TutorialRow c = null;
      try
      {
        c = Rows[(int)in_RowID];
      }
      catch (ArgumentOutOfRangeException e)
      {
        Debug.LogError( in_RowID + " not found: " + e.Message);
      }
      return c;
    }

 /// <summary>
/// Called By String To Access Rows [Generally is slower as it does the conversion internally]
/// </summary>
/// <param name="in_RowString">Row ID</param>
/// <returns>Typed class with all data members accessible</returns>
 public Story_TutorialRow GetRow(string in_RowString)
    {
      Story_TutorialRow c = null;
      try
      {
        // Same string lookup as GetGenRow(string), returning the typed row.
        c = Rows[(int)Enum.Parse(typeof(Story_Tutorial.rowIds), in_RowString)];
      }
      catch (ArgumentException)
      {
        Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      return c;
    }





  }
}
