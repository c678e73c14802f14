/*
 * Null-tolerant string and number helpers, written as extension methods. Every helper maps null to
 * an empty string before working, so none of them throws on null input. Failed number parses
 * return a fallback value instead of raising an exception.
 */
using System;
using System.Globalization;

namespace SelvaRa.Common
{
    static class StringFunctions
    {
        /// <summary>
        /// Whitespace counts as empty: "   " trims to "" and returns true.
        /// </summary>
        public static bool IsEmptyString(this string src)
        {
            return src == null || src.TrimAll() == "";
        }

        public static bool StrIsNullOrEmpty(this string src) => string.IsNullOrEmpty(src);

        public static string TrimAll(this string st)
        {
            st = st ?? "";
            return st.Trim();
        }

        public static string UpperCase(this string st)
        {
            st = st ?? "";
            return st.ToUpper();
        }

        public static string LowerCase(this string st)
        {
            st = st ?? "";
            return st.ToLower();
        }

        public static string AsString(this object st)
        {
            if (st == null) return "";
            return st.ToString();
        }


        private static string GetString(this object st)
        {
            if (st == null) return "";
            return st.ToString();
        }
        #region "Number Conversion"
        /// <summary>
        /// Leading and trailing spaces are trimmed before parsing, so " 42 " gives 42. Non-numeric
        /// text, null or a value outside int range returns defautVal, which is 0 unless given.
        /// </summary>
        public static int ParseInt(this object val, int defautVal = 0)
        {
            var s = val.GetString();
            int r;
            if (!int.TryParse(s.TrimAll(), out r))
                r = defautVal;
            return r;
        }
        public static long ParseInt64(this object val)
        {
            var s = val.GetString();
            long r = 0;
            // TryParse sets r to 0 on failure, so bad input returns 0 and has no caller-chosen
            // default.
            long.TryParse(s.TrimAll(), out r);
            return r;
        }

        public static T GetValueOrDefault<T>(this T obj)
        {

            if (obj == null) return default(T);

            return obj;
        }

        /// <summary>
        /// Parsing goes through decimal, so a number outside decimal range yields 0 rather than a
        /// large double.
        /// </summary>
        public static double ParseDouble(this object val)
        {
            return (double)val.ParseDec();
        }
        public static float ParseFloat(this object val)
        {
            return (float)val.ParseDec();
        }
        public static decimal ParseDec(this object val)
        {
            decimal r = new decimal();
            // NumberStyles.Any with a null provider uses the current culture. It also accepts
            // currency symbols, thousands separators and parentheses, so "(1,200)" parses as -1200
            // on an en-US system.
            decimal.TryParse(val.GetString().TrimAll(), NumberStyles.Any, null, out r);
            return r;
        }
        #endregion "Number Conversion"
    }
}
