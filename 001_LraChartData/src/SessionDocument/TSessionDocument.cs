/*
 * Fills a session document's display fields from a result manager and exposes several of them as
 * read-only string properties hidden from the designer. SetData stores the manager, names the
 * workspace, picks the database type label and name, and joins the loaded results' file names. It
 * sets the aggregation, web granularity, data collection mode and time filter labels only when at
 * most one result is loaded. With more results, those fields keep their earlier values. The
 * properties return what the last SetData call wrote.
 */
namespace SessionDocument
{
  using Borland.Delphi;

  /// <summary>
  /// Summary description for SessionDocument.
  /// </summary>
  [Borland.Delphi.TUnitName("SessionDocument")]
  public partial class TSessionDocument : LraChart.TLra_Document
  {
    [System.ComponentModel.Browsable(false)]
    public string ResultName
    {
      get
      {
          return lbResNumN;
      }
    }
      
    [System.ComponentModel.Browsable(false)]
    public string DataBaseType
    {
        get
        {
            return lbDBtypeN;
        }
    }
      
    [System.ComponentModel.Browsable(false)]
    public string DataCollectionMode
    {
        get
        {
            return lbDataColN;
        }
    }
      
    [System.ComponentModel.Browsable(false)]
    public string AggregationInUse
    {
        get
        {
            return lbAggUseN;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public string WebGranularity
    {
        get
        {
            return lbWebGranN;
        }
    }
    public TSessionDocument()
    {
    }
    
    /// <summary>
    /// Builds the document and fills it at once; the parameterless constructor leaves the fields
    /// unset until SetData is called.
    /// </summary>
    public TSessionDocument( LraResult.TLra_ResultMgr resMgr )
       : base()
    {
        SetData( resMgr );
    }
      
    public void SetData( LraResult.TLra_ResultMgr DataSource ) 
    {
        int i;
        string s;

        // The manager must be stored before SetWorkSpaceName, which reads it.
        m_ResultMgr = DataSource;

        SetWorkSpaceName();

        // SQL Server sessions show the database name; both Access kinds show the database file
        // location instead.
        if (DataSource.DataBaseConfigInfo.DBType == (int)TxDataBaseType.dbSQLServer)
        {
            lbDBtypeN = LraConstants.Units.LraConstants.MSSQLNAME;
            edDBNameN = DataSource.DataBaseConfigInfo.sDBName;
        }
        else
        {
            if (DataSource.DataBaseConfigInfo.DBType == (int)TxDataBaseType.dbMSAccess2000)
            {               
                lbDBtypeN = LraConstants.Units.LraConstants.MSACCCESS2000;
            }
            else
            {
                lbDBtypeN = LraConstants.Units.LraConstants.MSACCCESS97;
            }
            edDBNameN = DataSource.DataBaseConfigInfo.sDataBaseLocation;
        }

        // AllResultNames[0] is read only when at least one result is loaded; otherwise the name
        // stays empty.
        s = Borland.Vcl.Units.SysUtils.EmptyStr;
        if (DataSource.GetResultCount() > 0)
        {
            s = Borland.Vcl.Units.SysUtils.ExtractFileName( DataSource.AllResultNames[0] );
        }

        // Each further name is appended after COMM_CONST; for example, results dir\a.lrr and
        // dir\b.lrr give a.lrr, then COMM_CONST, then b.lrr.
        for (i = 1; i < DataSource.GetResultCount(); i++) 
        {
            s = s + LraConstants.Units.LraConstants.COMM_CONST + Borland.Vcl.Units.SysUtils.ExtractFileName( DataSource.AllResultNames[i] );
        }

        lbResNumN = s;

        // Zero results also enter this branch, so GetResult(0) below is reached only through the
        // count equal to 1 check.
        if (DataSource.GetResultCount() <= 1) 
        {
            if (DataSource.DataCollectionInfo.DataCreationMode == 3) 
            {
                lbAggUseN = LraConstants.Units.LraConstants.YES_CONST;
                lbWebGranN = Borland.Vcl.Units.SysUtils.EmptyStr;
            }
            else 
            {
                if (DataSource.CheckIfDataExistForEventEx("Web",
                                                          "Hits") == false) 
                {
                    lbWebGranN = Borland.Vcl.Units.SysUtils.EmptyStr;
                }
                lbAggUseN = LraConstants.Units.LraConstants.NO_CONST;

                if (DataSource.DataCollectionInfo.bUseAutoWebGranu == false) 
                {
                    // A fixed granularity is shown with a floor of 5: an iWebGranu of 3 shows "5",
                    // and 10 shows "10".
                    lbWebGranN = Borland.Vcl.Units.SysUtils.IntToStr(global::System.Math.Max(DataSource.DataCollectionInfo.iWebGranu, 5));
                }
                else
                {
                    if (DataSource.GetResultCount() != 1) 
                    {
                        lbWebGranN = Borland.Vcl.Units.SysUtils.EmptyStr;
                    }
                    else 
                    {
                        // A result granularity of -1 gives an empty label; other values get the
                        // same floor of 5.
                        if (DataSource.GetResult(0).WebGranularity == -1) 
                        {
                            lbWebGranN = Borland.Vcl.Units.SysUtils.EmptyStr;
                        }
                        else 
                        {
                            lbWebGranN = Borland.Vcl.Units.SysUtils.IntToStr(global::System.Math.Max(DataSource.GetResult(0).WebGranularity, 5));
                        }
                    }
                }
            }        

            // Runs after the branches above, so summary mode blanks the granularity label whatever
            // they set.
            if (DataSource.SummaryDataMode == true)
            {
                lbDataColN = LraConstants.Units.LraConstants.SUMMARY_DATA_CONST;
                lbWebGranN = Borland.Vcl.Units.SysUtils.EmptyStr;
            }
            else 
            {
                lbDataColN = LraConstants.Units.LraConstants.COMPLETE_DATA_CONST;
            }
            // With edge filtering, each edge time is formatted by GetHHHTimeString between the
            // BASE_TIME_FILTER texts; without it the first label shows NONE_CONST and the second
            // is empty.
            if (DataSource.DataCollectionInfo.bFilterEdges == true)
            {
                lbTimFN1 = LraConstants.Units.LraConstants.BASE_TIME_FILTER1 + Lra_Functions.Units.Lra_Functions.GetHHHTimeString((double)DataSource.DataCollectionInfo.iEdgeStartTime) + LraConstants.Units.LraConstants.BASE_TIME_FILTER2;
                lbTimFN2 = LraConstants.Units.LraConstants.BASE_TIME_FILTER3 + Lra_Functions.Units.Lra_Functions.GetHHHTimeString((double)DataSource.DataCollectionInfo.iEdgeEndTime) + LraConstants.Units.LraConstants.BASE_TIME_FILTER2;;
            }
            else 
            {
                lbTimFN1 = LraConstants.Units.LraConstants.NONE_CONST;
                lbTimFN2 = Borland.Vcl.Units.SysUtils.EmptyStr;
            }  
            
        }
    }
    
    /// <summary>
    /// Shows the saved workspace file's name without its directory, or the default session name if
    /// the workspace was never saved.
    /// </summary>
    public void SetWorkSpaceName() 
    {
        if (m_ResultMgr.WorkSpaceSaved)
        {
            lbName = Borland.Vcl.Units.SysUtils.ExtractFileName(m_ResultMgr.WorkSpacePath);
        }
        else 
        {
            lbName = LraConstants.Units.LraConstants.DEF_SES_NAME;
        }
    }

  }
}
