/*
 * Stores rows of a ten-column table whose cells arrive as strings. AddRowGeneric turns each string
 * list into a Facility_CreditRatingRow, whose constructor trims the two text cells, parses the
 * eight numeric cells as floats and logs any cell that fails. Lookups by rowIds value or by member
 * name use the enum ordinal as the list index, so rows must be added in the order the enum
 * declares. Each row reads back as text by column index or by column name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
namespace Google2u
{
	[Serializable]
	public class Facility_CreditRatingRow : IGoogle2uRow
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
		/// Takes the cells in column order with the row ID first. A null __IconName or __Contents
		/// makes Trim throw NullReferenceException.
		/// </summary>
		public Facility_CreditRatingRow(string __ID, string __IconName, string __PurchasingPrice, string __SubscriptionPrice, string __PowerPrice, string __Factor, string __Contents, string __Var1, string __Var2, string __Var3, string __Var4)
		{
			_IconName = __IconName.Trim();
			// NumberStyles.Any with the invariant culture accepts forms such as "1,250.5", " 3e2 "
			// or "(4)" (read as -4). On failure the field is left at 0 and the constructor goes on
			// to the next cell.
			if(float.TryParse(__PurchasingPrice, NumberStyles.Any, CultureInfo.InvariantCulture, out _PurchasingPrice) == false)
			{
				Debug.LogError("Failed To Convert _PurchasingPrice string: " + __PurchasingPrice + " to float");
			}
			if(float.TryParse(__SubscriptionPrice, NumberStyles.Any, CultureInfo.InvariantCulture, out _SubscriptionPrice) == false)
			{
				Debug.LogError("Failed To Convert _SubscriptionPrice string: " + __SubscriptionPrice + " to float");
			}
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
		/// Fixed at 10 to match the ten fields, so indexes 0 to 9 are the valid ones for the
		/// indexer.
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
		/// Any index outside 0 to 9 falls through the switch and returns an empty string rather
		/// than throwing. Floats are formatted with the current culture, so 2.5 can come back as
		/// "2,5" even though it was parsed with the invariant culture.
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
		/// Matches the field name exactly, underscore and case included, so "_Factor" works but
		/// "Factor" or "_factor" yields an empty string.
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

	public class Facility_CreditRating : Google2uComponentBase , IGoogle2uDB
	{
		/// <summary>
		/// Each member's ordinal is the Rows index it selects: ID_ADV_CREDITRATING_1 is 0 and
		/// ID_ADV_CREDITRATING_10 is 9.
		/// </summary>
		public enum rowIds
		{
			ID_ADV_CREDITRATING_1,
			ID_ADV_CREDITRATING_2,
			ID_ADV_CREDITRATING_3,
			ID_ADV_CREDITRATING_4,
			ID_ADV_CREDITRATING_5,
			ID_ADV_CREDITRATING_6,
			ID_ADV_CREDITRATING_7,
			ID_ADV_CREDITRATING_8,
			ID_ADV_CREDITRATING_9,
			ID_ADV_CREDITRATING_10,
		}
		public string[] rowNames = new string[]
		{
			"ID_ADV_CREDITRATING_1",
			"ID_ADV_CREDITRATING_2",
			"ID_ADV_CREDITRATING_3",
			"ID_ADV_CREDITRATING_4",
			"ID_ADV_CREDITRATING_5",
			"ID_ADV_CREDITRATING_6",
			"ID_ADV_CREDITRATING_7",
			"ID_ADV_CREDITRATING_8",
			"ID_ADV_CREDITRATING_9",
			"ID_ADV_CREDITRATING_10",
		};
		public List<Facility_CreditRatingRow> Rows = new List<Facility_CreditRatingRow>();
		/// <summary>
		/// Expects at least eleven strings, with the ID at index 0 and the ten columns after it. A
		/// shorter list throws ArgumentOutOfRangeException and nothing is added.
		/// </summary>
		public override void AddRowGeneric(List<string> input)
		{
			Rows.Add(new Facility_CreditRatingRow(input[0],input[1],input[2],input[3],input[4],input[5],input[6],input[7],input[8],input[9],input[10]));
		}

		public override void Clear()
		{
			Rows.Clear();
		}

		/// <summary>
		/// Enum.Parse is case-sensitive here, so "ID_ADV_CREDITRATING_3" gives ordinal 2 and
		/// returns Rows[2]. Three failures all derive from ArgumentException: an unknown name, a
		/// null string (ArgumentNullException) and a valid name with too few rows loaded
		/// (ArgumentOutOfRangeException). Each is caught and logged with the same message, and null
		/// is returned.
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
		/// Same lookup as GetGenRow(rowIds) but typed as Facility_CreditRatingRow, so callers reach
		/// the fields without a cast.
		/// </summary>
		public Facility_CreditRatingRow GetRow(rowIds in_RowID)
		{
			Facility_CreditRatingRow ret = null;
			try{
				ret = Rows[(int)in_RowID];
			}
			catch(ArgumentOutOfRangeException e)
			{
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return ret;
		}
		public Facility_CreditRatingRow GetRow(string in_RowString)
		{
			Facility_CreditRatingRow ret = null;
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
