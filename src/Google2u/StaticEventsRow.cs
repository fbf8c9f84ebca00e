/*
 * Converts one table row of strings into typed fields and reads those fields back out as strings.
 * The constructor parses eight numeric columns with the invariant culture and keeps the headline
 * as trimmed text. When a column fails to parse, it logs an error and leaves that field at its
 * default of zero. The indexer, GetStringDataByIndex and GetStringData all return the same nine
 * columns, by position or by column name. ToString joins all nine into one line.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
namespace Google2u {
	[System.Serializable]
	public class StaticEventsRow : IGoogle2uRow {
		/// <summary>
		/// These fields keep the C# default of 0 (or 0f) whenever the constructor fails to parse
		/// their column, so a zero may mean bad input.
		/// </summary>
		public int _EventIndex;
		public int _CoinIndex;
		public float _Probability;
		public float _Weight;
		public int _Duration;
		public int _CoolTime;
		public int _FreezePrice;
		public int _OccurrenceDay;
		public string _Headline;
		
		/// <summary>
		/// Takes ten strings, but __ID is never stored or read. Only the other nine become fields.
		/// </summary>
		public StaticEventsRow (string __ID, string __EventIndex, string __CoinIndex, string __Probability, string __Weight, string __Duration, string __CoolTime, string __FreezePrice, string __OccurrenceDay, string __Headline)
		{
			int _temp_EventIndex;
			// The invariant culture lets "1,000" parse as 1000 on every device locale. A failure
			// logs an error and does not stop the remaining columns from being parsed.
			if(int.TryParse(__EventIndex, NumberStyles.Any,CultureInfo.InvariantCulture, out _temp_EventIndex))
			{
				_EventIndex = _temp_EventIndex;
			}
			else
			{
				Debug.LogError("Failed To Convert _EventIndex string: " + __EventIndex + " to int");
			}
			int _temp_CoinIndex;
			if(int.TryParse(__CoinIndex, NumberStyles.Any,CultureInfo.InvariantCulture, out _temp_CoinIndex))
			{
				_CoinIndex = _temp_CoinIndex;
			}
			else
			{
				Debug.LogError("Failed To Convert _CoinIndex string: " + __CoinIndex + " to int");
			}
			float _temp_Probability;
			// Because parsing uses the invariant culture, "0.25" always parses as a quarter, even
			// where the local decimal separator is a comma.
			if(float.TryParse(__Probability, NumberStyles.Any,CultureInfo.InvariantCulture, out _temp_Probability))
			{
				_Probability = _temp_Probability;
			}
			else
			{
				Debug.LogError("Failed To Convert _Probability string: " + __Probability + " to float");
			}
			float _temp_Weight;
			if(float.TryParse(__Weight, NumberStyles.Any,CultureInfo.InvariantCulture, out _temp_Weight))
			{
				_Weight = _temp_Weight;
			}
			else
			{
				Debug.LogError("Failed To Convert _Weight string: " + __Weight + " to float");
			}
			int _temp_Duration;
			if(int.TryParse(__Duration, NumberStyles.Any,CultureInfo.InvariantCulture, out _temp_Duration))
			{
				_Duration = _temp_Duration;
			}
			else
			{
				Debug.LogError("Failed To Convert _Duration string: " + __Duration + " to int");
			}
			int _temp_CoolTime;
			if(int.TryParse(__CoolTime, NumberStyles.Any,CultureInfo.InvariantCulture, out _temp_CoolTime))
			{
				_CoolTime = _temp_CoolTime;
			}
			else
			{
				Debug.LogError("Failed To Convert _CoolTime string: " + __CoolTime + " to int");
			}
			int _temp_FreezePrice;
			if(int.TryParse(__FreezePrice, NumberStyles.Any,CultureInfo.InvariantCulture, out _temp_FreezePrice))
			{
				_FreezePrice = _temp_FreezePrice;
			}
			else
			{
				Debug.LogError("Failed To Convert _FreezePrice string: " + __FreezePrice + " to int");
			}
			int _temp_OccurrenceDay;
			if(int.TryParse(__OccurrenceDay, NumberStyles.Any,CultureInfo.InvariantCulture, out _temp_OccurrenceDay))
			{
				_OccurrenceDay = _temp_OccurrenceDay;
			}
			else
			{
				Debug.LogError("Failed To Convert _OccurrenceDay string: " + __OccurrenceDay + " to int");
			}
			// Removes leading and trailing whitespace, so "  Storm " is stored as "Storm".
			_Headline = __Headline.Trim();
		}
		
		/// <summary>
		/// Counts the nine data columns. The unstored ID is not included.
		/// </summary>
		public int Length { get { return 9;}}
		
		/// <summary>
		/// Read-only access by column position, passed to GetStringDataByIndex.
		/// </summary>
		public string this [int i] { 
			get{ return GetStringDataByIndex(i);}
		}

		/// <summary>
		/// Positions 0 to 8 follow the field declaration order. The numbers are written with
		/// parameterless ToString, which uses the current culture, so a float may print with a
		/// comma even though it was parsed with a dot.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string returndata = string.Empty;
			switch(index)
			{
				case 0:
				returndata=_EventIndex.ToString();
				break;

				case 1:
				returndata=_CoinIndex.ToString();
				break;

				case 2:
				returndata=_Probability.ToString();
				break;

				case 3:
				returndata=_Weight.ToString();
				break;

				case 4:
				returndata=_Duration.ToString();
				break;

				case 5:
				returndata=_CoolTime.ToString();
				break;

				case 6:
				returndata=_FreezePrice.ToString();
				break;

				case 7:
				returndata=_OccurrenceDay.ToString();
				break;

				case 8:
				returndata=_Headline.ToString();
				break;

				// An index outside 0 to 8, including a negative one, returns an empty string and
				// does not throw.
				default:
				break;
			}
			
			return returndata;
		}
		/// <summary>
		/// Column names must match exactly, including the leading underscore and letter case. An
		/// unknown name returns an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{
			string returndata = string.Empty;
			switch(colID)
			{
				case "_EventIndex":
				returndata=_EventIndex.ToString();
				break;
				
				case "_CoinIndex":
				returndata=_CoinIndex.ToString();
				break;
				
				case "_Probability":
				returndata=_Probability.ToString();
				break;
				
				case "_Weight":
				returndata=_Weight.ToString();
				break;
				
				case "_Duration":
				returndata=_Duration.ToString();
				break;
				
				case "_CoolTime":
				returndata=_CoolTime.ToString();
				break;
				
				case "_FreezePrice":
				returndata=_FreezePrice.ToString();
				break;
				
				case "_OccurrenceDay":
				returndata=_OccurrenceDay.ToString();
				break;
				
				case "_Headline":
				returndata=_Headline.ToString();
				break;
				
				default:
				break;
			}
			
			return returndata;
		}
		/// <summary>
		/// Builds "{_Name : value} " for each of the nine columns in declaration order. The result
		/// ends with a trailing space.
		/// </summary>
		public override string ToString()
		{
			string returndata = string.Empty;
			returndata += "{_EventIndex : " + _EventIndex.ToString() + "} ";
			returndata += "{_CoinIndex : " + _CoinIndex.ToString() + "} ";
			returndata += "{_Probability : " + _Probability.ToString() + "} ";
			returndata += "{_Weight : " + _Weight.ToString() + "} ";
			returndata += "{_Duration : " + _Duration.ToString() + "} ";
			returndata += "{_CoolTime : " + _CoolTime.ToString() + "} ";
			returndata += "{_FreezePrice : " + _FreezePrice.ToString() + "} ";
			returndata += "{_OccurrenceDay : " + _OccurrenceDay.ToString() + "} ";
			returndata += "{_Headline : " + _Headline.ToString() + "} ";
			return returndata;
		}
		
		
	}
}
