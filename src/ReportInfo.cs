namespace SelvaRa
{
    /// <summary>The customer's report lines read from CustInfo.xml (info/report).</summary>
    public class ReportInfo
    {
        public string DV1;
        public string DV2;
        public string KT;
        /// <summary>May edit the report when scanning.</summary>
        public bool Edit;
    }
}
