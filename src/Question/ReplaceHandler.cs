using Aspose.Words.Replacing;

namespace SelvaRa.Question
{
    /// <summary>
    /// Replacing callback for one tag (e.g. the question break "breaktag"): with remove the engine
    /// replaces each match, otherwise the text is left as it is.
    /// </summary>
    public class ReplaceHandler : IReplacingCallback
    {
        public readonly string Tag;
        private readonly bool remove;

        public ReplaceHandler(string tag, bool remove)
        {
            Tag = tag;
            this.remove = remove;
        }

        public ReplaceAction Replacing(ReplacingArgs args)
        {
            return remove ? ReplaceAction.Replace : ReplaceAction.Skip;
        }
    }
}
