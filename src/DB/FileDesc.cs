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
            // True once the licence expire date lies before the current time.
            return AQ.Common.Security.KeyManager.LSInfo.ExpireDate.CompareTo(DateTime.Now) < 0;
        }
    }
}
