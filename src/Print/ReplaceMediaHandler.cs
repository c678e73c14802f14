using SelvaRa.Common;
using SelvaRa.WordApp;
using System.Collections;
using Aspose.Words;
using Aspose.Words.Fields;
using Aspose.Words.Replacing;
using LiteDB;

namespace SelvaRa.Print
{
    /// <summary>
    /// Replaces each match with an empty, locked hyperlink whose address carries the question id.
    /// The question id comes from the constructor.
    /// </summary>
    public class ReplaceMediaHandler : IReplacingCallback
    {
        private ObjectId qID = ObjectId.Empty;
        public ReplaceMediaHandler(ObjectId id)
        {
            qID = id;
        }
        public ReplaceAction Replacing(ReplacingArgs args)
        {
            ArrayList runs = FindAndSplitMatchRuns(args);

            DocumentBuilder builder = new DocumentBuilder((Document)args.MatchNode.Document);
            // The builder is placed on the last matched run, so the hyperlink goes where the
            // matched text was. The runs are removed only after the insert.
            builder.MoveTo(runs[runs.Count - 1] as Node);

            var field = (FieldHyperlink)builder.InsertHyperlink("", "", false);
            field.Address = $"http://media,{qID}";
            // Locked so that updating fields in the document leaves the address unchanged.
            field.IsLocked = true;

            // Remove the runs that held the matched text.
            foreach (Run run in runs)
                run.Remove();

            // Skip, because the matched runs have already been replaced by hand here; the engine
            // must not replace the text again.
            return ReplaceAction.Skip;
        }


        /// <summary>
        /// Splits the runs around the match so that the matched text is held by runs of its own,
        /// and returns those runs.
        /// </summary>
        public ArrayList FindAndSplitMatchRuns(ReplacingArgs args)
        {
            // The match text can be split across multiple runs, so we need to split them all,
            // and save a group of consecutive runs which contain the match text.
            Node currentNode = args.MatchNode;

            // If the match node is already a run of its own, this will save a small amount of unnecessary splitting.
            if (args.MatchOffset > 0)
                currentNode = SplitRun((Run)currentNode, args.MatchOffset); // Split the original run, and continue with the second (split) part...

            ArrayList matchRuns = new ArrayList();

            // This is the length of text remaining to be matched.
            int remainingLength = args.Match.Value.Length;

            // Collects runs that lie fully inside the match. It stops at the first run whose text
            // is longer than what is left to match.
            while ((remainingLength > 0) && (currentNode != null)
                && (currentNode.GetText().Length <= remainingLength))
            {
                matchRuns.Add(currentNode);
                remainingLength -= currentNode.GetText().Length;

                // Move to the next sibling node that is a run.
                do
                {
                    // Only runs are counted; other sibling nodes are stepped over without reducing
                    // the remaining length.
                    currentNode = currentNode.NextSibling;
                }
                while (currentNode != null && currentNode.NodeType != NodeType.Run);
            }

            // The match ends inside this run. After the split the run keeps only its first part,
            // so it can be removed as a whole.
            if ((currentNode != null) && (remainingLength > 0))
            {
                // Split this node where the match text ends and keep its first part.
                SplitRun((Run)currentNode, remainingLength);
                matchRuns.Add(currentNode);
            }

            return matchRuns;
        }

        /// <summary>
        /// Splits text of the specified run into two new runs.
        /// Inserts the new runs into the paragraph and removes the old run.
        /// </summary>
        private Run SplitRun(Run run, int position)
        {
            // A deep clone keeps the run's formatting on the second part.
            Run afterRun = (Run)run.Clone(true);
            afterRun.Text = run.Text.Substring(position);
            run.Text = run.Text.Substring(0, position);

            run.ParentNode.InsertAfter(afterRun, run);
            return afterRun;
        }
    }
}
