/*
 * Lenient string conversions that return a fallback value instead of throwing on bad input.
 */
using System;

namespace EvreTix.Common
{
    public static class DataConverter
    {
        /// <summary>
        /// 转为整数, 空或非数字时为0
        /// </summary>
        public static int CLng(string input)
        {
            int value;
            // "12" gives 12. An empty string, null, "1.5" or "3000000000" (beyond the int range)
            // gives 0.
            return int.TryParse(input, out value) ? value : 0;
        }
        /// <summary>
        /// 转为日期, 无法识别时为DateTime.MinValue
        /// </summary>
        public static DateTime CDate(string input)
        {
            DateTime value;
            // Parsing follows the current culture's date formats.
            return DateTime.TryParse(input, out value) ? value : DateTime.MinValue;
        }
    }
}
