/*
 * Keeps a list of ten-column rows built from string cells: AddRowGeneric passes cells 0 to 10 to
 * the Facility_MiningRow constructor, which trims the text columns and parses the rest as
 * invariant-culture floats. A row is located by turning a rowIds member, or its name parsed with
 * Enum.Parse, into a list position. That works only when rows arrive in enum order. Missing rows
 * and bad numbers produce Debug.LogError messages, with null or 0 returned in their place.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
namespace Google2u
{
	/// <summary>
	/// Each public field is one column, and its //n tag is the index that GetStringDataByIndex and
	/// the indexer answer to.
	/// </summary>
	[Serializable]
	public class Facility_MiningRow : IGoogle2uRow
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
		public Facility_MiningRow(string __ID, string __IconName, string __PurchasingPrice, string __SubscriptionPrice, string __PowerPrice, string __Factor, string __Contents, string __Var1, string __Var2, string __Var3, string __Var4)
		{
			_IconName = __IconName.Trim();
			// A cell such as "abc" or an empty string fails to parse: the error shows the raw
			// text, _PurchasingPrice stays 0, and the later cells are still parsed.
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
			// Trimming strips surrounding white space, so "  Text " is stored as "Text". Numeric
			// cells need no trim because NumberStyles.Any already allows leading and trailing
			// white space.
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

		public int Length
		{
			get
			{
				return 10;
			}
		}
		
		/// <summary>
		/// Read-only; row[3] is the same as GetStringDataByIndex(3), the _PowerPrice text.
		/// </summary>
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}

		/// <summary>
		/// Switches on the column position; with Length at 10, looping i from 0 to Length - 1
		/// visits every column once.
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
		/// Keys are the field names, so a renamed field needs its case string changed too, or that
		/// name returns an empty string.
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
		/// Concatenates one "{name : value} " piece per column in order, leaving a trailing space.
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

	public class Facility_Mining : Google2uComponentBase , IGoogle2uDB
	{
		/// <summary>
		/// Ordinal order ties this enum to Rows: ID_ADV_Mining_5 has ordinal 4, so it returns the
		/// fifth row added.
		/// </summary>
		public enum rowIds
		{
			ID_ADV_Mining_1,
			ID_ADV_Mining_2,
			ID_ADV_Mining_3,
			ID_ADV_Mining_4,
			ID_ADV_Mining_5,
			ID_ADV_Mining_6,
			ID_ADV_Mining_7,
			ID_ADV_Mining_8,
			ID_ADV_Mining_9,
			ID_ADV_Mining_10,
		}
		public string[] rowNames = new string[]
		{
			"ID_ADV_Mining_1",
			"ID_ADV_Mining_2",
			"ID_ADV_Mining_3",
			"ID_ADV_Mining_4",
			"ID_ADV_Mining_5",
			"ID_ADV_Mining_6",
			"ID_ADV_Mining_7",
			"ID_ADV_Mining_8",
			"ID_ADV_Mining_9",
			"ID_ADV_Mining_10",
		};
		public List<Facility_MiningRow> Rows = new List<Facility_MiningRow>();
		/// <summary>
		/// input[0] is the row ID and input[1] to input[10] are the ten columns. A list shorter
		/// than eleven throws before the row is added, so Rows is left unchanged.
		/// </summary>
		public override void AddRowGeneric(List<string> input)
		{
			Rows.Add(new Facility_MiningRow(input[0],input[1],input[2],input[3],input[4],input[5],input[6],input[7],input[8],input[9],input[10]));
		}

		/// <summary>
		/// Drops all rows; later lookups log an error and return null until rows are added again.
		/// </summary>
		public override void Clear()
		{
			Rows.Clear();
		}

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
		/// Casts the enum straight to an index without parsing. If Rows has fewer entries than the
		/// ordinal needs, the ArgumentOutOfRangeException is logged and null is returned.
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
		public Facility_MiningRow GetRow(rowIds in_RowID)
		{
			Facility_MiningRow ret = null;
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
		/// Enum.Parse also accepts numeric text, so "2" returns Rows[2]. A name not in rowIds
		/// throws ArgumentException, which is caught here, so the method logs and returns null.
		/// </summary>
		public Facility_MiningRow GetRow(string in_RowString)
		{
			Facility_MiningRow ret = null;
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
