/*
 * Holds one row of dynamic event data, made of eight numeric settings and a headline, built from
 * raw strings. The constructor parses each numeric column on its own with the invariant culture. A
 * column that fails is logged and skipped, so the others are still filled, and the headline is
 * trimmed last. The row then exposes its nine stored values as strings by position or by column
 * name, or as one combined debug string.
 */
using System;
using UnityEngine;
namespace Google2u {
    [System.Serializable]
    public class DynamicEventsRow : IGoogle2uRow {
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
        /// __ID is taken but not kept; only the nine columns after it become fields, which matches
        /// Length. A column that fails to parse stays at 0 or 0f.
        /// </summary>
        public  DynamicEventsRow(string __ID, string __EventIndex, string __CoinIndex, string __Probability, string __Weight, string __Duration, string __CoolTime, string __FreezePrice, string __OccurrenceDay, string __Headline){
            int __tmp_EventIndex;
            // Integer parsing accepts a decimal point only with zero fractional digits, so "2.0"
            // gives 2, while "2.5" fails, is logged, and leaves the field at 0.
            if(int.TryParse(__EventIndex, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __tmp_EventIndex)){
            _EventIndex = __tmp_EventIndex;
            }else{
                Debug.LogError("Failed To Convert _EventIndex string: " + __EventIndex + " to int");
            }
            int __tmp_CoinIndex;
            if(int.TryParse(__CoinIndex, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __tmp_CoinIndex)){
            _CoinIndex = __tmp_CoinIndex;
            }else{
                Debug.LogError("Failed To Convert _CoinIndex string: " + __CoinIndex + " to int");
            }
            float __tmp_Probability;
            // Invariant parsing means "0.25" gives 0.25f whatever the device locale;
            // NumberStyles.Any also allows exponents, so "2.5e-1" gives the same value.
            if(float.TryParse(__Probability, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __tmp_Probability)){
            _Probability = __tmp_Probability;
            }else{
                Debug.LogError("Failed To Convert _Probability string: " + __Probability + " to float");
            }
            float __tmp_Weight;
            if(float.TryParse(__Weight, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __tmp_Weight)){
            _Weight = __tmp_Weight;
            }else{
                Debug.LogError("Failed To Convert _Weight string: " + __Weight + " to float");
            }
            int __tmp_Duration;
            if(int.TryParse(__Duration, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __tmp_Duration)){
            _Duration = __tmp_Duration;
            }else{
                Debug.LogError("Failed To Convert _Duration string: " + __Duration + " to int");
            }
            int __tmp_CoolTime;
            if(int.TryParse(__CoolTime, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __tmp_CoolTime)){
            _CoolTime = __tmp_CoolTime;
            }else{
                Debug.LogError("Failed To Convert _CoolTime string: " + __CoolTime + " to int");
            }
            int __tmp_FreezePrice;
            if(int.TryParse(__FreezePrice, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __tmp_FreezePrice)){
            _FreezePrice = __tmp_FreezePrice;
            }else{
                Debug.LogError("Failed To Convert _FreezePrice string: " + __FreezePrice + " to int");
            }
            int __tmp_OccurrenceDay;
            if(int.TryParse(__OccurrenceDay, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __tmp_OccurrenceDay)){
            _OccurrenceDay = __tmp_OccurrenceDay;
            }else{
                Debug.LogError("Failed To Convert _OccurrenceDay string: " + __OccurrenceDay + " to int");
            }
            // __Headline must be non-null because Trim is called on it directly; only the ends are
            // stripped, and inner spaces are kept.
            _Headline = __Headline.Trim();
        }
        /// <summary>
        /// Counts the stored columns, not the ten constructor arguments.
        /// </summary>
        public int Length{
            get{
                return 9;
            }
        }
        /// <summary>
        /// Forwards to GetStringDataByIndex, so the same 0 to 8 range applies.
        /// </summary>
        public string this[int i]{
            get{
                return GetStringDataByIndex(i);
            }
        }
        /// <summary>
        /// Positions follow field order: 0 _EventIndex, 1 _CoinIndex, 2 _Probability, 3 _Weight, 4
        /// _Duration, 5 _CoolTime, 6 _FreezePrice, 7 _OccurrenceDay, 8 _Headline; anything else
        /// returns string.Empty.
        /// </summary>
        public string GetStringDataByIndex(int index){
            string val = string.Empty;
            switch(index){
                case 0:
                    val = _EventIndex.ToString();
                    break;
                case 1:
                    val = _CoinIndex.ToString();
                    break;
                case 2:
                    // float.ToString uses the current culture, so the output can differ from the
                    // invariant form that was parsed; 0.25 may show as "0,25" under a culture
                    // whose decimal separator is a comma.
                    val = _Probability.ToString();
                    break;
                case 3:
                    val = _Weight.ToString();
                    break;
                case 4:
                    val = _Duration.ToString();
                    break;
                case 5:
                    val = _CoolTime.ToString();
                    break;
                case 6:
                    val = _FreezePrice.ToString();
                    break;
                case 7:
                    val = _OccurrenceDay.ToString();
                    break;
                case 8:
                    val = _Headline.ToString();
                    break;
            }
            return val;
        }
        /// <summary>
        /// Keys are the field names with their underscore, compared case-sensitively, so
        /// "_eventindex" or "EventIndex" returns string.Empty.
        /// </summary>
        public string GetStringData(string colID){
            string val = string.Empty;
            switch(colID){
                case "_EventIndex":
                    val = _EventIndex.ToString();
                    break;
                case "_CoinIndex":
                    val = _CoinIndex.ToString();
                    break;
                case "_Probability":
                    val = _Probability.ToString();
                    break;
                case "_Weight":
                    val = _Weight.ToString();
                    break;
                case "_Duration":
                    val = _Duration.ToString();
                    break;
                case "_CoolTime":
                    val = _CoolTime.ToString();
                    break;
                case "_FreezePrice":
                    val = _FreezePrice.ToString();
                    break;
                case "_OccurrenceDay":
                    val = _OccurrenceDay.ToString();
                    break;
                case "_Headline":
                    val = _Headline.ToString();
                    break;
            }
            return val;
        }
        /// <summary>
        /// Each pair is written as "{name : value} " in field order, so the result ends with a
        /// trailing space.
        /// </summary>
        public override System.String ToString () {
            string val = string.Empty;
            val += "{_EventIndex : " + _EventIndex.ToString() + "} ";
            val += "{_CoinIndex : " + _CoinIndex.ToString() + "} ";
            val += "{_Probability : " + _Probability.ToString() + "} ";
            val += "{_Weight : " + _Weight.ToString() + "} ";
            val += "{_Duration : " + _Duration.ToString() + "} ";
            val += "{_CoolTime : " + _CoolTime.ToString() + "} ";
            val += "{_FreezePrice : " + _FreezePrice.ToString() + "} ";
            val += "{_OccurrenceDay : " + _OccurrenceDay.ToString() + "} ";
            val += "{_Headline : " + _Headline.ToString() + "} ";
            return val;
        }
    }
}
