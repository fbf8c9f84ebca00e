/*
 * Holds a table of trading-bot rows loaded from spreadsheet text and looks them up by row ID.
 * Facility_TradingBotRow parses one row's column strings into typed fields and serves them back as
 * strings, either by position or by column name. Facility_TradingBot appends these rows to Rows
 * through AddRowGeneric, in the order they arrive. Its lookups turn a rowIds value, or the name of
 * one, into a list position. Lookups only give the right row if rows are added in the same order
 * as the rowIds members, and Clear is needed before a reload or new rows land after the old ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u {
	/// <summary>
	/// One spreadsheet row with ten typed columns; the row ID passed to the constructor is not
	/// stored.
	/// </summary>
	[System.Serializable]
	public class Facility_TradingBotRow : IGoogle2uRow
	{
		#region members
		public string _IconName;
		public float _PurchasingPrice;
		public float _SubscriptionPrice;
		public float _PowerPrice;
		public float _Factor;
		public string _Contents;
		public float _Var1;
		public float _Var2;
		public float _Var3;
		public float _Var4;
		#endregion
		/// <summary>
		/// __ID is accepted but unused. Each numeric column is parsed with NumberStyles.Any under
		/// the invariant culture, so "1,250.5" gives 1250.5 and "(3)" gives -3. A string that fails
		/// to parse logs an error and leaves its field at 0, so bad numbers never stop
		/// construction.
		/// </summary>
		public Facility_TradingBotRow( string __ID, string __IconName, string __PurchasingPrice, string __SubscriptionPrice, string __PowerPrice, string __Factor, string __Contents, string __Var1, string __Var2, string __Var3, string __Var4 )
		{
			// Text columns are only trimmed: spaces around the value are dropped and the inner
			// text is kept as is.
			_IconName = __IconName.Trim();
			float tryfloat_PurchasingPrice;
			if(float.TryParse( __PurchasingPrice, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out tryfloat_PurchasingPrice ) )
			{
				_PurchasingPrice = tryfloat_PurchasingPrice;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _PurchasingPrice string: "+__PurchasingPrice+" to float");
			}
			float tryfloat_SubscriptionPrice;
			if(float.TryParse( __SubscriptionPrice, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out tryfloat_SubscriptionPrice ) )
			{
				_SubscriptionPrice = tryfloat_SubscriptionPrice;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _SubscriptionPrice string: "+__SubscriptionPrice+" to float");
			}
			float tryfloat_PowerPrice;
			if(float.TryParse( __PowerPrice, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out tryfloat_PowerPrice ) )
			{
				_PowerPrice = tryfloat_PowerPrice;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _PowerPrice string: "+__PowerPrice+" to float");
			}
			float tryfloat_Factor;
			if(float.TryParse( __Factor, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out tryfloat_Factor ) )
			{
				_Factor = tryfloat_Factor;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _Factor string: "+__Factor+" to float");
			}
			_Contents = __Contents.Trim();
			float tryfloat_Var1;
			if(float.TryParse( __Var1, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out tryfloat_Var1 ) )
			{
				_Var1 = tryfloat_Var1;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _Var1 string: "+__Var1+" to float");
			}
			float tryfloat_Var2;
			if(float.TryParse( __Var2, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out tryfloat_Var2 ) )
			{
				_Var2 = tryfloat_Var2;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _Var2 string: "+__Var2+" to float");
			}
			float tryfloat_Var3;
			if(float.TryParse( __Var3, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out tryfloat_Var3 ) )
			{
				_Var3 = tryfloat_Var3;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _Var3 string: "+__Var3+" to float");
			}
			float tryfloat_Var4;
			if(float.TryParse( __Var4, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out tryfloat_Var4 ) )
			{
				_Var4 = tryfloat_Var4;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _Var4 string: "+__Var4+" to float");
			}
		}

		#region IGoogle2uRow implementation

		/// <summary>
		/// Counts the ten data columns served by GetStringDataByIndex, indices 0 to 9; the ID
		/// column is not one of them.
		/// </summary>
		public int Length { get { return 10; } }

		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}

		/// <summary>
		/// Index order follows the constructor's column order after the ID. An index outside 0 to 9
		/// returns an empty string rather than throwing. Floats are formatted with the current
		/// culture, so 1250.5 may read back as "1250,5" on a machine where the comma is the decimal
		/// mark.
		/// </summary>
		public string GetStringDataByIndex( int index)
		{
			string output = string.Empty;
			switch(index)
			{
				case 0:
					output = _IconName.ToString();
					break;
				case 1:
					output = _PurchasingPrice.ToString();
					break;
				case 2:
					output = _SubscriptionPrice.ToString();
					break;
				case 3:
					output = _PowerPrice.ToString();
					break;
				case 4:
					output = _Factor.ToString();
					break;
				case 5:
					output = _Contents.ToString();
					break;
				case 6:
					output = _Var1.ToString();
					break;
				case 7:
					output = _Var2.ToString();
					break;
				case 8:
					output = _Var3.ToString();
					break;
				case 9:
					output = _Var4.ToString();
					break;
			}
			return output;
		}

		/// <summary>
		/// Keys are the field names with their leading underscore and must match exactly, case
		/// included; any other key returns an empty string.
		/// </summary>
		public string GetStringData( string colID)
		{
			string output = string.Empty;
			switch(colID)
			{
				case "_IconName":
					output = _IconName.ToString();
					break;
				case "_PurchasingPrice":
					output = _PurchasingPrice.ToString();
					break;
				case "_SubscriptionPrice":
					output = _SubscriptionPrice.ToString();
					break;
				case "_PowerPrice":
					output = _PowerPrice.ToString();
					break;
				case "_Factor":
					output = _Factor.ToString();
					break;
				case "_Contents":
					output = _Contents.ToString();
					break;
				case "_Var1":
					output = _Var1.ToString();
					break;
				case "_Var2":
					output = _Var2.ToString();
					break;
				case "_Var3":
					output = _Var3.ToString();
					break;
				case "_Var4":
					output = _Var4.ToString();
					break;
			}
			return output;
		}

		/// <summary>
		/// Builds one "{name : value} " block per field in column order, each block followed by a
		/// space.
		/// </summary>
		public override string ToString()
		{
			string output = string.Empty;
			output += "{_IconName : "+_IconName.ToString()+"} ";
			output += "{_PurchasingPrice : "+_PurchasingPrice.ToString()+"} ";
			output += "{_SubscriptionPrice : "+_SubscriptionPrice.ToString()+"} ";
			output += "{_PowerPrice : "+_PowerPrice.ToString()+"} ";
			output += "{_Factor : "+_Factor.ToString()+"} ";
			output += "{_Contents : "+_Contents.ToString()+"} ";
			output += "{_Var1 : "+_Var1.ToString()+"} ";
			output += "{_Var2 : "+_Var2.ToString()+"} ";
			output += "{_Var3 : "+_Var3.ToString()+"} ";
			output += "{_Var4 : "+_Var4.ToString()+"} ";
			return output;
		}
		#endregion
	}

	public class Facility_TradingBot : Google2uComponentBase, IGoogle2uDB
	{
		/// <summary>
		/// Each member's ordinal is the list position the lookups read, so ID_ADV_TRADINGBOT_1 is
		/// Rows[0] and ID_ADV_TRADINGBOT_10 is Rows[9].
		/// </summary>
		public enum rowIds
		{
			ID_ADV_TRADINGBOT_1,
			ID_ADV_TRADINGBOT_2,
			ID_ADV_TRADINGBOT_3,
			ID_ADV_TRADINGBOT_4,
			ID_ADV_TRADINGBOT_5,
			ID_ADV_TRADINGBOT_6,
			ID_ADV_TRADINGBOT_7,
			ID_ADV_TRADINGBOT_8,
			ID_ADV_TRADINGBOT_9,
			ID_ADV_TRADINGBOT_10,
		}

		#region IGoogle2DB implementation
		/// <summary>
		/// Row names in the same order as the rowIds members.
		/// </summary>
		public string[] rowNames = { "ID_ADV_TRADINGBOT_1","ID_ADV_TRADINGBOT_2","ID_ADV_TRADINGBOT_3","ID_ADV_TRADINGBOT_4","ID_ADV_TRADINGBOT_5","ID_ADV_TRADINGBOT_6","ID_ADV_TRADINGBOT_7","ID_ADV_TRADINGBOT_8","ID_ADV_TRADINGBOT_9","ID_ADV_TRADINGBOT_10",};
		/// <summary>
		/// Filled only by AddRowGeneric and emptied by Clear; a row's position in this list is what
		/// every lookup uses.
		/// </summary>
		public List<Facility_TradingBotRow> Rows = new List<Facility_TradingBotRow>();
		#endregion
		public Facility_TradingBot()
		{
		}
		#region implemented abstract members of Google2uComponentBase
		/// <summary>
		/// input[0] is the row ID and input[1] to input[10] are the columns in constructor order; a
		/// list with fewer than eleven entries throws from the indexer.
		/// </summary>
		public override void AddRowGeneric(List<string> input)
		{
			Rows.Add(new Facility_TradingBotRow(input[0],input[1],input[2],input[3],input[4],input[5],input[6],input[7],input[8],input[9],input[10]));
		}

		public override void Clear()
		{
			Rows.Clear();
		}
		#endregion

		#region helper functions
		/// <summary>
		/// Enum.Parse here is case-sensitive and also accepts a number string, so "2" returns
		/// Rows[2]. A null name throws ArgumentNullException, which the same catch turns into a
		/// logged null.
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			IGoogle2uRow ReturnValue = null;
			try
			{
				// A name that is not in rowIds raises ArgumentException and returns null. A valid
				// name whose index is beyond the rows loaded raises ArgumentOutOfRangeException,
				// which is an ArgumentException and is caught here too.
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
				// A row past the loaded ones logs and gives null. For example, with 5 rows loaded,
				// ID_ADV_TRADINGBOT_6 (index 5) does.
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
		/// Same lookup as GetGenRow(rowIds), but it returns the concrete row type so its fields can
		/// be read directly.
		/// </summary>
		public Facility_TradingBotRow GetRow(rowIds in_RowID)
		{
			Facility_TradingBotRow ReturnValue = null;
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
		/// Typed counterpart of GetGenRow(string), with the same handling of unknown names, number
		/// strings, null and positions past the loaded rows.
		/// </summary>
		public Facility_TradingBotRow GetRow(string in_RowString)
		{
			Facility_TradingBotRow ReturnValue = null;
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
