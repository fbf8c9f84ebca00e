/*
 * Holds the rows of a six-entry coin table in a list and lets callers look a row up by enum value
 * or by its name as a string. Rows are appended one per call to AddRowGeneric and removed by
 * Clear. Every lookup uses the rowIds value as a position in Rows, so rows must be added in the
 * same order as the enum and rowNames. A failed lookup logs an error and returns null instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Google2u {
    public class CoinDetails : Google2uComponentBase , IGoogle2uDB {
        public string[] rowNames = new string[] { "ID_COIN_PTC", "ID_COIN_LTH", "ID_COIN_APL", "ID_COIN_KSC", "ID_COIN_MGT", "ID_COIN_LTC" };
        public List<CoinDetailsRow> Rows = new List<CoinDetailsRow>();
        public enum rowIds {
            ID_COIN_PTC = 0,
            ID_COIN_LTH,
            ID_COIN_APL,
            ID_COIN_KSC,
            ID_COIN_MGT,
            ID_COIN_LTC,
        }
        public override void AddRowGeneric (List<string> input){
            // Needs at least nine strings; a shorter list makes the List indexer throw, and that
            // exception is not caught here.
            Rows.Add(new CoinDetailsRow(input[ 0 ],input[ 1 ],input[ 2 ],input[ 3 ],input[ 4 ],input[ 5 ],input[ 6 ],input[ 7 ],input[ 8 ]));
        }
        public override void Clear (){
            Rows.Clear();
        }
        public IGoogle2uRow GetGenRow(string in_RowString)
        {
            IGoogle2uRow oGenRow = null;
            try
            {
                // Enum.Parse is case-sensitive and also accepts a numeric string, so "2" selects
                // position 2 (ID_COIN_APL). A valid name whose position is past the loaded rows
                // throws ArgumentOutOfRangeException, which derives from ArgumentException, so it
                // lands in this same catch.
                oGenRow = (IGoogle2uRow)Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
            }
            catch (ArgumentException)
            {
                Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
            }
            return oGenRow;
        }
        public IGoogle2uRow GetGenRow(rowIds in_RowID)
        {
            IGoogle2uRow oGenRow = null;
            try
            {
                oGenRow = (IGoogle2uRow)Rows[(int)in_RowID];
            }
            catch (ArgumentOutOfRangeException eArgumentOutOfRangeException)
            {
                Debug.LogError(in_RowID + " not found: " + eArgumentOutOfRangeException.Message);
            }
            return oGenRow;
        }
        public CoinDetailsRow GetRow(rowIds in_RowID)
        {
            CoinDetailsRow oRow = null;
            try
            {
                oRow = Rows[(int)in_RowID];
            }
            catch (ArgumentOutOfRangeException eArgumentOutOfRangeException)
            {
                Debug.LogError(in_RowID + " not found: " + eArgumentOutOfRangeException.Message);
            }
            return oRow;
        }
        public CoinDetailsRow GetRow(string in_RowString)
        {
            CoinDetailsRow oRow = null;
            try
            {
                oRow = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
            }
            catch (ArgumentException)
            {
                Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
            }
            return oRow;
        }
    }
}
