using System;
using UnityEngine;

namespace garlavio {
	/// <summary>
	/// 记录时间戳用。
	/// </summary>
	public class TimeUtil {
		/// <summary>
		/// 現在時間的毫秒數
		/// </summary>
		public static long NowMilliseconds {
			get {
				// Ticks 的單位是 100ns，除1萬則是ms
				return DateTime.Now.Ticks / 10000;
			}
		}

		public static string NowText
		{
			get
			{
				// "hh" is a 12-hour clock with no AM/PM marker, so 1 AM and 1 PM print alike;
				// "FFF" drops trailing zeros.
				return System.DateTime.Now.ToString("hh:mm:ss.FFF");
			}
		}


		/// <summary>
		/// 計算指定時間到現在的相隔秒數
		/// </summary>
		/// <param name="date">起始時間</param>
		/// <returns>相隔秒數</returns>
		public static double SecondsFrom(DateTime date) {
			// Uses local time, and the result is negative when the date lies in the future.
			TimeSpan span = DateTime.Now.Subtract(date);

			return span.TotalSeconds;
		}
	}
}
