using System.IO;
using System.Text;
using Borland.Vcl;

namespace MyIniFiles
{
    /// <summary>
    /// The program's in-memory ini file: Delphi's TMemIniFile (nothing reaches the disk until
    /// UpdateFile), plus writing a whole section from "Name=Value" lines and saving in a chosen
    /// encoding. With bUTF8 the file is saved as UTF-8.
    /// </summary>
    public partial class TMyMemIniFile : TMemIniFile
    {
        private readonly bool FUTF8;

        public TMyMemIniFile(string FileName, bool bUTF8) : base(FileName)
        {
            FUTF8 = bUTF8;
        }

        public override void UpdateFile()
        {
            if (FUTF8) UpdateFileWithEncoding(Encoding.UTF8);
            else base.UpdateFile();
        }

        /// <summary>Saves the file in the given encoding.</summary>
        public void UpdateFileWithEncoding(Encoding AEncoding)
        {
            StringBuilder SB = new StringBuilder();
            foreach (var S in FSections)
            {
                SB.Append('[').Append(S.Key).Append("]\r\n");
                foreach (var K in S.Value) SB.Append(K.Key).Append('=').Append(K.Value).Append("\r\n");
                SB.Append("\r\n");
            }
            string Dir = Path.GetDirectoryName(Path.GetFullPath(FFileName));
            if (!Directory.Exists(Dir)) Directory.CreateDirectory(Dir);
            File.WriteAllText(FFileName, SB.ToString(), AEncoding);
        }

        /// <summary>Replaces the section's keys by the "Name=Value" lines of Strings.</summary>
        public void WriteSection(string Section_, TStrings Strings)
        {
            EraseSection(Section_);
            for (int i = 0; i < Strings.Count; i++)
            {
                string L = Strings.get_Strings(i);
                int P = L.IndexOf('=');
                if (P < 0) WriteString(Section_, L, "");
                else WriteString(Section_, L.Substring(0, P), L.Substring(P + 1));
            }
        }
    }
}
