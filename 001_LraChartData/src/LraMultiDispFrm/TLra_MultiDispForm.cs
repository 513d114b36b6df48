/*
 * Shows two ranked tables of performance rows, one per class (or interface) and host and one per
 * method, taken from the chart's data object. Each row is a name cell followed by a bar and a
 * value for average, calls and total. GetData resets the state, reads a type setting from the
 * template file, then BuildLists turns the first two series infos into the line lists in m_Lines,
 * sorted by SortList, and BuildLabels creates the label controls in m_Labels. Every label's Tag
 * packs tab, column, shown line and list index (CodeTag), so clicks, arrow keys, highlight
 * painting and image export decode it back to its row. BuildLists must run before BuildLabels
 * because the labels index into m_Lines.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Lra_Colors;
using MyIniFiles;
using EjbNoSrcDilaog;

namespace LraMultiDispFrm
{
	using SysUtils = Borland.Vcl.Units.SysUtils;
	using ShellAPI = Borland.Vcl.Units.ShellAPI;
	using Forms = Borland.Vcl.Units.Forms;
	using Controls = Borland.Vcl.Units.Controls;
	using Graphics = Borland.Vcl.Units.Graphics;
	using Lra_Functions = global::Lra_Functions.Units.Lra_Functions;
	using Lra_ComFunctions = global::Lra_ComFunctions.Units.Lra_ComFunctions;
	using LraConstants = global::LraConstants.Units.LraConstants;
	using MainUnitInf = global::MainUnitInf.Units.MainUnitInf;
	using Workarounds = global::Workarounds.Units.Workarounds;

	[TUnitNameAttribute("LraMultiDispFrm")]
	public partial class TLra_MultiDispForm : LraChartForm.TLra_ChartForm
	{
		#region Public Fields

		/// <summary>
		/// The bitmaps of ImageUp and ImageDown become the glyph on the header button of the sorted
		/// column: up for the name sort, down for the numeric sorts.
		/// </summary>
		public TImage ImageDown;
		public TImage ImageUp;
		public TScrollBox ScrollBox1;
		public TPageControl PageControl1;
		public TTabSheet ClassesTab;
		public TPanel Panel1;
		public TLabel LabelTitle0;
		public TBitBtn BitBtn0;
		public TBitBtn BitBtn1;
		public TBitBtn BitBtn2;
		public TBitBtn BitBtn3;
		public TScrollBox ScrollBoxClasses;
		public TPanel Panel3;
		public TGroupBox GroupBoxInfo0;
		public TLabel LabelLevel0a;
		public TLabel Label6;
		public TLabel LabelA0;
		public TLabel Label0Avg;
		public TTabSheet MethodsTab;
		public TPanel Panel2;
		public TLabel LabelTitle1;
		public TLabel LabelForCombo;
		public TComboBox ComboClass;
		public TBitBtn BitBtn4;
		public TBitBtn BitBtn5;
		public TBitBtn BitBtn6;
		public TBitBtn BitBtn7;
		public TScrollBox ScrollBoxMethods;
		public TPanel Panel4;
		public TGroupBox GroupBoxInfo1;
		public TLabel LabelLevel0b;
		public TLabel LabelLevel1b;
		public TLabel Label12;
		public TLabel LabelC0;
		public TLabel Label0Calls;
		public TLabel LabelT0;
		public TLabel Label0Total;
		public TLabel LabelA1;
		public TLabel Label1Avg;
		public TLabel LabelC1;
		public TLabel Label1Calls;
		public TLabel LabelT1;
		public TLabel Label1Total;

		public TPanel Panel5;
		public TRadioButton RadioButton0;
		public TRadioButton RadioButton1;
		public TEdit Edit0Class;
		public TEdit Edit0Host;
		public TEdit Edit1Class;
		public TEdit Edit1Method;
		public TEdit Edit1Host;

		public TTimer TimerHint;
		public TLabel LabelHint;

		public TLabel LabelR0;
		public TLabel LabelR1;
		public TEdit Edit0Res;
		public TEdit Edit1Res;
		public TButton BtnSrc0;
		public TButton BtnSrc1;

		public TOpenDialog OpenDialog1;
		#endregion Public Fields

		#region Private Fields

		/// <summary>
		/// Virtual-key codes for the up and down arrow keys, handled in FormKeyUp.
		/// </summary>
		private const ushort VK_UP = 0x26;
		private const ushort VK_DOWN = 0x28;

		/// <summary>
		/// Set false by GetData when the chart has no data object or reports NoData; FormResize
		/// then only recentres the no-data label.
		/// </summary>
		bool bHasData;

		/// <summary>
		/// Name column width in pixels; SetColsSize resets it to 270 and widens it to fill spare
		/// client width.
		/// </summary>
		int m_NameColLength;
		/// <summary>
		/// Width of each of the three stat columns (bar plus value label); fixed at 175 by the
		/// constructor.
		/// </summary>
		int m_StatColLength;

		/// <summary>
		/// Combo entry "Class:Host" whose methods the methods tab shows, or MON_BD_ALL_CLASSES_STR
		/// to show every method.
		/// </summary>
		string m_FilterClass;

		/// <summary>
		/// Index 0 holds class lines and index 1 holds method lines, in sorted order; the AbsLine
		/// part of every label tag indexes into these.
		/// </summary>
		TList /*of TEjbLine*/[] m_Lines = new TList[2];

		/// <summary>
		/// Per tab, labels in creation order: 7 per data row (name, then bar and value for avg,
		/// calls, total), followed by 20 blank filler rows of 4 labels tagged -1.
		/// </summary>
		TList /*of TLabel*/[] m_Labels = new TList[2];

		/// <summary>
		/// Per tab sort column: 0 sorts by name ascending, 1 avg, 2 calls and 3 total sort
		/// descending; GetData starts both tabs at 3.
		/// </summary>
		int[] m_SortBy = new int[2];
		/// <summary>
		/// Per tab list index of the highlighted row, or -1; PaintSelectedLine finds the row's
		/// labels by this value.
		/// </summary>
		int[] m_Selected = new int[2];
		TScrollBox[] m_ScrollBoxes = new TScrollBox[2];
		TGroupBox[] m_GroupBoxes = new TGroupBox[2];

		/// <summary>
		/// Bar colour per tab and stat column 1 to 3; column 0 is never assigned.
		/// </summary>
		TColor[,] m_Colors = new TColor[2,4];
		/// <summary>
		/// Header buttons per tab and column, wired in the constructor and laid out by SetColsSize.
		/// </summary>
		TBitBtn[,] m_BitBtns = new TBitBtn[2,4];

		TLabel m_NoDataLabel;
		/// <summary>
		/// Form size at the last full BuildLabels; FormResize rebuilds only when the current size
		/// differs.
		/// </summary>
		int m_Width, m_Height;

		/// <summary>
		/// True when the first class row's dimension list has 3 entries, meaning each row carries a
		/// result value besides host and class.
		/// </summary>
		bool m_MultiResults;
		/// <summary>
		/// Distinct result values in order of first appearance among class rows; a row's position
		/// here orders sorting and picks its font colour.
		/// </summary>
		TStringList m_Results;

		/// <summary>
		/// Caption parts set by SetByType: the main type name, the _s_ strings for single items and
		/// the _p_ strings for tab titles.
		/// </summary>
		string m_MainStr;

		string m_Level_0_s_Str;
		string m_Level_0_p_Str;

		string m_Level_1_s_Str;
		string m_Level_1_p_Str;

		/// <summary>
		/// Suffix appended to the avg and total captions, read from the data object in the document
		/// constructor.
		/// </summary>
		string m_DisplayTimeScale;
		#endregion Private Fields

		#region Public Methods
		/// <summary>
		/// Selects the clicked row by its list index. Only data-row labels are given this handler;
		/// filler labels get none.
		/// </summary>
		public void LabelClick(System.Object Sender)
		{
			int Ind = default, Col = default, Line = default, AbsLine = default;

			if ((Sender) is TLabel) {
				DecodeTag(Convert.ToInt32(((TControl)(Sender) as TLabel).Tag), out Ind, out Col, out Line, out AbsLine);
				SelectLine(Ind, AbsLine);
			}
		}

		/// <summary>
		/// Opens the methods tab filtered to the selected class. The lookup key "Class:Host" uses
		/// the same format that BuildLists put into the combo, so a match is expected for every
		/// class row. If no entry matches, Ind stays -1 and nothing happens; duplicate entries
		/// resolve to the first one.
		/// </summary>
		public void ClassLabelDoubleClick(System.Object Sender)
		{
			int i, I3, Ind;

			if (m_Selected[0] != -1) {
				string s = (m_Lines[0].get_Items(m_Selected[0]) as TEjbClassLine).ClassName + ":" +
					   (m_Lines[0].get_Items(m_Selected[0]) as TEjbClassLine).HostName;

				Ind = -1;

				for (i = 0, I3 = ComboClass.Items.Count - 1; i <= I3; i++) {
					if (StrCmp(ComboClass.Items.get_Strings(i), s) == 0) {
						Ind = i;
						break;
					}
				}

				if (Ind != -1) {
					RadioButton1.SetFocus();
					RadioButton1.Checked = true;
					ComboClass.ItemIndex = Ind;
					// Called directly to apply the filter and rebuild the methods labels for the
					// new combo index.
					ComboClassSelect(null);
				}
			}
		}

		/// <summary>
		/// Rebuilds the methods tab only when the chosen entry differs from the current filter, so
		/// re-picking the same class costs nothing. Display names are rewritten first: with every
		/// class shown they read "Class:Method:Host"; when one class is picked, they read
		/// "Method:Host" because the class is implied. BuildLabels(1) then skips the rows whose
		/// class and host differ from m_FilterClass.
		/// </summary>
		public void ComboClassSelect(System.Object Sender)
		{
			int i;

			if (ComboClass.ItemIndex != -1 && (StrCmp(ComboClass.Items.get_Strings(ComboClass.ItemIndex), m_FilterClass) != 0)) {
				m_FilterClass = ComboClass.Items.get_Strings(ComboClass.ItemIndex);


				// The hourglass is restored in finally even if the rebuild throws.
				Forms.Screen.Cursor = Controls.crHourGlass;

				try {
					for (i = 0; i <= m_Lines[1].Count - 1; i++) {
						if (StrCmp(m_FilterClass, LraConstants.MON_BD_ALL_CLASSES_STR) == 0) {
							(m_Lines[1].get_Items(i) as TEjbMethodLine).DispName =
								(m_Lines[1].get_Items(i) as TEjbMethodLine).ClassName + ":" +
								(m_Lines[1].get_Items(i) as TEjbMethodLine).MethodName + ":" +
								(m_Lines[1].get_Items(i) as TEjbMethodLine).HostName;
						} else {
							(m_Lines[1].get_Items(i) as TEjbMethodLine).DispName =
								(m_Lines[1].get_Items(i) as TEjbMethodLine).MethodName + ":" +
								(m_Lines[1].get_Items(i) as TEjbMethodLine).HostName;
						}
					}

					if (StrCmp(m_FilterClass, LraConstants.MON_BD_ALL_CLASSES_STR) == 0) {
						BitBtn4.Caption = "&" + m_MainStr + " " + m_Level_1_s_Str;
					} else {
						BitBtn4.Caption = "&" + m_MainStr + " " + m_Level_1_s_Str;
					}

					BuildLabels(1);
				} finally {
					Forms.Screen.Cursor = Controls.crDefault;
				}
			}
		}

		/// <summary>
		/// Stops the hint timer before freeing the no-data label, the results list and all rows and
		/// labels, then lets the base form finish destroying.
		/// </summary>
		public void FormDestroy(System.Object Sender)
		{
			TimerHint.Enabled = false;

			m_NoDataLabel.Free();
			m_Results.Free();

			FreeAll();

			base.FormDestroy(Sender);
		}

		/// <summary>
		/// Page index 0 is the classes tab and 1 is the methods tab, the same index used for
		/// m_ScrollBoxes.
		/// </summary>
		public void RadioButton0Click(System.Object Sender)
		{
			PageControl1.ActivePageIndex = 0;
			m_ScrollBoxes[0].SetFocus();
		}

		public void RadioButton1Click(System.Object Sender)
		{
			PageControl1.ActivePageIndex = 1;

			m_ScrollBoxes[1].SetFocus();
		}

		/// <summary>
		/// Acts only when this form is the main form's active graph (that control's Tag points back
		/// here) and the size changed since the last build. A rebuild frees all labels, which
		/// resets both selections, and BuildLabels then selects each tab's first shown row.
		/// </summary>
		public void FormResize(System.Object Sender)
		{
			if (MainUnitInf.MainFormObj.ActiveGraph != null && Equals(((System.Windows.Forms.Control)MainUnitInf.MainFormObj.ActiveGraph).Tag, this)) {
				if (m_Width != Width || m_Height != Height) {
					if (!bHasData) {

						GoNoData();

					} else {

						// Keeps both source buttons 25 px from the form's right edge.
						BtnSrc0.Left = Width - BtnSrc0.Width - 25;
						BtnSrc1.Left = Width - BtnSrc1.Width - 25;

						Forms.Screen.Cursor = Controls.crHourGlass;
						// The page control and Panel5 stay hidden while labels are recreated and
						// are shown again in finally.
						PageControl1.Visible = false;
						Panel5.Visible = false;

						try {
							BuildLabels();
						} finally {
							Forms.Screen.Cursor = Controls.crDefault;
							Panel5.Visible = true;
							PageControl1.Visible = true;
						}
					}
				}
			}
		}



		/// <summary>
		/// Copies the label's multi-line hint into LabelHint; TimerHintTimer shows it once the
		/// pointer rests.
		/// </summary>
		public void LabelEnter(System.Object Sender)
		{
			int Ind = default, Col = default, Line = default, AbsLine = default;

			if ((Sender) is TLabel) {
				DecodeTag(Convert.ToInt32(((TControl)(Sender) as TLabel).Tag), out Ind, out Col, out Line, out AbsLine);
				LabelHint.Caption = ((TControl)(Sender) as TLabel).Hint;
			}
		}

		public void LabelLeave(System.Object Sender)
		{
			LabelHint.Caption = "";
		}

		/// <summary>
		/// Hides the hint and restarts the timer, so the hint appears only after the pointer stays
		/// still for one timer interval.
		/// </summary>
		public void FormMouseMove(System.Object Sender, TShiftState Shift, int X, int Y)
		{
			LabelHint.Visible = false;
			TimerHint.Enabled = false;
			TimerHint.Enabled = true;
		}

		/// <summary>
		/// One-shot hint placement: does nothing but hide when no caption is set, and otherwise
		/// puts LabelHint 23 px right of and 20 px below the pointer inside the active tab's scroll
		/// box. Example: pointer at y 400, hint 80 high, maxBottom 450: top 420 + 80 = 500 exceeds
		/// 450, so the hint moves above to top 320.
		/// </summary>
		public void TimerHintTimer(System.Object Sender)
		{
			bool b = StrCmp(LabelHint.Caption, "") != 0;
			if (!b) {
				LabelHint.Visible = false;
				TimerHint.Enabled = false;
				return;
			}

			// The hint is re-parented to the active tab's scroll box so its coordinates match the
			// pointer position converted below.
			TScrollBox ScrollBox = m_ScrollBoxes[PageControl1.ActivePageIndex];
			LabelHint.Parent = ScrollBox;

			TPoint Point = ScrollBox.ScreenToClient(Controls.Mouse.CursorPos);

			LabelHint.Top = Point.Y + 20;
			LabelHint.Left = Point.X + 23;

			int maxBottom = Panel1.Height - ScrollBox.Top - 20;
			int maxRight = Width - 40;

			// A hint taller than the scroll box is top-aligned with the pointer instead of being
			// flipped above it.
			if (LabelHint.Height + 20 > ScrollBox.Height) {
				// too high
				LabelHint.Top = Point.Y;
			} else if (LabelHint.Top + LabelHint.Height > maxBottom) {
				LabelHint.Top = Point.Y - LabelHint.Height;
			}

			// Flips the hint to the left of the pointer when it would pass 40 px short of the
			// form's right edge.
			if (LabelHint.Left + LabelHint.Width > maxRight) {
				LabelHint.Left = Point.X - LabelHint.Width;
			}

			LabelHint.Visible = true;

			LabelHint.BringToFront();

			// The timer disables itself; the next mouse move re-arms it.
			TimerHint.Enabled = false;
		}

		public void FormHide(System.Object Sender)
		{
			TimerHint.Enabled = false;
		}

		public void FormShow(System.Object Sender)
		{
			TimerHint.Enabled = true;
		}

		/// <summary>
		/// Clears the hint so text from the other tab's labels is not shown after switching.
		/// </summary>
		public void PageControl1Change(System.Object Sender)
		{
			LabelHint.Visible = false;
			LabelHint.Caption = "";
		}


		/// <summary>
		/// Any key release hides the hint; the up and down arrows then move the selection through
		/// shown rows.
		/// </summary>
		public void FormKeyUp(System.Object Sender, ref ushort Key, TShiftState Shift)
		{
			LabelHint.Visible = false;
			LabelHint.Caption = "";

			switch (Key) {
				case VK_UP:
					MoveSelection(0);
					break;
				case VK_DOWN:
					MoveSelection(1);
					break;
			}
		}

		/// <summary>
		/// Opens the Java source of the selected row's class. The class name is split at its last
		/// dot: for "a.b.Foo" the tail ".Foo" gives the file name "Foo", and the part before it,
		/// "a.b.", becomes the folder path "a\b\". The default ini's EjbPath entries are searched,
		/// .java before .jad, and the first existing file is opened. When nothing is found, a
		/// dialog offers to set source paths or to browse for a file.
		/// </summary>
		public void BtnSrcClick(System.Object Sender)
		{
			int i, I4, k, K5, r;
			TStringList ejbpathlist;
			string temps, fpath, fname;
			string newstr, 	classname, filename;
			TMyMemIniFile ini;

			int Ind = PageControl1.ActivePageIndex;
			if (m_Selected[Ind] != -1) {

				if (Ind == 0) {
					classname = (m_Lines[Ind].get_Items(m_Selected[Ind]) as TEjbClassLine).ClassName;
				} else {
					classname = (m_Lines[Ind].get_Items(m_Selected[Ind]) as TEjbMethodLine).ClassName;
				}

				filename = Workarounds.AnsiStrRScan(classname, '.');
				// A tail of at most one character (no dot, or a trailing dot) means the whole
				// class name is the file name and no package folders are added.
				if ((filename?.Length ?? 0) <= 1) {
					filename = classname;
					temps = "";
				} else {
					filename = filename.Substring(1);
					temps = classname;
					int ExtPos = (temps?.Length ?? 0) - (filename?.Length ?? 0);
					if (temps==null) { temps = string.Empty; };
					if (ExtPos > temps.Length) {
						temps = temps.PadRight(ExtPos);
					} else {
						temps = temps.Substring(0, ExtPos);
					}
					temps = SysUtils.StringReplace(temps, ".", "\\", TReplaceFlags.rfReplaceAll);
				}

				if (SysUtils.FileExists(LraConfigUtils.TConstUtil.Get_Ini_FileName(LraConfigUtils.TConstUtil.TIniFileType.Default))) {
					ini = new TMyMemIniFile(LraConfigUtils.TConstUtil.Get_Ini_FileName(LraConfigUtils.TConstUtil.TIniFileType.Default), false);
					try {
						if (ini.SectionExists("EjbPath")) {
							ejbpathlist = new TStringList();
							ini.ReadSection("EjbPath", ejbpathlist);

							// Pass k 0 tries each path plus package folders and pass k 1 tries
							// each path alone; a class without a package runs only the first pass.
							k = 0;
							do {
								for (i = 0, K5 = ejbpathlist.Count - 1; i <= K5; i++) {
									fpath = ini.ReadString("EjbPath", ejbpathlist.get_Strings(i), "");

									// Blank path entries are skipped; others get a trailing
									// backslash before the folders and file name are appended.
									if (StrCmp(SysUtils.Trim(fpath), "") != 0) {
										if (!Lra_Functions.EndingWithBackSlash(fpath)) {
											fpath += "\\";
										}

										if (k == 0) {
											newstr = fpath + temps;
										} else {
											newstr = fpath;
										}

										fname = newstr + filename + ".java";
										if (SysUtils.FileExists(fname)) {
											// Returns after the first existing file, whether or
											// not it opened; a failed open only shows a message.
											if (!OpenFile(fname)) {
												Lra_Functions.MyShowMessage(LraConstants.CANT_OPEN_FILE + " " + fname);
											}

											return;
										} else {
											fname = newstr + filename + ".jad";
											if (SysUtils.FileExists(fname)) {
												if (!OpenFile(fname)) {
													Lra_Functions.MyShowMessage(LraConstants.CANT_OPEN_FILE + " " + fname);
												}

												return;
											}
										}
									}
								}

								if (StrCmp(temps, "") == 0) {
									break;
								}

								k++;
							} while (k != 2);

							ejbpathlist.Free();
						}
					} finally {
						ini.Free();
					}
				}

        // only_for_EJB
				TNoEjbSrcDlg NoEjbSrcDlg = new TNoEjbSrcDlg(this);
				// The shared counter of open modal dialogs is raised around ShowModal and lowered
				// in finally, so an exception keeps it balanced.
				Lra_Functions.NumOfOpenDialogsThroughShowModal++;
				try {
					r = NoEjbSrcDlg.ShowModal();
				} finally {
					Lra_Functions.NumOfOpenDialogsThroughShowModal--;
				}
				// Modal result 1 (mrOk) opens the main form's source-path setup and then runs the
				// search again; 6 (mrYes) offers a file-open dialog instead.
				if (r == 1) {
					MainUnitInf.MainFormObj.GoEjbSoucePath();

					BtnSrcClick(Sender);
				} else if (r == 6) {
					Lra_Functions.NumOfOpenDialogsThroughShowModal++;
					try {
						if (OpenDialog1.Execute()) {

							OpenFile(OpenDialog1.FileName);

						} else {
							// Cancelling the file-open dialog shows the not-found dialog again by
							// re-entering this method.
							BtnSrcClick(Sender);
							return;
						}
					} finally {
						Lra_Functions.NumOfOpenDialogsThroughShowModal--;
					}
				}
			}
		}
		#endregion Public Methods

		#region Internal Methods
		/// <summary>
		/// Ordinal comparison with null treated as empty, so StrCmp(s, "") == 0 tests for null or
		/// empty; 0 means equal.
		/// </summary>
		private static int StrCmp(string S1, string S2)
		{
			return string.CompareOrdinal(S1 ?? string.Empty, S2 ?? string.Empty);
		}

		/// <summary>
		/// Recreates both line lists from the chart data. It needs at least two series infos, and
		/// each info is used only if it has exactly 3 series giving one value per x label, the
		/// middle one rounded to an int. Each x label's dimension list holds name=value pairs in
		/// order: result (when results exist), host, class; method rows also have the method name
		/// before the class. Info 0 yields class lines and info 1 yields method lines.
		/// </summary>
		internal void BuildLists()
		{
			int i, I3;
			LraSeries.TLra_SeriesInfo SeriesInfo;
			TEjbClassLine EjbClassLine;
			TEjbMethodLine EjbMethodLine;
			string Host, ClassName, Res, MethodName;
			LraChartData.TLra_SingleChartData SingleChartData;
			TStringList StrList;
			int i2, I32;

			FreeLists();

			m_MultiResults = false;
			m_Results.Clear();

			// With fewer than two series infos, both lists stay null and the combo keeps its old
			// entries.
			if ((this.Chart.GetChartDataObject().SeriesInfoArray?.Length ?? 0) >= 2) {

				ComboClass.Clear();
				// The "all classes" entry is always index 0; class entries follow in data order,
				// before sorting.
				ComboClass.Items.Add(LraConstants.MON_BD_ALL_CLASSES_STR);
				ComboClass.ItemIndex = 0;

				StrList = new TStringList();

				SeriesInfo = this.Chart.GetChartDataObject()[0];
				if (SeriesInfo.GetSeriesCount() == 3) {

					SingleChartData = (((this.Chart.GetChartDataObject()) as LraChartData.TLra_MultiChartData).DataObjects[0]) as LraChartData.TLra_SingleChartData;

					SingleChartData.GetDimensionValueList(SeriesInfo.GetSeries(0), 0, StrList, false, true);
					// Results are detected from the first class row only, and that decision also
					// governs how method rows are parsed.
					m_MultiResults = StrList.Count == 3;

					m_Lines[0] = new TList();
					m_Lines[0].Capacity = SeriesInfo.GetSeries(0).XLabel.Count;
					for (i2 = 0, I32 = SeriesInfo.GetSeries(0).XLabel.Count - 1; i2 <= I32; i2++) {
						SingleChartData.GetDimensionValueList(SeriesInfo.GetSeries(0), i2, StrList, false, true);
						if (m_MultiResults) {
							Res = StrList.get_Values(StrList.get_Names(0));
							Host = StrList.get_Values(StrList.get_Names(1));
							ClassName = StrList.get_Values(StrList.get_Names(2));
							// Only class rows feed m_Results, deduplicated and kept in order of
							// first appearance.
							if (m_Results.IndexOf(Res) == -1) {
								m_Results.Add(Res);
							}
						} else {
							Res = "";
							Host = StrList.get_Values(StrList.get_Names(0));
							ClassName = StrList.get_Values(StrList.get_Names(1));
						}

						EjbClassLine = new TEjbClassLine(ClassName, (ClassName + ":" + Host), SeriesInfo.GetSeries(0).YValues[i2], (int)Math.Round(SeriesInfo.GetSeries(1).YValues[i2]), SeriesInfo.GetSeries(2).YValues[i2], Host, Res);
						m_Lines[0].Add(EjbClassLine);

						ComboClass.Items.Add(ClassName + ":" + Host);
					}

					// Sorted by the tab's current sort column, which GetData set to 3 (total)
					// before this call.
					SortList(ref m_Lines[0], m_SortBy[0], 0);
				}

				SeriesInfo = this.Chart.GetChartDataObject()[1];
				if (SeriesInfo.GetSeriesCount() == 3) {

					m_Lines[1] = new TList();
					m_Lines[1].Capacity = SeriesInfo.GetSeries(0).XLabel.Count;

					SingleChartData = (((this.Chart.GetChartDataObject()) as LraChartData.TLra_MultiChartData).DataObjects[1]) as LraChartData.TLra_SingleChartData;

					for (i = 0, I3 = SeriesInfo.GetSeries(0).XLabel.Count - 1; i <= I3; i++) {

						SingleChartData.GetDimensionValueList(SeriesInfo.GetSeries(0), i, StrList, false, true);
						if (m_MultiResults) {
							Res = StrList.get_Values(StrList.get_Names(0));
							Host = StrList.get_Values(StrList.get_Names(1));
							MethodName = StrList.get_Values(StrList.get_Names(2));
							ClassName = StrList.get_Values(StrList.get_Names(3));
						} else {
							Res = "";
							Host = StrList.get_Values(StrList.get_Names(0));
							MethodName = StrList.get_Values(StrList.get_Names(1));
							ClassName = StrList.get_Values(StrList.get_Names(2));
						}

						EjbMethodLine = new TEjbMethodLine(ClassName, MethodName, ClassName + ":" + MethodName + ":" + Host,
							SeriesInfo.GetSeries(0).YValues[i],
							(int)Math.Round(SeriesInfo.GetSeries(1).YValues[i]),
							SeriesInfo.GetSeries(2).YValues[i],
							Host, Res);

						m_Lines[1].Add(EjbMethodLine);
					}
					SortList(ref m_Lines[1], m_SortBy[1], 1);
				}
				StrList.Free();
			}
		}

		/// <summary>
		/// Replaces inList with a new TList holding the same line objects in sorted order and frees
		/// only the old container, which is why inList is passed by ref. An empty list is left
		/// untouched, glyphs included. The header glyphs of the tab's four buttons are cleared and
		/// the sort column gets the up (name) or down (numeric) image.
		/// </summary>
		internal void SortList(ref TList /*of TEjbLine*/ inList, int SortBy, int ind)
		{
			int i, I2, I3;
			int[] Inds = null;
			int[] RevInds = null;
			double[] P = null;
			string[] SStr = null;

			TList tempList; // of TEjbLine

			if (inList.Count != 0) {
				I2 = inList.Count;
				Inds = new int[I2];
				tempList = new TList();

				for (i = 0; i <= 3; i++) {
					m_BitBtns[ind,i].Glyph = null;
				}

				if (SortBy == 0) {
					m_BitBtns[ind,SortBy].Glyph = ImageUp.Picture.Bitmap;
				} else {
					m_BitBtns[ind,SortBy].Glyph = ImageDown.Picture.Bitmap;
				}

				// Name sort key is DispName followed by the row's position in m_Results, so rows
				// with equal names order by result, ascending.
				if (SortBy == 0) {

					SStr = new string[I2];

					for (i = 0, I3 = I2 - 1; i <= I3; i++) {
						Inds[i] = i;
						int Ind3 = m_Results.IndexOf((inList.get_Items(i) as TEjbLine).Res);
						if (Ind3 > -1) {
							SStr[i] = (inList.get_Items(i) as TEjbLine).DispName + SysUtils.IntToStr(Ind3);
						} else {
							SStr[i] = (inList.get_Items(i) as TEjbLine).DispName;
						}
					}

					Lra_Functions.MergeSortStringsWithIndexes(SStr, 0, I2 - 1, Inds);

					for (i = 0, I3 = I2 - 1; i <= I3; i++) {
						tempList.Add(inList.get_Items(Inds[i]));
					}

					SStr = new string[0];

				} else {

					RevInds = new int[I2];
					P = new double[I2];
					for (i = 0, I3 = I2 - 1; i <= I3; i++) {
						Inds[i] = i;
						switch (SortBy) {
							case 1:
								P[i] = (inList.get_Items(i) as TEjbLine).Avg;
								break;
							case 2:
								P[i] = (inList.get_Items(i) as TEjbLine).Calls;
								break;
							default:
								P[i] = (inList.get_Items(i) as TEjbLine).Total;
								break;
						}

						int Ind1 = m_Results.IndexOf((inList.get_Items(i) as TEjbLine).Res);
						if (Ind1 > -1) {
							// Folding the result position into the key makes equal values
							// tie-break by result. Example: avg 2.5 with result 0 gives 250099 and
							// with result 1 gives 250098; after the descending reversal, result 0
							// comes first.
							P[i] = P[i] * 100000 + 99 - Ind1;

						}
					}


					// The sort is ascending, and the indexes are read back to front below to get
					// descending order.
					Lra_Functions.MergeSortWithIndexes(P, 0, I2 - 1, Inds);

					for (i = 0, I3 = I2 - 1; i <= I3; i++) {
		 // this way to sort reverse because in SortWith we can sort only value_->max_index
						RevInds[i] = Inds[I2 - 1 - i];
					}

					for (i = 0, I3 = I2 - 1; i <= I3; i++) {
						tempList.Add(inList.get_Items(RevInds[i]));
					}

					RevInds = new int[0];
					P = new double[0];
				}

				Inds = new int[0];
				inList.Free();
				inList = tempList;
			}
		}

		/// <summary>
		/// Full rebuild of both tabs: frees all labels (which also clears both selections), sizes
		/// the columns, builds each tab and records the form size for FormResize.
		/// </summary>
		internal void BuildLabels()
		{
			FreeLabels();

			SetColsSize();

			BuildLabels(0);
			BuildLabels(1);

			m_Width = Width;
			m_Height = Height;
		}

		/// <summary>
		/// Creates the labels of one tab. The bar scale comes from the maxima of the rows that pass
		/// the class filter; the classes tab passes every row. Each shown row gets a name label
		/// and, for avg, calls and total, a bar plus a value label: 7 labels, with rows 14 px apart
		/// (13 high plus 1 gap). Every label carries the same multi-line hint and a tag from
		/// CodeTag. After the rows, 20 blank filler rows are added, and the tab's first label
		/// decides the initial selection.
		/// </summary>
		internal void BuildLabels(int TabIndex)
		{
			int i, i2, x, r, Ind1, Ind2, I3, y, j;
			TLabel NewLabel, TempLabel;
			TList /*of TLabel*/ EjbList;
			TEjbLine EjbLine;
			TScrollBox ScrollBox;
			string TempStr, CutStr;
			double[] MaxValues = new double[4];
			double Value;

			Value = 0;
			x = 1; r = 1;

			FreeLabels(TabIndex);

			m_Labels[TabIndex] = new TList();
			if (TabIndex == 0) {
				EjbList = m_Lines[0];
			} else {
				EjbList = m_Lines[1];
			}

			for (i = 0; i <= 3; i++) {
				MaxValues[i] = 0;
			}

			for (i = 0, I3 = EjbList.Count - 1; i <= I3; i++) {
				// A method row passes when every class is shown, or when its "Class:Host" equals
				// the combo entry in m_FilterClass.
				if (TabIndex != 1 || (StrCmp(m_FilterClass, LraConstants.MON_BD_ALL_CLASSES_STR) == 0) || (StrCmp((EjbList.get_Items(i) as TEjbMethodLine).ClassName + ":" + (EjbList.get_Items(i) as TEjbMethodLine).HostName, m_FilterClass) == 0)) {
					MaxValues[1] = Math.Max(MaxValues[1], (EjbList.get_Items(i) as TEjbLine).Avg);
					MaxValues[2] = Math.Max(MaxValues[2], (EjbList.get_Items(i) as TEjbLine).Calls);
					MaxValues[3] = Math.Max(MaxValues[3], (EjbList.get_Items(i) as TEjbLine).Total);
				}
			}

			ScrollBox = m_ScrollBoxes[TabIndex];
			i2 = x; y = r;
			Ind2 = -1;
			for (i = 0, I3 = EjbList.Count - 1; i <= I3; i++) {
				EjbLine = EjbList.get_Items(i) as TEjbLine;
				if (TabIndex != 1 || (StrCmp(m_FilterClass, LraConstants.MON_BD_ALL_CLASSES_STR) == 0) || (StrCmp((EjbList.get_Items(i) as TEjbMethodLine).ClassName + ":" + (EjbList.get_Items(i) as TEjbMethodLine).HostName, m_FilterClass) == 0)) {
					// Ind2 counts shown rows and goes into the tag as Line, while i is the list
					// index stored as AbsLine.
					Ind2++;
					if (TabIndex == 0) {
						TempStr = m_Level_0_s_Str + ":  " + (EjbLine as TEjbClassLine).ClassName + "\n" + LraConstants.HOST_STR + ":  " + (EjbLine as TEjbClassLine).HostName + "\n";

						if (StrCmp(EjbLine.Res, "") != 0) {
							TempStr = TempStr + LraConstants.RESULT_STR + ":   " + (EjbLine as TEjbClassLine).Res + "\n";
						}

						TempStr = TempStr + LraConstants.MON_BD_AVG_STR + m_DisplayTimeScale + ":   " + Lra_Functions.FormatFloatAsString((double)EjbLine.Avg, 6, 3) + "\n" + LraConstants.MON_BD_CALLS_STR + ":   " + Lra_Functions.FormatFloatAsString((double)EjbLine.Calls, 6, 3) + "\n" + LraConstants.MON_BD_TOTAL_STR + m_DisplayTimeScale + ":   " + Lra_Functions.FormatFloatAsString((double)EjbLine.Total, 8, 3);
					} else {
						TempStr = m_Level_0_s_Str + ":  " + (EjbLine as TEjbMethodLine).ClassName + "\n" + m_Level_1_s_Str + ":  " + (EjbLine as TEjbMethodLine).MethodName + "\n" + LraConstants.HOST_STR + ":  " + (EjbLine as TEjbMethodLine).HostName + "\n";
						if (StrCmp(EjbLine.Res, "") != 0) {
							TempStr = TempStr + LraConstants.RESULT_STR + ":   " + (EjbLine as TEjbMethodLine).Res + "\n";
						}

						TempStr = TempStr + LraConstants.MON_BD_AVG_STR + m_DisplayTimeScale + ":   " + Lra_Functions.FormatFloatAsString((double)EjbLine.Avg, 6, 3) + "\n" + LraConstants.MON_BD_CALLS_STR + ":   " + Lra_Functions.FormatFloatAsString((double)EjbLine.Calls, 6, 3) + "\n" + LraConstants.MON_BD_TOTAL_STR + m_DisplayTimeScale + ":   " + Lra_Functions.FormatFloatAsString((double)EjbLine.Total, 8, 3);
					}

					TColor newCol = GetFontColorForObj(EjbLine);

					// Only pre-sizes the list capacity.
					m_Labels[TabIndex].Capacity += (1 + 6);

					for (j = 0; j <= 3; j++) {

						if (j == 0) {

							i2 = x;
							// ClassName
							NewLabel = new TLabel(this);
							NewLabel.Visible = false;
							NewLabel.Parent = ScrollBox;
							NewLabel.Top = y;
							NewLabel.Left = i2;
							NewLabel.AutoSize = false;
							NewLabel.Width = m_NameColLength;
							NewLabel.Height = 13;
							NewLabel.Color = Graphics.clWindow;
							NewLabel.Font.Name = "Arial";
							NewLabel.Font.Size = 8;
							NewLabel.Font.Color = newCol;

							TempLabel = new TLabel(this);
							try {
								TempLabel.Font.Name = "Arial";
								TempLabel.Font.Size = 8;
								TempLabel.Caption = " " + EjbLine.DispName;

								// Names wider than the column minus 20 px are cut one character at
								// a time, with "..." appended, until they fit within the column
								// minus 1 px. The measuring label is freed in finally.
								if (TempLabel.Width > m_NameColLength - 20) {
									CutStr = " " + EjbLine.DispName;
									TempLabel.Caption = CutStr + "...";
									while (CutStr?.Length > 0 && TempLabel.Width > m_NameColLength - 1) {
										int ExtPos1 = (CutStr?.Length ?? 0) - 1;
										if (CutStr==null) { CutStr = string.Empty; };
										if (ExtPos1 > CutStr.Length) {
											CutStr = CutStr.PadRight(ExtPos1);
										} else {
											CutStr = CutStr.Substring(0, ExtPos1);
										}
										TempLabel.Caption = CutStr + "...";
									}
								}

								NewLabel.Caption = TempLabel.Caption;
							} finally {
								TempLabel.Free();
							}


							NewLabel.Hint = TempStr;
							NewLabel.Tag = CodeTag(TabIndex, j, Ind2, i);
							NewLabel.OnClick = new TNotifyEvent(LabelClick);
							NewLabel.OnMouseEnter = new TNotifyEvent(LabelEnter);
							NewLabel.OnMouseLeave = new TNotifyEvent(LabelLeave);
							NewLabel.OnMouseMove = new TMouseMoveEvent(FormMouseMove);
							if (TabIndex == 0) {
								// Only class rows react to double-click, which jumps to that
								// class's methods.
								NewLabel.OnDblClick = new TNotifyEvent(ClassLabelDoubleClick);
							}

							NewLabel.Visible = true;
							m_Labels[TabIndex].Add(NewLabel);
							i2 = i2 + NewLabel.Width + x;
						} else {
							switch (j) {
								case 1:
									Value = EjbLine.Avg;
									break;
								case 2:
									Value = EjbLine.Calls;
									break;
								default:
									Value = EjbLine.Total;
									break;
							}

							NewLabel = new TLabel(this);
							NewLabel.Visible = false;
							NewLabel.Parent = ScrollBox;
							NewLabel.Top = y;
							NewLabel.Left = i2;
							NewLabel.AutoSize = false;

							if (MaxValues[j] == 0) {
								NewLabel.Width = 0;
							} else {
								// The longest value in a column fills 80 px. Example: avg 3 with a
								// maximum of 12 gives a 20 px bar, and the value label beside it
								// gets 175 - 20 - 1 = 154 px. A zero maximum gives zero-width
								// bars.
								NewLabel.Width = (int)Math.Round(80 * (Value / MaxValues[j]));
							}

							NewLabel.Height = 13;
							NewLabel.Color = m_Colors[TabIndex,j];

							NewLabel.Caption = "";
							NewLabel.Hint = TempStr;
							NewLabel.Tag = CodeTag(TabIndex, j, Ind2, i);
							NewLabel.OnClick = new TNotifyEvent(LabelClick);
							NewLabel.OnMouseEnter = new TNotifyEvent(LabelEnter);
							NewLabel.OnMouseLeave = new TNotifyEvent(LabelLeave);
							NewLabel.OnMouseMove = new TMouseMoveEvent(FormMouseMove);
							if (TabIndex == 0) {
								NewLabel.OnDblClick = new TNotifyEvent(ClassLabelDoubleClick);
							}

							NewLabel.Visible = true;
							m_Labels[TabIndex].Add(NewLabel);
							i2 = i2 + NewLabel.Width + x;

							TempLabel = new TLabel(this);
							TempLabel.Visible = false;
							TempLabel.Parent = ScrollBox;
							TempLabel.Top = y;
							TempLabel.Left = i2;
							TempLabel.AutoSize = false;
							TempLabel.Width = m_StatColLength - NewLabel.Width - x;
							TempLabel.Height = 13;
							TempLabel.Color = Graphics.clWindow;
							TempLabel.Font.Color = newCol;

							TempLabel.Caption = Lra_Functions.FormatFloatAsString(Value, 8, 3);
							TempLabel.Hint = TempStr;
							TempLabel.Tag = CodeTag(TabIndex, j, Ind2, i);
							TempLabel.OnClick = new TNotifyEvent(LabelClick);
							TempLabel.OnMouseEnter = new TNotifyEvent(LabelEnter);
							TempLabel.OnMouseLeave = new TNotifyEvent(LabelLeave);
							TempLabel.OnMouseMove = new TMouseMoveEvent(FormMouseMove);
							if (TabIndex == 0) {
								TempLabel.OnDblClick = new TNotifyEvent(ClassLabelDoubleClick);
							}

							TempLabel.Visible = true;
							m_Labels[TabIndex].Add(TempLabel);
							i2 = i2 + TempLabel.Width + x;
						}


					}
					y = y + 13 + r;

				}

			}

			// Only pre-sizes the list capacity for the filler rows.
			m_Labels[TabIndex].Capacity += 40 * 2;

			// Fill the last line, because if user will select it, it will look ugly
			i = 20;
			// Filler rows have 4 labels each (name width, then three full stat widths), are tagged
			// -1 and get no handlers. Tag -1 decodes to AbsLine -1, so they never match a selected
			// row.
			do {
				for (j = 0; j <= 3; j++) {
					if (j == 0) {

						i2 = x;

						NewLabel = new TLabel(this);
						NewLabel.Visible = false;
						NewLabel.Parent = ScrollBox;
						NewLabel.Top = y;
						NewLabel.Left = i2;
						NewLabel.AutoSize = false;
						NewLabel.Width = m_NameColLength;
						NewLabel.Height = 13;
						NewLabel.Color = Graphics.clWindow;

						NewLabel.Tag = -1;
						NewLabel.Caption = "";
						NewLabel.Visible = true;

						m_Labels[TabIndex].Add(NewLabel);
						i2 = i2 + NewLabel.Width + x;
					} else {

						NewLabel = new TLabel(this);
						NewLabel.Visible = false;
						NewLabel.Parent = ScrollBox;
						NewLabel.Top = y;
						NewLabel.Left = i2;
						NewLabel.AutoSize = false;
						NewLabel.Height = 13;
						NewLabel.Width = m_StatColLength;
						NewLabel.Color = Graphics.clWindow;

						NewLabel.Tag = -1;
						NewLabel.Caption = "";
						NewLabel.Visible = true;

						m_Labels[TabIndex].Add(NewLabel);
						i2 = i2 + NewLabel.Width + x;
					}
				}

				y = y + 13 + r;
				i = i - 1;
			} while (i != 0);

			if (m_Labels[TabIndex].Count > 0) {
				// The same variable receives all three last out values, and the AbsLine assignment
				// comes last, so Ind2 ends up as the first label's list index. With no shown rows
				// the first label is filler, giving -1, which clears the info box.
				DecodeTag(Convert.ToInt32(((TControl)(m_Labels[TabIndex].get_Items(0) as TLabel)).Tag), out Ind1, out Ind2, out Ind2, out Ind2);
				SelectLine(TabIndex, Ind2);
			}
		}

		internal int CodeTag(int Ind, int Col, int Line, int AbsLine)
		{
			int Result;

			Result = 1000 * 1000 * 1000 * Ind + 1000 * 1000 * 100 * Col + Line * 10000 + AbsLine;
			return Result;
		}

		internal void DecodeTag(int Tag, out int Ind, out int Col, out int Line, out int AbsLine)
		{
			Ind = Tag / (1000 * 1000 * 1000);
			Col = Tag % (1000 * 1000 * 1000) / (1000 * 1000 * 100);
			Line = Tag % (1000 * 1000 * 100) / 10000;
			AbsLine = Tag % 10000;
		}

		internal void FreeLabels()
		{
			int i = 0;
			do {
				FreeLabels(i);
				i++;
			} while (i != 2);
		}

		/// <summary>
		/// Frees every label of the tab and the list itself, then sets the slot to null. The
		/// selection is reset to -1 without repainting, since the labels are gone.
		/// </summary>
		internal void FreeLabels(int TabIndex)
		{
			int i, I3, I4;

			if (TabIndex >= 0 && TabIndex < 2) {
				if (m_Labels[TabIndex] != null) {
					I3 = 0;
					I4 = m_Labels[TabIndex].Count;
					i = I3;
					if (I4 > i) {
						do {
							(m_Labels[TabIndex].get_Items(0) as TLabel).Free();
							m_Labels[TabIndex].Delete(0);
							--I4;
						} while (I4 != 0);
					}
				}

				m_Labels[TabIndex].Free();
				m_Labels[TabIndex] = null;
			}
			m_Selected[TabIndex] = -1;
		}

		/// <summary>
		/// Frees every class and method line object and both containers, leaving both slots null
		/// for BuildLists to refill.
		/// </summary>
		internal void FreeLists()
		{
			int i, i2, I6;

			if (m_Lines[0] != null) {
				I6 = 0;
				i2 = m_Lines[0].Count;
				i = I6;
				if (i2 > i) {
					do {
						(m_Lines[0].get_Items(0) as TEjbClassLine).Free();
						m_Lines[0].Delete(0);
						--i2;
					} while (i2 != 0);
				}
				m_Lines[0].Free();
				m_Lines[0] = null;
			}

			if (m_Lines[1] != null) {
				I6 = 0;
				i = m_Lines[1].Count;
				i2 = I6;
				if (i > i2) {
					do {
						(m_Lines[1].get_Items(0) as TEjbMethodLine).Free();
						m_Lines[1].Delete(0);
						--i;
					} while (i != 0);
				}
				m_Lines[1].Free();
				m_Lines[1] = null;
			}
		}

		/// <summary>
		/// Frees labels before line lists; used before a new GetData load and on destroy.
		/// </summary>
		internal void FreeAll()
		{
			FreeLabels();
			FreeLists();
		}

		/// <summary>
		/// "EJB" and "DotNet" give class and method captions, and any other value gives interface
		/// and method captions. The source buttons are visible only for "EJB". The captions of
		/// tabs, radio buttons, titles, headers, info boxes and the combo label are then built from
		/// the chosen strings.
		/// </summary>
		internal void SetByType(string sType)
		{
			if (StrCmp(sType, "EJB") == 0) {
				m_MainStr = LraConstants.EJB_STR;
				m_Level_0_s_Str = LraConstants.CLASS_STR;
				m_Level_0_p_Str = LraConstants.CLASSES_STR;
				m_Level_1_s_Str = LraConstants.METHOD_STR;
				m_Level_1_p_Str = LraConstants.METHODS_STR;

				BtnSrc0.Visible = true;
				BtnSrc1.Visible = true;
			} else if (StrCmp(sType, "DotNet") == 0) {
				m_MainStr = LraConstants.DOT_NET_STR;
				m_Level_0_s_Str = LraConstants.CLASS_STR;
				m_Level_0_p_Str = LraConstants.CLASSES_STR;
				m_Level_1_s_Str = LraConstants.METHOD_STR;
				m_Level_1_p_Str = LraConstants.METHODS_STR;

				BtnSrc0.Visible = false;
				BtnSrc1.Visible = false;
			} else {

				m_MainStr = LraConstants.COM_PLUS_STR;
				m_Level_0_s_Str = LraConstants.INTERFACE_STR;
				m_Level_0_p_Str = LraConstants.INTERFACES_STR;
				m_Level_1_s_Str = LraConstants.METHOD_STR;
				m_Level_1_p_Str = LraConstants.METHODS_STR;

				BtnSrc0.Visible = false;
				BtnSrc1.Visible = false;
			}

			ClassesTab.Caption = m_MainStr + " " + m_Level_0_p_Str;
			RadioButton0.Caption = m_MainStr + " " + m_Level_0_p_Str;
			LabelTitle0.Caption = m_MainStr + " " + m_Level_0_p_Str + " - " + LraConstants.PERFORMANCE_SUMMRY_STR;

			BitBtn0.Caption = m_MainStr + " " + m_Level_0_s_Str;
			string FA = BitBtn0.Caption;
			if (FA==null) { FA = string.Empty; };
			if (2 > FA.Length) {
				FA = FA.PadRight(2);
			} else {
				FA = FA.Substring(0, 2);
			}
			// Inserts "&" after the first two characters of the caption, once, so the third
			// character becomes the accelerator. Example: "Abc Method" becomes "Ab&c Method".
			BitBtn0.Caption = SysUtils.StringReplace(BitBtn0.Caption, FA, FA + "&", new TReplaceFlags());


			MethodsTab.Caption = m_MainStr + " " + m_Level_1_p_Str;
			RadioButton1.Caption = m_MainStr + " " + m_Level_1_p_Str;
			LabelTitle1.Caption = m_MainStr + " " + m_Level_1_p_Str + " - " + LraConstants.PERFORMANCE_SUMMRY_STR;
			LabelForCombo.Caption = m_Level_0_s_Str + " " + LraConstants.AND_STR + " " + LraConstants.HOST_STR;
			// The combo sits 5 px right of its label and stretches to the right edge of the last
			// methods header button.
			ComboClass.Left = LabelForCombo.Left + LabelForCombo.Width + 5;
			ComboClass.Width = BitBtn7.Left + BitBtn7.Width - ComboClass.Left + 1;

			BitBtn4.Caption = m_MainStr + " " + m_Level_1_s_Str;
			FA = BitBtn4.Caption;
			if (FA==null) { FA = string.Empty; };
			if (2 > FA.Length) {
				FA = FA.PadRight(2);
			} else {
				FA = FA.Substring(0, 2);
			}
			BitBtn4.Caption = SysUtils.StringReplace(BitBtn4.Caption, FA, FA + "&", new TReplaceFlags());

			LabelLevel0a.Caption = m_Level_0_s_Str + ":";
			LabelLevel0b.Caption = m_Level_0_s_Str + ":";
			LabelLevel1b.Caption = m_Level_1_s_Str + ":";

			GroupBoxInfo0.Caption = " " + m_Level_0_s_Str + " " + LraConstants.INFORMATION_STR + " ";
			GroupBoxInfo1.Caption = " " + m_Level_1_s_Str + " " + LraConstants.INFORMATION_STR + " ";
		}

		/// <summary>
		/// AbsLine -1 clears the tab's info box and disables its source button. Otherwise the box
		/// shows that list row; the result field and its label appear only when the row has a
		/// non-empty result.
		/// </summary>
		internal void SetInfo(int ind, int AbsLine)
		{
			if (ind == 0) {
				if (AbsLine == -1) {
					Edit0Class.Text = "";
					Edit0Host.Text = "";
					Label0Avg.Caption = "";
					Label0Calls.Caption = "";
					Label0Total.Caption = "";

					Edit0Res.Visible = false;
					LabelR0.Visible = false;

					BtnSrc0.Enabled = false;
				} else {
					TEjbClassLine EjbClassLine = m_Lines[0].get_Items(AbsLine) as TEjbClassLine;

					Edit0Class.Text = EjbClassLine.ClassName;
					Edit0Host.Text = EjbClassLine.HostName;
					Label0Avg.Caption = Lra_Functions.FormatFloatAsString(EjbClassLine.Avg, 6, 3);
					Label0Calls.Caption = Lra_Functions.FormatFloatAsString(EjbClassLine.Calls, 6, 3);
					Label0Total.Caption = Lra_Functions.FormatFloatAsString(EjbClassLine.Total, 8, 3);

					Edit0Res.Text = EjbClassLine.Res;
					Edit0Res.Visible = StrCmp(EjbClassLine.Res, "") != 0;
					LabelR0.Visible = StrCmp(EjbClassLine.Res, "") != 0;

					BtnSrc0.Enabled = true;
				}
			} else {
				if (AbsLine == -1) {
					Edit1Class.Text = "";
					Edit1Method.Text = "";
					Edit1Host.Text = "";
					Label1Avg.Caption = "";
					Label1Calls.Caption = "";
					Label1Total.Caption = "";

					Edit1Res.Visible = false;
					LabelR1.Visible = false;

					BtnSrc1.Enabled = false;
				} else {
					TEjbMethodLine EjbMethodLine = m_Lines[1].get_Items(AbsLine) as TEjbMethodLine;

					Edit1Class.Text = EjbMethodLine.ClassName;
					Edit1Method.Text = EjbMethodLine.MethodName;
					Edit1Host.Text = EjbMethodLine.HostName;

					Label1Avg.Caption = Lra_Functions.FormatFloatAsString(EjbMethodLine.Avg, 6, 3);
					Label1Calls.Caption = Lra_Functions.FormatFloatAsString(EjbMethodLine.Calls, 6, 3);
					Label1Total.Caption = Lra_Functions.FormatFloatAsString(EjbMethodLine.Total, 8, 3);

					Edit1Res.Text = EjbMethodLine.Res;
					Edit1Res.Visible = StrCmp(EjbMethodLine.Res, "") != 0;
					LabelR1.Visible = StrCmp(EjbMethodLine.Res, "") != 0;

					BtnSrc1.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Sizes the columns to the client width. With the 270 and 175 defaults the minimum is 5 +
		/// 275 + 528 + 23 = 831 px. A wider client, for example 931, hides the scroll bar, grows
		/// the name column by 100 to 370 and sets the page control's client width to 931 + 30 =
		/// 961. A narrower client shows the horizontal scroll bar and keeps 270.
		/// </summary>
		internal void SetColsSize()
		{
			int i, i2, x;
			int MinWidth;

			m_NameColLength = 270;

			MinWidth = 5 + (m_NameColLength + 5) + ((m_StatColLength + 1) * 3) + 18 + 5;

			if (MinWidth > ClientWidth) {
				ScrollBox1.HorzScrollBar.Visible = true;
			} else if (MinWidth < ClientWidth) {
				ScrollBox1.HorzScrollBar.Visible = false;
				m_NameColLength = m_NameColLength + ClientWidth - MinWidth;

				MinWidth = 5 + (m_NameColLength + 5) + ((m_StatColLength + 1) * 3) + 18 + 5;
				PageControl1.ClientWidth = MinWidth + 30;
			}

			for (i = 0; i <= 1; i++) {
				x = 0;

				// Header buttons are laid out from x 0 with 1 px gaps; the name button is 4 px
				// wider than the name column.
				for (i2 = 0; i2 <= 3; i2++) {
					m_BitBtns[i,i2].Left = x;
					if (i2 == 0) {
						m_BitBtns[i,i2].Width = m_NameColLength + 4;
					} else {
						m_BitBtns[i,i2].Width = m_StatColLength;
					}

					x += m_BitBtns[i,i2].Width + 1;
				}
				// Scroll box and info group box reach 18 px past the last header button.
				m_ScrollBoxes[i].Width = m_BitBtns[i,3].Left + m_BitBtns[i,3].Width + 18;
				m_GroupBoxes[i].Width = m_ScrollBoxes[i].Width;
			}

			if (BitBtn7.Left + BitBtn7.Width < ClientWidth) {
				ComboClass.Width = BitBtn7.Left + BitBtn7.Width - ComboClass.Left;
			} else {
				ComboClass.Width = ClientWidth - ComboClass.Left - 18;
			}
		}


		/// <summary>
		/// Centres the no-data label horizontally and puts its top at half the scroll box height.
		/// </summary>
		internal void GoNoData()
		{
			m_NoDataLabel.Top = ScrollBox1.Height / 2;
			m_NoDataLabel.Left = ScrollBox1.Width / 2 - m_NoDataLabel.Width / 2;

			m_NoDataLabel.Visible = true;
		}

		/// <summary>
		/// Makes line AbsLine (index into m_Lines) the tab's selected line: its labels are
		/// highlighted and the info box shows it; -1 selects nothing.
		/// </summary>
		internal void SelectLine(int Ind, int AbsLine)
		{
			// The old row is repainted before m_Selected changes, because PaintSelectedLine finds
			// the labels to unpaint by the current selection.
			DeSelectLine(Ind);
			m_Selected[Ind] = AbsLine;
			SetInfo(Ind, AbsLine);
			PaintSelectedLine(Ind, true);
		}

		/// <summary>
		/// Removes the highlight from the tab's selected line; the info box keeps its text.
		/// </summary>
		internal void DeSelectLine(int Ind)
		{
			PaintSelectedLine(Ind, false);
			m_Selected[Ind] = -1;
		}

		/// <summary>
		/// Colours the labels of the selected line: a row is 7 labels (name, then bar and value
		/// for each stat column); selected bars get their column colour reversed.
		/// </summary>
		internal void PaintSelectedLine(int Ind, bool Selected)
		{
			int Tab, Col, Line, AbsLine;
			// Nothing to paint when no row is selected or the tab has no labels.
			if (m_Selected[Ind] == -1 || m_Labels[Ind] == null)
				return;
			for (int i = 0; i < m_Labels[Ind].Count; i++) {
				TLabel L = m_Labels[Ind].get_Items(i) as TLabel;
				DecodeTag(Convert.ToInt32(L.Tag), out Tab, out Col, out Line, out AbsLine);
				if (AbsLine != m_Selected[Ind])
					continue;
				// In data rows, positions 1, 3 and 5 of each 7 are bars and take their decoded
				// column's colour. The name label at 0 and the value labels at 2, 4 and 6 switch
				// between highlight colours and window colours with the row's result font colour.
				if (i % 7 > 0 && (i % 7 - 1) % 2 == 0) {
					L.Color = GetColorForColumn(Ind, Col, Selected);
				} else {
					L.Color = Selected ? TColor.clHighlight : Graphics.clWindow;
					L.Font.Color = Selected ? TColor.clHighlightText : GetFontColorForObj(m_Lines[Ind].get_Items(AbsLine) as TEjbLine);
				}
			}
		}

		/// <summary>
		/// Moves the active tab's selection one shown line up (Direction 0) or down (1).
		/// </summary>
		internal void MoveSelection(int Direction)
		{
			int Tab, Col, Line, AbsLine;
			int Ind = PageControl1.ActivePageIndex;
			if (m_Labels[Ind] == null)
				return;
			// Steps through row starts, 7 labels apart, to find the selected row. Nothing moves
			// when nothing is selected, at the first row going up, or when the next row start is
			// filler (tag -1) or past the end.
			for (int i = 0; i < m_Labels[Ind].Count; i += 7) {
				DecodeTag(Convert.ToInt32((m_Labels[Ind].get_Items(i) as TLabel).Tag), out Tab, out Col, out Line, out AbsLine);
				if (AbsLine != m_Selected[Ind])
					continue;
				int Next = Direction == 0 ? i - 7 : i + 7;
				if (Next < 0 || Next >= m_Labels[Ind].Count || Convert.ToInt32((m_Labels[Ind].get_Items(Next) as TLabel).Tag) == -1)
					return;
				DecodeTag(Convert.ToInt32((m_Labels[Ind].get_Items(Next) as TLabel).Tag), out Tab, out Col, out Line, out AbsLine);
				SelectLine(Ind, AbsLine);
				return;
			}
		}

		/// <summary>
		/// Bar colour for a tab and stat column, or its reverse-video variant from the colour table
		/// when bReversed is set, as used for highlighted bars.
		/// </summary>
		internal TColor GetColorForColumn(int ind, int col, bool bReversed = false)
		{
			TColor Result;

			if (bReversed) {
				Result = (TColor)TColorTable.ReverseVideo(TColorTable.TColorSetType.Default, (int)m_Colors[ind,col]);
			} else {
				Result = m_Colors[ind,col];
			}

			return Result;
		}

		/// <summary>
		/// Rows without a result and rows with the first result use the normal window text colour.
		/// Result position i &gt; 0 takes colour-table entry i - 1: with results [r0, r1, r2], a
		/// row of r2 gets entry 1.
		/// </summary>
		internal TColor GetFontColorForObj(TEjbLine EjbLine)
		{
			int i;
			TColor Result;

			Result = Graphics.clWindowText;

			if (StrCmp(EjbLine.Res, "") != 0) {
				i = m_Results.IndexOf(EjbLine.Res);
				if (i > 0) {
					Result = TColorTable.GetColorByInd(TColorTable.TColorSetType.Default, i - 1);
				}
			}

			return Result;
		}

		/// <summary>
		/// Tries the file's associated program first, then wordpad, then notepad, each with show
		/// command 5. ShellExecute returns a value above 32 on success, which is also the result. A
		/// missing file returns false without trying.
		/// </summary>
		internal bool OpenFile(string FileName)
		{
			int r;
			bool Result;

			Result = false;

			if (SysUtils.FileExists(FileName)) {
				r = (int)ShellAPI.ShellExecute(IntPtr.Zero, IntPtr.Zero, FileName, IntPtr.Zero, "", 5);
				if (r <= 32) {
					r = (int)ShellAPI.ShellExecute(IntPtr.Zero, IntPtr.Zero, "wordpad", FileName, "", 5);
				}
				if (r <= 32) {
					r = (int)ShellAPI.ShellExecute(IntPtr.Zero, IntPtr.Zero, "notepad", FileName, "", 5);
				}
				Result = r > 32;
			}

			return Result;
		}

		/// <summary>
		/// Fails with an exception when SetDocument reports no document. Otherwise it appends the
		/// data's time scale to the avg and total header buttons (1, 3, 5, 7) and to the avg and
		/// total info labels of both tabs.
		/// </summary>
		public TLra_MultiDispForm(Component AOwner, LraChart.TLra_Chart Document) : this(AOwner)
		{
			if (SetDocument(Document) == LRTypes.TReturnCodes.rcDocIsUnassigned) {
				throw(new Exception("Document is unassigned."));
			}

			m_DisplayTimeScale = ((LraChartData.TLra_MultiDispData)Document.GetChartDataObject()).DisplayTimeScale;
			BitBtn1.Caption = BitBtn1.Caption + m_DisplayTimeScale;
			BitBtn3.Caption = BitBtn3.Caption + m_DisplayTimeScale;
			LabelA0.Caption = LabelA0.Caption + m_DisplayTimeScale + ":";
			LabelT0.Caption = LabelT0.Caption + m_DisplayTimeScale + ":";

			BitBtn5.Caption = BitBtn5.Caption + m_DisplayTimeScale;
			BitBtn7.Caption = BitBtn7.Caption + m_DisplayTimeScale;
			LabelA1.Caption = LabelA1.Caption + m_DisplayTimeScale + ":";
			LabelT1.Caption = LabelT1.Caption + m_DisplayTimeScale + ":";
		}

		/// <summary>
		/// Returns nine display entries, each with default type, empty value set and both flags
		/// false.
		/// </summary>
		protected internal override LRTypes.TDisplayOptions[] GetAvailableDisplays()
		{
			LRTypes.TDisplayOptions[] DisplayOptions = new LRTypes.TDisplayOptions[9];
			for (int DisType = 0; DisType < DisplayOptions.Length; DisType++) {
				DisplayOptions[DisType].DisplayType = default(LRTypes.TDisplayType);
				DisplayOptions[DisType].DisplayValuesSet = default(LRTypes.TDisplayValuesSet);
				DisplayOptions[DisType].DisplayValIsMsr = false;
				DisplayOptions[DisType].BDMsrShow = false;
			}

			return DisplayOptions;
		}

		protected internal override LRTypes.TDisplayType GetCurrentDisplayType()
		{
				LRTypes.TDisplayType TD = new LRTypes.TDisplayType();
				return TD;
		}

		#endregion Internal Methods

		#region Public Constructors

		/// <summary>
		/// Wires the per-tab arrays to the designer controls, so they must exist before any build.
		/// Bars use blue shades for classes and green shades for methods, each derived from its
		/// base colour with a different ChangeColorBy factor. The no-data label is created hidden
		/// on ScrollBox1.
		/// </summary>
		public TLra_MultiDispForm(Component AOwner) : base(AOwner)
		{
			m_ScrollBoxes[0] = ScrollBoxClasses;
			m_ScrollBoxes[1] = ScrollBoxMethods;

			m_GroupBoxes[0] = GroupBoxInfo0;
			m_GroupBoxes[1] = GroupBoxInfo1;

			m_Colors[0,1] = Graphics.clBlue;
			Lra_Functions.ChangeColorBy(ref m_Colors[0,1], 1);
			m_Colors[0,2] = Graphics.clBlue;
			Lra_Functions.ChangeColorBy(ref m_Colors[0,2], 0.6);
			m_Colors[0,3] = Graphics.clBlue;
			Lra_Functions.ChangeColorBy(ref m_Colors[0,3], 0.2);

			m_Colors[1,1] = Graphics.clGreen;
			Lra_Functions.ChangeColorBy(ref m_Colors[1,1], 1.4);
			m_Colors[1,2] = Graphics.clGreen;
			Lra_Functions.ChangeColorBy(ref m_Colors[1,2], 1);
			m_Colors[1,3] = Graphics.clGreen;
			Lra_Functions.ChangeColorBy(ref m_Colors[1,3], 0.6);

			m_BitBtns[0,0] = BitBtn0;
			m_BitBtns[0,1] = BitBtn1;
			m_BitBtns[0,2] = BitBtn2;
			m_BitBtns[0,3] = BitBtn3;
			m_BitBtns[1,0] = BitBtn4;
			m_BitBtns[1,1] = BitBtn5;
			m_BitBtns[1,2] = BitBtn6;
			m_BitBtns[1,3] = BitBtn7;

			m_NameColLength = 270;
			m_StatColLength = 175;

			m_NoDataLabel = new TLabel(this);
			TLabel NewLabel = m_NoDataLabel;
			NewLabel.Visible = false;
			NewLabel.Parent = ScrollBox1;
			NewLabel.Caption = LraConstants.NO_DATA;

			m_Width = 0;
			m_Height = 0;


			Panel5.Left = 2;

			LabelHint.Caption = "";
			LabelHint.Parent = this;

			m_MultiResults = false;
			m_Results = new TStringList();
		}

		public override bool HasLegend()
		{
			bool Result;
			Result = false;
			return Result;
		}

		/// <summary>
		/// Reloads everything from the chart. Both tabs reset to sort by total with no selection
		/// and an empty info box, and the filter returns to every class. Without data the no-data
		/// label is shown instead. Smart-correlation settings are cleared and the data is flagged
		/// as changed before series infos are requested. When the series infos are still null, the
		/// method returns with the tables hidden and the no-data label not shown.
		/// </summary>
		protected internal override void GetData()
		{
			int i;

			bHasData = true;

			PageControl1.Visible = false;
			Panel5.Visible = false;
			m_NoDataLabel.Visible = false;

			FreeAll();

			for (i = 0; i <= 1; i++) {
				m_SortBy[i] = 3;
				m_Selected[i] = -1;

				SetInfo(i, -1);
			}
			PageControl1.ActivePageIndex = 0;

			m_FilterClass = LraConstants.MON_BD_ALL_CLASSES_STR;

			LraChartData.TLra_ChartData chartData = this.Chart.GetChartDataObject();

			if (chartData == null) {
				bHasData = false;
			} else if (chartData.NoData) {
				bHasData = false;
			}

			if (!bHasData) {
				GoNoData();
				return;
			}

			chartData.CorrMat = null;

			chartData.SmartCorrBool = false;
			chartData.SmartCorrBase = -1;
			this.Chart.RemoveSmartCorrColumnsFromLegendColumns();

			chartData.DataChanged = true;
			((chartData as LraChartData.TLra_MultiDispData)).GetSeriesInfoArray(LraConstants.EmptyDisplayOptions);

			if (chartData.SeriesInfoArray == null) {
				return;
			}


			string Ini_Name;
			string MyDatDirectory;
			MyDatDirectory = Lra_Functions.GetDatDirectoryPath();
			// The type comes from the "Type" key of the "MultiDisp" section in the template's
			// graph file in the dat directory, defaulting to "EJB" when the file or key is
			// missing.
			Ini_Name = MyDatDirectory + this.Chart.GetTemplateName() + LraConstants.GRAPH_EXTENSION;

			string sType = "EJB";

			if (SysUtils.FileExists(Ini_Name)) {
				TMyMemIniFile ini;
				ini = new TMyMemIniFile(Ini_Name, false);
				try {
					sType = ini.ReadString("MultiDisp", "Type", "EJB");
				} finally {
					ini.Free();
				}
			}
			SetByType(sType);

			BuildLists();
			BuildLabels();

			PageControl1.Visible = true;
			Panel5.Visible = true;
		}

		/// <summary>
		/// Renders the tables through GetImgAsBitMap and converts the bitmap, freeing the
		/// intermediate bitmap afterwards.
		/// </summary>
		public override JPEGWorkarounds.TTypedImage GetImgAsJPEG(int inWidth, int inHeight)
		{
			TBitmap Bitmap = GetImgAsBitMap(null, inWidth, inHeight);

			JPEGWorkarounds.TTypedImage Result = Lra_ComFunctions.CreateJPEGFromBMP(Bitmap);

			Bitmap.Free();

			return Result;
		}

		public override JPEGWorkarounds.TTypedImage GetImgAsPNG(int inWidth, int inHeight)
		{
			TBitmap Bitmap = GetImgAsBitMap(null, inWidth, inHeight);

			JPEGWorkarounds.TTypedImage Result = Lra_ComFunctions.CreatePNGFromBMP(Bitmap);

			Bitmap.Free();

			return Result;
		}

		/// <summary>
		/// Disables the popup menus, graph options, cursor and all note actions and buttons for
		/// this view.
		/// </summary>
		public override void UpdateMenus()
		{
			DisablePopUpMenus();

			ActionGraphOptions.Enabled = false;
			ActionShowCursor.Enabled = false;
			mnuMainNotes.Enabled = false;
			pmMainNotes.Enabled = false;
			mnuNotesAdd.Enabled = false;
			pmNotesAdd.Enabled = false;
			mnuNotesEdit.Enabled = false;
			pmnuNotesEdit.Enabled = false;

			btnCrNote.Enabled = false;
			btnArrow.Enabled = false;
		}

		/// <summary>
		/// Draws both tables onto a borderless off-screen form and captures its image. Selections
		/// are removed first so no highlight appears in the picture, and they are restored at the
		/// end; restoring -1 clears the info box. Each tab gets a grey heading row with white text,
		/// then copies of its data-row labels. Every created label goes into Arr and is freed in
		/// finally before the form.
		/// </summary>
		public override TBitmap GetImgAsBitMap(Chart.TChart inChart, int inWidth, int inHeight)
		{
			TForm newForm;
			int i, i2, Ind1, Ind2, Ind3, Max1, Y2;
			int TabInd, ColInd, LineInd, AbsInd;
			int Space1, Space2;
			TBitmap newImage;
			TLabel TempLabel;
			int SelectedClass, SelectedMethod;
			TLabel[] Arr = null;
			TLabel TempLabel2;

			Space1 = 1; Space2 = 1;

			SelectedClass = m_Selected[0];
			SelectedMethod = m_Selected[1];

			DeSelectLine(0);
			DeSelectLine(1);

			Max1 = 0;

			TempLabel = new TLabel((Component)null);
			TempLabel.Visible = false;
			TempLabel.Font.Name = "Arial";

			// The name column width is the widest "Class:Method:Host[:Res]" among method rows,
			// measured in Arial; class names use the same width.
			for (i2 = 0; m_Lines[1] != null && i2 <= m_Lines[1].Count - 1; i2++) {

				TempLabel.Caption = (m_Lines[1].get_Items(i2) as TEjbMethodLine).ClassName + ":" + (m_Lines[1].get_Items(i2) as TEjbMethodLine).MethodName + ":" + (m_Lines[1].get_Items(i2) as TEjbMethodLine).HostName;
				if (StrCmp((m_Lines[1].get_Items(i2) as TEjbMethodLine).Res, "") != 0) {
					TempLabel.Caption = TempLabel.Caption + ":" + (m_Lines[1].get_Items(i2) as TEjbMethodLine).Res;
				}

				if (TempLabel.Width > Max1) {
					Max1 = TempLabel.Width;
				}
			}

			TempLabel.Free();

			newForm = new TForm((Component)null);
			try {
				newForm.BorderStyle = TFormBorderStyle.bsNone;
				newForm.BorderWidth = (TBorderWidth)1;
				newForm.Color = Graphics.clBtnFace;
				newForm.ClientHeight = 1;

				newForm.ClientWidth = Space2 + (Max1 + Space2) + (m_StatColLength + Space2) * 3;

				Arr = new TLabel[0];

				Y2 = Space1;
				for (i2 = 0; i2 <= 1; i2++) {
					Ind2 = Space2;
					newForm.ClientHeight = newForm.ClientHeight + 13 + Space1;

					for (i = 0; i <= 3; i++) {

						TempLabel = new TLabel(newForm);
						TempLabel.Parent = newForm;
						TempLabel.Left = Ind2;
						TempLabel.Top = Y2;
						TempLabel.Color = Graphics.clGray;
						TempLabel.Font.Color = Graphics.clWhite;
						TempLabel.AutoSize = false;
						TempLabel.Height = 13;
						if (i == 0) {
							TempLabel.Width = Max1;
						} else {
							TempLabel.Width = m_StatColLength;
						}

						switch (i) {
							case 0:
								if (i2 == 0) {
									TempLabel.Caption = m_MainStr + " " + m_Level_0_s_Str;
								} else {
									TempLabel.Caption = m_MainStr + " " + m_Level_1_s_Str;
								}
								break;
							case 1:
								TempLabel.Caption = LraConstants.MON_BD_AVG_STR + m_DisplayTimeScale;
								break;
							case 2:
								TempLabel.Caption = LraConstants.MON_BD_CALLS_STR;
								break;
							case 3:
								TempLabel.Caption = LraConstants.MON_BD_TOTAL_STR + m_DisplayTimeScale;
								break;
						}

						Ind2 = Ind2 + TempLabel.Width + Space2;

						{
			TLabel[] NewArray = new TLabel[Arr.Length + 1];
			Array.Copy(Arr, NewArray, (Arr==null)?0:Arr.Length);
			Arr = NewArray;};
						Arr[Arr.Length - 1] = TempLabel;

					}

					for (Ind1 = 0; m_Labels[i2] != null && Ind1 <= m_Labels[i2].Count - 1; Ind1++) {

						TempLabel2 = m_Labels[i2].get_Items(Ind1) as TLabel;

						Ind3 = Ind1 % 7;
						if (Ind3 == 0) {
							// Data name labels always start with a space, so the first empty name
							// caption marks the filler rows and ends the table.
							if (StrCmp(TempLabel2.Caption, "") == 0) {
								break;
							} else {
								newForm.ClientHeight = newForm.ClientHeight + 13 + Space1;
								Y2 = Y2 + 13 + Space1;
							}

							Ind2 = Space2;
						}

						TempLabel = new TLabel(newForm);
						TempLabel.Parent = newForm;
						TempLabel.Left = Ind2;
						TempLabel.Top = Y2;
						TempLabel.Color = Graphics.clWindow;
						if (Ind3 > 0 && (((Ind3 - 1) % 2) == 0)) {
							// Label positions 1, 3 and 5 of a row are bars; (position - 1) / 2 + 1
							// maps them to stat columns 1, 2 and 3.
							TempLabel.Color = GetColorForColumn(i2, ((Ind3 - 1) / 2) + 1, false);
						}
						TempLabel.Font.Name = TempLabel2.Font.Name;
						TempLabel.AutoSize = false;
						TempLabel.Height = TempLabel2.Height;
						if (Ind1 % 7 == 0) {
							TempLabel.Width = Max1;
						} else {
							TempLabel.Width = TempLabel2.Width;
						}

						if (Ind1 % 7 == 0) {
							// Names are rebuilt in full from the row's line object instead of
							// copying the possibly truncated caption.
							DecodeTag(Convert.ToInt32(((TControl)(TempLabel2) as TLabel).Tag), out TabInd, out ColInd, out LineInd, out AbsInd);
							if (TabInd == 0) {
								TempLabel.Caption = (m_Lines[TabInd].get_Items(AbsInd) as TEjbClassLine).ClassName + ":" + (m_Lines[TabInd].get_Items(AbsInd) as TEjbClassLine).HostName;
								if (StrCmp((m_Lines[TabInd].get_Items(AbsInd) as TEjbClassLine).Res, "") != 0) {
									TempLabel.Caption = TempLabel.Caption + (m_Lines[TabInd].get_Items(AbsInd) as TEjbClassLine).Res;
								}
							} else {
								TempLabel.Caption = (m_Lines[TabInd].get_Items(AbsInd) as TEjbMethodLine).ClassName + ":" + (m_Lines[TabInd].get_Items(AbsInd) as TEjbMethodLine).MethodName + ":" + (m_Lines[TabInd].get_Items(AbsInd) as TEjbMethodLine).HostName;
								if (StrCmp((m_Lines[TabInd].get_Items(AbsInd) as TEjbMethodLine).Res, "") != 0) {
									TempLabel.Caption = TempLabel.Caption + (m_Lines[TabInd].get_Items(AbsInd) as TEjbMethodLine).Res;
								}
							}

						} else {
							TempLabel.Caption = TempLabel2.Caption;
						}

						Ind2 = Ind2 + TempLabel.Width + Space2;

						{
			TLabel[] NewArray = new TLabel[Arr.Length + 1];
			Array.Copy(Arr, NewArray, (Arr==null)?0:Arr.Length);
			Arr = NewArray;};
						Arr[Arr.Length - 1] = TempLabel;
					}
					Y2 = Y2 + 13 + Space1;
				}

				newImage = newForm.GetFormImage();

			} finally {
				if (Arr != null) {
					for (i2 = 0; i2 <= Arr.Length - 1; i2++) {
						Arr[i2].Free();
					}
				}

				newForm.Free();
			}
			SelectLine(0, SelectedClass);
			SelectLine(1, SelectedMethod);

			return newImage;
		}
		#endregion Public Constructors

		#region Internal Constructors

		/// <summary>
		/// The CreateNew-style constructor passes straight to the base form and does none of the
		/// wiring that the AOwner constructor does.
		/// </summary>
		[TIdentifierAttribute("CreateNew")]
		public TLra_MultiDispForm(Component AOwner, int Dummy = 0) : base(AOwner, Dummy, TCustomForm.__n0be0df517a220723ab663310.wpDefault)
		{
		}

		#endregion Internal Constructors

		/// <summary>
		/// Focuses the methods scroll box only if it is visible and can take focus.
		/// </summary>
		private static void FocusMethodsScrollBox(TLra_MultiDispForm Self)
		{
			if (Self.m_ScrollBoxes[1].Visible && Self.m_ScrollBoxes[1].CanFocus()) {
				Self.m_ScrollBoxes[1].SetFocus();
			}
		}
	}

}
