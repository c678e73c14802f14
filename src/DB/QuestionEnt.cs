/*
 * Holds one exported question as stored in the LiteDB export file, with the question text,
 * answers, custom answer and media kept as raw byte arrays.
 */
using System;

namespace SelvaRa.DB
{
    class QuestionEnt : EntityBase
    {
        public Guid QuestionID { get; set; }
        public string QuestionNbr { get; set; }
        /// <summary>
        /// Never empty after export, since rows without a class take the default class.
        /// </summary>
        public Guid ClassID { get; set; }
        public Guid SubjectID { get; set; }
        public Guid OSubjectID { get; set; }
        public byte[] Content { get; set; }
        public byte[] Question { get; set; }
        public long NoOfAnswers { get; set; }
        public long TheAnswer { get; set; }
        public byte[] Answer1 { get; set; }
        public byte[] Answer2 { get; set; }
        public byte[] Answer3 { get; set; }
        public byte[] Answer4 { get; set; }
        public byte[] Answer5 { get; set; }
        public byte[] CustomAnswer { get; set; }
        public bool Answer1SwapYN { get; set; }
        public bool Answer2SwapYN { get; set; }
        public bool Answer3SwapYN { get; set; }
        public bool Answer4SwapYN { get; set; }
        public bool Answer5SwapYN { get; set; }
        public long MaxAnswerLen { get; set; }
        public bool SkipAnswersYN { get; set; }
        public bool GroupYN { get; set; }
        public bool ChildYN { get; set; }
        /// <summary>
        /// Links a child question to its parent. Exporting a selected question also pulls in every
        /// row whose parent ID matches it.
        /// </summary>
        public Guid ParentID { get; set; }
        public long NoOfChildren { get; set; }
        public bool ChildSwapYN { get; set; }
        public long ChildOrderNo { get; set; }
        public short DiffID { get; set; }
        public bool HasMedia { get; set; }
        public string MediaName { get; set; }
        public byte[] MediaContent { get; set; }
        /// <summary>
        /// Set to the exporting program's product version.
        /// </summary>
        public string QVersion { get; set; }
    }
}
