/*
 * Turns a flow document's findings into a jagged string array and saves it as a spreadsheet file.
 * ExportToExcel asks GetTwoDimArrayFromFlowDocument for the rows, converts them to a string grid
 * through a helper, then passes the grid to SaveStringGridToFile. The row builder starts with a
 * two-row title block and appends sections in a fixed order: observations, AUT errors, errors,
 * alerts. The array is passed by ref through each Format method, and each one takes the current
 * length as its starting row, so the order of the calls sets the layout.
 */
namespace FlowExcelExporter
{
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using Borland.Delphi;
	using Lra_Functions.Units;
	using System.Runtime.CompilerServices;
	using System;
	using FlowConstants.Units;
	
	
	/// <summary>
	/// Declares no fields, so one instance can export several documents in turn; each export builds
	/// a new array.
	/// </summary>
	[Borland.Delphi.TUnitName("FlowExcelExporter")]
	public class TFlowExcelExporter
	{
		
		internal void SaveStringGridToFile(TStringGrid sgDataFormat, string FileName)
		{
			// The grid is handed to the exporter with a second argument of false, and the exporter
			// object is released in the finally block even if writing the file throws.
			ValdeRio.TGalratra_GridToExcel Excel = new ValdeRio.TGalratra_GridToExcel(sgDataFormat, false);
			try
			{
				// Row 0 holds the title and period values rather than column names, so the first
				// grid line is not treated as headers.
				Excel.GridFirstLineIsColumnHeaders = false;
				Excel.ExportExcel(FileName, true);
			}
			finally
			{
				Excel.Free();
			}
		}
		
		/// <summary>
		/// Starts from a null array; FormatTitle must run first because it sets the length to
		/// exactly 2, which would cut off any rows added before it.
		/// </summary>
		internal string[][] GetTwoDimArrayFromFlowDocument(FlowDocument.TFlowDocument FlowDocumentObject)
		{
			string[][] Rows = default(string[][]);
			FormatTitle(FlowDocumentObject, ref Rows);
			FormatObservations(FlowDocumentObject, ref Rows);
			FormatAUTErrors(FlowDocumentObject, ref Rows);
			FormatErrors(FlowDocumentObject, ref Rows);
			FormatAlerts(FlowDocumentObject, ref Rows);
			return Rows;
		}
		
		internal void FormatTitle(FlowDocument.TFlowDocument FlowDocumentObject, ref string[][] Arr)
		{
			// Row 1 is never given cells and stays null, which leaves a blank line between the
			// title and the first section.
			System.Array.Resize(ref Arr, 2);
			System.Array.Resize(ref Arr[0], 5);
			Arr[0][0] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_ANALYSIS_OF_TRANSACTION");
			Arr[0][1] = FlowDocumentObject.Inputs.SelectedTransaction;
			// An empty cell separates the transaction label/value pair from the period label/value
			// pair.
			Arr[0][2] = "";
			Arr[0][3] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_PERIOD");
			Arr[0][4] = FlowDocumentObject.Inputs.GetTimeRangeDescription();
		}
		
		internal void FormatObservations(FlowDocument.TFlowDocument FlowDocumentObject, ref string[][] Arr)
		{
			// A null list skips the section and adds no rows, while an empty list still adds the
			// section title, the column headings and the blank rows.
			if (FlowDocumentObject.Findings.Observations != null)
			{
				int RowCount = Arr != null ? Arr.Length : 0;
				int i = 0;
				// Reserves the section title, a blank row, a heading row, one row per observation
				// and a trailing blank row. Example: after the title, RowCount is 2; with 3
				// observations the length becomes 9, with the title at 2, headings at 4, items at
				// 5 to 7, and rows 3 and 8 left null.
				System.Array.Resize(ref Arr, RowCount + 4 + FlowDocumentObject.Findings.Observations.Count);
				// Array.Resize on a null row creates it, so each row is sized only when it is
				// filled.
				System.Array.Resize(ref Arr[RowCount], 1);
				Arr[RowCount][0] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_OBSERVATIONS");
				System.Array.Resize(ref Arr[RowCount + 2], 5);
				Arr[RowCount + 2][0] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_CHART_TITLE");
				Arr[RowCount + 2][1] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_CHART_GROUP");
				Arr[RowCount + 2][2] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_SERIES_TITLE");
				Arr[RowCount + 2][3] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_CORRELATION_RATIO");
				Arr[RowCount + 2][4] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_INSUFFICIENT_DATA");
				FlowObservation.TObservation Observation = default(FlowObservation.TObservation);
				for (i = 0; i < FlowDocumentObject.Findings.Observations.Count; i++)
				{
					Observation = FlowDocumentObject.Findings.Observations[i];
					System.Array.Resize(ref Arr[RowCount + 3 + i], 5);
					Arr[RowCount + 3 + i][0] = Observation.ChartTitle;
					Arr[RowCount + 3 + i][1] = Observation.ChartGroup;
					Arr[RowCount + 3 + i][2] = Observation.SeriesTitle;
					// Numeric and flag values are turned into text with Convert.ToString and
					// follow its formatting rules for the value's type.
					Arr[RowCount + 3 + i][3] = System.Convert.ToString(Observation.CorrRate);
					Arr[RowCount + 3 + i][4] = System.Convert.ToString(Observation.Insufficient);
				}
			}
		}
		
		internal void FormatErrors(FlowDocument.TFlowDocument FlowDocumentObject, ref string[][] Arr)
		{
			if ((FlowDocumentObject.Findings.Errors) != null)
			{
				// Uses the same four-rows-plus-items layout as the observations section;
				// FormatErrorItems fills the heading and item rows from RowCount.
				int RowCount = Arr != null ? Arr.Length : 0;
				System.Array.Resize(ref Arr, RowCount + 4 + FlowDocumentObject.Findings.Errors.Count);
				System.Array.Resize(ref Arr[RowCount], 1);
				Arr[RowCount][0] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_ERRORS");
				FormatErrorItems(FlowDocumentObject, ref Arr, RowCount, FlowDocumentObject.Findings.Errors);
			}
		}
		
		internal void FormatAUTErrors(FlowDocument.TFlowDocument FlowDocumentObject, ref string[][] Arr)
		{
			if ((FlowDocumentObject.Findings.AUTErrors) != null)
			{
				// AUT errors get a narrower four-column table through FormatAUTErrorItems, unlike
				// the eight columns used for errors and alerts.
				int RowCount = Arr != null ? Arr.Length : 0;
				System.Array.Resize(ref Arr, RowCount + 4 + FlowDocumentObject.Findings.AUTErrors.Count);
				System.Array.Resize(ref Arr[RowCount], 1);
				Arr[RowCount][0] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_VUSERS_ERRORS");
				FormatAUTErrorItems(FlowDocumentObject, ref Arr, RowCount, FlowDocumentObject.Findings.AUTErrors);
			}
		}
		
		internal void FormatAlerts(FlowDocument.TFlowDocument FlowDocumentObject, ref string[][] Arr)
		{
			if ((FlowDocumentObject.Findings.Alerts) != null)
			{
				int RowCount = Arr != null ? Arr.Length : 0;
				System.Array.Resize(ref Arr, RowCount + 4 + FlowDocumentObject.Findings.Alerts.Count);
				System.Array.Resize(ref Arr[RowCount], 1);
				Arr[RowCount][0] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_ALERTS");
				// Alerts reuse the eight-column error table, so they share its headings and
				// error-code formatting.
				FormatErrorItems(FlowDocumentObject, ref Arr, RowCount, FlowDocumentObject.Findings.Alerts);
			}
		}
		
		/// <summary>
		/// RowIndex is the section's title row: headings go to RowIndex + 2 and items start at
		/// RowIndex + 3. The caller must already have grown Arr by Errors.Count + 3 or more rows
		/// past RowIndex, or the writes go out of range.
		/// </summary>
		internal void FormatErrorItems(FlowDocument.TFlowDocument FlowDocumentObject, ref string[][] Arr, int RowIndex, ScenarioSummaryErrors.TScenarioSummaryErrors Errors)
		{
			int i = 0;
			System.Array.Resize(ref Arr[RowIndex + 2], 8);
			Arr[RowIndex + 2][0] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_ERROR_TYPE");
			Arr[RowIndex + 2][1] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_ERROR_CODE");
			Arr[RowIndex + 2][2] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_ERROR_TEMPLATE");
			Arr[RowIndex + 2][3] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_TOTAL_MESSAGES");
			Arr[RowIndex + 2][4] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_AREA");
			Arr[RowIndex + 2][5] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_NUMBER_OF_VUSERS");
			Arr[RowIndex + 2][6] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_NUMBER_OF_SCRIPTS");
			Arr[RowIndex + 2][7] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_NUMBER_OF_GENERATORS");
			ScenarioSummaryError.TScenarioSummaryError ScenarioSummaryError = default(ScenarioSummaryError.TScenarioSummaryError);
			for (i = 0; i < Errors.Count; i++)
			{
				ScenarioSummaryError = Errors[i];
				System.Array.Resize(ref Arr[RowIndex + 3 + i], 8);
				Arr[RowIndex + 3 + i][0] = ScenarioSummaryError.TypeName;
				// The numeric code is first turned into text, then passed through a format string
				// loaded from resources, so the cell's final appearance depends on that resource.
				Arr[RowIndex + 3 + i][1] = Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_ERROR_FORMAT"), new object[] {System.Convert.ToString(ScenarioSummaryError.ErrorCode)});
				Arr[RowIndex + 3 + i][2] = ScenarioSummaryError.ErrorTemplate;
				Arr[RowIndex + 3 + i][3] = System.Convert.ToString(ScenarioSummaryError.TotalMessages);
				Arr[RowIndex + 3 + i][4] = ScenarioSummaryError.Area;
				Arr[RowIndex + 3 + i][5] = System.Convert.ToString(ScenarioSummaryError.CountOfVusers);
				Arr[RowIndex + 3 + i][6] = System.Convert.ToString(ScenarioSummaryError.CountOfScripts);
				Arr[RowIndex + 3 + i][7] = System.Convert.ToString(ScenarioSummaryError.CountOfGenerators);
			}
		}
		
		/// <summary>
		/// Same row rules as FormatErrorItems, but with four columns, and the error code is written
		/// as plain converted text without a resource format string.
		/// </summary>
		internal void FormatAUTErrorItems(FlowDocument.TFlowDocument FlowDocumentObject, ref string[][] Arr, int RowIndex, AUTSummaryErrors.TAUTSummaryErrors AUTErrors)
		{
			int i = 0;
			System.Array.Resize(ref Arr[RowIndex + 2], 4);
			Arr[RowIndex + 2][0] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_ERROR_TYPE");
			Arr[RowIndex + 2][1] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_ERROR_CODE");
			Arr[RowIndex + 2][2] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_ERROR_TEMPLATE");
			Arr[RowIndex + 2][3] = Borland.Delphi.Units.System.LoadResString(typeof(global::FlowConstants.Units.FlowConstants), "FlowConstants:EXCEL_EXPORTER_TOTAL_MESSAGES");
			AUTSummaryError.TAUTSummaryError AUTError = default(AUTSummaryError.TAUTSummaryError);
			for (i = 0; i < AUTErrors.Count; i++)
			{
				AUTError = AUTErrors[i];
				System.Array.Resize(ref Arr[RowIndex + 3 + i], 4);
				Arr[RowIndex + 3 + i][0] = AUTError.TypeName;
				// The code is converted directly here, so AUT error codes can look different from
				// codes in the error and alert tables.
				Arr[RowIndex + 3 + i][1] = System.Convert.ToString(AUTError.ErrorCode);
				Arr[RowIndex + 3 + i][2] = AUTError.ErrorTemplate;
				Arr[RowIndex + 3 + i][3] = System.Convert.ToString(AUTError.TotalMessages);
			}
		}
		public TFlowExcelExporter()
		{
		}
		static TFlowExcelExporter()
		{
			// Runs the static initialization of the FlowExcelExporter.Units class before this type
			// is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::FlowExcelExporter.Units.FlowExcelExporter).TypeHandle);
		}
		
		/// <summary>
		/// Saves the whole document in one call; the caller only supplies the document and the
		/// target file name.
		/// </summary>
		public void ExportToExcel(FlowDocument.TFlowDocument FlowDocumentObject, string FileName)
		{
			TStringGrid StringGrid = default(TStringGrid);
			string[][] TwoDimArr = GetTwoDimArrayFromFlowDocument(FlowDocumentObject);
			// The rows may have different lengths (1, 4, 5 or 8 cells) and some are null; the
			// helper receives the array exactly as the Format methods left it.
			StringGrid = global::Lra_Functions.Units.Lra_Functions.TwoDimArrayToStringGrid(TwoDimArr);
			SaveStringGridToFile(StringGrid, FileName);
		}
		
		public void Free()
		{
			// Free and the Delphi-style class members below forward to TObjectHelper, passing
			// either this instance or the given class reference.
			Borland.Delphi.TObjectHelper.Free(this);
			 
		}
		/// <summary>
		/// Returns the pointer to this object's meta-class.
		/// </summary>
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
		public Borland.Delphi.TClass ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
			 
		}
		
		/// <summary>
		/// Static members marked this way take the class reference as Self instead of using an
		/// instance.
		/// </summary>
		[Borland.Delphi.TMethod(4u)]
		public static string ClassName(Borland.Delphi.TClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
			 
		}
		
		[Borland.Delphi.TMethod(4u)]
		public static bool ClassNameIs(Borland.Delphi.TClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
			 
		}
		
		[Borland.Delphi.TMethod(4u)]
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
		public static Borland.Delphi.TClass ClassParent(Borland.Delphi.TClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
			 
		}
		
		[Borland.Delphi.TMethod(4u)]
		public static System.Type ClassInfo(Borland.Delphi.TClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
			 
		}
		
		/// <summary>
		/// Reports whether the class referenced by Self descends from AClass, as decided by
		/// TObjectHelper.
		/// </summary>
		[Borland.Delphi.TMethod(4u)]
		public static bool InheritsFrom(Borland.Delphi.TClass Self, Borland.Delphi.TClass AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
			 
		}
		
		[Borland.Delphi.TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(Borland.Delphi.TClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
			 
		}
		[Borland.Delphi.TMethod(4u)]
		public static string MethodName(Borland.Delphi.TClass Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
			 
		}
		
		/// <summary>
		/// Looks up a field of this instance by name through TObjectHelper.
		/// </summary>
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
			 
		}
		
		/// <summary>
		/// Message is passed by ref, so the helper can replace the caller's message object.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
			 
		}
	}
}
namespace FlowExcelExporter.Units
{
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using Borland.Delphi;
	using Borland.Delphi.Units;
	using Lra_Functions.Units;
	using System.Runtime.CompilerServices;
	using System;
	using FlowConstants.Units;
	
	
	/// <summary>
	/// Empty static class whose type handle the exporter's static constructor uses; its unit name
	/// attribute ends with a tilde, unlike the exporter's.
	/// </summary>
	[Borland.Delphi.TUnitName("FlowExcelExporter~")]
	public static class FlowExcelExporter
	{
	}
}
