// Stand-in for the maker's licensing library (not available here): it always refuses.
// No key, list or setting makes it accept; the program runs as the unregistered trial.
using System;

namespace AQ.Common.Security
{
    public class LicenceInfo
    {
        public bool IsExpire { get; } = true;
        public DateTime ExpireDate { get; } = DateTime.MinValue;
    }

    public static class KeyManager
    {
        /// <summary>The validated licence's info: never valid, already expired.</summary>
        public static LicenceInfo LSInfo { get; } = new LicenceInfo();

        /// <summary>The validated key: none.</summary>
        public static string PKey => null;

        /// <summary>Checks the licence list for the product code: 0, no licence found.</summary>
        public static int ValidateK(string list, string productCode) => 0;
    }
}
