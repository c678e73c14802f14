/*
 * Converts Unicode Vietnamese text to the ABC font encoding by swapping characters one for one.
 * Two tables paired by index give the letter and its code, and a lookup map built from them on the
 * first call is reused afterwards.
 */
using System.Collections.Generic;
using System.Text;

namespace SelvaRa.Common
{
    /// <summary>
    /// Converts Unicode Vietnamese text to the ABC (TCVN3) font encoding. TCVN3 has no capitals
    /// with tone marks: those take the small letter's code, as the ABC capital fonts draw them.
    /// </summary>
    static class VnFontConverter
    {
        private const string Unicode =
            "ĂÂÊÔƠƯĐăâêôơưđ" +
            "àảãáạằẳẵắặầẩẫấậèẻẽéẹềểễếệìỉĩíịòỏõóọồổỗốộờởỡớợùủũúụừửữứựỳỷỹýỵ";
        private static readonly int[] Abc =
        {
            0xA1, 0xA2, 0xA3, 0xA4, 0xA5, 0xA6, 0xA7, 0xA8, 0xA9, 0xAA, 0xAB, 0xAC, 0xAD, 0xAE,
            0xB5, 0xB6, 0xB7, 0xB8, 0xB9, 0xBB, 0xBC, 0xBD, 0xBE, 0xC6, 0xC7, 0xC8, 0xC9, 0xCA, 0xCB,
            0xCC, 0xCE, 0xCF, 0xD0, 0xD1, 0xD2, 0xD3, 0xD4, 0xD5, 0xD6, 0xD7, 0xD8, 0xDC, 0xDD, 0xDE,
            0xDF, 0xE1, 0xE2, 0xE3, 0xE4, 0xE5, 0xE6, 0xE7, 0xE8, 0xE9, 0xEA, 0xEB, 0xEC, 0xED, 0xEE,
            0xEF, 0xF1, 0xF2, 0xF3, 0xF4, 0xF5, 0xF6, 0xF7, 0xF8, 0xF9, 0xFA, 0xFB, 0xFC, 0xFD, 0xFE
        };
        /// <summary>
        /// Built on the first call and kept for every later call.
        /// </summary>
        private static Dictionary<char, char> map;

        public static string UniToAbc(string text)
        {
            if (map == null)
            {
                var m = new Dictionary<char, char>();
                for (int i = 0; i < Unicode.Length; i++)
                {
                    // Both tables hold 74 entries, so index i of the letter string always has a
                    // partner code.
                    m[Unicode[i]] = (char)Abc[i];
                    char upper = char.ToUpper(Unicode[i]);
                    // Capitals not listed take their small letter's code: 'ắ' is listed, 'Ắ' is
                    // not, so both get the same code. A listed capital such as 'Ă' keeps its own
                    // entry.
                    if (!m.ContainsKey(upper)) m[upper] = (char)Abc[i];
                }
                map = m;
            }
            // Null becomes "". FormC joins a base letter and a separate tone mark into one
            // precomposed character, so the map can find it; characters not in the map pass
            // through unchanged.
            var sb = new StringBuilder((text ?? "").Normalize(NormalizationForm.FormC));
            for (int i = 0; i < sb.Length; i++)
                if (map.TryGetValue(sb[i], out char c)) sb[i] = c;
            return sb.ToString();
        }
    }
}
