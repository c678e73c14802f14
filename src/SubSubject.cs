/*
 * Describes a paper or one part of a grouped paper by start offset, question count and answer
 * structure; SubPaper adds the IDs and flags the CurPaper setter loads.
 */
namespace SelvaRa
{
    public class SubSubject
    {
        public string Nbr;
        public int Start;
        public int QuestCount;
        public bool IsGroup;
        public bool MergeView;
        public int TotalTime;
        public string StartTime;
        public string Struct;

        //Methods
        public bool IsGroupWithMerge() { return IsGroup && MergeView; }
        public bool IsGroupWithoutMerge() { return IsGroup && !MergeView; }
        /// <summary>
        /// Both read PublicVars.CurSubjectGroup, null until a paper is found; a non-group is single
        /// when it is the current group itself, otherwise a part.
        /// </summary>
        public bool IsSingle { get { return !IsGroup && PublicVars.CurSubjectGroup.Nbr == Nbr ; } }
        public bool IsPartSub { get { return !IsGroup && PublicVars.CurSubjectGroup.Nbr != Nbr; } }
    }

    public class SubPaper : SubSubject
    {
        public LiteDB.ObjectId ID = LiteDB.ObjectId.Empty;
        public LiteDB.ObjectId SubID = LiteDB.ObjectId.Empty;
        public string Descr;
        public int CurQuestCount;
        public bool HasSwapPaper;
        public bool NoSwapAnswers;
        public bool IsLocked;
        public int NoOfAnswers;
        public string SubDescr;
        public string QuestNoPrefix;
    }
}
