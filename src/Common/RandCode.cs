using System;

namespace SelvaRa.Common
{
    /// <summary>Random exam codes (mã đề) for generated shuffled papers.</summary>
    static class RandCode
    {
        private static readonly Random rand = new Random();

        /// <summary>A code from 1 to 999; callers pad it to three digits.</summary>
        public static int getmade()
        {
            lock (rand)
                return rand.Next(1, 1000);
        }
    }
}
