using LiteDB;
using SelvaRa.Common;

namespace SelvaRa.Sample
{
    /// <summary>
    /// Edits the passage of one question group of a paper (SamplePaperGroup.Content), the text
    /// printed above the group's questions. Saving empty text clears it.
    /// </summary>
    public class GroupEditor : QBank.AEditor
    {
        public string GroupNo = "0";
        public ObjectId PaperID = ObjectId.Empty;

        public GroupEditor()
        {
            SetTitle("Nội Dung Nhóm Câu Hỏi");
        }

        protected override string Caption => "Nội Dung Nhóm " + GroupNo;

        protected override object LoadContent() =>
            DbConnect.ReadImage("Select Content From SamplePaperGroup Where PaperID=@0 And GroupNo=@1", "Content", BaseConnection, PaperID, GroupNo.ParseInt(0));

        protected override void SaveContent(object content)
        {
            if (DbConnect.ExecSql("Update SamplePaperGroup Set Content=@0 Where PaperID=@1 And GroupNo=@2", BaseConnection, content, PaperID, GroupNo.ParseInt(0)) == 0)
                DbConnect.ExecSql("Insert Into SamplePaperGroup(PaperID, GroupNo, Content) Values(@1, @2, @0)", BaseConnection, content, PaperID, GroupNo.ParseInt(0));
        }
    }
}
