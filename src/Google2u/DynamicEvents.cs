/*
 * Holds a table of rows that arrive as lists of strings, and lets callers fetch a row by an enum
 * member or by that member's name. AddRowGeneric appends rows in arrival order and Clear empties
 * them. Every lookup turns the enum value into a list position, so rows must be added in enum
 * order. A failed lookup logs an error and returns null instead of throwing.
 */
namespace Google2u {
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class DynamicEvents : Google2uComponentBase, IGoogle2uDB {

		/// <summary>
		/// Each member's integer value counts from zero in declaration order and is used directly
		/// as the index into Rows, so ID_EVENT_D_PTC_0_1 is 1 and reads Rows[1].
		/// </summary>
		public enum rowIds : int {
		ID_EVENT_D_PTC_0_0,ID_EVENT_D_PTC_0_1,ID_EVENT_D_LTH_0_0,ID_EVENT_D_APL_0_0,ID_EVENT_D_KSC_0_0,ID_EVENT_D_MGT_0_0,ID_EVENT_D_PTC_0_2,ID_EVENT_D_LTH_0_1,ID_EVENT_D_APL_0_1,ID_EVENT_D_KSC_0_1,ID_EVENT_D_MGT_0_1,ID_EVENT_D_PTC_0_3,ID_EVENT_D_LTH_0_2,ID_EVENT_D_APL_0_2,ID_EVENT_D_KSC_0_2,ID_EVENT_D_MGT_0_2,ID_EVENT_D_LTH_0_3,ID_EVENT_D_APL_0_3,ID_EVENT_D_KSC_0_3,ID_EVENT_D_MGT_0_3,ID_EVENT_D_PTC_0_4,ID_EVENT_D_LTH_0_4,ID_EVENT_D_APL_0_4,ID_EVENT_D_KSC_0_4,ID_EVENT_D_MGT_0_4,ID_EVENT_D_PTC_0_5,ID_EVENT_D_LTH_0_5,ID_EVENT_D_APL_0_5,ID_EVENT_D_KSC_0_5,ID_EVENT_D_MGT_0_5,ID_EVENT_D_PTC_0_6,ID_EVENT_D_LTH_0_6,ID_EVENT_D_APL_0_6,ID_EVENT_D_KSC_0_6,ID_EVENT_D_MGT_0_6,ID_EVENT_D_LTC_1_0,ID_EVENT_D_LTC_1_1,ID_EVENT_D_LTC_1_2,ID_EVENT_D_LTC_1_3,ID_EVENT_D_LTC_1_4,ID_EVENT_D_LTC_1_5
		}

		/// <summary>
		/// Lists the enum names in the same order, so rowNames[i] names the row at Rows[i].
		/// </summary>
		public string[] rowNames = new string[] {"ID_EVENT_D_PTC_0_0", "ID_EVENT_D_PTC_0_1", "ID_EVENT_D_LTH_0_0", "ID_EVENT_D_APL_0_0", "ID_EVENT_D_KSC_0_0", "ID_EVENT_D_MGT_0_0", "ID_EVENT_D_PTC_0_2", "ID_EVENT_D_LTH_0_1", "ID_EVENT_D_APL_0_1", "ID_EVENT_D_KSC_0_1", "ID_EVENT_D_MGT_0_1", "ID_EVENT_D_PTC_0_3", "ID_EVENT_D_LTH_0_2", "ID_EVENT_D_APL_0_2", "ID_EVENT_D_KSC_0_2", "ID_EVENT_D_MGT_0_2", "ID_EVENT_D_LTH_0_3", "ID_EVENT_D_APL_0_3", "ID_EVENT_D_KSC_0_3", "ID_EVENT_D_MGT_0_3", "ID_EVENT_D_PTC_0_4", "ID_EVENT_D_LTH_0_4", "ID_EVENT_D_APL_0_4", "ID_EVENT_D_KSC_0_4", "ID_EVENT_D_MGT_0_4", "ID_EVENT_D_PTC_0_5", "ID_EVENT_D_LTH_0_5", "ID_EVENT_D_APL_0_5", "ID_EVENT_D_KSC_0_5", "ID_EVENT_D_MGT_0_5", "ID_EVENT_D_PTC_0_6", "ID_EVENT_D_LTH_0_6", "ID_EVENT_D_APL_0_6", "ID_EVENT_D_KSC_0_6", "ID_EVENT_D_MGT_0_6", "ID_EVENT_D_LTC_1_0", "ID_EVENT_D_LTC_1_1", "ID_EVENT_D_LTC_1_2", "ID_EVENT_D_LTC_1_3", "ID_EVENT_D_LTC_1_4", "ID_EVENT_D_LTC_1_5"};
		public List<DynamicEventsRow> Rows = new List<DynamicEventsRow>();
		public DynamicEvents () : base() {
		}

		/// <summary>
		/// Reads the first ten entries of input; a shorter list makes the List indexer throw
		/// ArgumentOutOfRangeException before anything is added.
		/// </summary>
		public override void AddRowGeneric (List<string> input) {

			Rows.Add (new DynamicEventsRow(input[0],input[1],input[2],input[3],input[4],input[5],input[6],input[7],input[8],input[9]));
		}

		public override void Clear () {
			Rows.Clear ();
		}

		public IGoogle2uRow GetGenRow (string in_RowString) {
			IGoogle2uRow ret = null;
	
			try { 
				// An unknown name makes Enum.Parse throw ArgumentException, and a parsed value
				// past the end of Rows throws ArgumentOutOfRangeException, which derives from
				// ArgumentException, so both land in this handler and null is returned.
				ret = (IGoogle2uRow) Rows [(int)(System.Enum.Parse (typeof(rowIds), in_RowString))];
			} catch (ArgumentException ex) {
				Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
			}

			return ret;
		}

		public IGoogle2uRow GetGenRow (rowIds in_RowID) {

			IGoogle2uRow ret = null;
	
			try { 
				// Any int cast to rowIds is accepted here, so a value beyond the loaded rows, or
				// any value after Clear, is caught and null is returned.
				ret = (IGoogle2uRow) Rows [(int)in_RowID];
			} catch (ArgumentOutOfRangeException e) {
				Debug.LogError (in_RowID + " not found: " + e.Message);
			}

			return ret;
		}

		public DynamicEventsRow GetRow (rowIds in_RowID) {

			DynamicEventsRow ret = null;
	
			try { 
				ret = Rows [(int)in_RowID];
			} catch (ArgumentOutOfRangeException e) {
				Debug.LogError (in_RowID + " not found: " + e.Message);
			}

			return ret;
		}

		public DynamicEventsRow GetRow (string in_RowString) {

			DynamicEventsRow ret = null;
	
			try { 
				ret = Rows [(int)(System.Enum.Parse (typeof(rowIds), in_RowString))];
			} catch (ArgumentException ex) {
				Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
			}

			return ret;
		}

	}
}
