// ReSharper disable once CheckNamespace
namespace Google2u
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Holds one row of parsed values. The constructor receives every column as text and converts
    /// it, and the accessors turn the fields back into text by column position or by column name.
    /// </summary>
    [Serializable]
    public class CoinDetailsRow: IGoogle2uRow
    {
        /// <summary>
        /// Stays 0 when its text fails to parse, because the constructor only logs the failure and
        /// keeps going.
        /// </summary>
        public int _BasePrice;
        public int _MiningCount;
        /// <summary>
        /// Both lists are created empty in the constructor before any parsing, so after
        /// construction they are never null, even when the source text yields no entries.
        /// </summary>
        public System.Collections.Generic.List<int> _BaseRange;
        public System.Collections.Generic.List<int> _ExtRange;
        /// <summary>
        /// Like the ints, each of the four float rates keeps 0 when its text fails to parse.
        /// </summary>
        public float _Rate1;
        public float _Rate3;
        public float _Rate7;
        public float _Rate15;
        public CoinDetailsRow(string __ID, string __BasePrice, string __MiningCount, string __BaseRange, string __ExtRange, string __Rate1, string __Rate3, string __Rate7, string __Rate15)
        {
            // The lists are created first so the parsing loops below can append to them.
            this._BaseRange = new System.Collections.Generic.List<int>();
            this._ExtRange = new System.Collections.Generic.List<int>();
            int __BasePrice_parsed = 0;
            // NumberStyles.Any with the invariant culture accepts a sign, surrounding whitespace,
            // thousands separators and "." as the decimal mark, whatever the device locale. For
            // example, "1,000" becomes 1000.
            if (int.TryParse(__BasePrice, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __BasePrice_parsed))
            {
                this._BasePrice = __BasePrice_parsed;
            }
            else
            {
                // A failed parse only logs an error; the field keeps its default 0 and
                // construction continues.
                UnityEngine.Debug.LogError("Failed To Convert _BasePrice string: " + __BasePrice + " to int");
            }
            int __MiningCount_parsed = 0;
            if (int.TryParse(__MiningCount, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __MiningCount_parsed))
            {
                this._MiningCount = __MiningCount_parsed;
            }
            else
            {
                UnityEngine.Debug.LogError("Failed To Convert _MiningCount string: " + __MiningCount + " to int");
            }
            int __BaseRange_parsed = 0;
            // The text is split on commas before any number is parsed, so a thousands separator
            // inside one entry cannot survive: "1,000" yields the entries 1 and 0. Empty pieces
            // are dropped, so "5,,7" gives [5, 7] and an empty string gives an empty list. A null
            // string throws here.
            string[] __BaseRange_temp = __BaseRange.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int __BaseRange_i = 0; __BaseRange_i < __BaseRange_temp.Length; __BaseRange_i++)
            {
                if (int.TryParse(__BaseRange_temp[__BaseRange_i], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __BaseRange_parsed))
                {
                    this._BaseRange.Add(__BaseRange_parsed);
                }
                else
                {
                    // A bad entry is stored as 0 rather than skipped, so later entries keep their
                    // positions: "5,x,7" gives [5, 0, 7].
                    this._BaseRange.Add(0);
                    UnityEngine.Debug.LogError("Failed To Convert _BaseRange string: " + __BaseRange_temp[__BaseRange_i] + " to int");
                }
            }
            int __ExtRange_parsed = 0;
            // Follows the same splitting, dropping and zero-filling rules as the base range list
            // above.
            string[] __ExtRange_temp = __ExtRange.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int __ExtRange_i = 0; __ExtRange_i < __ExtRange_temp.Length; __ExtRange_i++)
            {
                if (int.TryParse(__ExtRange_temp[__ExtRange_i], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __ExtRange_parsed))
                {
                    this._ExtRange.Add(__ExtRange_parsed);
                }
                else
                {
                    this._ExtRange.Add(0);
                    UnityEngine.Debug.LogError("Failed To Convert _ExtRange string: " + __ExtRange_temp[__ExtRange_i] + " to int");
                }
            }
            float __Rate1_parsed = 0;
            // Parsing with the invariant culture means "0.5" reads as one half even where the
            // local decimal mark is a comma.
            if (float.TryParse(__Rate1, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __Rate1_parsed))
            {
                this._Rate1 = __Rate1_parsed;
            }
            else
            {
                UnityEngine.Debug.LogError("Failed To Convert _Rate1 string: " + __Rate1 + " to float");
            }
            float __Rate3_parsed = 0;
            if (float.TryParse(__Rate3, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __Rate3_parsed))
            {
                this._Rate3 = __Rate3_parsed;
            }
            else
            {
                UnityEngine.Debug.LogError("Failed To Convert _Rate3 string: " + __Rate3 + " to float");
            }
            float __Rate7_parsed = 0;
            if (float.TryParse(__Rate7, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __Rate7_parsed))
            {
                this._Rate7 = __Rate7_parsed;
            }
            else
            {
                UnityEngine.Debug.LogError("Failed To Convert _Rate7 string: " + __Rate7 + " to float");
            }
            float __Rate15_parsed = 0;
            if (float.TryParse(__Rate15, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __Rate15_parsed))
            {
                this._Rate15 = __Rate15_parsed;
            }
            else
            {
                UnityEngine.Debug.LogError("Failed To Convert _Rate15 string: " + __Rate15 + " to float");
            }
        }
        /// <summary>
        /// Counts the eight value columns served by indices 0 through 7; the ID passed to the
        /// constructor is not one of them.
        /// </summary>
        public int Length
        {
            get
            {
                return 8;
            }
        }
        public string this[int i]
        {
            // Delegates to GetStringDataByIndex, so an out-of-range index gives an empty string
            // rather than an exception.
            get { return GetStringDataByIndex(i); }
        }
        public string GetStringDataByIndex(int index)
        {
            var data = string.Empty;

            // Index order matches the constructor's parameter order after the ID. Any index
            // outside 0 to 7 matches no case and returns the empty string.
            switch (index)
            {
                case 0:
                    data = this._BasePrice.ToString();
                    break;
                case 1:
                    data = this._MiningCount.ToString();
                    break;
                case 2:
                    // Joining with commas gives the list text the same shape the constructor
                    // splits, so [5, 0, 7] becomes "5,0,7".
                    data = string.Join(",", this._BaseRange);
                    break;
                case 3:
                    data = string.Join(",", this._ExtRange);
                    break;
                case 4:
                    // ToString without a culture uses the current culture. Under a locale with a
                    // comma decimal mark, 0.5 prints as "0,5", unlike the invariant parsing in the
                    // constructor.
                    data = this._Rate1.ToString();
                    break;
                case 5:
                    data = this._Rate3.ToString();
                    break;
                case 6:
                    data = this._Rate7.ToString();
                    break;
                case 7:
                    data = this._Rate15.ToString();
                    break;
            }
            return data;
        }
        public string GetStringData(string colID)
        {
            var data = string.Empty;

            // Matching is exact and case-sensitive on the field names, including the leading
            // underscore. An unknown name returns the empty string.
            switch (colID)
            {
                case "_BasePrice":
                    data = this._BasePrice.ToString();
                    break;
                case "_MiningCount":
                    data = this._MiningCount.ToString();
                    break;
                case "_BaseRange":
                    data = string.Join(",", this._BaseRange);
                    break;
                case "_ExtRange":
                    data = string.Join(",", this._ExtRange);
                    break;
                case "_Rate1":
                    // Float columns are formatted with the current culture here too, the same as
                    // in the index lookup.
                    data = this._Rate1.ToString();
                    break;
                case "_Rate3":
                    data = this._Rate3.ToString();
                    break;
                case "_Rate7":
                    data = this._Rate7.ToString();
                    break;
                case "_Rate15":
                    data = this._Rate15.ToString();
                    break;
            }
            return data;
        }
        public override string ToString()
        {
            var data = string.Empty;
            // Each field is written as "{name : value} " with a trailing space, so the whole
            // result ends in a space, and lists appear comma-joined inside their braces.
            data += "{_BasePrice : " + this._BasePrice.ToString() + "} ";
            data += "{_MiningCount : " + this._MiningCount.ToString() + "} ";
            data += "{_BaseRange : " + string.Join(",", this._BaseRange) + "} ";
            data += "{_ExtRange : " + string.Join(",", this._ExtRange) + "} ";
            data += "{_Rate1 : " + this._Rate1.ToString() + "} ";
            data += "{_Rate3 : " + this._Rate3.ToString() + "} ";
            data += "{_Rate7 : " + this._Rate7.ToString() + "} ";
            data += "{_Rate15 : " + this._Rate15.ToString() + "} ";

            return data;
        }
    }
}
