/*
 * Summarises a session's result manager: workspace name, database type with its name or location,
 * the loaded result names and, for a single result, data collection details. SetData stores the
 * manager in m_ResultMgr before anything else, because SetWorkSpaceName and both property buttons
 * read that field rather than a parameter. The property buttons open a TSQPropDlg in mode 0 or 1,
 * show it modally and free it. FormCreate takes the logo icon from a temporary icons form.
 */
namespace SessInfoDlg
{
	using System.ComponentModel;
	using Borland.Vcl.Units;
	using System;

	using LraResult;
	using SQSPropDlg;

	[Borland.Delphi.TUnitNameAttribute("SessInfoDlg")]
	public partial class TSessionInfoDlg : LraBaseForm.TAForm 
	{


    	#region Component Tags .NET
		public Borland.Vcl.TBevel bvlTop;
		
		public Borland.Vcl.TImage ingLogo;
		
		public Borland.Vcl.TLabel lbName;
		
		public Borland.Vcl.TLabel lbResNumT;
		
		public Borland.Vcl.TLabel lbResNumN;
		
		public Borland.Vcl.TBevel bvlCent;
		
		public Borland.Vcl.TLabel lbDBtypeT;
		
		public Borland.Vcl.TLabel lbDBtypeN;
		
		public Borland.Vcl.TLabel lbDataColT;
		
		public Borland.Vcl.TLabel lbDataColN;
		
		public Borland.Vcl.TLabel lbAggUseT;
		
		public Borland.Vcl.TLabel lbAggUseN;
		
		public Borland.Vcl.TLabel lbTimFT;
		
		public Borland.Vcl.TLabel lbTimFN1;
		
		public Borland.Vcl.TLabel lbWebGranT;
		
		public Borland.Vcl.TLabel lbWebGranN;

		public Borland.Vcl.TButton btnClose;
		
		public Borland.Vcl.TLabel lbDBNameT;
		
		public Borland.Vcl.TButton btnServerProp;
		
		public Borland.Vcl.TLabel lbTimFN2;
		
		public Borland.Vcl.TButton btnAggProp;
		
		public Borland.Vcl.TLabel lbSesName;
		
		public Borland.Vcl.TEdit edDBNameN;
		
		public Borland.Vcl.TBevel bvBot;
		

		#endregion Component tags
				
		#region Private Member Variables
		/// <summary>
		/// Set only by SetData, and read by the property buttons and SetWorkSpaceName, so SetData
		/// must run before the dialog is shown.
		/// </summary>
		internal LraResult.TLra_ResultMgr m_ResultMgr; 
		#endregion
	
		#region Event Handlers
		public void btnServerPropClick(System.Object Sender) 
		{
			 // Owned by this dialog and freed as soon as the modal display returns, so each click
			 // builds a fresh dialog.
			 TSQPropDlg SQPropDlg = new TSQPropDlg(this);

			 SQPropDlg.SetData(0, m_ResultMgr);
			 SQPropDlg.ShowModal();
			 SQPropDlg.Free();
			
		}

		public void btnAggPropClick(System.Object Sender) 
		{
			 TSQPropDlg SQPropDlg = new TSQPropDlg(this);

			 SQPropDlg.SetData(1, m_ResultMgr);
			 SQPropDlg.ShowModal();
			 SQPropDlg.Free();
			
		}

		public void FormCreate(System.Object Sender) 
		{
			// The icons form is built with no owner only to supply an icon, and the icon is
			// assigned before that form is freed.
			AnalysisIconsForm.TAnalysisIconsFrm icons = new AnalysisIconsForm.TAnalysisIconsFrm(null);
			ingLogo.Picture.Icon = icons.AnalysisIconLarge.Picture.Icon;
			icons.Free();
		}
		#endregion Event Handlers

		public void SetData(LraResult.TLra_ResultMgr DataSource) 
		{
			int i;
			string SesNames;
			// Must be stored before SetWorkSpaceName, which reads the field instead of taking the
			// manager as an argument.
			m_ResultMgr = DataSource;
			
			SetWorkSpaceName();
			//-------------- Server --------------------//
			if(DataSource.DataBaseConfigInfo.DBType == 2) 
			{
				lbDBtypeN.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSSQLNAME");
				edDBNameN.Text = DataSource.DataBaseConfigInfo.sDBName;
            }
			else
			{
				// DBType 1 and every value other than 2 share this branch. Only the type caption
				// differs, the server properties button is disabled, and the file location is
				// shown instead of a database name.
				if(DataSource.DataBaseConfigInfo.DBType == 1)
				{
					lbDBtypeN.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSACCCESS2000");
				}
				else 
				{
					lbDBtypeN.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSACCCESS97");
				}
                btnServerProp.Enabled = false;
				edDBNameN.Text = DataSource.DataBaseConfigInfo.sDataBaseLocation;
            }
            //---------- Result Property ---------------//
            SesNames = SysUtils.ExtractFileName(DataSource.AllResultNames.get_Strings(0));
            // Builds a separator-joined list of result file names without their directories. Index
            // 0 is read before the loop, so at least one name is required. With three results the
            // loop runs for i = 1 and 2, giving first, separator, second, separator, third.
            for(i = 1; i <= DataSource.GetResultCount() - 1; i++) 
			{
				SesNames += Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COMM_CONST") + SysUtils.ExtractFileName(DataSource.AllResultNames.get_Strings(i));
            }
           lbResNumN.Caption = SesNames;
            //---------- Data collection property ------//
            if(DataSource.GetResultCount() > 1) 
			{
               // More than one result hides every data collection row and disables the aggregation
               // button; those details are filled in only for a single result.
               lbDataColT.Visible = false;
               lbDataColN.Visible = false;
               lbAggUseT.Visible = false;
               lbAggUseN.Visible = false;
               lbTimFT.Visible = false;
               lbTimFN1.Visible = false;
               lbWebGranT.Visible = false;
               lbWebGranN.Visible = false;
               lbTimFN2.Visible = false;
               btnAggProp.Enabled = false;
            }
			else 
			{
               // Creation mode 3 shows the yes text for aggregation, hides web granularity and
               // leaves the aggregation button enabled.
               if(DataSource.DataCollectionInfo.DataCreationMode == 3) 
			   {
                  lbAggUseN.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:YES_CONST");
                  lbWebGranN.Visible = false;
                  lbWebGranT.Visible = false;
               }
			   else 
			   {
                  // The web granularity rows are hidden when the manager reports no Web/Hits data,
                  // but their caption may still be set below.
                  if (!DataSource.CheckIfDataExistForEventEx("Web", "Hits"))
                  {
                      lbWebGranT.Visible = false;
                      lbWebGranN.Visible = false;
                  }
                  lbAggUseN.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_CONST");
                  btnAggProp.Enabled = false;
                  // A manual granularity is shown with a floor of 5: a stored 2 shows 5, and a
                  // stored 10 shows 10.
                  if(!DataSource.DataCollectionInfo.bUseAutoWebGranu) 
				  {
                	lbWebGranN.Caption = SysUtils.IntToStr(global::System.Math.Max(DataSource.DataCollectionInfo.iWebGranu, 5));
                  }
				  else 
				  {
                      // A count above one took the other branch, so here the rows are hidden only
                      // when the count is below one.
                      if(DataSource.GetResultCount() != 1) 
					  {
                          lbWebGranN.Visible = false;
                          lbWebGranT.Visible = false;
                      }
					  else 
					  {
                          // A granularity of -1 on the first result hides the rows; other values
                          // get the same floor of 5.
                          if(DataSource.GetResult(0).WebGranularity == -1) 
						  {
                              lbWebGranT.Visible = false;
                              lbWebGranN.Visible = false;
                          }
						  else 
						  {
                              lbWebGranN.Caption = SysUtils.IntToStr(global::System.Math.Max(DataSource.GetResult(0).WebGranularity, 5));
                          }
                      }
                  }
               }
               // Summary mode hides web granularity whatever the branches above decided.
               if(DataSource.SummaryDataMode) 
			   {
                 lbDataColN.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SUMMARY_DATA_CONST");
                 lbWebGranT.Visible = false;
                 lbWebGranN.Visible = false;
               }
			   else 
			   {
                 lbDataColN.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COMPLETE_DATA_CONST");
               }
               if(DataSource.DataCollectionInfo.bFilterEdges) 
			   {
                  // With edge filtering on, each line joins a resource prefix, the time formatted
                  // by GetHHHTimeString and a resource suffix, for the start and end times
                  // respectively.
                  lbTimFN1.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:BASE_TIME_FILTER1") + Lra_Functions.Units.Lra_Functions.GetHHHTimeString(DataSource.DataCollectionInfo.iEdgeStartTime) + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:BASE_TIME_FILTER2");
                  lbTimFN2.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:BASE_TIME_FILTER3") + Lra_Functions.Units.Lra_Functions.GetHHHTimeString(DataSource.DataCollectionInfo.iEdgeEndTime) + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:BASE_TIME_FILTER2");
               }
			   else 
			   {
                  // Without filtering, the first line reads the none text and the second line is
                  // hidden.
                  lbTimFN1.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NONE_CONST");
                  lbTimFN2.Visible = false;
               }
            }
        }

		/// <summary>
		/// Shows the saved workspace's file name, shortened to fit the label, or a default name
		/// when the workspace is unsaved. It reads m_ResultMgr, so it depends on SetData having set
		/// that field first.
		/// </summary>
		public void SetWorkSpaceName()
        {
            string tempName; 
            string visiStr;
            if (m_ResultMgr.WorkSpaceSaved) 
			{
                tempName = SysUtils.ExtractFileName(m_ResultMgr.WorkSpacePath);
                // Copying the label font onto its canvas makes TextWidth measure with the font the
                // label draws in.
                lbName.Canvas.Font.Assign(lbName.Font);
                if (lbName.Canvas.TextWidth(tempName) > lbName.Width) 
				{
                    visiStr = tempName;
                    // Drops one character at a time from the end until the text plus "..." fits.
                    // For a label 100 wide and a name measuring 130, characters go until the
                    // shortened text with "..." is at most 100 wide.
                    while(lbName.Canvas.TextWidth(visiStr + "...") > lbName.Width) 
					{
                       visiStr = visiStr.Substring(0, visiStr.Length - 1);
                    }
                    visiStr = visiStr + "...";
                    lbName.Caption = visiStr;
                    // The full name goes into the hint so the shortened caption can still be read
                    // in full on hover.
                    lbName.Hint = tempName;
                    lbName.ShowHint = true;
                }
				else 
				{
                    lbName.Caption = tempName;
                }
            }
			else 
			{
                lbName.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:DEF_SES_NAME");
            }
        }


		#region SharpDevelopider Constructor
        #pragma warning disable 219

		static TSessionInfoDlg()
		{System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SessInfoDlg.Units.SessInfoDlg).TypeHandle);

		}
        #pragma warning restore 219
		
		public TSessionInfoDlg(System.ComponentModel.Component AOwner) : base(AOwner)
		{

		}


        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TSessionInfoDlg(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)(0))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e)
        { 

        }
        #endregion Constructor
   
	}
}
