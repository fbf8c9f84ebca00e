/*
 * Parses and holds a ten-column table read as strings, with one Facility_PowerRow per call to
 * AddRowGeneric, and finds rows by position through the rowIds enum. A row's constructor fills the
 * fields in column order and logs each numeric cell it cannot parse. The accessors then give back
 * any field as a string by index or by name, or all fields as one ToString line. Because the list
 * is indexed by enum ordinal, the Nth row added answers to the Nth enum member.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
namespace Google2u
{
	[Serializable]
	public class Facility_PowerRow : IGoogle2uRow
	{
		public	string 	_IconName;		//0
		public	float 	_PurchasingPrice;		//1
		public	float 	_SubscriptionPrice;		//2
		public	float 	_PowerPrice;		//3
		public	float 	_Factor;		//4
		public	string 	_Contents;		//5
		public	float 	_Var1;		//6
		public	float 	_Var2;		//7
		public	float 	_Var3;		//8
		public	float 	_Var4;		//9
		/// <summary>
		/// Each argument is one cell as text, with the row ID first; the two text cells are trimmed
		/// and the other eight are parsed.
		/// </summary>
		public Facility_PowerRow(string __ID, string __IconName, string __PurchasingPrice, string __SubscriptionPrice, string __PowerPrice, string __Factor, string __Contents, string __Var1, string __Var2, string __Var3, string __Var4)
		{
			_IconName = __IconName.Trim();
			if(float.TryParse(__PurchasingPrice, NumberStyles.Any, CultureInfo.InvariantCulture, out _PurchasingPrice) == false)
			{
				Debug.LogError("Failed To Convert _PurchasingPrice string: " + __PurchasingPrice + " to float");
			}
			if(float.TryParse(__SubscriptionPrice, NumberStyles.Any, CultureInfo.InvariantCulture, out _SubscriptionPrice) == false)
			{
				Debug.LogError("Failed To Convert _SubscriptionPrice string: " + __SubscriptionPrice + " to float");
			}
			// The invariant culture fixes '.' as the decimal mark and ',' as the group separator,
			// so "0.75" reads as 0.75 whatever the machine's locale.
			if(float.TryParse(__PowerPrice, NumberStyles.Any, CultureInfo.InvariantCulture, out _PowerPrice) == false)
			{
				Debug.LogError("Failed To Convert _PowerPrice string: " + __PowerPrice + " to float");
			}
			if(float.TryParse(__Factor, NumberStyles.Any, CultureInfo.InvariantCulture, out _Factor) == false)
			{
				Debug.LogError("Failed To Convert _Factor string: " + __Factor + " to float");
			}
			_Contents = __Contents.Trim();
			if(float.TryParse(__Var1, NumberStyles.Any, CultureInfo.InvariantCulture, out _Var1) == false)
			{
				Debug.LogError("Failed To Convert _Var1 string: " + __Var1 + " to float");
			}
			if(float.TryParse(__Var2, NumberStyles.Any, CultureInfo.InvariantCulture, out _Var2) == false)
			{
				Debug.LogError("Failed To Convert _Var2 string: " + __Var2 + " to float");
			}
			if(float.TryParse(__Var3, NumberStyles.Any, CultureInfo.InvariantCulture, out _Var3) == false)
			{
				Debug.LogError("Failed To Convert _Var3 string: " + __Var3 + " to float");
			}
			if(float.TryParse(__Var4, NumberStyles.Any, CultureInfo.InvariantCulture, out _Var4) == false)
			{
				Debug.LogError("Failed To Convert _Var4 string: " + __Var4 + " to float");
			}
		}

		/// <summary>
		/// A constant count of columns, not of rows; it equals the number of cases in
		/// GetStringDataByIndex.
		/// </summary>
		public int Length
		{
			get
			{
				return 10;
			}
		}
		
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}

		/// <summary>
		/// Returns an empty string for -1, 10 or any other index outside the switch instead of
		/// throwing.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string ret = string.Empty;
			switch(index)
			{
				case 0:
				{
					ret = _IconName.ToString();
				}
				break;
				case 1:
				{
					ret = _PurchasingPrice.ToString();
				}
				break;
				case 2:
				{
					ret = _SubscriptionPrice.ToString();
				}
				break;
				case 3:
				{
					ret = _PowerPrice.ToString();
				}
				break;
				case 4:
				{
					ret = _Factor.ToString();
				}
				break;
				case 5:
				{
					ret = _Contents.ToString();
				}
				break;
				case 6:
				{
					ret = _Var1.ToString();
				}
				break;
				case 7:
				{
					ret = _Var2.ToString();
				}
				break;
				case 8:
				{
					ret = _Var3.ToString();
				}
				break;
				case 9:
				{
					ret = _Var4.ToString();
				}
				break;
			}
			return ret;
		}
		
		/// <summary>
		/// The column name must match a field name exactly, e.g. "_Var2". Anything else, including
		/// null, falls through the switch and yields an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{
			string ret = string.Empty;
			switch(colID)
			{
				case "_IconName":
				{
					ret = _IconName.ToString();
				}
				break;
				case "_PurchasingPrice":
				{
					ret = _PurchasingPrice.ToString();
				}
				break;
				case "_SubscriptionPrice":
				{
					ret = _SubscriptionPrice.ToString();
				}
				break;
				case "_PowerPrice":
				{
					ret = _PowerPrice.ToString();
				}
				break;
				case "_Factor":
				{
					ret = _Factor.ToString();
				}
				break;
				case "_Contents":
				{
					ret = _Contents.ToString();
				}
				break;
				case "_Var1":
				{
					ret = _Var1.ToString();
				}
				break;
				case "_Var2":
				{
					ret = _Var2.ToString();
				}
				break;
				case "_Var3":
				{
					ret = _Var3.ToString();
				}
				break;
				case "_Var4":
				{
					ret = _Var4.ToString();
				}
				break;
			}
			return ret;
		}

		/// <summary>
		/// Debug text of all ten columns in order. Numbers use the current culture, so the output
		/// can differ from the invariant form they were parsed from.
		/// </summary>
		public override string ToString()
		{
			string res = string.Empty;
			res += "{_IconName : " + _IconName.ToString() + "} ";
			res += "{_PurchasingPrice : " + _PurchasingPrice.ToString() + "} ";
			res += "{_SubscriptionPrice : " + _SubscriptionPrice.ToString() + "} ";
			res += "{_PowerPrice : " + _PowerPrice.ToString() + "} ";
			res += "{_Factor : " + _Factor.ToString() + "} ";
			res += "{_Contents : " + _Contents.ToString() + "} ";
			res += "{_Var1 : " + _Var1.ToString() + "} ";
			res += "{_Var2 : " + _Var2.ToString() + "} ";
			res += "{_Var3 : " + _Var3.ToString() + "} ";
			res += "{_Var4 : " + _Var4.ToString() + "} ";
			return res;
		}
	}

	public class Facility_Power : Google2uComponentBase , IGoogle2uDB
	{
		/// <summary>
		/// Ten members with ordinals 0 to 9; ID_ADV_Power_1 selects Rows[0]. Adding or reordering
		/// members shifts which row each ID reaches.
		/// </summary>
		public enum rowIds
		{
			ID_ADV_Power_1,
			ID_ADV_Power_2,
			ID_ADV_Power_3,
			ID_ADV_Power_4,
			ID_ADV_Power_5,
			ID_ADV_Power_6,
			ID_ADV_Power_7,
			ID_ADV_Power_8,
			ID_ADV_Power_9,
			ID_ADV_Power_10,
		}
		public string[] rowNames = new string[]
		{
			"ID_ADV_Power_1",
			"ID_ADV_Power_2",
			"ID_ADV_Power_3",
			"ID_ADV_Power_4",
			"ID_ADV_Power_5",
			"ID_ADV_Power_6",
			"ID_ADV_Power_7",
			"ID_ADV_Power_8",
			"ID_ADV_Power_9",
			"ID_ADV_Power_10",
		};
		/// <summary>
		/// Rows are kept in the order AddRowGeneric is called; position alone links a row to its
		/// rowIds member.
		/// </summary>
		public List<Facility_PowerRow> Rows = new List<Facility_PowerRow>();
		/// <summary>
		/// Needs eleven entries, with cell 0 being the ID; fewer throws ArgumentOutOfRangeException
		/// from the list indexer.
		/// </summary>
		public override void AddRowGeneric(List<string> input)
		{
			Rows.Add(new Facility_PowerRow(input[0],input[1],input[2],input[3],input[4],input[5],input[6],input[7],input[8],input[9],input[10]));
		}

		public override void Clear()
		{
			Rows.Clear();
		}

		/// <summary>
		/// Parses the name to its ordinal, then indexes Rows. Catching ArgumentException also
		/// catches the out-of-range and null-argument exceptions derived from it, so all three log
		/// "is not a member" and return null.
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			IGoogle2uRow ret = null;
			try{
				ret = Rows[(int)Enum.Parse(typeof(rowIds),in_RowString)];
			}
			catch(ArgumentException)
			{                   
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return ret;
		}
		/// <summary>
		/// Typed by enum, so there is no parse step; a Rows list that is too short is logged and
		/// gives null.
		/// </summary>
		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			IGoogle2uRow ret = null;
			try{
				ret = Rows[(int)in_RowID];
			}
			catch(ArgumentOutOfRangeException e)
			{                   
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return ret;
		}
		/// <summary>
		/// Same as GetGenRow(rowIds) but returns the concrete row type, so fields such as
		/// _PowerPrice need no cast.
		/// </summary>
		public Facility_PowerRow GetRow(rowIds in_RowID)
		{
			Facility_PowerRow ret = null;
			try{
				ret = Rows[(int)in_RowID];
			}
			catch(ArgumentOutOfRangeException e)
			{
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return ret;
		}
		/// <summary>
		/// String lookup with the concrete row type: "ID_ADV_Power_10" resolves to ordinal 9 and
		/// returns Rows[9].
		/// </summary>
		public Facility_PowerRow GetRow(string in_RowString)
		{
			Facility_PowerRow ret = null;
			try{
				ret = Rows[(int)Enum.Parse(typeof(rowIds),in_RowString)];
			}
			catch(ArgumentException)
			{                   
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return ret;
		}
	}
}
