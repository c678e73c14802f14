/*
 * Carries a data field name and an expression as a read-only pair, fixed at construction.
 */
namespace SelvaRa.Scanner.Define.Objects
{
    internal class McDragData
    {
        public McDragData(string dataField, string expression)
        {
            this.dataField = string.Empty;
            this.expression = string.Empty;



            this.dataField = dataField;
            this.expression = expression;
        }


        private string dataField;
        public string DataField
        {
            get
            {
                return dataField;
            }
        }
        private string expression;
        public string Expression
        {
            get
            {
                return expression;
            }
        }
    }
}
