/*
 * Shows every script of every result in the session in a four-column grid: result name, script
 * name, status image and script path. The status image column stores one of two bitmaps serialized
 * to strings, chosen by whether the script is a valid thumbnails script. Hovering over a status
 * cell shows the script's problem description as a hint. The path column's button opens a scripts
 * dialog, resolves the chosen path to a file, records it in the caller's result list keyed by row
 * index and updates that row. FormActivate obtains the logger and fills the grid. InitResult must
 * supply the list before a path is picked.
 */
using cxCalendar;
using cxClasses;
using cxStyles;
using cxCustomData;
using cxFilter;
using cxData;
using cxDataStorage;
using cxEdit;
using cxDBData;
using cxExportPivotGridLink;
using cxGridExportLink;
using cxContainer;
using cxGrid;
using cxGridChartView;
using cxGridCustomTableView;
using cxGridCustomView;
using cxGridDBChartView;
using cxGridDBDataDefinitions;
using cxGridDBTableView;
using cxGridLevel;
using cxGridTableView;
using cxImage;
using cxPivotGrid;
using cxPivotGridChartConnection;
using cxPivotGridCrossDataDefinitions;
using cxPivotGridCustomDataDefinitions;
using cxPivotGridDataDefinitions;
using cxPivotGridStoreData;
using cxPivotGridSummaryDataSet;
using cxDataControllerConditionalFormattingRulesManagerDialog;
using cxGridStrs;
using GeneralClasses;
using Borland.Vcl;
using System;
using Borland.Delphi;
using System.Collections;
using FindScripts.Units;

namespace FindScripts
{
      #region Class TFrmFindScripts

[TUnitName("FindScripts")]
public class TFrmFindScripts : TForm
{
	public cxGrid.TcxGrid cxScriptsGrid;
	public cxGridTableView.TcxGridTableView cxScriptsGridTableView1;
	public cxGridLevel.TcxGridLevel cxScriptsGridLevel1;
	public cxGridTableView.TcxGridColumn cxScriptsGridTableView1Column1;
	public cxGridTableView.TcxGridColumn cxScriptsGridTableView1Column2;
	public cxGridTableView.TcxGridColumn cxScriptsGridTableView1Column3;
	public TImageList ImageList1;
	public TButton btnOk;
	public TButton btnCancel;
	public cxGridTableView.TcxGridColumn cxScriptsGridTableView1Column4;
	public cxHint.TcxHintStyleController HintController;
		/// <summary>
		/// Column indexes used with set_Values and get_Values; the literals 2 and 3 in the mouse
		/// handler equal IMAGE_COL and SCRIPT_PATH_COL.
		/// </summary>
		public const byte SCRIPT_PATH_COL = 3;
		public const byte IMAGE_COL = 2;
		public const byte SCRIPT_NAME_COL = 1;
		public const byte RESULT_NAME_COL = 0;
	internal PCLoggerFactory.TPCLoggerSingleton m_plogger;
	/// <summary>
	/// The caller's list, held by reference, so descriptors added here are visible to the caller
	/// after the form closes.
	/// </summary>
	internal ArrayList m_Result;
	internal cxGridCustomTableView.TcxGridDataController MainDataController;
	/// <summary>
	/// Bitmap contents kept as strings, set in PopulateScriptsGrid and reused by UpdateGrid as cell
	/// values.
	/// </summary>
	internal string regularAlertString;
	internal string specialAlertString;
	/// <summary>
	/// Together with FGridRecord and FItem, records the last hovered cell and whether its hint is
	/// showing, so the hint is not rebuilt on every mouse move.
	/// </summary>
	internal bool FHintDisplayed;
	internal cxGridCustomTableView.TcxCustomGridRecord FGridRecord;
	internal cxGridCustomTableView.TcxCustomGridTableItem FItem;
	public void cxScriptsGridTableView1MouseMove(object Sender, TShiftState Shift, int X, int Y)
	{
		cxGridCustomView.TcxCustomGridHitTest hitTest = ((cxGridCustomView.TcxCustomGridViewInfo)cxScriptsGridTableView1.ViewInfo).GetHitTest(X, Y);
		// Any point outside a data cell hides the hint and clears the shown state.
		if (cxGridCustomView.TcxCustomGridHitTest.HitTestCode(Borland.Delphi.Units.System.ClassOf(hitTest)) != cxGridCustomTableView.Units.cxGridCustomTableView.htCell)
		{
			((cxHint.TcxCustomHintStyleController)HintController).HideHint();
			FHintDisplayed = false;
		}
		else
		{
			cxGridCustomTableView.TcxGridRecordCellHitTest recordCellHitTest = hitTest as cxGridCustomTableView.TcxGridRecordCellHitTest;
			// Re-evaluates only when the pointer enters a different cell or no hint is showing;
			// moving within the same cell with a hint visible does nothing.
			if (!(object.Equals(FGridRecord, recordCellHitTest.GridRecord)) || !(object.Equals(FItem, recordCellHitTest.Item)) || !(FHintDisplayed))
			{
				((cxHint.TcxCustomHintStyleController)HintController).HideHint();
				FItem = recordCellHitTest.Item;
				FGridRecord = recordCellHitTest.GridRecord;
				// Hints are shown only for the status image column.
				if (recordCellHitTest.Item.Index == 2)
				{
					// Builds a descriptor from the row's path column, with id 0, only to ask for
					// its problem description.
					GeneralClasses.TScriptDescriptor temp = new GeneralClasses.TScriptDescriptor(System.Convert.ToString(((cxCustomData.TcxCustomDataController)MainDataController).get_Values(recordCellHitTest.GridRecord.RecordIndex, 3)), 0);
					string problemString = temp.GetProblemDescription();
					if (!string.IsNullOrEmpty(problemString))
					{
						// ShowHint needs screen coordinates, so the grid-relative mouse position
						// is converted first.
						TPoint clientPoint = ((TControl)((cxGridCustomView.TcxCustomGridView)cxScriptsGridTableView1).Site).ClientToScreen(TPoint.Create(X, Y));
						FHintDisplayed = true;
						((cxHint.TcxCustomHintStyleController)HintController).ShowHint(clientPoint.X, clientPoint.Y, "", problemString);
					}
				}
			}
		}
	}
	public void cxScriptsGridTableView1Column3PropertiesButtonClick(System.Object Sender, int AButtonIndex)
	{
		int[] suppoertedExtensions = new int[49];
		suppoertedExtensions[0] = 4;
		suppoertedExtensions[1] = 11;
		suppoertedExtensions[2] = 10;
		MainUnitInf.Units.MainUnitInf.MainFormObj.UiManager.ShowScriptsDialog((int)Handle, suppoertedExtensions);
		// The dialog's choice is read back from FileSystemPath; an empty result from
		// GetCorrectFilePath means nothing usable was chosen.
		string newPath = GetCorrectFilePath(MainUnitInf.Units.MainUnitInf.MainFormObj.UiManager.FileSystemPath);
		if (string.IsNullOrEmpty(newPath))
		{
			m_plogger.Log(RCW_PCLogger.LogLevel.LogError, "TFrmFindScripts.cxScriptsGridTableView1Column3PropertiesButtonClick was requested to update to invalid path", "", -1);
		}
		else
		{
			// The focused record index also serves as the script id, so grid records and m_Result
			// entries are matched by record position.
			AddNewScriptPath(newPath, ((cxCustomData.TcxCustomDataController)MainDataController).FocusedRecordIndex);
			// Refreshes the image and path of the same row that AddNewScriptPath keyed by.
			UpdateGrid(newPath, ((cxCustomData.TcxCustomDataController)MainDataController).FocusedRecordIndex);
		}
	}
	public void FormActivate(object Sender)
	{
		// Sets the grid's no-data text to an empty string, so an empty grid shows no message.
		cxClasses.Units.cxClasses.cxSetResourceStringNet(Borland.Delphi.Units.System.LoadResString(typeof(cxGridStrs.Units.cxGridStrs), "cxGridStrs:scxGridNoDataInfoText"), string.Empty);
		// The logger is first obtained here, and every other method logs through it, so they
		// depend on FormActivate having run.
		m_plogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
		// Best fit runs after population, so columns are sized to the loaded content.
		PopulateScriptsGrid();
		((cxGridCustomTableView.TcxCustomGridTableView)cxScriptsGridTableView1).ApplyBestFit(null, false, false);
	}
	public void InitResult(System.Collections.ArrayList result)
	{
		m_Result = result;
	}
	internal string GetCorrectFilePath(string newPath)
	{
		// An empty string is the failure value on every path out of this method.
		string correctPath = string.Empty;
		try
		{
			if (string.IsNullOrEmpty(newPath))
			{
				m_plogger.Log(RCW_PCLogger.LogLevel.LogError, "TFrmFindScripts.GetCorrectFilePath encountered an empty file path", "", -1);
				return correctPath;
			}
			// if get here then this is either a legal path or an illegal path
			System.IO.FileInfo fileToCheck = new System.IO.FileInfo(newPath);
			// A path that is not an existing file is treated as a directory, and the first *.usr
			// file that GetFiles returns is used; a directory with no such file yields an empty
			// string.
			if (!((fileToCheck.Exists)))
			{
				System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(newPath);
				System.IO.FileInfo[] scriptFiles = directory.GetFiles("*.usr");
				if ((scriptFiles != null ? scriptFiles.Length : 0) > 0)
				{
					correctPath = scriptFiles[0].FullName;
				}
			}
			else
			{
				m_plogger.Log(RCW_PCLogger.LogLevel.LogError, "TFrmFindScripts.GetCorrectFilePath encountered an illigal file path", "", -1);
				// An existing file is returned as its full path.
				correctPath = fileToCheck.FullName;
			}
		}
		catch (System.Exception e)
		{
			// Any exception, for example from a directory that does not exist or a malformed path,
			// is logged and yields an empty string.
			m_plogger.Log(RCW_PCLogger.LogLevel.LogError, System.String.Format("TFrmFindScripts.GetCorrectFilePath encountered an exception, the exceitpion is {0}", e.Message), "", -1);
			correctPath = string.Empty;
		}
		return correctPath;
	}
	internal void PopulateScriptsGrid()
	{
		m_plogger.Log(RCW_PCLogger.LogLevel.LogError, "TFrmFindScripts.Populate grid entered", "", -1);
		// Each image list bitmap is saved into a string stream, and DataString turns the stream's
		// contents into the string stored in the image cells; index 0 is the regular image and
		// index 1 the special one.
		TBitmap temp = new TBitmap();
		TStream strImage = new TStringStream(string.Empty);
		ImageList1.GetBitmap(0, temp);
		temp.SaveToStream(strImage);
		regularAlertString = ((TStringStream)(strImage)).DataString;
		strImage.Free();
		temp.Free();
		temp = new TBitmap();
		TStream strImage1 = new TStringStream(string.Empty);
		ImageList1.GetBitmap(1, temp);
		temp.SaveToStream(strImage1);
		specialAlertString = ((TStringStream)(strImage1)).DataString;
		strImage1.Free();
		temp.Free();
		// The data controller is cached for the other methods, and the record count is reset so
		// that repeated activation rebuilds the grid instead of appending to it.
		MainDataController = ((cxGridCustomTableView.TcxGridDataController)cxScriptsGridTableView1.DataController);
		((cxCustomData.TcxCustomDataController)MainDataController).RecordCount = 0;
		// Each hash table entry maps a result name (key) to a TList of TScriptDescriptor; values
		// that are not a TList are skipped.
		System.Collections.IDictionaryEnumerator __enumerator1 = (System.Collections.IDictionaryEnumerator)(SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.ScriptsHashTable.GetEnumerator());
		__enumerator1.Reset();
		while (__enumerator1.MoveNext())
		{
			TList tst = __enumerator1.Value as TList;
			if ((tst != null))
			{
				// populate this grid
				int n;
				int recIndex;
				// recIndex is only the loop's upper bound, Count - 1, not a grid record index.
				for (n = 0, recIndex = tst.Count - 1; n <= recIndex; n++)
				{
					// Rows are appended in enumeration order, so each row's index is its position
					// across all results; that index later serves as the script id.
					int idx = ((cxCustomData.TcxCustomDataController)MainDataController).AppendRecord();
					((cxCustomData.TcxCustomDataController)MainDataController).set_Values(idx, SCRIPT_NAME_COL, ((System.String)((TScriptDescriptor)(tst.get_Items(n))).ScriptName));
					// Scripts that are not valid thumbnails scripts get the special image instead
					// of the regular one.
					if (!((TScriptDescriptor)(tst.get_Items(n))).ValidThumbNailsScript)
					{
						m_plogger.Log(RCW_PCLogger.LogLevel.LogError, System.String.Format("TFrmFindScripts.Populate grid encountered an invalid script path of the script Name : {0} and id {1}", ((TScriptDescriptor)(tst.get_Items(n))).ScriptName, ((TScriptDescriptor)(tst.get_Items(n))).ScriptPath), "", -1);
						((cxCustomData.TcxCustomDataController)MainDataController).set_Values(idx, IMAGE_COL, ((System.String)(specialAlertString)));
					}
					else
					{
						((cxCustomData.TcxCustomDataController)MainDataController).set_Values(idx, IMAGE_COL, ((System.String)(regularAlertString)));
					}
					((cxCustomData.TcxCustomDataController)MainDataController).set_Values(idx, SCRIPT_PATH_COL, ((System.String)((TScriptDescriptor)(tst.get_Items(n))).ScriptPath));
					((cxCustomData.TcxCustomDataController)MainDataController).set_Values(idx, RESULT_NAME_COL, ((System.String)(__enumerator1.Key as string)));
				}
				// The grid is refreshed after each result's scripts are added.
				cxScriptsGrid.Refresh();
			}
		}
	}
	/// <summary>
	/// Updates the entry with a matching ScriptId in place or adds a new one, so picking a path
	/// twice for the same row leaves a single entry holding the latest path.
	/// </summary>
	internal void AddNewScriptPath(string newPath, int scriptId)
	{
		// before we add this make sure we don't have it already in the result array
		System.Collections.IEnumerator __enumerator1 = (System.Collections.IEnumerator)(m_Result.GetEnumerator());
		while (__enumerator1.MoveNext())
		{
			if (((TScriptDescriptor)(__enumerator1.Current)).ScriptId == scriptId)
			{
				((TScriptDescriptor)(__enumerator1.Current)).ScriptPath = newPath;
				return;
			}
		}
		GeneralClasses.TScriptDescriptor scriptToAdd = new GeneralClasses.TScriptDescriptor(newPath, scriptId);
		m_Result.Add(((TScriptDescriptor)(scriptToAdd)));
	}
	internal void UpdateGrid(string newPath, int scriptId)
	{
		m_plogger.Log(RCW_PCLogger.LogLevel.LogError, System.String.Format("TFrmFindScripts.UpdateGrid changing to a new path of script id :{0} and the new path is :{1}", scriptId.ToString(), ((string)newPath).ToString()), "", -1);
		// This descriptor is built only to test the new path's validity and choose the row's
		// image.
		GeneralClasses.TScriptDescriptor temp = new GeneralClasses.TScriptDescriptor(newPath, scriptId);
		if (temp.ValidThumbNailsScript)
		{
			((cxCustomData.TcxCustomDataController)MainDataController).set_Values(scriptId, IMAGE_COL, ((System.String)(regularAlertString)));
		}
		else
		{
			((cxCustomData.TcxCustomDataController)MainDataController).set_Values(scriptId, IMAGE_COL, ((System.String)(specialAlertString)));
		}
		((cxCustomData.TcxCustomDataController)MainDataController).set_Values(scriptId, SCRIPT_PATH_COL, ((System.String)(newPath)));
		// Repaints the grid so the new image and path show at once.
		cxScriptsGrid.Refresh();
	}
	static TFrmFindScripts()
	{
		// Forces the unit's class constructor to run before this form type is used.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FindScripts.Units.FindScripts).TypeHandle);
	}
	[TIdentifier("CreateNew")]
	public TFrmFindScripts(System.ComponentModel.Component AOwner, int Dummy = 0, TPosition dwPosition = TPosition.poDesigned) : base(AOwner, Dummy, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault) {}
	public TFrmFindScripts(System.ComponentModel.Component AOwner) : base (AOwner) {}
}



      #endregion
}
