/*
 * Defines a serializable coin row built from raw strings, and a component that stores such rows in
 * a list and serves them by enum value or by name. AddRowGeneric turns each six-string input into
 * a CoinListRow, whose constructor parses the index and lock columns and trims the text columns;
 * Clear empties the list. Lookups use the rowIds value as a list position, so row order must match
 * the enum, and a failed lookup is logged and returns null. A row exposes its five stored values
 * as strings, either by position or by column name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Google2u {
    [System.Serializable]
    public class CoinListRow : IGoogle2uRow {
        public int _Index;
        public bool _Lock;
        public string _Code;
        public string _Name;
        public string _IconName;
        /// <summary>
        /// __ID is accepted but not stored, which is why Length is 5 rather than 6. Each failed
        /// parse logs an error and leaves that field at its default (0 or false), and construction
        /// carries on.
        /// </summary>
        public  CoinListRow(string __ID, string __Index, string __Lock, string __Code, string __Name, string __IconName){
            int __tmp_Index;
            // NumberStyles.Any with the invariant culture allows surrounding whitespace and
            // thousands separators, so " 1,000 " gives 1000 on any device locale.
            if(int.TryParse(__Index, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __tmp_Index)){
            _Index = __tmp_Index;
            }else{
                Debug.LogError("Failed To Convert _Index string: " + __Index + " to int");
            }
            bool __tmp_Lock;
            // bool.TryParse ignores case and outer whitespace: "TRUE" and " false " parse, while
            // "1" or "yes" fail.
            if(bool.TryParse(__Lock, out __tmp_Lock)){
            _Lock = __tmp_Lock;
            }else{
                Debug.LogError("Failed To Convert _Lock string: " + __Lock + " to bool");
            }
            // The text columns must be non-null, since Trim is called on them directly.
            _Code = __Code.Trim();
            _Name = __Name.Trim();
            _IconName = __IconName.Trim();
        }
        public int Length{
            get{
                return 5;
            }
        }
        public string this[int i]{
            get{
                return GetStringDataByIndex(i);
            }
        }
        /// <summary>
        /// Positions follow field declaration order, from 0 for _Index through 4 for _IconName; any
        /// other index, including a negative one, yields string.Empty.
        /// </summary>
        public string GetStringDataByIndex(int index){
            string val = string.Empty;
            switch(index){
                case 0:
                    val = _Index.ToString();
                    break;
                case 1:
                    val = _Lock.ToString();
                    break;
                case 2:
                    val = _Code.ToString();
                    break;
                case 3:
                    val = _Name.ToString();
                    break;
                case 4:
                    val = _IconName.ToString();
                    break;
            }
            return val;
        }
        /// <summary>
        /// Column names are matched exactly, leading underscore included; an unknown name returns
        /// string.Empty.
        /// </summary>
        public string GetStringData(string colID){
            string val = string.Empty;
            switch(colID){
                case "_Index":
                    val = _Index.ToString();
                    break;
                case "_Lock":
                    val = _Lock.ToString();
                    break;
                case "_Code":
                    val = _Code.ToString();
                    break;
                case "_Name":
                    val = _Name.ToString();
                    break;
                case "_IconName":
                    val = _IconName.ToString();
                    break;
            }
            return val;
        }
        /// <summary>
        /// Produces text like "{_Index : 3} {_Lock : False} ..." with a trailing space after the
        /// last pair.
        /// </summary>
        public override System.String ToString () {
            string val = string.Empty;
            val += "{_Index : " + _Index.ToString() + "} ";
            val += "{_Lock : " + _Lock.ToString() + "} ";
            val += "{_Code : " + _Code.ToString() + "} ";
            val += "{_Name : " + _Name.ToString() + "} ";
            val += "{_IconName : " + _IconName.ToString() + "} ";
            return val;
        }
    }
    public class CoinList : Google2uComponentBase , IGoogle2uDB {
        public string[] rowNames = new string[] { "ID_COIN_PTC", "ID_COIN_LTH", "ID_COIN_APL", "ID_COIN_KSC", "ID_COIN_MGT", "ID_COIN_LTC" };
        public List<CoinListRow> Rows = new List<CoinListRow>();
        public enum rowIds {
            ID_COIN_PTC = 0,
            ID_COIN_LTH,
            ID_COIN_APL,
            ID_COIN_KSC,
            ID_COIN_MGT,
            ID_COIN_LTC,
        }
        public override void AddRowGeneric (List<string> input){
            // Element 0 feeds the unused ID parameter, so the input needs at least six entries for
            // the five stored columns.
            Rows.Add(new CoinListRow(input[ 0 ],input[ 1 ],input[ 2 ],input[ 3 ],input[ 4 ],input[ 5 ]));
        }
        public override void Clear (){
            Rows.Clear();
        }
        public IGoogle2uRow GetGenRow(string in_RowString)
        {
            IGoogle2uRow oGenRow = null;
            try
            {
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
                // Before any rows are loaded, or after Clear, Rows.Count is 0, so every enum value
                // lands in the catch and null is returned.
                oGenRow = (IGoogle2uRow)Rows[(int)in_RowID];
            }
            catch (ArgumentOutOfRangeException eArgumentOutOfRangeException)
            {
                Debug.LogError(in_RowID + " not found: " + eArgumentOutOfRangeException.Message);
            }
            return oGenRow;
        }
        public CoinListRow GetRow(rowIds in_RowID)
        {
            CoinListRow oRow = null;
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
        public CoinListRow GetRow(string in_RowString)
        {
            CoinListRow oRow = null;
            try
            {
                // ArgumentOutOfRangeException is an ArgumentException, so a valid name past the
                // loaded rows also ends in this catch and gets the same message.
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
