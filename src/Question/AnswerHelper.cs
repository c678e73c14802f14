/*
 * Converts quiz answers between stored integers and display text. Codes 1 to 5 stand for one
 * letter, codes 32 to 63 hold a letter set as bits above a 32 flag, int.MaxValue stands for "0",
 * and other numbers are decimals scaled by 10000. ToInt reverses ToAbc, ToSwapAbc remaps letters
 * through a permutation before formatting, and XeploaiCH tags table rows by question type.
 */
using System;
using System.Data;
using System.Linq;
using SelvaRa.Common;

namespace SelvaRa.Question
{
    internal class AnswerHelper
    {
        internal const string AString = "ABCDE";
        /// <summary>
        /// Scale for numeric answers: 1.5 is stored as 15000 and printed back as 1.5.
        /// </summary>
        public const decimal AnswerDec = 10000m;
        /// <summary>
        /// Flag bit marking a letter-set code; bits 0 to 4 then stand for A to E.
        /// </summary>
        private const int m_answer = 32;

        internal static string ToAbc(int answer)
        {
            if (answer == 0)
            {
                return "";
            }
            if (answer == int.MaxValue)
            {
                return "0";
            }
            if (answer > 0 && answer <= AString.Length)
            {
                return AString[answer - 1].AsString();
            }
            // Example: 37 is 32+4+1, so bits 0 and 2 give AC. Codes 6 to 31 match no branch and
            // print as decimals, so 6 gives 0.0006.
            if (answer >= m_answer && answer < 64)
            {
                var ansstr = "";
                for (var i = 0; i < AString.Length; i++)
                {
                    if ((answer & (int)Math.Pow(2, i)) > 0)
                    {
                        ansstr += AString[i];
                    }
                }
                return ansstr;
            }
            return (answer / AnswerDec).ToString();
        }

        internal static int ToInt(string answer)
        {
            if (answer.IsEmptyString())
            {
                return 0;
            }
            if (answer == "0")
            {
                return int.MaxValue;
            }
            answer = answer?.ToUpper() ?? "";
            // Any text longer than one character that does not parse as a number is treated as a
            // letter set. Letters outside A to E add nothing, so "XY" gives 32; a repeated letter
            // counts once.
            if (answer.Length > 1 && answer.ParseDec() == decimal.Zero)
            {
                var powa = answer.AsEnumerable().Distinct().Select(x => AString.Contains(x) ? (int)Math.Pow(2, x - 'A') : 0).Sum(x => x);
                return m_answer + powa;
            }
            if (answer.Length == 1 && AString.Contains(answer))
            {
                return AString.IndexOf(answer) + 1;
            }
            // Numeric text is scaled and rounded, so 0.25 gives 2500; when ParseDec gives zero,
            // IndexOf returns -1 for text outside ABCDE, giving 0.
            return answer.ParseDec() != decimal.Zero ? (int)Math.Round(answer.ParseDec() * AnswerDec) : AString.IndexOf(answer) + 1;
        }

        internal static string ChangeToABC(int answer)
        {
            return ToAbc(answer);
        }

        internal static int ChangeToInt(String answer)
        {
            return ToInt(answer);
        }

        internal static string ChangeToABC(Object answerNum)
        {
            if (answerNum.AsString() == "")
            {
                answerNum = 0;
            }
            return ChangeToABC(answerNum.ParseInt());
        }

        internal static string ToSwapAbc(int answer, string[] swap)
        {
            if (answer == 0)
            {
                return "";
            }
            // Bit k of the new code is set when the answer holds the letter swap[k], so swap needs
            // five upper-case letters. With swap B,A,C,D,E, code 33 (A) becomes 34 and prints B.
            if (answer > m_answer && answer < 64)
            {
                var newswap = m_answer;
                if ((answer & (int)Math.Pow(2, swap[0][0] - 'A')) > 0)
                    newswap += 1;
                if ((answer & (int)Math.Pow(2, swap[1][0] - 'A')) > 0)
                    newswap += 2;
                if ((answer & (int)Math.Pow(2, swap[2][0] - 'A')) > 0)
                    newswap += 4;
                if ((answer & (int)Math.Pow(2, swap[3][0] - 'A')) > 0)
                    newswap += 8;
                if ((answer & (int)Math.Pow(2, swap[4][0] - 'A')) > 0)
                    newswap += 16;
                answer = newswap;
            }
            else if (answer > 0 && answer <= 5)
            {
                // A single letter maps to its position in swap plus one, or 0 if swap lacks it.
                answer = swap.ToList().IndexOf(AString[answer - 1].ToString()) + 1;
            }
            return ToAbc(answer);
        }

        internal static void XeploaiCH(System.Data.DataTable etb, string fieldda, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, string>> qtypes)
        {
            // Maps each of A to D to Đ if present, else S, so AC gives ĐSĐS.
            Func<string, string> toDS = x => string.Join("", "ABCD".Select(c => x.Contains(c) ? "Đ" : "S").ToArray());
            // Rows are matched on the integer in column cauhoi against the keys, and unmatched
            // rows are left alone. ToList forces the lazy join so the writes happen.
            etb.AsEnumerable().Join(qtypes, r => r["cauhoi"].ParseInt(), q => q.Key, (x, y) => {
                x["loaich"] = y.Value;
                if (y.Value == "Y" && fieldda.IsEmptyString() == false)
                {
                    x["ghichu"] = toDS(x[fieldda].AsString());
                }
                return x;
            }).ToList();
        }
    }
}
