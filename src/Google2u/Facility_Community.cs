/*
 * Turns rows of strings into typed records and keeps them in a list addressed by enum.
 * Facility_Community.AddRowGeneric passes eleven strings to the Facility_CommunityRow constructor.
 * The constructor trims the two text columns, parses the eight numeric ones as invariant-culture
 * floats, and accepts the first string without storing it. Stored rows are read back as strings by
 * column index or column name. Lookups map an enum value straight to a list position and return
 * null with a logged error when that fails.
 */
namespace Google2u {
	using System;
	using System.Globalization;
	using System.Collections.Generic;
	using UnityEngine;

	[Serializable]
	public class Facility_CommunityRow : IGoogle2uRow {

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
		/// <summary>
		/// __ID is taken but never stored, so a row has no key of its own and its list position is
		/// its identity. Trim throws NullReferenceException if either text argument is null.
		/// </summary>
		public Facility_CommunityRow(string __ID, string __IconName, string __PurchasingPrice, string __SubscriptionPrice, string __PowerPrice, string __Factor, string __Contents, string __Var1, string __Var2, string __Var3, string __Var4) {
		
			_IconName = __IconName.Trim();
				
			float _temp_PurchasingPrice;
			// NumberStyles.Any with the invariant culture reads '.' as the decimal point and also
			// allows thousands separators, exponents and parentheses, so "1,200.5" gives 1200.5
			// and "(3)" gives -3. On failure the field keeps its default of 0, and the only effect
			// is the logged error.
			if (float.TryParse(__PurchasingPrice, NumberStyles.Any, CultureInfo.InvariantCulture, out _temp_PurchasingPrice)) {
				_PurchasingPrice = _temp_PurchasingPrice;
			} else {
				Debug.LogError("Failed To Convert _PurchasingPrice string: " + __PurchasingPrice + " to float");
			}
				
			float _temp_SubscriptionPrice;
			if (float.TryParse(__SubscriptionPrice, NumberStyles.Any, CultureInfo.InvariantCulture, out _temp_SubscriptionPrice)) {
				_SubscriptionPrice = _temp_SubscriptionPrice;
			} else {
				Debug.LogError("Failed To Convert _SubscriptionPrice string: " + __SubscriptionPrice + " to float");
			}
				
			float _temp_PowerPrice;
			if (float.TryParse(__PowerPrice, NumberStyles.Any, CultureInfo.InvariantCulture, out _temp_PowerPrice)) {
				_PowerPrice = _temp_PowerPrice;
			} else {
				Debug.LogError("Failed To Convert _PowerPrice string: " + __PowerPrice + " to float");
			}
				
			float _temp_Factor;
			if (float.TryParse(__Factor, NumberStyles.Any, CultureInfo.InvariantCulture, out _temp_Factor)) {
				_Factor = _temp_Factor;
			} else {
				Debug.LogError("Failed To Convert _Factor string: " + __Factor + " to float");
			}
				
			_Contents = __Contents.Trim();
				
			float _temp_Var1;
			if (float.TryParse(__Var1, NumberStyles.Any, CultureInfo.InvariantCulture, out _temp_Var1)) {
				_Var1 = _temp_Var1;
			} else {
				Debug.LogError("Failed To Convert _Var1 string: " + __Var1 + " to float");
			}
				
			float _temp_Var2;
			if (float.TryParse(__Var2, NumberStyles.Any, CultureInfo.InvariantCulture, out _temp_Var2)) {
				_Var2 = _temp_Var2;
			} else {
				Debug.LogError("Failed To Convert _Var2 string: " + __Var2 + " to float");
			}
				
			float _temp_Var3;
			if (float.TryParse(__Var3, NumberStyles.Any, CultureInfo.InvariantCulture, out _temp_Var3)) {
				_Var3 = _temp_Var3;
			} else {
				Debug.LogError("Failed To Convert _Var3 string: " + __Var3 + " to float");
			}
				
			float _temp_Var4;
			if (float.TryParse(__Var4, NumberStyles.Any, CultureInfo.InvariantCulture, out _temp_Var4)) {
				_Var4 = _temp_Var4;
			} else {
				Debug.LogError("Failed To Convert _Var4 string: " + __Var4 + " to float");
			}
				
		}

		/// <summary>
		/// Counts the ten data columns served by GetStringDataByIndex; the ID argument is not one
		/// of them.
		/// </summary>
		public int Length {
			get { return 10; }
		}

		public string this[int i]
		{
			get { return GetStringDataByIndex(i); }
		}

		/// <summary>
		/// Indexes 0 to 9 follow the field order, and any other index yields an empty string rather
		/// than throwing. Floats are formatted with the current culture, so 1.5 may come back as
		/// "1,5" even though parsing used the invariant culture.
		/// </summary>
		public string GetStringDataByIndex(int index) {
		
			string ret = string.Empty;
			switch (index) {
				case 0:
					ret = _IconName.ToString();
					break;
				case 1:
					ret = _PurchasingPrice.ToString();
					break;
				case 2:
					ret = _SubscriptionPrice.ToString();
					break;
				case 3:
					ret = _PowerPrice.ToString();
					break;
				case 4:
					ret = _Factor.ToString();
					break;
				case 5:
					ret = _Contents.ToString();
					break;
				case 6:
					ret = _Var1.ToString();
					break;
				case 7:
					ret = _Var2.ToString();
					break;
				case 8:
					ret = _Var3.ToString();
					break;
				case 9:
					ret = _Var4.ToString();
					break;
			}
			return ret;
		}


		/// <summary>
		/// Keys are the field names with their leading underscore and are matched case-sensitively;
		/// an unknown name yields an empty string.
		/// </summary>
		public string GetStringData(string colID) {
		
			string ret = string.Empty;
			switch (colID) {
				case "_IconName":
					ret = _IconName.ToString();
					break;
				case "_PurchasingPrice":
					ret = _PurchasingPrice.ToString();
					break;
				case "_SubscriptionPrice":
					ret = _SubscriptionPrice.ToString();
					break;
				case "_PowerPrice":
					ret = _PowerPrice.ToString();
					break;
				case "_Factor":
					ret = _Factor.ToString();
					break;
				case "_Contents":
					ret = _Contents.ToString();
					break;
				case "_Var1":
					ret = _Var1.ToString();
					break;
				case "_Var2":
					ret = _Var2.ToString();
					break;
				case "_Var3":
					ret = _Var3.ToString();
					break;
				case "_Var4":
					ret = _Var4.ToString();
					break;
			}
			return ret;
		}

		/// <summary>
		/// Builds "{name : value} " pairs, each followed by a space, so the result ends with a
		/// trailing space.
		/// </summary>
		public override string ToString() {
			string ret = string.Empty;
				ret += "{_IconName : " + _IconName + "} ";
				ret += "{_PurchasingPrice : " + _PurchasingPrice + "} ";
				ret += "{_SubscriptionPrice : " + _SubscriptionPrice + "} ";
				ret += "{_PowerPrice : " + _PowerPrice + "} ";
				ret += "{_Factor : " + _Factor + "} ";
				ret += "{_Contents : " + _Contents + "} ";
				ret += "{_Var1 : " + _Var1 + "} ";
				ret += "{_Var2 : " + _Var2 + "} ";
				ret += "{_Var3 : " + _Var3 + "} ";
				ret += "{_Var4 : " + _Var4 + "} ";
			return ret;
		}
	}

	public class Facility_Community : Google2uComponentBase, IGoogle2uDB {

		public enum rowIds : int {
		/// <summary>
		/// Values start at 0, so ID_ADV_COMMUNITY_3 is 2 and selects Rows[2], the third row added.
		/// </summary>
		ID_ADV_COMMUNITY_1,ID_ADV_COMMUNITY_2,ID_ADV_COMMUNITY_3,ID_ADV_COMMUNITY_4,ID_ADV_COMMUNITY_5,ID_ADV_COMMUNITY_6,ID_ADV_COMMUNITY_7
		}

		public string[] rowNames = new string[] {"ID_ADV_COMMUNITY_1", "ID_ADV_COMMUNITY_2", "ID_ADV_COMMUNITY_3", "ID_ADV_COMMUNITY_4", "ID_ADV_COMMUNITY_5", "ID_ADV_COMMUNITY_6", "ID_ADV_COMMUNITY_7"};
		public List<Facility_CommunityRow> Rows = new List<Facility_CommunityRow>();
		public Facility_Community () : base() {
		}

		public override void AddRowGeneric (List<string> input) {

			// input[0] is the row ID that the row constructor discards. Input needs at least
			// eleven entries, or the indexer throws and nothing is appended.
			Rows.Add (new Facility_CommunityRow(input[0],input[1],input[2],input[3],input[4],input[5],input[6],input[7],input[8],input[9],input[10]));
		}

		public override void Clear () {
			Rows.Clear ();
		}

		public IGoogle2uRow GetGenRow (string in_RowString) {
			IGoogle2uRow ret = null;
	
			try { 
				// An unknown or null name, or a parsed value beyond the loaded rows, raises an
				// ArgumentException subtype that is caught here, so the caller just gets null.
				ret = (IGoogle2uRow) Rows [(int)(System.Enum.Parse (typeof(rowIds), in_RowString))];
			} catch (ArgumentException ex) {
				Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
			}

			return ret;
		}

		public IGoogle2uRow GetGenRow (rowIds in_RowID) {

			IGoogle2uRow ret = null;
	
			try { 
				// Before any rows are loaded, or after Clear, every enum value is out of range and
				// ends up in this handler.
				ret = (IGoogle2uRow) Rows [(int)in_RowID];
			} catch (ArgumentOutOfRangeException e) {
				Debug.LogError (in_RowID + " not found: " + e.Message);
			}

			return ret;
		}

		public Facility_CommunityRow GetRow (rowIds in_RowID) {

			Facility_CommunityRow ret = null;
	
			try { 
				ret = Rows [(int)in_RowID];
			} catch (ArgumentOutOfRangeException e) {
				Debug.LogError (in_RowID + " not found: " + e.Message);
			}

			return ret;
		}

		public Facility_CommunityRow GetRow (string in_RowString) {

			Facility_CommunityRow ret = null;
	
			try { 
				ret = Rows [(int)(System.Enum.Parse (typeof(rowIds), in_RowString))];
			} catch (ArgumentException ex) {
				Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
			}

			return ret;
		}

	}

}
