// The Word report's preferences (unit RG_AnalysisPreferences), written from its callers
// (TMainForm.CreateWordReport, LoadPrevRepSettings/SaveLastRepSettings, RG_Wizard): the include
// switches live here, the file and folder names in the report library's preferences
// (SetRGLibPrefs); both are kept in the application settings ini, section [ReportGenerator].
using RCW_ReportGeneratorLib;

namespace RG_AnalysisPreferences
{
    /// <summary>
    /// Nine include switches and the base name live in fields of this object, while logo, folders
    /// and file name live in FPrefs; LoadFromFile and SaveToFile carry both groups, except the base
    /// name, through one ini section.
    /// </summary>
    public class TRG_AnaRepPreferences : RG_AnalysisInterfaces.IRG_AnaRepPreferences
    {
        /// <summary>
        /// Shared by LoadFromFile and SaveToFile, so the keys that are saved are the ones that are
        /// read back.
        /// </summary>
        internal const string Section = "ReportGenerator";
        /// <summary>
        /// Starts as a fresh library preferences object, so the logo and name accessors work before
        /// SetRGLibPrefs is called.
        /// </summary>
        internal IRG_Preferences FPrefs = new RG_PreferencesClass();
        /// <summary>
        /// Until SetToDefaultValues or LoadFromFile runs, every switch is false.
        /// </summary>
        internal bool FIncFirstPage, FIncBPDesc, FIncTableOfContents, FIncGraphDet, FIncGraphDesc,
            FIncGraphNotes, FIncMsrDescAppendix, FIncScenarioConfig, FIncExecSummary;
        /// <summary>
        /// It is never written to or read from the ini, so it lasts only as long as this object.
        /// </summary>
        internal string FRepBaseName = "";

        /// <summary>
        /// Only the reference is replaced: values set through the logo, folder or file accessors
        /// before this call stay on the earlier object. Call it before loading or setting them.
        /// </summary>
        public void SetRGLibPrefs(IRG_Preferences Prefs) { FPrefs = Prefs; }

        /// <summary>
        /// Every switch becomes true except IncBPDesc. The logo is turned off and the logo, output
        /// folder, images folder and report file names are emptied; FRepBaseName is left as it is.
        /// </summary>
        public void SetToDefaultValues()
        {
            FIncFirstPage = FIncTableOfContents = FIncGraphDet = FIncGraphDesc = FIncGraphNotes = true;
            FIncMsrDescAppendix = FIncScenarioConfig = FIncExecSummary = true;
            FIncBPDesc = false;
            FPrefs.IncCompanyLogo = false;
            FPrefs.CompanyLogoBMP = "";
            FPrefs.OutputDir = "";
            FPrefs.ImagesDir = "";
            FPrefs.RepFileName = "";
        }

        /// <summary>
        /// Resetting first makes each key missing from the file fall back to its default. For
        /// example, a file holding only IncBPDesc=1 yields all nine switches true.
        /// </summary>
        public void LoadFromFile(string FileName)
        {
            // TMemIniFile reads the whole file into memory; a file that does not exist gives no
            // keys, so every value stays at its default.
            Borland.Vcl.TMemIniFile Ini = new Borland.Vcl.TMemIniFile(FileName);
            SetToDefaultValues();
            FIncFirstPage = Ini.ReadBool(Section, "IncFirstPage", FIncFirstPage);
            FIncBPDesc = Ini.ReadBool(Section, "IncBPDesc", FIncBPDesc);
            FIncTableOfContents = Ini.ReadBool(Section, "IncTableOfContents", FIncTableOfContents);
            FIncGraphDet = Ini.ReadBool(Section, "IncGraphDet", FIncGraphDet);
            FIncGraphDesc = Ini.ReadBool(Section, "IncGraphDesc", FIncGraphDesc);
            FIncGraphNotes = Ini.ReadBool(Section, "IncGraphNotes", FIncGraphNotes);
            FIncMsrDescAppendix = Ini.ReadBool(Section, "IncMsrDescAppendix", FIncMsrDescAppendix);
            FIncScenarioConfig = Ini.ReadBool(Section, "IncScenarioConfig", FIncScenarioConfig);
            FIncExecSummary = Ini.ReadBool(Section, "IncExecSummary", FIncExecSummary);
            // These reads pass literal defaults, which equal what SetToDefaultValues has just
            // stored.
            FPrefs.IncCompanyLogo = Ini.ReadBool(Section, "IncCompanyLogo", false);
            FPrefs.CompanyLogoBMP = Ini.ReadString(Section, "CompanyLogo", "");
            FPrefs.OutputDir = Ini.ReadString(Section, "OutputDir", "");
            FPrefs.ImagesDir = Ini.ReadString(Section, "ImagesDir", "");
            FPrefs.RepFileName = Ini.ReadString(Section, "RepFileName", "");
        }

        /// <summary>
        /// Writes fourteen keys into the section. TMemIniFile loads the existing file first, so
        /// other sections and keys already in it are written back with it.
        /// </summary>
        public void SaveToFile(string FileName)
        {
            Borland.Vcl.TMemIniFile Ini = new Borland.Vcl.TMemIniFile(FileName);
            Ini.WriteBool(Section, "IncFirstPage", FIncFirstPage);
            Ini.WriteBool(Section, "IncBPDesc", FIncBPDesc);
            Ini.WriteBool(Section, "IncTableOfContents", FIncTableOfContents);
            Ini.WriteBool(Section, "IncGraphDet", FIncGraphDet);
            Ini.WriteBool(Section, "IncGraphDesc", FIncGraphDesc);
            Ini.WriteBool(Section, "IncGraphNotes", FIncGraphNotes);
            Ini.WriteBool(Section, "IncMsrDescAppendix", FIncMsrDescAppendix);
            Ini.WriteBool(Section, "IncScenarioConfig", FIncScenarioConfig);
            Ini.WriteBool(Section, "IncExecSummary", FIncExecSummary);
            Ini.WriteBool(Section, "IncCompanyLogo", FPrefs.IncCompanyLogo);
            Ini.WriteString(Section, "CompanyLogo", FPrefs.CompanyLogoBMP);
            Ini.WriteString(Section, "OutputDir", FPrefs.OutputDir);
            Ini.WriteString(Section, "ImagesDir", FPrefs.ImagesDir);
            Ini.WriteString(Section, "RepFileName", FPrefs.RepFileName);
            // Changes are kept in memory until this call writes the file; without it nothing is
            // saved.
            Ini.UpdateFile();
        }

        public bool GetIncFirstPage() { return FIncFirstPage; } public void SetIncFirstPage(bool Value) { FIncFirstPage = Value; }
        public bool GetIncBPDesc() { return FIncBPDesc; } public void SetIncBPDesc(bool Value) { FIncBPDesc = Value; }
        public bool IncBPDesc { get { return FIncBPDesc; } set { FIncBPDesc = value; } }
        public bool GetIncTableOfContents() { return FIncTableOfContents; } public void SetIncTableOfContents(bool Value) { FIncTableOfContents = Value; }
        public bool GetIncGraphDet() { return FIncGraphDet; } public void SetIncGraphDet(bool Value) { FIncGraphDet = Value; }
        public bool GetIncGraphDesc() { return FIncGraphDesc; } public void SetIncGraphDesc(bool Value) { FIncGraphDesc = Value; }
        public bool GetIncGraphNotes() { return FIncGraphNotes; } public void SetIncGraphNotes(bool Value) { FIncGraphNotes = Value; }
        public bool GetIncMsrDescAppendix() { return FIncMsrDescAppendix; } public void SetIncMsrDescAppendix(bool Value) { FIncMsrDescAppendix = Value; }
        public bool GetIncScenarioConfig() { return FIncScenarioConfig; } public void SetIncScenarioConfig(bool Value) { FIncScenarioConfig = Value; }
        public bool GetIncExecSummary() { return FIncExecSummary; } public void SetIncExecSummary(bool Value) { FIncExecSummary = Value; }
        /// <summary>
        /// These pass straight through to FPrefs, so they read and write whichever object
        /// SetRGLibPrefs installed last.
        /// </summary>
        public bool GetIncCompanyLogo() { return FPrefs.IncCompanyLogo; } public void SetIncCompanyLogo(bool Value) { FPrefs.IncCompanyLogo = Value; }
        public string GetCompanyLogo() { return FPrefs.CompanyLogoBMP; } public void SetCompanyLogo(string Value) { FPrefs.CompanyLogoBMP = Value; }
        public string GetRepFileName() { return FPrefs.RepFileName; } public void SetRepFileName(string Value) { FPrefs.RepFileName = Value; }
        public string GetOutputDir() { return FPrefs.OutputDir; } public void SetOutputDir(string Value) { FPrefs.OutputDir = Value; }
        public string GetImagesDir() { return FPrefs.ImagesDir; } public void SetImagesDir(string Value) { FPrefs.ImagesDir = Value; }
        /// <summary>
        /// Kept only in memory, not in the ini.
        /// </summary>
        public string GetRepBaseName() { return FRepBaseName; } public void SetRepBaseName(string Value) { FRepBaseName = Value; }
    }
}
