/*
 * Keeps a list of report templates, each with a selection flag and four export-format flags (RTF,
 * Excel, PDF, MHT). It saves that list to the GRID_LIST section of an ini file and loads it back,
 * and it writes a Stimulsoft report to disk in each chosen format. TAnalysisTemplateReports owns
 * the TAnalysisTemplateGridItem objects it holds. The ini keys are numbered by list position, so
 * item i uses keys such as NAMEi and PDFi. Exports go through ExportReport, which settles the
 * target folder and lets each Exp method decide from its flag whether to write, with CheckFileName
 * turning the template title into a usable file path.
 */
namespace uAnalysisTemplateGridStorer
{
  using System.IO;
  using Borland.Delphi;
  using Borland.Vcl;
  using Borland.Vcl.Units;
  
  /// <summary>
  /// One row of the template grid: a template name and which of the four export formats are wanted
  /// for it.
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute(@"uAnalysisTemplateGridStorer")]
  public class TAnalysisTemplateGridItem
  {
    internal bool FSelected;
    internal string FTemplateName;
    internal bool FWord;
    internal bool FExcel;
    internal bool FPDF;
    internal bool FHTML;

    /// <summary>
    /// Builds the output path by joining the folder and the title directly, so the folder must
    /// already end in a delimiter, as ExportReport ensures. Characters illegal in file names or
    /// paths become underscores, so directory separators in a title cannot move the file out of
    /// aFolder. An existing file is deleted so it can be overwritten, and a numbered name is tried
    /// only when deletion fails. Example: folder C:\Out\, title Q1/Sales and ext .pdf give
    /// C:\Out\Q1_Sales.pdf, or C:\Out\Q1_Sales(1).pdf if that file cannot be deleted.
    /// </summary>
    internal string CheckFileName(string aFolder, string aFileName, string aExt)
    {
      string result = default(string);
      int I = 0;
      string BaseName = default(string); string FileName = default(string);
      if (string.IsNullOrEmpty(aFileName))
      {
        // An empty title falls back to a fixed name, and this branch does no existence check or
        // deletion.
        FileName = aFolder + @"Report" + aExt;
      }
      else
      {
        BaseName = aFileName;
        char[] InvalidChars = Path.GetInvalidFileNameChars();
        for (I = 0; I <= (InvalidChars != null ? InvalidChars.Length : 0) - 1; I ++)
        {
          BaseName = (BaseName).Replace((InvalidChars[I].ToString()), @"_");
        }

        InvalidChars = Path.GetInvalidPathChars();
        for (I = 0; I <= (InvalidChars != null ? InvalidChars.Length : 0) - 1; I ++)
        {
          BaseName = (BaseName).Replace((InvalidChars[I].ToString()), @"_");
        }

        BaseName = aFolder + BaseName;
        FileName = BaseName + aExt;
        I = 1;
        // A successful delete leaves the name unchanged, and the next FileExists check then ends
        // the loop. Each failed delete moves on to the next suffix, and after 999 suffixes the
        // last candidate is returned even if it still exists.
        while (I < 1000 && (SysUtils.FileExists(FileName)) == true)
        {
          if ((SysUtils.DeleteFile(FileName)) == false)
          {
            FileName = BaseName + (@"(" + I.ToString()) + @")" + aExt;
            I ++;
          }
        }

      }

      result = FileName;
      return result;
    }

    [System.ComponentModel.Browsable(false)]
    public bool Selected
    {
      get
      {
        return FSelected;
      }

      set
      {
        FSelected = value;
      }

    }

    [System.ComponentModel.Browsable(false)]
    public string TemplateName
    {
      get
      {
        return FTemplateName;
      }

      set
      {
        FTemplateName = value;
      }

    }

    [System.ComponentModel.Browsable(false)]
    public bool Word
    {
      get
      {
        return FWord;
      }

      set
      {
        FWord = value;
      }

    }

    [System.ComponentModel.Browsable(false)]
    public bool Excel
    {
      get
      {
        return FExcel;
      }

      set
      {
        FExcel = value;
      }

    }

    [System.ComponentModel.Browsable(false)]
    public bool PDF
    {
      get
      {
        return FPDF;
      }

      set
      {
        FPDF = value;
      }

    }

    [System.ComponentModel.Browsable(false)]
    public bool HTML
    {
      get
      {
        return FHTML;
      }

      set
      {
        FHTML = value;
      }

    }

    /// <summary>
    /// Reads through the source's properties, so a null aInputObj throws on the first line before
    /// any field has changed.
    /// </summary>
    public void Assign(TAnalysisTemplateGridItem aInputObj)
    {
      FSelected = aInputObj.Selected;
      FTemplateName = aInputObj.TemplateName;
      FWord = aInputObj.Word;
      FExcel = aInputObj.Excel;
      FPDF = aInputObj.PDF;
      FHTML = aInputObj.HTML;
    }

    /// <summary>
    /// An empty folder means the system temp directory. The trailing delimiter is added here
    /// because CheckFileName concatenates folder and name. The formats run in a fixed order, and an
    /// exception from one stops those after it.
    /// </summary>
    public void ExportReport(global::Stimulsoft.Report.StiReport aReport, global::Analysis.Reporting.ReportTemplate aReportTemplate, string aFolder)
    {
      string aFolderWithSlash = aFolder;
      if (string.IsNullOrEmpty(aFolderWithSlash))
      {
        aFolderWithSlash = Path.GetTempPath();
      }

      aFolderWithSlash = SysUtils.IncludeTrailingPathDelimiter(aFolderWithSlash);
      this.ExpWord(aReport, aReportTemplate, aFolderWithSlash);
      this.ExpExcel(aReport, aReportTemplate, aFolderWithSlash);
      this.ExpPDF(aReport, aReportTemplate, aFolderWithSlash);
      this.ExpHTML(aReport, aReportTemplate, aFolderWithSlash);
    }

    public TAnalysisTemplateGridItem()
    {
      FTemplateName = @"";
      FWord = false;
      FExcel = false;
      FPDF = false;
      FHTML = false;
    }

    internal void ExpWord(global::Stimulsoft.Report.StiReport aReport, global::Analysis.Reporting.ReportTemplate aReportTemplate, string aFolder)
    {
      // Word output is written as RTF, named from the report template's title.
      if (Word == true)
      {
        global::Stimulsoft.Report.Export.StiRtfExportService RTF = new global::Stimulsoft.Report.Export.StiRtfExportService();
        try
        {
          RTF.ExportRtf(aReport, CheckFileName(aFolder, aReportTemplate.Title, @".rtf"));
        }
        finally
        {
          TObjectHelper.Free(RTF);
        }
      }
    }

    internal void ExpExcel(global::Stimulsoft.Report.StiReport aReport, global::Analysis.Reporting.ReportTemplate aReportTemplate, string aFolder)
    {
      if (Excel == true)
      {
        global::Stimulsoft.Report.Export.StiExcelExportSettings ExcelSettings = null;
        global::Stimulsoft.Report.Export.StiExcelExportService ExcelExport = null;
        ExcelSettings = null;
        global::System.IO.Stream ExcelStream = null;
        try
        {
          ExcelExport = new global::Stimulsoft.Report.Export.StiExcelExportService();
          ExcelSettings = new global::Stimulsoft.Report.Export.StiExcelExportSettings();
          // The name is resolved before the stream opens, so any old file has already been deleted
          // or a numbered name chosen, and FileMode.Create then creates or truncates the file.
          string FileName = CheckFileName(aFolder, aReportTemplate.Title, @".xls");
          ExcelStream = new FileStream(FileName, FileMode.Create);
          // When the template format asks for page breaks, each report page goes to its own sheet.
          ExcelSettings.ExportEachPageToSheet = aReportTemplate.Format.InsertPageBreaks;
          ExcelExport.ExportExcel(aReport, ExcelStream, ExcelSettings);
        }
        finally
        {
          // All three objects are freed in finally, whether or not the export throws.
          TObjectHelper.Free(ExcelExport);
          TObjectHelper.Free(ExcelSettings);
          TObjectHelper.Free(ExcelStream);
        }
      }
    }

    internal void ExpPDF(global::Stimulsoft.Report.StiReport aReport, global::Analysis.Reporting.ReportTemplate aReportTemplate, string aFolder)
    {
      if (PDF == true)
      {
        global::Stimulsoft.Report.Export.StiPdfExportService PdfExport = new global::Stimulsoft.Report.Export.StiPdfExportService();
        try
        {
          PdfExport.ExportPdf(aReport, CheckFileName(aFolder, aReportTemplate.Title, @".pdf"));
        }
        finally
        {
          TObjectHelper.Free(PdfExport);
        }
      }
    }

    internal void ExpHTML(global::Stimulsoft.Report.StiReport aReport, global::Analysis.Reporting.ReportTemplate aReportTemplate, string aFolder)
    {
      // The HTML option produces a single-file MHT archive rather than plain HTML.
      if (HTML == true)
      {
        global::Stimulsoft.Report.Export.StiMhtExportService HtmlExport = new global::Stimulsoft.Report.Export.StiMhtExportService();
        try
        {
          HtmlExport.ExportMht(aReport, CheckFileName(aFolder, aReportTemplate.Title, @".mht"));
        }
        finally
        {
          TObjectHelper.Free(HtmlExport);
        }
      }
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

  }
  
  /// <summary>
  /// Ordered collection of grid items with ini persistence, disposable so its items are released
  /// with it.
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute("uAnalysisTemplateGridStorer")]
  public class TAnalysisTemplateReports : System.IDisposable
  {
    /// <summary>
    /// Constructed with true, so the list owns its items and removing an entry frees it.
    /// </summary>
    internal TObjectList FList;
    protected internal bool Disposed_;
    public TAnalysisTemplateReports()
    {
      FList = new TObjectList(true);
    }

    /// <summary>
    /// Disposed_ makes a second call do nothing. Items are cleared before the list itself is freed.
    /// </summary>
    public virtual void Dispose()
    {
      if (Disposed_ == false)
      {
        Clear();
        FList.Free();
        Disposed_ = true;
      }
    }

    public void Clear()
    {
      // Removes index 0 until the list is empty, so items are released in list order.
      while (FList.Count > 0)
      {
        Delete(0);
      }
    }

    public void Delete([System.Runtime.InteropServices.In] int aIndex)
    {
      FList.Delete(aIndex);
    }

    /// <summary>
    /// Replaces the current contents. Entries whose NAMEi is missing or empty are skipped without
    /// renumbering, so COUNT 3 with NAME1 empty loads two items, from indexes 0 and 2. If a read or
    /// Add throws, the half-built item is freed and the exception passes on, leaving the earlier
    /// items in the list.
    /// </summary>
    public void LoadFromIni(global::MyIniFiles.TMyMemIniFile aIniFile)
    {
      Clear();
      TAnalysisTemplateGridItem Item = default(TAnalysisTemplateGridItem);
      int Count = aIniFile.ReadInteger(@"GRID_LIST", @"COUNT", 0);
      for (int I = 0; I <= Count - 1; I ++)
      {
        string Sec = I.ToString();
        string label = aIniFile.ReadString(@"GRID_LIST", @"NAME" + Sec, @"");
        if (!string.IsNullOrEmpty(label))
        {
          Item = new TAnalysisTemplateGridItem();
          try
          {
            Item.Selected = aIniFile.ReadBool(@"GRID_LIST", @"SELECTED" + Sec, false);
            Item.TemplateName = label;
            Item.Word = aIniFile.ReadBool(@"GRID_LIST", @"WORD" + Sec, false);
            Item.Excel = aIniFile.ReadBool(@"GRID_LIST", @"EXCEL" + Sec, false);
            Item.PDF = aIniFile.ReadBool(@"GRID_LIST", @"PDF" + Sec, false);
            Item.HTML = aIniFile.ReadBool(@"GRID_LIST", @"HTML" + Sec, false);
            Add(Item);
          }
          catch
          {
            Item.Free();
            throw ;
          }
        }
      }

    }

    public void SaveToIni(global::MyIniFiles.TMyMemIniFile aIniFile)
    {
      // Erasing first removes keys with higher indexes left over from a longer earlier list. An
      // item with an empty TemplateName is still written, but LoadFromIni skips it.
      aIniFile.EraseSection(@"GRID_LIST");
      aIniFile.WriteInteger(@"GRID_LIST", @"COUNT", this.Count);
      TAnalysisTemplateGridItem Item = default(TAnalysisTemplateGridItem);
      for (int I = 0; I <= this.Count - 1; I ++)
      {
        Item = this[I];
        string Sec = I.ToString();
        aIniFile.WriteBool(@"GRID_LIST", @"SELECTED" + Sec, Item.Selected);
        aIniFile.WriteString(@"GRID_LIST", @"NAME" + Sec, Item.TemplateName);
        aIniFile.WriteBool(@"GRID_LIST", @"WORD" + Sec, Item.Word);
        aIniFile.WriteBool(@"GRID_LIST", @"EXCEL" + Sec, Item.Excel);
        aIniFile.WriteBool(@"GRID_LIST", @"PDF" + Sec, Item.PDF);
        aIniFile.WriteBool(@"GRID_LIST", @"HTML" + Sec, Item.HTML);
      }

    }

    /// <summary>
    /// Null is rejected because SaveToIni and other callers read each item's properties without
    /// checking.
    /// </summary>
    public void Add(TAnalysisTemplateGridItem aItem)
    {
      if (aItem == null)
      {
        throw new System.Exception(@"aItem cannot be empty");
      }

      FList.Add(aItem);
    }

    public TAnalysisTemplateGridItem GetItem([System.Runtime.InteropServices.In] int aIndex)
    {
      TAnalysisTemplateGridItem result = default(TAnalysisTemplateGridItem);
      // The as cast yields null for an entry that is not a grid item. An out-of-range index is
      // left to the list to report.
      result = ((object) FList[aIndex]) as TAnalysisTemplateGridItem;
      return result;
    }

    public int GetRecordCount()
    {
      int result = default(int);
      result = FList.Count;
      return result;
    }

    /// <summary>
    /// Read-only indexer exposed under the name Items; new entries go in through Add.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Items")]
    [System.ComponentModel.Browsable(false)]
    public TAnalysisTemplateGridItem this[[System.Runtime.InteropServices.In] int aIndex]
    {
      get
      {
        return GetItem(aIndex);
      }

    }

    [System.ComponentModel.Browsable(false)]
    public int Count
    {
      get
      {
        return GetRecordCount();
      }

    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

  }
  
}
