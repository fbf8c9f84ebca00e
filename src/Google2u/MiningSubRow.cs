/*
 * Parses one spreadsheet row of three numeric columns into floats and serves them back as strings,
 * by position or by column name, through the IGoogle2uRow members.
 */
using System;
using UnityEngine;

namespace Google2u {
	[System.Serializable]
	public class MiningSubRow : IGoogle2uRow
	{
		#region members
		public float _PurchasingPrice;
		public float _PowerPrice;
		public float _Efficiency;
		#endregion
		/// <summary>
		/// __ID is unused. Each value is parsed with NumberStyles.Any under the invariant culture,
		/// so "0.75" gives 0.75 whatever the machine's locale. A value that fails to parse logs an
		/// error and leaves that field at 0.
		/// </summary>
		public MiningSubRow( string __ID, string __PurchasingPrice, string __PowerPrice, string __Efficiency )
		{
			float tryfloat_PurchasingPrice;
			if(float.TryParse( __PurchasingPrice, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out tryfloat_PurchasingPrice ) )
			{
				_PurchasingPrice = tryfloat_PurchasingPrice;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _PurchasingPrice string: "+__PurchasingPrice+" to float");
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
			float tryfloat_Efficiency;
			if(float.TryParse( __Efficiency, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out tryfloat_Efficiency ) )
			{
				_Efficiency = tryfloat_Efficiency;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _Efficiency string: "+__Efficiency+" to float");
			}
		}

		#region IGoogle2uRow implementation

		/// <summary>
		/// Matches the three indices 0 to 2 handled by GetStringDataByIndex; any other index
		/// returns an empty string.
		/// </summary>
		public int Length { get { return 3; } }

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
					output = _PurchasingPrice.ToString();
					break;
				case 1:
					output = _PowerPrice.ToString();
					break;
				case 2:
					output = _Efficiency.ToString();
					break;
			}
			return output;
		}

		/// <summary>
		/// Keys are exact field names with the underscore; anything else returns an empty string.
		/// </summary>
		public string GetStringData( string colID)
		{
			string output = string.Empty;
			switch(colID)
			{
				case "_PurchasingPrice":
					output = _PurchasingPrice.ToString();
					break;
				case "_PowerPrice":
					output = _PowerPrice.ToString();
					break;
				case "_Efficiency":
					output = _Efficiency.ToString();
					break;
			}
			return output;
		}

		/// <summary>
		/// Formats each float with the current culture, one "{name : value} " block per field.
		/// </summary>
		public override string ToString()
		{
			string output = string.Empty;
			output += "{_PurchasingPrice : "+_PurchasingPrice.ToString()+"} ";
			output += "{_PowerPrice : "+_PowerPrice.ToString()+"} ";
			output += "{_Efficiency : "+_Efficiency.ToString()+"} ";
			return output;
		}
		#endregion
	}
}
