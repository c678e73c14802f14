using System;
using LiteDB;

namespace SelvaRa.DB
{
    class FileDesc : EntityBase
    {   
        public string FileName { get; set; }
        public string Version { get; set; }
        public bool IsAQ { get; set; }

        public bool ValidVersion()
        {
            // True while the licence's upgrade period has not ended.
            return AQ.Common.Security.KeyManager.LSInfo.ExpireDate.CompareTo(DateTime.Now) >= 0;
        }
    }
}
