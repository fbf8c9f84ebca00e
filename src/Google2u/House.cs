/*
 * Holds a table of housing rows loaded from spreadsheet text and looks them up by row ID. HouseRow
 * parses one row's strings into three ints and a text field and serves them back as strings. House
 * appends rows through AddRowGeneric and maps a rowIds member, or its name, to a position in Rows.
 * Rows must arrive in rowIds order for the lookups to match, and Clear empties the table before a
 * reload.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u {
	[System.Serializable]
	public class HouseRow : IGoogle2uRow
	{
		#region members
		/// <summary>
		/// Parsed from the sheet, but the lookups do not use it; they use the row's position in
		/// House.Rows.
		/// </summary>
		public int _Index;
		public int _Price;
		public int _Rent;
		public string _Contents;
		#endregion
		/// <summary>
		/// __ID is unused. Ints are parsed with NumberStyles.Any under the invariant culture, which
		/// allows thousands separators, and a decimal point only when the fraction is zero. So
		/// "1,200" gives 1200 and "100.0" gives 100, but "100.5" fails, logs an error and leaves
		/// the field at 0.
		/// </summary>
		public HouseRow( string __ID, string __Index, string __Price, string __Rent, string __Contents )
		{
			int tryint_Index;
			if(int.TryParse( __Index, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out tryint_Index ) )
			{
				_Index = tryint_Index;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _Index string: "+__Index+" to int");
			}
			int tryint_Price;
			if(int.TryParse( __Price, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out tryint_Price ) )
			{
				_Price = tryint_Price;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _Price string: "+__Price+" to int");
			}
			int tryint_Rent;
			if(int.TryParse( __Rent, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out tryint_Rent ) )
			{
				_Rent = tryint_Rent;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _Rent string: "+__Rent+" to int");
			}
			_Contents = __Contents.Trim();
		}

		#region IGoogle2uRow implementation

		/// <summary>
		/// Four data columns, which are indices 0 to 3 of GetStringDataByIndex; any other index
		/// returns an empty string.
		/// </summary>
		public int Length { get { return 4; } }

		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}

		public string GetStringDataByIndex( int index)
		{
			string output = string.Empty;
			switch(index)
			{
				case 0:
					output = _Index.ToString();
					break;
				case 1:
					output = _Price.ToString();
					break;
				case 2:
					output = _Rent.ToString();
					break;
				case 3:
					output = _Contents.ToString();
					break;
			}
			return output;
		}

		/// <summary>
		/// Keys are exact, case-sensitive field names with the underscore; unknown names give an
		/// empty string.
		/// </summary>
		public string GetStringData( string colID)
		{
			string output = string.Empty;
			switch(colID)
			{
				case "_Index":
					output = _Index.ToString();
					break;
				case "_Price":
					output = _Price.ToString();
					break;
				case "_Rent":
					output = _Rent.ToString();
					break;
				case "_Contents":
					output = _Contents.ToString();
					break;
			}
			return output;
		}

		public override string ToString()
		{
			string output = string.Empty;
			output += "{_Index : "+_Index.ToString()+"} ";
			output += "{_Price : "+_Price.ToString()+"} ";
			output += "{_Rent : "+_Rent.ToString()+"} ";
			output += "{_Contents : "+_Contents.ToString()+"} ";
			return output;
		}
		#endregion
	}

	public class House : Google2uComponentBase, IGoogle2uDB
	{
		/// <summary>
		/// Starts at ID_MANAGEMENT_HOME_0, so each member's number equals its list position:
		/// ID_MANAGEMENT_HOME_10 reads Rows[10], the eleventh row.
		/// </summary>
		public enum rowIds
		{
			ID_MANAGEMENT_HOME_0,
			ID_MANAGEMENT_HOME_1,
			ID_MANAGEMENT_HOME_2,
			ID_MANAGEMENT_HOME_3,
			ID_MANAGEMENT_HOME_4,
			ID_MANAGEMENT_HOME_5,
			ID_MANAGEMENT_HOME_6,
			ID_MANAGEMENT_HOME_7,
			ID_MANAGEMENT_HOME_8,
			ID_MANAGEMENT_HOME_9,
			ID_MANAGEMENT_HOME_10,
		}

		#region IGoogle2DB implementation
		public string[] rowNames = { "ID_MANAGEMENT_HOME_0","ID_MANAGEMENT_HOME_1","ID_MANAGEMENT_HOME_2","ID_MANAGEMENT_HOME_3","ID_MANAGEMENT_HOME_4","ID_MANAGEMENT_HOME_5","ID_MANAGEMENT_HOME_6","ID_MANAGEMENT_HOME_7","ID_MANAGEMENT_HOME_8","ID_MANAGEMENT_HOME_9","ID_MANAGEMENT_HOME_10",};
		public List<HouseRow> Rows = new List<HouseRow>();
		#endregion
		public House()
		{
		}
		#region implemented abstract members of Google2uComponentBase
		/// <summary>
		/// Needs at least five entries: the ID followed by index, price, rent and contents.
		/// </summary>
		public override void AddRowGeneric(List<string> input)
		{
			Rows.Add(new HouseRow(input[0],input[1],input[2],input[3],input[4]));
		}

		public override void Clear()
		{
			Rows.Clear();
		}
		#endregion

		#region helper functions
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			IGoogle2uRow ReturnValue = null;
			try
			{
				// An unknown name, or an index past the loaded rows, returns null after logging.
				ReturnValue = Rows[(int)Enum.Parse(typeof(rowIds),in_RowString)];
			}
			catch (ArgumentException)
			{
				UnityEngine.Debug.LogError(in_RowString+" is not a member of the rowIds enumeration.");
				return null;
			}
			return ReturnValue;
		}
		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			IGoogle2uRow ReturnValue = null;
			try
			{
				ReturnValue = Rows[(int)in_RowID];
			}
			catch (ArgumentOutOfRangeException e)
			{
				UnityEngine.Debug.LogError (in_RowID+" not found: "+e.Message);
				return null;
			}
			return ReturnValue;
		}
		/// <summary>
		/// Returns null after logging when the member's position is at or past Rows.Count, for
		/// example for any ID while Rows is empty.
		/// </summary>
		public HouseRow GetRow(rowIds in_RowID)
		{
			HouseRow ReturnValue = null;
			try
			{
				ReturnValue = Rows[(int)in_RowID];
			}
			catch (ArgumentOutOfRangeException e)
			{
				UnityEngine.Debug.LogError (in_RowID+" not found: "+e.Message);
				return null;
			}
			return ReturnValue;
		}
		/// <summary>
		/// Works like GetGenRow(string): unknown names, null and positions past the loaded rows all
		/// log an error and return null.
		/// </summary>
		public HouseRow GetRow(string in_RowString)
		{
			HouseRow ReturnValue = null;
			try
			{
				ReturnValue = Rows[(int)Enum.Parse(typeof(rowIds),in_RowString)];
			}
			catch (ArgumentException)
			{
				UnityEngine.Debug.LogError (in_RowString+" is not a member of the rowIds enumeration.");
				return null;
			}
			return ReturnValue;
		}
		#endregion
	}
}
