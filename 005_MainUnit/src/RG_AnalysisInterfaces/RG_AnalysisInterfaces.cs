// Contracts of the analysis side of the report generator (unit RG_AnalysisInterfaces), written from
// their callers (RG_Wizard, RG_AIPFacade, RG_IPBase, TMainForm.CreateWordReport).
namespace RG_AnalysisInterfaces
{
    /// <summary>
    /// Adds a PData integer and a Template string to the library's instruction data, each reached
    /// through its own get/set pair.
    /// </summary>
    public interface IRG_ChartInstData : RCW_ReportGeneratorLib.IRG_InstData
    {
        int GetPData();
        void SetPData(int PData);
        string GetTemplate();
        void SetTemplate(string Template);
    }

    /// <summary>
    /// Both registration methods take a processing-instruction registry, whose
    /// RegisterInstProcessor binds a name to a processor.
    /// </summary>
    public interface IRG_AIPFacade
    {
        void RegisterPIs(RG_Interfaces.IRG_ProcessingInst PIIntf);
        void RegisterXResPIs(RG_Interfaces.IRG_ProcessingInst PIIntf);
    }

    /// <summary>
    /// In TRG_AnaRepPreferences the include switches are held in the object itself, while the
    /// company logo, file and folder names are forwarded to the report library's preferences object
    /// set by SetRGLibPrefs.
    /// </summary>
    public interface IRG_AnaRepPreferences
    {
        void SetRGLibPrefs(RCW_ReportGeneratorLib.IRG_Preferences Prefs);
        void LoadFromFile(string FileName);
        void SaveToFile(string FileName);
        void SetToDefaultValues();
        bool GetIncFirstPage(); void SetIncFirstPage(bool Value);
        bool GetIncBPDesc(); void SetIncBPDesc(bool Value);
        bool GetIncTableOfContents(); void SetIncTableOfContents(bool Value);
        bool GetIncGraphDet(); void SetIncGraphDet(bool Value);
        bool GetIncGraphDesc(); void SetIncGraphDesc(bool Value);
        bool GetIncGraphNotes(); void SetIncGraphNotes(bool Value);
        bool GetIncMsrDescAppendix(); void SetIncMsrDescAppendix(bool Value);
        bool GetIncScenarioConfig(); void SetIncScenarioConfig(bool Value);
        bool GetIncCompanyLogo(); void SetIncCompanyLogo(bool Value);
        bool GetIncExecSummary(); void SetIncExecSummary(bool Value);
        string GetCompanyLogo(); void SetCompanyLogo(string Value);
        string GetRepFileName(); void SetRepFileName(string Value);
        string GetOutputDir(); void SetOutputDir(string Value);
        string GetImagesDir(); void SetImagesDir(string Value);
        string GetRepBaseName(); void SetRepBaseName(string Value);
        /// <summary>
        /// This property is a second route to the same value as GetIncBPDesc/SetIncBPDesc; in
        /// TRG_AnaRepPreferences both read and write one field.
        /// </summary>
        bool IncBPDesc { get; set; }
    }

    /// <summary>
    /// The owner, the preferences and the report tree are each handed over and read back through a
    /// get/set pair; Execute returns an int.
    /// </summary>
    public interface IRG_Wizard
    {
        int Execute();
        System.ComponentModel.Component GetAOwner();
        void SetAOwner(System.ComponentModel.Component AOwner);
        IRG_AnaRepPreferences GetAnaRepPreferences();
        void SetAnaRepPreferences(IRG_AnaRepPreferences Preferences);
        RG_Interfaces.IRG_ReportTree GetReportTree();
        void SetReportTree(RG_Interfaces.IRG_ReportTree ReportTree);
    }
}
