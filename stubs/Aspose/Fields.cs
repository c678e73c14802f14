// Stand-in for Aspose.Words.Fields (not available here): fields kept in paragraphs (hyperlinks are what the program makes). See README.
namespace Aspose.Words.Fields
{
    public enum FieldType { FieldNone, FieldHyperlink }

    public class Field
    {
        internal Field() { }

        /// <summary>A locked field keeps its result when fields are updated.</summary>
        public bool IsLocked { get; set; }

        /// <summary>The text the field shows.</summary>
        public string Result { get; set; } = "";

        public virtual string GetFieldCode() => "";
        internal Field Copy() => (Field)MemberwiseClone();
    }

    public class FieldHyperlink : Field
    {
        internal FieldHyperlink() { }

        public string Address { get; set; }
        public override string GetFieldCode() => "HYPERLINK \"" + Address + "\"";
    }
}
