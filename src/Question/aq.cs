namespace SelvaRa.Question
{
    /// <summary>A pair: an index (or key) and the value found at it.</summary>
    public class aq<TI, TV>
    {
        public TI i;
        public TV v;

        public aq(TI i, TV v)
        {
            this.i = i;
            this.v = v;
        }
    }
}
