using System.IO;

namespace DirsCollection
{
    /// <summary>
    /// Directories kept with a session, each under a label. The definition file (e.g. DirsDef.def)
    /// lists them ([Dirs] label=folder name); the folders lie beside it. With bDelOnFree the folders
    /// are deleted when the collection is freed (a session that was never saved); with
    /// bDelDefOnFree the definition file too.
    /// </summary>
    public partial class TLra_DirsCollection
    {
        private const string SECTION = "Dirs";
        private readonly string FDefFile;
        private bool FDelOnFree;
        private readonly bool FDelDefOnFree;
        private readonly Borland.Vcl.TMemIniFile FDefs;

        public TLra_DirsCollection(string DefFile, bool bDelOnFree, bool bDelDefOnFree)
        {
            FDefFile = DefFile ?? "";
            FDelOnFree = bDelOnFree;
            FDelDefOnFree = bDelDefOnFree;
            FDefs = new Borland.Vcl.TMemIniFile(FDefFile);
        }

        private string BaseDir { get { return Path.GetDirectoryName(Path.GetFullPath(FDefFile)); } }

        /// <summary>Makes the folder DirName beside the definition file under Label and returns its full path.</summary>
        public string MakeDir(string Label, string DirName)
        {
            string Full = Path.Combine(BaseDir, DirName);
            Directory.CreateDirectory(Full);
            FDefs.WriteString(SECTION, Label, DirName);
            FDefs.UpdateFile();
            return Full;
        }

        /// <summary>The folder of Label with a trailing separator; empty when the label is unknown.</summary>
        public string GetDirPath(string Label)
        {
            string DirName = FDefs.ReadString(SECTION, Label, "");
            if (DirName == "") return "";
            return Path.Combine(BaseDir, DirName) + Path.DirectorySeparatorChar;
        }

        /// <summary>Copies every folder, and the definitions, beside NewDefFile.</summary>
        public void CopyTo(string NewDefFile)
        {
            string NewBase = Path.GetDirectoryName(Path.GetFullPath(NewDefFile));
            Directory.CreateDirectory(NewBase);
            Borland.Vcl.TMemIniFile NewDefs = new Borland.Vcl.TMemIniFile(NewDefFile);
            Borland.Vcl.TStringList Labels = new Borland.Vcl.TStringList();
            FDefs.ReadSection(SECTION, Labels);
            for (int i = 0; i < Labels.Count; i++)
            {
                string DirName = FDefs.ReadString(SECTION, Labels.get_Strings(i), "");
                CopyDir(Path.Combine(BaseDir, DirName), Path.Combine(NewBase, DirName));
                NewDefs.WriteString(SECTION, Labels.get_Strings(i), DirName);
            }
            NewDefs.UpdateFile();
        }

        private static void CopyDir(string Src, string Dst)
        {
            if (!Directory.Exists(Src)) return;
            Directory.CreateDirectory(Dst);
            foreach (string F in Directory.GetFiles(Src)) File.Copy(F, Path.Combine(Dst, Path.GetFileName(F)), true);
            foreach (string D in Directory.GetDirectories(Src)) CopyDir(D, Path.Combine(Dst, Path.GetFileName(D)));
        }

        /// <summary>Deletes every folder of the collection and its definition file.</summary>
        public void DeleteAll()
        {
            Borland.Vcl.TStringList Labels = new Borland.Vcl.TStringList();
            FDefs.ReadSection(SECTION, Labels);
            for (int i = 0; i < Labels.Count; i++)
            {
                string Dir = Path.Combine(BaseDir, FDefs.ReadString(SECTION, Labels.get_Strings(i), ""));
                try { if (Directory.Exists(Dir) && Dir != BaseDir) Directory.Delete(Dir, true); } catch (System.Exception) { }
            }
            FDefs.EraseSection(SECTION);
            Lra_Functions.Units.Lra_Functions.SafeDeleteFile(FDefFile);
        }

        public void SetDelOnFree(bool bDelOnFree) { FDelOnFree = bDelOnFree; }

        /// <summary>Lets go of the collection's resources without deleting anything.</summary>
        public void FreeResources()
        {
            FDelOnFree = false;
        }

        public void Free()
        {
            if (FDelOnFree) DeleteAll();
            else if (FDelDefOnFree) Lra_Functions.Units.Lra_Functions.SafeDeleteFile(FDefFile);
        }
    }
}
