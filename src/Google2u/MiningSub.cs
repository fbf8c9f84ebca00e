/*
 * Holds one table of 50 rows and returns a row by enum value or by name. AddRowGeneric appends
 * rows in the order they arrive, and Clear empties the list. Every lookup turns the request into a
 * list position: rowIds value i reads Rows[i]. Lookups therefore give the intended row only when
 * rows were added in the same order as the enum values. On a failed lookup the method logs an
 * error and returns null instead of throwing.
 */
using UnityEngine;
using System.Collections.Generic;
using Google2u;

namespace Google2u
{
	public  class MiningSub: Google2uComponentBase, IGoogle2uDB
	{
		
		/// <summary>
		/// Holds the 50 row names in the same order as rowIds, so rowNames[i] is the name of enum
		/// value i.
		/// </summary>
		public string[] rowNames = new string[] {
			"ID_ADV_MININGLEVEL_1","ID_ADV_MININGLEVEL_2","ID_ADV_MININGLEVEL_3","ID_ADV_MININGLEVEL_4","ID_ADV_MININGLEVEL_5","ID_ADV_MININGLEVEL_6","ID_ADV_MININGLEVEL_7","ID_ADV_MININGLEVEL_8","ID_ADV_MININGLEVEL_9","ID_ADV_MININGLEVEL_10","ID_ADV_MININGLEVEL_11","ID_ADV_MININGLEVEL_12","ID_ADV_MININGLEVEL_13","ID_ADV_MININGLEVEL_14","ID_ADV_MININGLEVEL_15","ID_ADV_MININGLEVEL_16","ID_ADV_MININGLEVEL_17","ID_ADV_MININGLEVEL_18","ID_ADV_MININGLEVEL_19","ID_ADV_MININGLEVEL_20","ID_ADV_MININGLEVEL_21","ID_ADV_MININGLEVEL_22","ID_ADV_MININGLEVEL_23","ID_ADV_MININGLEVEL_24","ID_ADV_MININGLEVEL_25","ID_ADV_MININGLEVEL_26","ID_ADV_MININGLEVEL_27","ID_ADV_MININGLEVEL_28","ID_ADV_MININGLEVEL_29","ID_ADV_MININGLEVEL_30","ID_ADV_MININGLEVEL_31","ID_ADV_MININGLEVEL_32","ID_ADV_MININGLEVEL_33","ID_ADV_MININGLEVEL_34","ID_ADV_MININGLEVEL_35","ID_ADV_MININGLEVEL_36","ID_ADV_MININGLEVEL_37","ID_ADV_MININGLEVEL_38","ID_ADV_MININGLEVEL_39","ID_ADV_MININGLEVEL_40","ID_ADV_MININGLEVEL_41","ID_ADV_MININGLEVEL_42","ID_ADV_MININGLEVEL_43","ID_ADV_MININGLEVEL_44","ID_ADV_MININGLEVEL_45","ID_ADV_MININGLEVEL_46","ID_ADV_MININGLEVEL_47","ID_ADV_MININGLEVEL_48","ID_ADV_MININGLEVEL_49","ID_ADV_MININGLEVEL_50"			}
		;
		/// <summary>
		/// Each value is a zero-based position in Rows. For example, ID_ADV_MININGLEVEL_1 is 0 and
		/// ID_ADV_MININGLEVEL_50 is 49.
		/// </summary>
		public enum rowIds
		{
			ID_ADV_MININGLEVEL_1=0,
			ID_ADV_MININGLEVEL_2=1,
			ID_ADV_MININGLEVEL_3=2,
			ID_ADV_MININGLEVEL_4=3,
			ID_ADV_MININGLEVEL_5=4,
			ID_ADV_MININGLEVEL_6=5,
			ID_ADV_MININGLEVEL_7=6,
			ID_ADV_MININGLEVEL_8=7,
			ID_ADV_MININGLEVEL_9=8,
			ID_ADV_MININGLEVEL_10=9,
			ID_ADV_MININGLEVEL_11=10,
			ID_ADV_MININGLEVEL_12=11,
			ID_ADV_MININGLEVEL_13=12,
			ID_ADV_MININGLEVEL_14=13,
			ID_ADV_MININGLEVEL_15=14,
			ID_ADV_MININGLEVEL_16=15,
			ID_ADV_MININGLEVEL_17=16,
			ID_ADV_MININGLEVEL_18=17,
			ID_ADV_MININGLEVEL_19=18,
			ID_ADV_MININGLEVEL_20=19,
			ID_ADV_MININGLEVEL_21=20,
			ID_ADV_MININGLEVEL_22=21,
			ID_ADV_MININGLEVEL_23=22,
			ID_ADV_MININGLEVEL_24=23,
			ID_ADV_MININGLEVEL_25=24,
			ID_ADV_MININGLEVEL_26=25,
			ID_ADV_MININGLEVEL_27=26,
			ID_ADV_MININGLEVEL_28=27,
			ID_ADV_MININGLEVEL_29=28,
			ID_ADV_MININGLEVEL_30=29,
			ID_ADV_MININGLEVEL_31=30,
			ID_ADV_MININGLEVEL_32=31,
			ID_ADV_MININGLEVEL_33=32,
			ID_ADV_MININGLEVEL_34=33,
			ID_ADV_MININGLEVEL_35=34,
			ID_ADV_MININGLEVEL_36=35,
			ID_ADV_MININGLEVEL_37=36,
			ID_ADV_MININGLEVEL_38=37,
			ID_ADV_MININGLEVEL_39=38,
			ID_ADV_MININGLEVEL_40=39,
			ID_ADV_MININGLEVEL_41=40,
			ID_ADV_MININGLEVEL_42=41,
			ID_ADV_MININGLEVEL_43=42,
			ID_ADV_MININGLEVEL_44=43,
			ID_ADV_MININGLEVEL_45=44,
			ID_ADV_MININGLEVEL_46=45,
			ID_ADV_MININGLEVEL_47=46,
			ID_ADV_MININGLEVEL_48=47,
			ID_ADV_MININGLEVEL_49=48,
			ID_ADV_MININGLEVEL_50=49		}

		;

		/// <summary>
		/// Filled only by AddRowGeneric, in arrival order. The position in this list is the only
		/// link between a row and its rowIds value.
		/// </summary>
		public List<MiningSubRow> Rows = new List<MiningSubRow>();
		public MiningSub():base()
		{

		}
		/// <summary>
		/// Passes the first four cells to the row constructor, in order, and ignores any extra
		/// cells. An input with fewer than four cells throws ArgumentOutOfRangeException from the
		/// List indexer.
		/// </summary>
		public override void AddRowGeneric (List<string> input)
		{
			Rows.Add(new MiningSubRow(input[0],input[1],input[2],input[3]));
		}
		public override void Clear ()
		{


			// After this call every lookup fails its index, logs an error and returns null until
			// rows are added again.
			Rows.Clear();
		}

		/// <summary>
		/// Parses the name into a rowIds value, then uses that value as the list index.
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			IGoogle2uRow newrow = null;
			try
			{
				// For example, "ID_ADV_MININGLEVEL_3" parses to 2 and returns Rows[2]. Enum.Parse
				// is case-sensitive here, and it also accepts a numeric string such as "7", which
				// gives Rows[7].
				newrow = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (System.ArgumentException)
			{
				// ArgumentOutOfRangeException derives from ArgumentException, so this catch also
				// handles a valid name whose index is past the end of Rows. That case logs the
				// same "not a member" message.
				UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			
			return newrow;		
		}

		/// <summary>
		/// Casts the enum straight to an index. When Rows holds fewer entries than the value needs,
		/// it logs an error and returns null.
		/// </summary>
		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			IGoogle2uRow newrow = null;
			try
			{
				newrow = Rows[(int)in_RowID];
			}
			catch (System.ArgumentOutOfRangeException e)
			{
				UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
			}

			return newrow;
		}

		/// <summary>
		/// Does the same as GetGenRow(rowIds) but returns the concrete row type, so callers avoid a
		/// cast.
		/// </summary>
		public MiningSubRow GetRow(rowIds in_RowID)
		{
			MiningSubRow newrow = null;
			try
			{
				newrow = Rows[(int)in_RowID];
			}
			catch (System.ArgumentOutOfRangeException e)
			{
				UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
			}

			return newrow;
		}

		/// <summary>
		/// Does the same as GetGenRow(string), including the shared catch for unknown names and
		/// short lists, but returns the concrete row type.
		/// </summary>
		public MiningSubRow GetRow(string in_RowString)
		{
			MiningSubRow newrow = null;
			try
			{
				newrow = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (System.ArgumentException)
			{
				UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			
			return newrow;		
		}
	}//end of class MiningSub
}// end namespace Google2u
