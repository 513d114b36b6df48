using System.Text;

namespace GeneralClasses
{
    /// <summary>Builds a long string piece by piece (HTML pages, lists).</summary>
    public partial class TStrAppender
    {
        private readonly StringBuilder FBuilder = new StringBuilder();
        private readonly bool FAddNewLine;

        /// <summary>With bAddNewLine each AddStr ends its piece with a line break.</summary>
        public TStrAppender(bool bAddNewLine)
        {
            FAddNewLine = bAddNewLine;
        }

        public void AddStr(string S)
        {
            FBuilder.Append(S);
            if (FAddNewLine) FBuilder.Append("\r\n");
        }

        /// <summary>Appends S1 then S2.</summary>
        public void Add2Str(string S1, string S2)
        {
            FBuilder.Append(S1).Append(S2);
            if (FAddNewLine) FBuilder.Append("\r\n");
        }

        public string GetString() { return FBuilder.ToString(); }
        public void Free() { FBuilder.Length = 0; }
    }
}
