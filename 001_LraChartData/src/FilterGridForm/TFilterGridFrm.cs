/*
 * Edits a chart filter in a string grid. Each grid row is one dimension or one dimension function.
 * Column 0 holds the name, column 1 the comparison and column 2 the value text. SetGridData fills
 * the rows from a private copy of the dimension info and an incoming filter. Selecting a cell
 * picks an editor. BtnDropClick opens a dialog, a pick list or a check list mirrored into a popup
 * grid. Every edit writes back into the row's filter object and its column-2 text.
 * SetFilterObject, or ChangeOriginalFilter, then copies all rows into a filter data object. The
 * check list and the popup grid's matrix are kept in the same record order, so indexes move freely
 * between them.
 */
namespace FilterGridForm
{
	using System;

	public partial class TFilterGridFrm : LraBaseForm.TAForm
	{
		/// <summary>
		/// Windows virtual-key codes tested by DimValueEditKeyDown (backspace and delete) and
		/// GridViewKeyDown (space).
		/// </summary>
		private const ushort VK_BACK = 8;
		private const ushort VK_SPACE = 32;
		private const ushort VK_DELETE = 46;
		/// <summary>
		/// Win32 list-box messages for the horizontal scroll extent: AddScb sets it and
		/// BtnDropClick reads it back to choose the check list width.
		/// </summary>
		private const uint LB_GETHORIZONTALEXTENT = 0x0193;
		private const uint LB_SETHORIZONTALEXTENT = 0x0194;

		/// <summary>
		/// Row 0 holds the headers and rows 1..RowCount-1 the data. For a dimension row, the
		/// column-0 object is the grid's own filter copy, or null while unfiltered. For a function
		/// row, the column-0 object is the shared function from m_DimensionInfo and the column-2
		/// object is the grid's filter copy.
		/// </summary>
		public Borland.Vcl.TStringGrid FilterGrid;
		public Borland.Vcl.TLabel labFilterCondition;
		public Borland.Vcl.TCheckListBox DimValueChkLst;
		public Borland.Vcl.TComboBox CmbDimValues;
		public Borland.Vcl.TPanel cmbCheckListPanel;
		public Borland.Vcl.TBitBtn BtnDrop;
		public Borland.Vcl.TEdit DimValueEdit;
		public FrameKeyVals.TFrmKeyVals FrmKeyVals;
		public cxDropDownEdit.TcxPopupEdit dxPopupEdit;
		public Borland.Vcl.TComboBox dxPickEditSelectOne;
		public Borland.Vcl.TTimer DimentionNameTimer;
		public cxDropDownEdit.TcxPopupEdit boxMeasurementsPopup;
		public Borland.Vcl.TPanel panMeasurementsGrid;
		public cxGridLevel.TcxGridLevel GridLevel;
		public cxGrid.TcxGrid Grid;
		public cxGridTableView.TcxGridTableView GridView;
		public cxGridTableView.TcxGridColumn GridColumn_CheckBox;
		public cxGridTableView.TcxGridColumn GridColumn_Name;
		public Borland.Vcl.TPanel panMeasurementsButtons;
		public Borland.Vcl.TBitBtn btnMeasurements_CheckAll;
		public Borland.Vcl.TBitBtn btnMeasurements_UnCheckAll;
		public Borland.Vcl.TBitBtn btnMeasurements_InvertAll;
		public Borland.Vcl.TBitBtn btnClosePopup;
		/// <summary>
		/// Backing store for the popup grid, sized items x 2 by CopyDataToQGrid. The data source is
		/// told not to own it (OwnMatrix false), so FormDestroy frees it separately.
		/// </summary>
		internal LegendMatrix.TLegendMatrix m_MeasuremetsMatrix;
		internal QGridMemoryDataSource.TQGMemDataSourceLegend m_MeasuremetsDS;
		/// <summary>
		/// Control currently laid over the focused cell. FilterGridDrawCell sizes and shows it; it
		/// is null when column 1 of the row may not change its comparison.
		/// </summary>
		internal Borland.Vcl.TWinControl ActiveEditor;
		/// <summary>
		/// Private dimension info built only when this is null, that is on the first SetGridData or
		/// after ClearAll. GetDimensionObj resolves every grid name against it.
		/// </summary>
		internal graphmetadatainfo.TGalratra_DimensionMetaDataInfo m_DimensionInfo;
		/// <summary>
		/// Filter handed to SetGridData. ChangeOriginalFilter rewrites this same object from the
		/// grid.
		/// </summary>
		internal filterdata.TLra_FilterData m_FilterObj;
		internal string m_DefaultTimeFormat;
		/// <summary>
		/// Set in FormCreate and cleared the first time BtnDropClick drops the value list.
		/// </summary>
		internal bool m_bFirstTime;
		/// <summary>
		/// One record per meter table. IDsNamesTypes rows are string arrays whose column 0 is an
		/// ID, column 1 a name and column 2 a type, as read by GetNameByID, GetIDByName and
		/// IsDiscNumValueRelevant.
		/// </summary>
		internal TDiscNumIDsNamesTypesRec[] m_DiscNumIDsNamesTypesRecs;
		/// <summary>
		/// Set by SetHelpContext and cleared in SetGridData unless the dimension info is global.
		/// When true, time-based range limits are capped at m_HighestEndTime.
		/// </summary>
		internal bool m_bIsGlobal;
		internal double m_HighestEndTime;
		/// <summary>
		/// One pair of lists per group: index 0 holds dimension names and index 1 event types.
		/// IsDiscNumValueRelevant reads the pair; FreeAllGridObjects frees it.
		/// </summary>
		internal Borland.Vcl.TStringList[][] m_GroupDimNamesAndGroupEventTypes;
		/// <summary>
		/// When non-null, SetGridData copies only dimensions whose names appear in this list.
		/// </summary>
		internal Borland.Vcl.TStringList m_RelevantDimNames;
		/// <summary>
		/// Collects the trans dimensions so they appear as a single grid row and are expanded back
		/// out in SetFilterObject.
		/// </summary>
		internal TTransDimsHandler m_TransDimsHandler;
		internal Borland.Vcl.THintWindow m_DimensionNameHint;
		internal bool m_EnableLikes;
		/// <summary>
		/// When false, DisplayContinuousDialog ignores the dimension's own limits and passes fixed
		/// bounds to the range dialog.
		/// </summary>
		internal bool m_CheckValues;
		/// <summary>
		/// When bFilterEdges is set, time-based dialog limits are clamped into
		/// FEStartTime..FEEndTime.
		/// </summary>
		public LRTypes.TimeEdgeFilterRec TimeEdgeFilter;
		/// <summary>
		/// Indexed by casting a TEqualType, so slot 0 must be "=" and slot 1 "&lt;&gt;". These two
		/// strings are also items 0 and 1 of CmbDimValues, which EqualFlagFromString and
		/// CmbDimValuesChange rely on.
		/// </summary>
		internal string[] m_EqualArray = new string[2];

		public TFilterGridFrm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		public TFilterGridFrm(System.ComponentModel.Component AOwner, int Dummy) : base(AOwner, Dummy, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)
		{
		}

		/// <summary>
		/// Loads a localized string by name from the LraConstants resources; all user-visible
		/// separators and prefixes come through here.
		/// </summary>
		private static string ResStr(string aName)
		{
			return Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), aName);
		}

		/// <summary>
		/// Ordinal comparison with null treated as the empty string, so StrEquals(null, "") is
		/// true. Many checks below use this to test for an empty or missing value.
		/// </summary>
		private static bool StrEquals(string aFirst, string aSecond)
		{
			return string.CompareOrdinal(aFirst ?? "", aSecond ?? "") == 0;
		}

		/// <summary>
		/// One-based, clamped substring. An index below 1 becomes 1, and a count running past the
		/// end is cut. An index past the end, or a count of zero or less, gives "". Example:
		/// CopyStr("Vuser12", 6, 2) gives "12".
		/// </summary>
		private static string CopyStr(string aText, int aIndex, int aCount)
		{
			if (aText == null)
			{
				return "";
			}
			if (aIndex < 1)
			{
				aIndex = 1;
			}
			if (aIndex > aText.Length || aCount <= 0)
			{
				return "";
			}
			if (aCount > aText.Length - aIndex + 1)
			{
				aCount = aText.Length - aIndex + 1;
			}
			return aText.Substring(aIndex - 1, aCount);
		}

		/// <summary>
		/// Narrows a double to float for the range dialog and throws OverflowException when the
		/// result is infinite or NaN. For example, 1e40 becomes infinity and throws; a NaN input
		/// throws too.
		/// </summary>
		private static float ToSingleChecked(double aValue)
		{
			float result = (float)aValue;
			if (float.IsInfinity(result) || float.IsNaN(result))
			{
				throw new System.OverflowException();
			}
			return result;
		}

		/// <summary>
		/// The mouse-move handler restarts this timer on every hint, so the hint disappears once
		/// the pointer rests for one timer interval.
		/// </summary>
		public void DimentionNameTimerTimer(object Sender)
		{
			HideDimentionNameToolTip();
		}

		public void FormDeactivate(object Sender)
		{
			HideDimentionNameToolTip();
		}

		public void FormDestroy(object Sender)
		{
			// Stopping the timer first prevents a tick from reaching HideDimentionNameToolTip
			// after the hint window below is freed.
			DimentionNameTimer.Enabled = false;
			m_DimensionNameHint.Free();
			m_MeasuremetsDS.Free();
			m_MeasuremetsMatrix.Free();
		}

		public void FormCreate(object Sender)
		{
			// Creates the fixed state: header texts, the two comparison strings, the measurement
			// data source bound to its matrix, and the helper objects freed later in FormDestroy
			// and Destroy.
			m_CheckValues = true;
			TimeEdgeFilter.bFilterEdges = false;
			m_bFirstTime = true;
			FilterGrid.set_Cells(2, 0, ResStr("LraConstants:VALUES_TITLE"));
			FilterGrid.set_Cells(1, 0, ResStr("LraConstants:CRITERIA_TITLE"));
			// The two strings are filled only when slot 0 is not already "=". They are then added
			// as combo items 0 and 1 before any like items can be appended behind them.
			if (!StrEquals(m_EqualArray[0], "="))
			{
				m_EqualArray[0] = "=";
				m_EqualArray[1] = "<>";
			}
			for (int i = 0; i < m_EqualArray.Length; i++)
			{
				CmbDimValues.Items.Add(m_EqualArray[i]);
			}
			ActiveEditor = null;
			m_DefaultTimeFormat = "hh:nn:ss";
			m_DiscNumIDsNamesTypesRecs = null;
			m_DimensionInfo = null;
			m_RelevantDimNames = null;
			// Parenting these two editors to the grid lets FilterGridDrawCell assign the cell
			// rectangle directly. The other editors need a coordinate conversion.
			dxPickEditSelectOne.Parent = FilterGrid;
			dxPopupEdit.Parent = FilterGrid;
			m_TransDimsHandler = new TTransDimsHandler();
			m_DimensionNameHint = new Borland.Vcl.THintWindow(this);
			// The measurement popup fills the panel but stays hidden until ShowDimValuesQGrid
			// shows and drops it.
			boxMeasurementsPopup.Text = "";
			boxMeasurementsPopup.Visible = false;
			boxMeasurementsPopup.Parent = cmbCheckListPanel;
			boxMeasurementsPopup.Align = Borland.Vcl.TAlign.alClient;
			panMeasurementsGrid.Width = 300;
			m_MeasuremetsMatrix = new LegendMatrix.TLegendMatrix();
			// The data source feeds GridView from m_MeasuremetsMatrix with a check-box column.
			// OwnMatrix false leaves freeing the matrix to FormDestroy.
			m_MeasuremetsDS = (QGridMemoryDataSource.TQGMemDataSourceLegend)QGridMemoryDataSource.TQGMemDataSourceLegend.CreateForView(GridView, false);
			m_MeasuremetsDS.HasCheckBoxes = true;
			m_MeasuremetsDS.SetLegendMatrix(m_MeasuremetsMatrix);
			m_MeasuremetsDS.OwnMatrix = false;
		}

		public void FilterGridSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect)
		{
			// Hides the previous editor and popup, then chooses a new one. Column 1 gets the
			// comparison combo, or null when the row cannot change its comparison. Any other
			// column gets the ID popup for non-tree ID dimensions, or the pick list for per-count
			// functions. Everything else gets the panel with the edit and drop button. The cell
			// text is then copied into the shared editors.
			if (ActiveEditor != null)
			{
				ActiveEditor.Hide();
			}
			boxMeasurementsPopup.Hide();
			if (ACol == 1)
			{
				ActiveEditor = SetEqualFlagCombo(CmbDimValues, ACol, ARow);
			}
			else
			{
				// Names are resolved against the full dimension info, not the filter copy, so the
				// type check reflects what the dimension can hold.
				dimension.TLra_Dimension dim = GetDimensionObj(FilterGrid.get_Cells(0, ARow));
				object rowObj = FilterGrid.get_Objects(0, ARow);
				if (dim != null && dim is dimension.TLra_IdsDimension && !(dim as dimension.TLra_IdsDimension).IsTree)
				{
					ActiveEditor = dxPopupEdit;
				}
				else if (rowObj != null && rowObj is dimension.TLra_DimFuncPerCount)
				{
					ActiveEditor = dxPickEditSelectOne;
					// The pick list must be filled now because, unlike the check list, it is
					// edited in place without pressing the drop button.
					HandleDimeFuncDialog(rowObj, FilterGrid.get_Objects(2, ARow));
				}
				else
				{
					ActiveEditor = cmbCheckListPanel;
				}
				SetDimValueEditText(FilterGrid.get_Cells(ACol, ARow));
			}
		}

		public void FilterGridTopLeftChanged(object Sender)
		{
			// Scrolling would leave the editor over the wrong cell. FilterGridDrawCell shows it
			// again when the focused cell is repainted.
			if (ActiveEditor != null)
			{
				ActiveEditor.Hide();
			}
		}

		public void BtnDropClick(object Sender)
		{
			// Acts as a toggle. If the value list or popup is showing, it is hidden; otherwise the
			// editor matching the row type is opened. Function rows use the check list or pick
			// list. Dimension rows go, in order, to the continuous, related continuous, tree-ID,
			// sequential and like dialogs, and any other dimension gets the check list.
			string value = null;
			dimension.TLra_Dimension dim;
			object rowObj = FilterGrid.get_Objects(0, FilterGrid.Row);
			if (rowObj is dimension.TLra_DimeFunc)
			{
				object filterObj = FilterGrid.get_Objects(2, FilterGrid.Row);
				// For a fragment function, HandleDimeFuncDialog refills DimValueChkLst, which is
				// then copied into the popup grid shown at its default size.
				if (!DimCheckListVisible())
				{
					HandleDimeFuncDialog(rowObj, filterObj);
					CopyDataToQGrid();
					ShowDimValuesQGrid(0, 0);
				}
				else
				{
					boxMeasurementsPopup.Hide();
				}
			}
			else
			{
				dim = GetDimensionObj(FilterGrid.get_Cells(0, FilterGrid.Row));
				if (dim is dimension.TLra_ContinuousDimension)
				{
					DisplayContinuousDialog();
				}
				else if (dim is dimension.TLra_RelatedContinuousDimension)
				{
					DisplayRelatedContinuousDialog();
				}
				else if (dim is dimension.TLra_IdsDimension)
				{
					DisplaySelectMsrsDlg();
				}
				else if (((dimension.TLra_DiscreteDimension)dim).ISequential)
				{
					DisplaySequentialDialog();
				}
				else if (CurrentIsLikeComparison())
				{
					DisplayLikeDialog();
				}
				else if (!DimCheckListVisible())
				{
					// Rebuilds the check list from every value of the full dimension. A value is
					// skipped when it is a special numeric value IsDiscNumValueRelevant rejects,
					// or when it is "-1" and DisplayNoneValue says not to show it.
					Borland.Vcl.TCheckListBox checkList = DimValueChkLst;
					Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crHourGlass;
					try
					{
						checkList.Items.Clear();
						int valuesCount = dim.DimensionValuesCount;
						for (int i = 0; i < valuesCount; i++)
						{
							dim.GetDimensionValue(i, ref value);
							if (dimension.Units.dimension.IsSpecialDiscNumDim(dim))
							{
								if (!IsDiscNumValueRelevant(dim, value))
								{
									continue;
								}
							}
							else if (VCLHack.Units.VCLHack.IsStringsEqu(value, "-1") && !dimension.Units.dimension.DisplayNoneValue(dim))
							{
								continue;
							}
							int itemIndex = checkList.Items.Add(value);
							object current = FilterGrid.get_Objects(0, FilterGrid.Row);
							// A value is checked when the row's filter copy already holds it.
							// GetDimensionValueIndex returns -1 for absent values, and a null
							// filter copy leaves everything unchecked.
							if (current != null && (current as dimension.TLra_DiscreteDimension).GetDimensionValueIndex(value) != -1)
							{
								checkList.set_Checked(itemIndex, true);
							}
							// For special numeric dimensions the ID text is replaced by its name,
							// with an empty name shown as the localized none text.
							// DimValueChkLstClickCheck maps the names back to IDs.
							if ((dim as dimension.TLra_DiscreteDimension).IsNumber && !StrEquals(dim.DimensionName, "") && dimension.Units.dimension.IsSpecialDiscNumDim(dim))
							{
								string name = GetNameByID(dim, Borland.Vcl.Units.SysUtils.StrToInt(value));
								if (StrEquals(name, ""))
								{
									name = ResStr("LraConstants:NONE_VALUE_1");
								}
								checkList.Items.set_Strings(itemIndex, name);
							}
						}
						Borland.Vcl.TPoint pos = default(Borland.Vcl.TPoint);
						pos.X = cmbCheckListPanel.Left;
						pos.Y = cmbCheckListPanel.Top + cmbCheckListPanel.Height + 1;
						// The point below the panel is converted from the panel parent's
						// coordinates to the check list parent's coordinates through screen space.
						pos = checkList.Parent.ScreenToClient(cmbCheckListPanel.Parent.ClientToScreen(pos));
						checkList.Top = pos.Y;
						AddScb();
						// AddScb has just set the extent to the widest item plus 20 pixels. If
						// that exceeds the panel, the list spans the grid width plus 30; otherwise
						// it matches the panel width plus 2.
						int extent = DimValueChkLst.Perform(LB_GETHORIZONTALEXTENT, IntPtr.Zero, IntPtr.Zero);
						if (extent > cmbCheckListPanel.Width)
						{
							checkList.Left = FilterGrid.Left;
							checkList.Width = FilterGrid.Width + 30;
						}
						else
						{
							checkList.Left = pos.X;
							checkList.Width = cmbCheckListPanel.Width + 2;
						}
						// More than 20 items gives 20 item heights. Otherwise the height is
						// min(count, 4) * 23 with a floor of 50. Examples: 1 item gives 50, 3
						// items give 69, and 10 items give 92.
						if (DimValueChkLst.Items.Count > 20)
						{
							checkList.Height = DimValueChkLst.ItemHeight * 20;
						}
						else
						{
							checkList.Height = Math.Max(Math.Min(checkList.Items.Count, 4) * 23, 50);
						}
						// The list's items, check states and final size feed the popup grid: its
						// contents through CopyDataToQGrid and its size through ShowDimValuesQGrid
						// below.
						CopyDataToQGrid();
					}
					finally
					{
						// The wait cursor is restored even when reading dimension values throws.
						Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crDefault;
					}
					ShowDimValuesQGrid(DimValueChkLst.Width, DimValueChkLst.Height);
					if (m_bFirstTime)
					{
						m_bFirstTime = false;
					}
				}
				else
				{
					boxMeasurementsPopup.Hide();
				}
			}
		}

		public void CmbDimValuesChange(object Sender)
		{
			// Stores the chosen comparison text in the current cell. Leaving a like item (index
			// above 1) for "=" or "<>" (index 0 or 1) clears the row's values and text, so
			// patterns are not kept under a plain comparison. An empty old cell has IndexOf -1 and
			// never triggers the clear.
			string oldValue = FilterGrid.get_Cells(FilterGrid.Col, FilterGrid.Row);
			string newValue = CmbDimValues.Items.get_Strings(CmbDimValues.ItemIndex);
			FilterGrid.set_Cells(FilterGrid.Col, FilterGrid.Row, CmbDimValues.Items.get_Strings(CmbDimValues.ItemIndex));
			if (EnableLikes && !StrEquals(newValue, oldValue) && CmbDimValues.Items.IndexOf(oldValue) > 1 && CmbDimValues.Items.IndexOf(newValue) <= 1)
			{
				if (FilterGrid.get_Objects(0, FilterGrid.Row) != null)
				{
					dimension.TLra_DiscreteDimension filterDim = (dimension.TLra_DiscreteDimension)FilterGrid.get_Objects(0, FilterGrid.Row);
					filterDim.ClearAll();
				}
				FilterGrid.set_Cells(2, FilterGrid.Row, "");
				SetDimValueEditText("");
			}
		}

		public void DimValueChkLstClickCheck(object Sender)
		{
			string text;
			object rowObj = FilterGrid.get_Objects(0, FilterGrid.Row);
			// Rebuilds the row's filter from the current check states. Function rows are handled
			// entirely by GetDimeFuncValues, which also reads the pick list when called from
			// dxPickEditSelectOneSelectionChange.
			if (rowObj != null && rowObj is dimension.TLra_DimeFunc)
			{
				object filterObj = FilterGrid.get_Objects(2, FilterGrid.Row);
				text = GetDimeFuncValues(rowObj, filterObj);
				SetDimValueEditText(text);
				FilterGrid.set_Cells(FilterGrid.Col, FilterGrid.Row, text);
			}
			else
			{
				if (FilterGrid.get_Objects(0, FilterGrid.Row) == null)
				{
					dimension.TLra_Dimension sourceDim = GetDimensionObj(FilterGrid.get_Cells(0, FilterGrid.Row));
					// The first check on an unfiltered row creates a discrete filter copy named
					// after the row, on the full dimension's table and with no metadata module.
					// IsNumber is then copied from the full dimension.
					FilterGrid.set_Objects(0, FilterGrid.Row, new dimension.TLra_DiscreteDimension(FilterGrid.get_Cells(0, FilterGrid.Row), sourceDim.DimensionTableName, (metadata.TLra_MetadataDataModule)null));
					dimension.TLra_Dimension numberDim = GetDimensionObj(FilterGrid.get_Cells(0, FilterGrid.Row));
					if (numberDim is dimension.TLra_DiscreteDimension && (numberDim as dimension.TLra_DiscreteDimension).IsNumber)
					{
						(FilterGrid.get_Objects(0, FilterGrid.Row) as dimension.TLra_DiscreteDimension).IsNumber = true;
					}
				}
				bool first = false;
				text = "";
				dimension.TLra_Dimension filterDim = FilterGrid.get_Objects(0, FilterGrid.Row) as dimension.TLra_Dimension;
				// Clearing before re-adding makes the filter match the checked items exactly,
				// including when nothing is checked.
				filterDim.ClearAll();
				dimension.TLra_Dimension fullDim = GetDimensionObj(FilterGrid.get_Cells(0, FilterGrid.Row));
				int count = DimValueChkLst.Items.Count;
				for (int i = 0; i < count; i++)
				{
					if (DimValueChkLst.get_Checked(i))
					{
						string value = DimValueChkLst.Items.get_Strings(i);
						if (FilterGrid.get_Objects(0, FilterGrid.Row) is dimension.TLra_DiscreteDimension && fullDim is dimension.TLra_DiscreteDimension && (fullDim as dimension.TLra_DiscreteDimension).IsNumber && !StrEquals(fullDim.DimensionName, "") && dimension.Units.dimension.IsSpecialDiscNumDim(fullDim))
						{
							// Displayed names are mapped back to IDs: the none text becomes "-1"
							// and any other name goes through GetIDByName.
							if (StrEquals(value, ResStr("LraConstants:NONE_VALUE_1")))
							{
								value = "-1";
							}
							else
							{
								value = Borland.Vcl.Units.SysUtils.IntToStr(GetIDByName(fullDim, value));
							}
						}
						filterDim.AddDimensionValue(value);
						if (!first)
						{
							// The cell text uses the displayed names, not IDs, joined by the
							// localized OR string. For example, checking A and C gives A + OR + C.
							text = DimValueChkLst.Items.get_Strings(i);
							first = true;
						}
						else
						{
							text = text + ResStr("LraConstants:OR_STR") + DimValueChkLst.Items.get_Strings(i);
						}
					}
				}
				SetDimValueEditText(text);
				FilterGrid.set_Cells(FilterGrid.Col, FilterGrid.Row, text);
			}
		}

		public void FormResize(object Sender)
		{
		}

		public void DimValueEditKeyDown(object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift)
		{
			// Delete or Backspace clears the whole row filter rather than one character. A
			// dimension row also unchecks every item of a visible list. A function row empties its
			// filter copy, refills its editor, and shows the function's text for an empty filter.
			if (Key == VK_DELETE || Key == VK_BACK)
			{
				if (FilterGrid.get_Objects(0, FilterGrid.Row) is dimension.TLra_Dimension)
				{
					(FilterGrid.get_Objects(0, FilterGrid.Row) as dimension.TLra_Dimension).ClearAll();
					SetDimValueEditText("");
					FilterGrid.set_Cells(FilterGrid.Col, FilterGrid.Row, "");
					if (DimCheckListVisible())
					{
						int count = DimValueChkLst.Items.Count;
						for (int i = 0; i < count; i++)
						{
							DimValueChkLst.set_Checked(i, false);
						}
					}
				}
				else if (FilterGrid.get_Objects(0, FilterGrid.Row) is dimension.TLra_DimeFunc)
				{
					dimension.TLra_DimeFunc allFunc = FilterGrid.get_Objects(0, FilterGrid.Row) as dimension.TLra_DimeFunc;
					dimension.TLra_DimeFunc filterFunc = FilterGrid.get_Objects(2, FilterGrid.Row) as dimension.TLra_DimeFunc;
					filterFunc.ClearAll();
					HandleDimeFuncDialog(allFunc, filterFunc);
					string text = allFunc.UIStringRepresent(filterFunc, false);
					SetDimValueEditText(text);
					FilterGrid.set_Cells(FilterGrid.Col, FilterGrid.Row, text);
				}
			}
		}

		public void DimValueChkLstClick(object Sender)
		{
		}

		public void CmbDimValuesDropDown(object Sender)
		{
			// Refreshes the like items before the list opens, then reselects the row's current
			// comparison among the refreshed items.
			UpdateDimValuesDropDown(FilterGrid.Row);
			SetEqualFlagCombo(CmbDimValues, FilterGrid.Col, FilterGrid.Row);
		}

		public void DimValueChkLstExit(object Sender)
		{
			// When the list sits on a form and focus moved to the drop button, it is left open so
			// that button's click can toggle it. Any other exit hides the list, the popup and the
			// hint.
			if (DimValueChkLst.Parent is Borland.Vcl.TForm)
			{
				if ((DimValueChkLst.Parent as Borland.Vcl.TForm).ActiveControl != BtnDrop)
				{
					DimValueChkLst.Hide();
					boxMeasurementsPopup.Hide();
				}
			}
			else
			{
				DimValueChkLst.Hide();
				boxMeasurementsPopup.Hide();
			}
			if (m_DimensionNameHint.Visible)
			{
				m_DimensionNameHint.ReleaseHandle();
			}
		}

		public void FilterGridDrawCell(object Sender, int ACol, int ARow, Borland.Vcl.TRect Rect, Borland.Vcl.TGridDrawState State)
		{
			// Runs only for the focused, non-fixed cell while an editor is active. The right edge
			// is first clipped to the grid's client width.
			if (ActiveEditor != null && (State & Borland.Vcl.TGridDrawState.gdFocused) != 0 && (State & Borland.Vcl.TGridDrawState.gdFixed) == 0)
			{
				if (Rect.Right > FilterGrid.ClientWidth)
				{
					Rect.Right = FilterGrid.ClientWidth;
				}
				if (ActiveEditor != dxPickEditSelectOne && ActiveEditor != dxPopupEdit)
				{
					// Panel and combo editors live on the form, so the cell corners are converted
					// from grid to form coordinates before setting bounds.
					Borland.Vcl.TPoint topLeft = default(Borland.Vcl.TPoint);
					topLeft.X = Rect.Left;
					topLeft.Y = Rect.Top;
					topLeft = ScreenToClient(FilterGrid.ClientToScreen(topLeft));
					Borland.Vcl.TPoint bottomRight = default(Borland.Vcl.TPoint);
					bottomRight.X = Rect.Right;
					bottomRight.Y = Rect.Bottom;
					bottomRight = ScreenToClient(FilterGrid.ClientToScreen(bottomRight));
					ActiveEditor.SetBounds(topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
				}
				else
				{
					// The popup edit and pick list are grid children, so the cell rectangle is
					// used directly, widened by 1 and lowered by 2. The pick list also gets 200
					// extra pixels of height.
					Rect.Right = Rect.Right + 1;
					if (ActiveEditor == dxPickEditSelectOne)
					{
						Rect.Bottom = Rect.Bottom + 200;
					}
					Rect.Bottom = Rect.Bottom + 2;
					ActiveEditor.BoundsRect = Rect;
				}
				if (!ActiveEditor.Visible)
				{
					ActiveEditor.Show();
				}
			}
		}

		public void dxPopupEditDropDown(object Sender)
		{
			// Creates the ID filter copy from the full dimension on first use. The key-value frame
			// is then loaded with all values and the filter's IDs checked. dxPopupEditCloseUp
			// relies on this copy existing.
			dimension.TLra_IdsDimension filterDim;
			dimension.TLra_IdsDimension fullDim = (dimension.TLra_IdsDimension)GetDimensionObj(FilterGrid.get_Cells(0, FilterGrid.Row));
			if (FilterGrid.get_Objects(0, FilterGrid.Row) == null)
			{
				filterDim = new dimension.TLra_IdsDimension(fullDim, false);
				FilterGrid.set_Objects(0, FilterGrid.Row, filterDim);
			}
			else
			{
				filterDim = FilterGrid.get_Objects(0, FilterGrid.Row) as dimension.TLra_IdsDimension;
			}
			FrmKeyVals.AllVals = fullDim.AllVals;
			FrmKeyVals.SetCheckedIds(filterDim.Ids);
		}

		public void dxPopupEditCloseUp(object Sender)
		{
			// Reads the frame's checked IDs back into the filter copy's Ids and writes the
			// resulting text to column 2 and the editors.
			dimension.TLra_IdsDimension filterDim = FilterGrid.get_Objects(0, FilterGrid.Row) as dimension.TLra_IdsDimension;
			FrmKeyVals.GetCheckedIds(filterDim.Ids);
			string text = filterDim.GetFilterUIString(false);
			FilterGrid.set_Cells(2, FilterGrid.Row, text);
			SetDimValueEditText(text);
		}

		public void dxPickEditSelectOneSelectionChange(object Sender)
		{
			DimValueChkLstClickCheck(Sender);
		}

		public void DimValueChkLstMouseMove(object Sender, Borland.Vcl.TShiftState Shift, int X, int Y)
		{
			// The item under the pointer is TopIndex + Y / ItemHeight. For example, TopIndex 5, Y
			// 40 and ItemHeight 16 give item 7.
			int itemIndex = DimValueChkLst.TopIndex + Y / DimValueChkLst.ItemHeight;
			if (itemIndex >= 0 && itemIndex < DimValueChkLst.Items.Count)
			{
				string text = DimValueChkLst.Items.get_Strings(itemIndex);
				int length = text?.Length ?? 0;
				// Only texts of 50 or more characters get a hint. Texts longer than 100 keep the
				// first 20 characters, then " ... ", then the rest from position 20 + excess. For
				// a 130-character text, excess is 30 and the tail starts at character 50.
				if (length >= 50)
				{
					int excess = length - 100;
					if (excess > 0)
					{
						text = CopyStr(text, 1, 20) + " ... " + CopyStr(text, 20 + excess, text?.Length ?? 0);
					}
					Borland.Vcl.TPoint cursorPos = Borland.Vcl.Units.Controls.Mouse.CursorPos;
					int left = cursorPos.X + 16;
					int top = Borland.Vcl.Units.Controls.Mouse.CursorPos.Y + 16;
					int width = m_DimensionNameHint.Canvas.TextWidth(text);
					int height = m_DimensionNameHint.Canvas.TextHeight(text);
					// The hint is placed 16 pixels right of and below the cursor, sized to the
					// text plus 5 by 2 pixels.
					Borland.Vcl.TRect hintRect = Borland.Vcl.Units.Types.Rect(left, top, left + width + 5, top + height + 2);
					DimentionNameTimer.Enabled = false;
					m_DimensionNameHint.ActivateHint(hintRect, text);
					DimentionNameTimer.Enabled = true;
				}
			}
		}

		public void FormShow(object Sender)
		{
		}

		public void DimValueEditChange(object Sender)
		{
			// Keeps the popup box showing what was typed in the panel edit.
			boxMeasurementsPopup.Text = DimValueEdit.Text;
		}

		public void boxMeasurementsPopupPropertiesInitPopup(object Sender)
		{
			// Opening the popup from its own button goes through BtnDropClick so the list is
			// filled first. ShowDimValuesQGrid detaches this handler while it opens the popup
			// itself.
			if (!boxMeasurementsPopup.DroppedDown)
			{
				BtnDrop.Click();
			}
		}

		public void GridViewCellClick(cxGridCustomTableView.TcxCustomGridTableView Sender, cxGridCustomTableView.TcxGridTableDataCellViewInfo ACellViewInfo, Borland.Vcl.TMouseButton AButton, Borland.Vcl.TShiftState AShift, ref bool AHandled)
		{
			// Forwards a click only when a record is focused. GridView_DoCellClick then acts only
			// on column 0.
			if (m_MeasuremetsDS.GetFocusedRecordIndex() >= 0)
			{
				int colIndex = ACellViewInfo.Item.ID;
				int recIndex = ACellViewInfo.GridRecord.RecordIndex;
				GridView_DoCellClick(recIndex, colIndex);
			}
		}

		public void boxMeasurementsPopupPropertiesCloseUp(object Sender)
		{
			boxMeasurementsPopup.Hide();
		}

		public void btnMeasurements_Operation(object Sender)
		{
			// Maps the sending button to check all (1), uncheck all (2) or invert (3) and applies
			// it to every record in the view. The check states are then copied back to
			// DimValueChkLst by index, which relies on CopyDataToQGrid having built the records in
			// list order. Finally the row filter is rebuilt.
			if (Sender != null && Sender is Borland.Vcl.TButton)
			{
				int operation;
				if (Sender == btnMeasurements_CheckAll)
				{
					operation = 1;
				}
				else if (Sender == btnMeasurements_UnCheckAll)
				{
					operation = 2;
				}
				else if (Sender == btnMeasurements_InvertAll)
				{
					operation = 3;
				}
				else
				{
					operation = 0;
				}
				if (operation > 0 && operation < 4)
				{
					int recordCount = GridView.ViewData.RecordCount;
					for (int i = 0; i < recordCount; i++)
					{
						int recIndex = GridView.ViewData.get_Records(i).RecordIndex;
						if (recIndex >= 0)
						{
							switch (operation)
							{
								case 1:
									m_MeasuremetsDS.SetChecked(recIndex, true, false);
									break;
								case 2:
									m_MeasuremetsDS.SetChecked(recIndex, false, false);
									break;
								case 3:
									m_MeasuremetsDS.InvertChecked(recIndex, false);
									break;
							}
						}
					}
					int itemCount = DimValueChkLst.Items.Count;
					for (int i = 0; i < itemCount; i++)
					{
						DimValueChkLst.set_Checked(i, m_MeasuremetsDS.GetChecked(i));
					}
					// The data source is notified once after the whole loop rather than per
					// record.
					m_MeasuremetsDS.DataChanged();
					DimValueChkLstClickCheck(null);
				}
			}
		}

		public void GridViewKeyDown(object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift)
		{
			// Space with no modifier toggles the focused record, the same as clicking its
			// check-box column.
			if (Key == VK_SPACE && Shift == default(Borland.Vcl.TShiftState))
			{
				int recIndex = m_MeasuremetsDS.GetFocusedRecordIndex();
				if (recIndex >= 0)
				{
					int colIndex = 0;
					GridView_DoCellClick(recIndex, colIndex);
				}
			}
		}

		public void btnClosePopupClick(object Sender)
		{
			// Closing the dropdown raises the close-up event, whose handler hides the popup box.
			boxMeasurementsPopup.DroppedDown = false;
		}

		internal void DisplayContinuousDialog()
		{
			RangeDlg.TRangeDialog dialog;
			bool isTimeBased;
			// Edits a continuous dimension as a single range. Both range and limits start from
			// value 0 of the full dimension. Limits bound the dialog, and range is the initial
			// start and end, replaced by the filter's own range when it has one.
			dimension.TLra_Dimension dim = GetDimensionObj(FilterGrid.get_Cells(0, FilterGrid.Row));
			isTimeBased = (dim as dimension.TLra_ContinuousDimension).IsTimeBased;
			if (FilterGrid.get_Objects(0, FilterGrid.Row) == null)
			{
				FilterGrid.set_Objects(0, FilterGrid.Row, new dimension.TLra_ContinuousDimension(dim, false));
			}
			dimension.TLra_Dimension filterDim;
			LRTypes.TRangePair range = default(LRTypes.TRangePair);
			dim.GetDimensionValue(0, ref range);
			LRTypes.TRangePair limits = default(LRTypes.TRangePair);
			dim.GetDimensionValue(0, ref limits);
			dialog = new RangeDlg.TRangeDialog(this);
			dialog.Caption = FilterGrid.get_Cells(0, FilterGrid.Row);
			try
			{
				// For time-based dimensions the limits are clamped to the edge filter window. A
				// global chart then also caps the maximum at m_HighestEndTime, which overrides the
				// edge clamp on max.
				if (isTimeBased && TimeEdgeFilter.bFilterEdges)
				{
					if (limits.min < TimeEdgeFilter.FEStartTime)
					{
						limits.min = TimeEdgeFilter.FEStartTime;
					}
					if (limits.max > TimeEdgeFilter.FEEndTime)
					{
						limits.max = TimeEdgeFilter.FEEndTime;
					}
				}
				if (isTimeBased && m_bIsGlobal)
				{
					limits.max = m_HighestEndTime;
				}
				if (m_CheckValues)
				{
					// Any limit too large for a float makes ToSingleChecked throw. The finally
					// block still frees the dialog.
					dialog.SetMinMax(ToSingleChecked(limits.min), ToSingleChecked(limits.max));
				}
				else
				{
					dialog.SetMinMax(0f, 3.5964e+06f);
				}
				dialog.SetStartEnd(ToSingleChecked(range.min), ToSingleChecked(range.max), isTimeBased);
				filterDim = FilterGrid.get_Objects(0, FilterGrid.Row) as dimension.TLra_Dimension;
				if (filterDim.DimensionValuesCount > 0)
				{
					filterDim.GetDimensionValue(0, ref range);
				}
				if (isTimeBased)
				{
					dialog.SetStartEnd(ToSingleChecked(range.min), ToSingleChecked(range.max), isTimeBased);
					dialog.GetTimeBasedData();
				}
				else
				{
					// Non-time dimensions drop the time masks and labels and show plain numbers
					// formatted by FormatFloatAsString with arguments 7 and 4.
					dialog.lbTimeFormat1.Visible = false;
					dialog.lbTimeFormat2.Visible = false;
					dialog.FromEdit.Width = 55;
					dialog.ToEdit.Width = 55;
					dialog.FromEdit.Text = "";
					dialog.ToEdit.Text = "";
					dialog.FromEdit.EditMask = "";
					dialog.ToEdit.EditMask = "";
					dialog.FromEdit.Text = Lra_Functions.Units.Lra_Functions.FormatFloatAsString(range.min, 7, 4);
					dialog.ToEdit.Text = Lra_Functions.Units.Lra_Functions.FormatFloatAsString(range.max, 7, 4);
				}
				// Shared count of modal dialogs open through ShowModal; the finally block
				// decrements it.
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal + 1;
				if (dialog.ShowModal() == Borland.Vcl.Units.Controls.mrOk)
				{
					if (isTimeBased)
					{
						// On OK the edit texts are parsed, as time strings to seconds or as
						// floats, and replace the filter's values with one range. The cell text is
						// the localized prefix, from text, separator and to text.
						range.min = LraTime.Units.LraTime.TimeStrToSeconds(dialog.FromEdit.Text);
						range.max = LraTime.Units.LraTime.TimeStrToSeconds(dialog.ToEdit.Text);
					}
					else
					{
						range.min = Borland.Vcl.Units.SysUtils.StrToFloat(dialog.FromEdit.Text);
						range.max = Borland.Vcl.Units.SysUtils.StrToFloat(dialog.ToEdit.Text);
					}
					dimension.TLra_Dimension targetDim = FilterGrid.get_Objects(0, FilterGrid.Row) as dimension.TLra_Dimension;
					targetDim.ClearAll();
					targetDim.AddDimensionValue(range);
					FilterGrid.set_Cells(2, FilterGrid.Row, ResStr("LraConstants:BASE_TIME_FILTER1") + dialog.FromEdit.Text + ResStr("LraConstants:BASE_TIME_FILTER4") + dialog.ToEdit.Text);
					SetDimValueEditText(FilterGrid.get_Cells(2, FilterGrid.Row));
				}
			}
			finally
			{
				dialog.Free();
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal - 1;
			}
		}

		internal void DisplayRelatedContinuousDialog()
		{
			RelatedDimGridForm.TRelatedDimForm dialog;
			// The dialog receives the full dimension and the filter copy, which may still be null.
			// The copy is created only on OK and then assigned from the dialog's result, whose
			// filter statement becomes the cell text.
			dimension.TLra_Dimension dim = GetDimensionObj(FilterGrid.get_Cells(0, FilterGrid.Row));
			dialog = new RelatedDimGridForm.TRelatedDimForm(this);
			try
			{
				dialog.SetGridData(dim, FilterGrid.get_Objects(0, FilterGrid.Row) as dimension.TLra_Dimension);
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
				if (dialog.ShowModal() == Borland.Vcl.Units.Controls.mrOk)
				{
					if (FilterGrid.get_Objects(0, FilterGrid.Row) == null)
					{
						FilterGrid.set_Objects(0, FilterGrid.Row, new dimension.TLra_RelatedContinuousDimension(FilterGrid.get_Cells(0, FilterGrid.Row), dim.DimensionTableName, (metadata.TLra_MetadataDataModule)null));
					}
					dimension.TLra_Dimension filterDim = FilterGrid.get_Objects(0, FilterGrid.Row) as dimension.TLra_Dimension;
					filterDim.Assign(dialog.GetFilteredDimension());
					FilterGrid.set_Cells(2, FilterGrid.Row, filterDim.GetFilterStatement(true, true).Statement);
					SetDimValueEditText(FilterGrid.get_Cells(2, FilterGrid.Row));
				}
			}
			finally
			{
				dialog.Free();
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
			}
		}

		internal void DisplaySelectMsrsDlg()
		{
			TreePathDim.TTreePathDimDlg dialog;
			// Used for tree ID dimensions. The filter copy is created before the dialog opens, so
			// SetData always receives a non-null filter. On OK the filter is cleared and the
			// dialog refills it and supplies the cell text.
			dimension.TLra_IdsDimension fullDim = (dimension.TLra_IdsDimension)GetDimensionObj(FilterGrid.get_Cells(0, FilterGrid.Row));
			dimension.TLra_IdsDimension filterDim;
			if (FilterGrid.get_Objects(0, FilterGrid.Row) == null)
			{
				filterDim = new dimension.TLra_IdsDimension(fullDim, false);
				FilterGrid.set_Objects(0, FilterGrid.Row, filterDim);
			}
			else
			{
				filterDim = FilterGrid.get_Objects(0, FilterGrid.Row) as dimension.TLra_IdsDimension;
			}
			dialog = new TreePathDim.TTreePathDimDlg(this);
			dialog.Caption = FilterGrid.get_Cells(0, FilterGrid.Row);
			string text = null;
			try
			{
				dialog.SetData(fullDim, filterDim);
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
				if (dialog.ShowModal() == Borland.Vcl.Units.Controls.mrOk)
				{
					filterDim.ClearAll();
					dialog.GetData(ref filterDim, ref text);
					FilterGrid.set_Cells(2, FilterGrid.Row, text);
					SetDimValueEditText(text);
				}
			}
			finally
			{
				dialog.Free();
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
			}
		}

		internal void FreeAllGridObjects()
		{
			// Column-0 function objects are the shared items of m_DimensionInfo.DimeFunc and are
			// only unlinked. Column-0 dimension copies and column-2 function copies belong to the
			// grid and are freed. The group name and event-type lists are freed and dropped as
			// well.
			int rowCount = FilterGrid.RowCount;
			for (int row = 1; row <= rowCount; row++)
			{
				if (FilterGrid.get_Objects(0, row) != null)
				{
					if (!(FilterGrid.get_Objects(0, row) is dimension.TLra_DimeFunc))
					{
						Borland.Delphi.TObjectHelper.Free(FilterGrid.get_Objects(0, row));
					}
					FilterGrid.set_Objects(0, row, null);
				}
				if (FilterGrid.get_Objects(2, row) != null)
				{
					Borland.Delphi.TObjectHelper.Free(FilterGrid.get_Objects(2, row));
					FilterGrid.set_Objects(2, row, null);
				}
			}
			int groupCount = m_GroupDimNamesAndGroupEventTypes?.Length ?? 0;
			for (int i = 0; i < groupCount; i++)
			{
				int listCount = m_GroupDimNamesAndGroupEventTypes[i]?.Length ?? 0;
				for (int j = 0; j < listCount; j++)
				{
					m_GroupDimNamesAndGroupEventTypes[i][j].Free();
				}
			}
			m_GroupDimNamesAndGroupEventTypes = null;
		}

		internal void ClearDiscNumIDsNamesTypesRecs()
		{
			// Drops every cached ID/name/type table and then the array itself, so
			// AddMeterTableDiscNumIDsNamesMap starts empty next time.
			if (m_DiscNumIDsNamesTypesRecs != null)
			{
				int count = m_DiscNumIDsNamesTypesRecs.Length;
				for (int i = 0; i < count; i++)
				{
					m_DiscNumIDsNamesTypesRecs[i].IDsNamesTypes = null;
				}
				m_DiscNumIDsNamesTypesRecs = null;
			}
		}

		internal string GetFilterString(dimension.TLra_Dimension FilterData, dimension.TLra_Dimension Dimension)
		{
			// Builds the column-2 text for a filter. Dimension names the full dimension, used to
			// look up names for special numeric IDs. A filter without values gives "", and an
			// unsupported dimension type throws.
			string result;
			string value = null;
			LRTypes.TRangePair range = default(LRTypes.TRangePair);
			if (FilterData is dimension.TLra_IdsDimension)
			{
				result = (FilterData as dimension.TLra_IdsDimension).GetFilterUIString(false);
			}
			else
			{
				string text = "";
				int count = FilterData.DimensionValuesCount;
				for (int i = 0; i < count; i++)
				{
					if (FilterData is dimension.TLra_DiscreteDimension)
					{
						// A range-style discrete filter with more than one value is shown as
						// from-first-to-last. The first five characters of each end value are
						// stripped, so "Vuser3".."Vuser9" shows FROM 3 TO 9. No other values are
						// listed.
						if ((FilterData as dimension.TLra_DiscreteDimension).InRange && count > 1)
						{
							FilterData.GetDimensionValue(0, ref value);
							text = ResStr("LraConstants:FROM_VUID") + CopyStr(value, 6, (value?.Length ?? 0) - 5);
							FilterData.GetDimensionValue(count - 1, ref value);
							text = text + ResStr("LraConstants:TO_VUID") + CopyStr(value, 6, (value?.Length ?? 0) - 5);
							break;
						}
						FilterData.GetDimensionValue(i, ref value);
						if ((FilterData as dimension.TLra_DiscreteDimension).IsNumber && !StrEquals(FilterData.DimensionName, "") && dimension.Units.dimension.IsSpecialDiscNumDim(FilterData))
						{
							string name = GetNameByID(Dimension, Borland.Vcl.Units.SysUtils.StrToInt(value));
							if (StrEquals(name, ""))
							{
								name = ResStr("LraConstants:NONE_VALUE_1");
							}
							value = name;
						}
						if (i != 0)
						{
							// Values are joined with the localized OR string. Special numeric IDs
							// are shown as their names, and an unknown ID as the none text.
							text += ResStr("LraConstants:OR_STR");
						}
						text += value;
					}
					else if (FilterData is dimension.TLra_ContinuousDimension)
					{
						// Each range is shown as prefix, min, separator and max, with a comma
						// between ranges. Time ranges are formatted with m_DefaultTimeFormat;
						// other ranges go through FormatFloatAsString(…, 7, 4).
						FilterData.GetDimensionValue(i, ref range);
						if (i != 0)
						{
							text += ", ";
						}
						text += ResStr("LraConstants:BASE_TIME_FILTER1");
						if ((FilterData as dimension.TLra_ContinuousDimension).IsTimeBased)
						{
							text += Workarounds.Units.Workarounds.FormatDateTimeInterop(m_DefaultTimeFormat, LraTime.Units.LraTime.GetTimeStructure(range.min, 0, false));
							text += ResStr("LraConstants:BASE_TIME_FILTER4");
							text += Workarounds.Units.Workarounds.FormatDateTimeInterop(m_DefaultTimeFormat, LraTime.Units.LraTime.GetTimeStructure(range.max, 0, false));
						}
						else
						{
							text += Lra_Functions.Units.Lra_Functions.FormatFloatAsString(range.min, 7, 4);
							text += ResStr("LraConstants:BASE_TIME_FILTER4");
							text += Lra_Functions.Units.Lra_Functions.FormatFloatAsString(range.max, 7, 4);
						}
					}
					else if (FilterData is dimension.TLra_RelatedContinuousDimension)
					{
						// Related continuous filters use their filter statement as the whole text,
						// assigned on every pass.
						text = FilterData.GetFilterStatement(true, true).Statement;
					}
					else
					{
						throw new System.Exception("Cannot Create filter statement for dimension " + FilterData.GetType().Name);
					}
				}
				result = text;
			}
			return result;
		}

		internal void HandleDimeFuncDialog(object AllObj, object FilterObj)
		{
			// Loads the editor for a function row from the shared function (AllObj) and its filter
			// copy (FilterObj). A fragment fills DimValueChkLst with every value, checked per the
			// filter. A per-count function fills the single-choice pick list. Any other object
			// throws.
			if (AllObj is dimension.TLra_DimeFuncFragment || AllObj is dimension.TLra_DimFuncPerCount)
			{
				bool showCheckList = true;
				if (AllObj is dimension.TLra_DimeFuncFragment)
				{
					DimValueChkLst.Items.BeginUpdate();
					try
					{
						DimValueChkLst.Items.Clear();
						dimension.TLra_DimeFuncFragment allFragment = (dimension.TLra_DimeFuncFragment)AllObj;
						dimension.TLra_DimeFuncFragment filterFragment = (dimension.TLra_DimeFuncFragment)FilterObj;
						int valCount = allFragment.ValCount();
						for (int i = 0; i < valCount; i++)
						{
							DimValueChkLst.Items.Add(allFragment.GetFuncValue(i));
							DimValueChkLst.set_Checked(i, filterFragment.Checked(allFragment, i));
						}
					}
					finally
					{
						DimValueChkLst.Items.EndUpdate();
					}
				}
				else if (AllObj is dimension.TLra_DimFuncPerCount)
				{
					showCheckList = false;
					dimension.TLra_DimFuncPerCount allPerCount = (dimension.TLra_DimFuncPerCount)AllObj;
					dimension.TLra_DimFuncPerCount filterPerCount = (dimension.TLra_DimFuncPerCount)FilterObj;
					dxPickEditSelectOne.Items.BeginUpdate();
					try
					{
						dxPickEditSelectOne.Items.Clear();
						// Item 0 is the none text, so option n sits at item n + 1.
						dxPickEditSelectOne.Items.Add(ResStr("LraConstants:NONE_VALUE_1"));
						int optionsCount = allPerCount.OptionsCount;
						for (int i = 0; i < optionsCount; i++)
						{
							dxPickEditSelectOne.Items.Add(allPerCount.get_Options(i).UIFuncName);
						}
					}
					finally
					{
						dxPickEditSelectOne.Items.EndUpdate();
					}
					if (filterPerCount.OptionsCount > 0)
					{
						// Matches the filter's first option by template name, then by UI name. A
						// miss gives -1 + 1 = 0, selecting none, and an empty filter also selects
						// none.
						int optionIndex = allPerCount.FindIndex(filterPerCount.get_Options(0).TemplateName);
						if (optionIndex < 0)
						{
							optionIndex = allPerCount.FindIndexByUiName(filterPerCount.get_Options(0).UIFuncName);
						}
						dxPickEditSelectOne.ItemIndex = optionIndex + 1;
					}
					else
					{
						dxPickEditSelectOne.ItemIndex = 0;
					}
				}
				if (showCheckList)
				{
					Borland.Vcl.TCheckListBox checkList = DimValueChkLst;
					// The check list is moved to the outermost parent and placed just under the
					// panel. It is given the panel's width and a height of min(count, 4) * 23, so
					// 3 values give 69 pixels.
					DimValueChkLst.Parent = GetLastParent();
					Borland.Vcl.TPoint pos = default(Borland.Vcl.TPoint);
					pos.X = cmbCheckListPanel.Left;
					pos.Y = cmbCheckListPanel.Top + cmbCheckListPanel.Height + 1;
					pos = checkList.Parent.ScreenToClient(cmbCheckListPanel.Parent.ClientToScreen(pos));
					checkList.Left = pos.X;
					checkList.Top = pos.Y;
					checkList.Height = Math.Min(checkList.Items.Count, 4) * 23;
					checkList.Width = cmbCheckListPanel.Width;
					AddScb();
				}
			}
			else
			{
				throw new System.Exception("Unfamilier object type");
			}
		}

		internal string GetDimeFuncValues(object AllObj, object FilterObj)
		{
			// Reverses HandleDimeFuncDialog. A fragment filter is cleared and every list item is
			// added back with its checked state, unchecked ones included. A per-count filter gets
			// the option at pick index - 1, or stays empty when none (item 0) or nothing is
			// selected. The shared function then renders the text.
			string result = "";
			if (AllObj is dimension.TLra_DimeFuncFragment)
			{
				dimension.TLra_DimeFuncFragment allFragment = (dimension.TLra_DimeFuncFragment)AllObj;
				dimension.TLra_DimeFuncFragment filterFragment = (dimension.TLra_DimeFuncFragment)FilterObj;
				filterFragment.ClearAll();
				int count = DimValueChkLst.Items.Count;
				for (int i = 0; i < count; i++)
				{
					string value = DimValueChkLst.Items.get_Strings(i);
					int valueIndex = allFragment.FindIndex(value);
					filterFragment.AddValue(allFragment, valueIndex, DimValueChkLst.get_Checked(i));
				}
				result = allFragment.UIStringRepresent(filterFragment, false);
			}
			else if (AllObj is dimension.TLra_DimFuncPerCount)
			{
				dimension.TLra_DimFuncPerCount allPerCount = (dimension.TLra_DimFuncPerCount)AllObj;
				dimension.TLra_DimFuncPerCount filterPerCount = (dimension.TLra_DimFuncPerCount)FilterObj;
				filterPerCount.ClearAll();
				if (dxPickEditSelectOne.ItemIndex >= 1)
				{
					int optionIndex = dxPickEditSelectOne.ItemIndex - 1;
					if (optionIndex < allPerCount.OptionsCount)
					{
						filterPerCount.AddOption(allPerCount.get_Options(optionIndex).UIFuncName, allPerCount.get_Options(optionIndex).TemplateName);
					}
				}
				result = allPerCount.UIStringRepresent(filterPerCount, false);
			}
			else
			{
				throw new System.Exception("Unfamilier object type");
			}
			return result;
		}

		/// <summary>
		/// A like comparison text (dimension LIKE_COMPARISON_TEXT) gives its like mode and false;
		/// any other text is a plain =/<> comparison: its equality flag and true.
		/// </summary>
		internal bool GetComparisonFromString(string aComparison, ref dimension.TEqualType equalFlag, ref dimension.TLikeComparison likeMode)
		{
			// The scan starts at the Like member, so entries of LIKE_COMPARISON_TEXT below it are
			// never treated as like comparisons.
			for (int i = (int)dimension.TLikeComparison.Like; i < dimension.Units.dimension.LIKE_COMPARISON_TEXT.Length; i++)
			{
				if (StrEquals(aComparison, dimension.Units.dimension.LIKE_COMPARISON_TEXT[i]))
				{
					likeMode = (dimension.TLikeComparison)i;
					return false;
				}
			}
			equalFlag = EqualFlagFromString(aComparison);
			return true;
		}

		internal dimension.TEqualType EqualFlagFromString(string Str)
		{
			// An empty string or combo item 0 ("=") gives etEqual. Anything else, including a like
			// text, gives etNotEqual.
			dimension.TEqualType result;
			if (StrEquals(Str, ""))
			{
				result = dimension.TEqualType.etEqual;
			}
			else if (StrEquals(Str, CmbDimValues.Items.get_Strings(0)))
			{
				result = dimension.TEqualType.etEqual;
			}
			else
			{
				result = dimension.TEqualType.etNotEqual;
			}
			return result;
		}

		internal Borland.Vcl.TComboBox SetEqualFlagCombo(Borland.Vcl.TComboBox EqualCombo, int ACol, int ARow)
		{
			// Returns the combo as the column-1 editor only for non-function rows whose dimension
			// allows a comparison change, after selecting that row's current comparison.
			// Otherwise, including an unknown dimension name, it returns null and no editor is
			// shown.
			Borland.Vcl.TComboBox result = null;
			if (!(FilterGrid.get_Objects(0, ARow) is dimension.TLra_DimeFunc))
			{
				dimension.TLra_Dimension dim = GetDimensionObj(FilterGrid.get_Cells(0, ARow));
				bool canChange = false;
				if (dim != null)
				{
					canChange = dim.CanChangeEqual();
				}
				if (canChange)
				{
					SetComparisonToCombo(FilterGrid.get_Cells(1, ARow), EqualCombo, ARow);
					result = EqualCombo;
				}
			}
			return result;
		}

		internal void SetComparisonToCombo(string aComparison, Borland.Vcl.TComboBox aCombo, int aRow)
		{
			dimension.TEqualType equalFlag = default(dimension.TEqualType);
			dimension.TLikeComparison likeMode = default(dimension.TLikeComparison);
			string text;
			if (GetComparisonFromString(aComparison, ref equalFlag, ref likeMode))
			{
				// A plain comparison is shown as "=" or "<>"; an empty cell yields etEqual and so
				// "=".
				text = m_EqualArray[(int)equalFlag];
			}
			else
			{
				text = dimension.Units.dimension.LIKE_COMPARISON_TEXT[(int)likeMode];
			}
			// Like items are refreshed before IndexOf so a like comparison can be found. A text
			// missing from the combo gives ItemIndex -1.
			UpdateDimValuesDropDown(aRow);
			aCombo.ItemIndex = aCombo.Items.IndexOf(text);
		}

		internal void SetComparisonToDimension(string aComparison, dimension.TLra_Dimension aDim)
		{
			// A discrete filter gets either a plain flag with like mode none, or a like mode with
			// etEqual. Other dimensions take only the flag, so a like text becomes etNotEqual
			// there.
			dimension.TEqualType equalFlag = default(dimension.TEqualType);
			dimension.TLikeComparison likeMode = default(dimension.TLikeComparison);
			if (aDim is dimension.TLra_DiscreteDimension)
			{
				dimension.TLra_DiscreteDimension discreteDim = (dimension.TLra_DiscreteDimension)aDim;
				if (GetComparisonFromString(aComparison, ref equalFlag, ref likeMode))
				{
					discreteDim.EqualFlag = equalFlag;
					discreteDim.LikeMode = dimension.TLikeComparison.lcNone;
				}
				else
				{
					discreteDim.EqualFlag = dimension.TEqualType.etEqual;
					discreteDim.LikeMode = likeMode;
				}
			}
			else
			{
				aDim.EqualFlag = EqualFlagFromString(aComparison);
			}
		}

		internal Borland.Vcl.TWinControl GetLastParent()
		{
			// Walks Parent links to the topmost control; returns this form when it has no parent.
			Borland.Vcl.TWinControl control = this;
			while (control.Parent != null)
			{
				control = control.Parent;
			}
			return control;
		}

		internal void DisplaySequentialDialog()
		{
			SeqDimDlg.TSequentialDimDlg dialog;
			// Edits a sequential discrete filter, marking the filter copy sequential first. Value
			// 0 of the full dimension describes the available range. A "#" means a range list,
			// rewritten with "#" as "," and "-" as " - ", so "1-3#7" shows as "1 - 3,7". A value
			// containing "Vuser" or "Dummy" hides the existing-values button.
			dimension.TLra_Dimension fullDim = GetDimensionObj(FilterGrid.get_Cells(0, FilterGrid.Row));
			if (FilterGrid.get_Objects(0, FilterGrid.Row) == null)
			{
				FilterGrid.set_Objects(0, FilterGrid.Row, new dimension.TLra_DiscreteDimension(FilterGrid.get_Cells(0, FilterGrid.Row), fullDim.DimensionTableName, (metadata.TLra_MetadataDataModule)null));
			}
			(FilterGrid.get_Objects(0, FilterGrid.Row) as dimension.TLra_DiscreteDimension).ISequential = true;
			dialog = new SeqDimDlg.TSequentialDimDlg(this);
			dialog.Caption = FilterGrid.get_Cells(0, FilterGrid.Row);
			bool addInfo = false;
			string value = null;
			string text;
			bool[] vusers = null;
			try
			{
				fullDim.GetDimensionValue(0, ref value);
				if (!StrEquals(Workarounds.Units.Workarounds.AnsiStrPos(value, "#"), null))
				{
					dialog.sVuserRangeString = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(value, "#", ",");
					dialog.sVuserRangeString = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(dialog.sVuserRangeString, "-", " - ");
				}
				else if (!StrEquals(Workarounds.Units.Workarounds.AnsiStrPos(value, "Vuser"), null) || !StrEquals(Workarounds.Units.Workarounds.AnsiStrPos(value, "Dummy"), null))
				{
					dialog.btnExistVu.Visible = false;
				}
				else
				{
					dialog.sVuserRangeString = value;
				}
				if (dialog.btnExistVu.Visible)
				{
					// With the button visible, the same raw value is converted to a boolean array
					// for the dialog.
					Lra_Functions.Units.Lra_Functions.RangeStringToBooleanArr(value, ref vusers);
					dialog.VUsersArr = vusers;
				}
				else
				{
					dialog.VUsersArr = null;
				}
				dimension.TLra_Dimension filterDim = FilterGrid.get_Objects(0, FilterGrid.Row) as dimension.TLra_Dimension;
				// The filter's add-info flag means range mode. The from and to edits then show the
				// first and last values without their five-character prefix; otherwise every value
				// is listed comma-separated.
				filterDim.GetAddInfo(ref addInfo);
				if (filterDim.DimensionValuesCount > 0)
				{
					if (addInfo)
					{
						filterDim.GetDimensionValue(0, ref value);
						dialog.edFrom.Text = CopyStr(value, 6, (value?.Length ?? 0) - 5);
						filterDim.GetDimensionValue(filterDim.DimensionValuesCount - 1, ref value);
						dialog.edTo.Text = CopyStr(value, 6, (value?.Length ?? 0) - 5);
						dialog.rbRange.Checked = true;
					}
					else
					{
						int valuesCount = filterDim.DimensionValuesCount;
						for (int i = 0; i < valuesCount; i++)
						{
							filterDim.GetDimensionValue(i, ref value);
							dialog.edValue.Text = dialog.edValue.Text + CopyStr(value, 6, (value?.Length ?? 0) - 5) + ",";
						}
						string valuesText = dialog.edValue.Text;
						dialog.edValue.Text = valuesText.Substring(0, valuesText.Length - 1);
					}
				}
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
				if (dialog.ShowModal() == Borland.Vcl.Units.Controls.mrOk)
				{
					dimension.TLra_Dimension targetDim = FilterGrid.get_Objects(0, FilterGrid.Row) as dimension.TLra_Dimension;
					targetDim.ClearAll();
					// On OK the filter is cleared and its range flag stored before new values are
					// added.
					addInfo = dialog.rbRange.Checked;
					targetDim.SetAddInfo(addInfo);
					if (dialog.rbVlaues.Checked)
					{
						Borland.Vcl.TStringList values = new Borland.Vcl.TStringList();
						try
						{
							text = "";
							SetDimValueEditText(text);
							// Each comma-separated entry is trimmed and prefixed with "Vuser";
							// entries that are empty after trimming are skipped.
							Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(Borland.Vcl.Units.SysUtils.Trim(dialog.edValue.Text), values, true);
							int count = values.Count;
							for (int i = 0; i < count; i++)
							{
								value = "Vuser" + Borland.Vcl.Units.SysUtils.Trim(values.get_Strings(i));
								if (!StrEquals(value, "Vuser"))
								{
									targetDim.AddDimensionValue(value);
									text += value;
									if (i < values.Count - 1)
									{
										text += ",";
									}
								}
							}
							SetDimValueEditText(text);
							FilterGrid.set_Cells(2, FilterGrid.Row, text);
						}
						finally
						{
							values.Free();
						}
					}
					else
					{
						// An empty from or to edit returns here, leaving the filter cleared with
						// its range flag set. The finally block still runs.
						if (StrEquals(dialog.edFrom.Text, "") || StrEquals(dialog.edTo.Text, ""))
						{
							return;
						}
						int fromIndex = Borland.Vcl.Units.SysUtils.StrToInt(dialog.edFrom.Text);
						int toIndex = Borland.Vcl.Units.SysUtils.StrToInt(dialog.edTo.Text);
						// Adds every value in the inclusive range, so from 3 to 5 gives Vuser3,
						// Vuser4 and Vuser5. A from above to adds nothing.
						for (int i = fromIndex; i <= toIndex; i++)
						{
							value = "Vuser" + Borland.Vcl.Units.SysUtils.IntToStr(i);
							targetDim.AddDimensionValue(value);
						}
						text = ResStr("LraConstants:FROM_VUID") + dialog.edFrom.Text + ResStr("LraConstants:TO_VUID") + dialog.edTo.Text;
						FilterGrid.set_Cells(2, FilterGrid.Row, text);
						SetDimValueEditText(text);
					}
				}
			}
			finally
			{
				dialog.Free();
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
			}
		}

		internal void AddScb()
		{
			// Picks the item with the most characters, keeping the earliest on a tie, and measures
			// it with the list canvas. The list's horizontal extent is set to that width plus 20
			// pixels. An empty list is left as it is.
			if (DimValueChkLst.Items.Count > 0)
			{
				int longestIndex = 0;
				string firstItem = DimValueChkLst.Items.get_Strings(0);
				int maxLength = firstItem == null ? 0 : firstItem.Length;
				int count = DimValueChkLst.Items.Count;
				for (int i = 1; i < count; i++)
				{
					string item = DimValueChkLst.Items.get_Strings(i);
					int length = item == null ? 0 : item.Length;
					if (length > maxLength)
					{
						longestIndex = i;
						maxLength = length;
					}
				}
				int width = DimValueChkLst.Canvas.TextWidth(DimValueChkLst.Items.get_Strings(longestIndex));
				DimValueChkLst.Perform(LB_SETHORIZONTALEXTENT, new IntPtr(width + 20), IntPtr.Zero);
			}
		}

		internal void AddMeterTableDiscNumIDsNamesMap(dimension.TLra_Dimension Dim)
		{
			// Caches the ID/name/type rows for a special numeric dimension's meter table, once per
			// table name. The array grows by one record and the rows come from the metadata module
			// as strings. An empty or null table leaves IDsNamesTypes null; the table is freed
			// either way.
			if (dimension.Units.dimension.IsSpecialDiscNumDim(Dim))
			{
				bool found = false;
				int recCount = m_DiscNumIDsNamesTypesRecs?.Length ?? 0;
				for (int i = 0; i < recCount; i++)
				{
					if (StrEquals(m_DiscNumIDsNamesTypesRecs[i].MeterTableName, Dim.DimensionTableName))
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					TDiscNumIDsNamesTypesRec[] newRecs = new TDiscNumIDsNamesTypesRec[recCount + 1];
					if (m_DiscNumIDsNamesTypesRecs != null && recCount > 0)
					{
						Array.Copy(m_DiscNumIDsNamesTypesRecs, newRecs, recCount);
					}
					m_DiscNumIDsNamesTypesRecs = newRecs;
					int last = m_DiscNumIDsNamesTypesRecs.Length - 1;
					m_DiscNumIDsNamesTypesRecs[last].MeterTableName = Dim.DimensionTableName;
					m_DiscNumIDsNamesTypesRecs[last].IDsNamesTypes = null;
					Analysis.ApiDL.DataTableHelper table = ((metadata.TLra_AdoNet_MetadataDataModule)Dim.MetadataModule).GetFatherIdIDsNamesAndLineTypesByMeter(Dim.DimensionTableName);
					try
					{
						if (table?.Rows.Count > 0)
						{
							int rowCount = table.Rows.Count;
							int colCount = table.Columns.Count;
							string[][] idsNamesTypes = new string[rowCount][];
							for (int row = 0; row < rowCount; row++)
							{
								idsNamesTypes[row] = new string[colCount < 0 ? 0 : colCount];
							}
							m_DiscNumIDsNamesTypesRecs[last].IDsNamesTypes = idsNamesTypes;
							for (int row = 0; row < rowCount; row++)
							{
								for (int col = 0; col < colCount; col++)
								{
									m_DiscNumIDsNamesTypesRecs[last].IDsNamesTypes[row][col] = table.AsString(col, row);
								}
							}
						}
					}
					finally
					{
						Borland.Delphi.TObjectHelper.Free(table);
					}
				}
			}
		}

		internal string GetNameByID(dimension.TLra_Dimension Dim, int ID)
		{
			string result = "";
			// Finds the record for the dimension's table and returns column 1 of the first row
			// whose column 0 equals the ID as text. It returns "" when nothing matches or the
			// dimension is not special.
			if (dimension.Units.dimension.IsSpecialDiscNumDim(Dim))
			{
				int recCount = m_DiscNumIDsNamesTypesRecs?.Length ?? 0;
				for (int i = 0; i < recCount; i++)
				{
					TDiscNumIDsNamesTypesRec rec = m_DiscNumIDsNamesTypesRecs[i];
					if (StrEquals(rec.MeterTableName, Dim.DimensionTableName))
					{
						int rowCount = rec.IDsNamesTypes?.Length ?? 0;
						for (int row = 0; row < rowCount; row++)
						{
							if (StrEquals(rec.IDsNamesTypes[row][0], Borland.Vcl.Units.SysUtils.IntToStr(ID)))
							{
								result = rec.IDsNamesTypes[row][1];
								return result;
							}
						}
					}
				}
			}
			return result;
		}

		internal int GetIDByName(dimension.TLra_Dimension Dim, string Name)
		{
			int result = -1;
			// The reverse of GetNameByID. Returns column 0 of the first row whose column 1 equals
			// Name, or -1 when none matches.
			if (dimension.Units.dimension.IsSpecialDiscNumDim(Dim))
			{
				int recCount = m_DiscNumIDsNamesTypesRecs?.Length ?? 0;
				for (int i = 0; i < recCount; i++)
				{
					TDiscNumIDsNamesTypesRec rec = m_DiscNumIDsNamesTypesRecs[i];
					if (StrEquals(rec.MeterTableName, Dim.DimensionTableName))
					{
						int rowCount = rec.IDsNamesTypes?.Length ?? 0;
						for (int row = 0; row < rowCount; row++)
						{
							if (StrEquals(rec.IDsNamesTypes[row][1], Name))
							{
								result = Borland.Vcl.Units.SysUtils.StrToInt(rec.IDsNamesTypes[row][0]);
								return result;
							}
						}
					}
				}
			}
			return result;
		}

		internal bool IsDiscNumValueRelevant(dimension.TLra_Dimension Dim, string StrValue)
		{
			bool result = false;
			// A null dimension is not relevant, and "-1" follows DisplayNoneValue. Otherwise the
			// first group whose name list holds the dimension supplies the event types. The value
			// is relevant when a row with that ID has a type (column 2) in that list. No matching
			// group gives false.
			if (Dim != null)
			{
				if (StrEquals(StrValue, "-1"))
				{
					result = dimension.Units.dimension.DisplayNoneValue(Dim);
				}
				else
				{
					Borland.Vcl.TStringList eventTypes = null;
					int groupCount = m_GroupDimNamesAndGroupEventTypes?.Length ?? 0;
					for (int i = 0; i < groupCount; i++)
					{
						if (m_GroupDimNamesAndGroupEventTypes[i][0].IndexOf(Dim.DimensionName) != -1)
						{
							eventTypes = m_GroupDimNamesAndGroupEventTypes[i][1];
							break;
						}
					}
					if (eventTypes != null)
					{
						int recCount = m_DiscNumIDsNamesTypesRecs?.Length ?? 0;
						for (int i = 0; i < recCount; i++)
						{
							TDiscNumIDsNamesTypesRec rec = m_DiscNumIDsNamesTypesRecs[i];
							if (StrEquals(rec.MeterTableName, Dim.DimensionTableName))
							{
								int rowCount = rec.IDsNamesTypes?.Length ?? 0;
								for (int row = 0; row < rowCount; row++)
								{
									if (StrEquals(rec.IDsNamesTypes[row][0], StrValue))
									{
										result = eventTypes.IndexOf(rec.IDsNamesTypes[row][2]) != -1;
										// A row with the ID but another type does not end the
										// search, since a later record may still match.
										if (result)
										{
											return result;
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}

		internal dimension.TLra_Dimension GetDimensionObj(string sUIString)
		{
			// A miss on the trans dimension's UI name falls back to the first trans dimension,
			// because that name stands for all of them in the grid.
			dimension.TLra_Dimension result = m_DimensionInfo.GetDimensionObj(sUIString);
			if (result == null && StrEquals(sUIString, m_TransDimsHandler.sTransDimNameUIString) && m_TransDimsHandler.GetTransDimCount() > 0)
			{
				result = m_TransDimsHandler.GetTransDim(0);
			}
			return result;
		}

		internal void HideDimentionNameToolTip()
		{
			// Stops the timer so it cannot fire again, then removes a visible hint.
			DimentionNameTimer.Enabled = false;
			if (m_DimensionNameHint.Visible)
			{
				m_DimensionNameHint.ReleaseHandle();
			}
		}

		internal void CopyDataToQGrid()
		{
			// Record i gets item i's check state and its text in column 1. The order is kept so
			// indexes carry back to DimValueChkLst unchanged.
			m_MeasuremetsMatrix.SetSize(DimValueChkLst.Items.Count, 2);
			int count = DimValueChkLst.Items.Count;
			for (int i = 0; i < count; i++)
			{
				m_MeasuremetsMatrix.SetChecked(i, DimValueChkLst.get_Checked(i));
				m_MeasuremetsMatrix.SetValue(i, 1, DimValueChkLst.Items.get_Strings(i));
			}
			m_MeasuremetsDS.DataChanged();
		}

		internal bool DimCheckListVisible()
		{
			// Either the raw list or the popup counts as open, which is what makes BtnDropClick
			// act as a toggle.
			return DimValueChkLst.Visible || boxMeasurementsPopup.Visible;
		}

		internal void ShowDimValuesQGrid(int aWidth = 0, int aHeight = 0)
		{
			// The InitPopup handler is detached while the popup is dropped here, so it does not
			// call BtnDrop.Click again. It is restored in finally.
			boxMeasurementsPopup.Properties.OnInitPopup = null;
			try
			{
				int size;
				// Sizes above 10 are padded: width + 40, and height + 60 + the button panel
				// height. Smaller sizes use max(list width, panel width) and max(150, list
				// height). For a 200 by 92 list with 30-pixel buttons this gives 240 by 182.
				if (aWidth > 10)
				{
					size = aWidth + 40;
					panMeasurementsGrid.Width = size;
					boxMeasurementsPopup.Properties.PopupWidth = size;
				}
				else
				{
					size = Math.Max(DimValueChkLst.Width, panMeasurementsGrid.Width);
					panMeasurementsGrid.Width = size;
					boxMeasurementsPopup.Properties.PopupWidth = size;
				}
				if (aHeight > 10)
				{
					size = aHeight + 60 + panMeasurementsButtons.Height;
					panMeasurementsGrid.Height = size;
					boxMeasurementsPopup.Properties.PopupHeight = size;
				}
				else
				{
					size = Math.Max(150, DimValueChkLst.Height);
					panMeasurementsGrid.Height = size;
					boxMeasurementsPopup.Properties.PopupHeight = size;
				}
				boxMeasurementsPopup.Show();
				boxMeasurementsPopup.DroppedDown = true;
			}
			finally
			{
				boxMeasurementsPopup.Properties.OnInitPopup = new Borland.Vcl.TNotifyEvent(boxMeasurementsPopupPropertiesInitPopup);
			}
		}

		internal void GridView_DoCellClick(int aRecIndex, int aColIndex)
		{
			// Acts only on column 0 of a record within the data source's range. The record's check
			// is toggled, mirrored to the list item with the same index, and the row filter
			// rebuilt.
			if (aRecIndex >= 0 && aColIndex >= 0 && aRecIndex < m_MeasuremetsDS.GetRecordCountEx() && aColIndex < m_MeasuremetsDS.GetColumnCountEx() && aColIndex == 0)
			{
				m_MeasuremetsDS.InvertChecked(aRecIndex, true);
				DimValueChkLst.set_Checked(aRecIndex, m_MeasuremetsDS.GetChecked(aRecIndex));
				DimValueChkLstClickCheck(null);
			}
		}

		internal void SetDimValueEditText(string aText)
		{
			// All three editors show the same value text whichever one is visible.
			DimValueEdit.Text = aText;
			dxPopupEdit.Text = aText;
			boxMeasurementsPopup.Text = aText;
		}

		internal string GetComparisonStr(dimension.TLra_Dimension aDim)
		{
			string result;
			// A like text appears only when likes are enabled and the discrete filter has a like
			// mode; otherwise the cell shows "=" or "<>" for its flag.
			if (EnableLikes && aDim is dimension.TLra_DiscreteDimension && ((dimension.TLra_DiscreteDimension)aDim).LikeMode != dimension.TLikeComparison.lcNone)
			{
				result = ((dimension.TLra_DiscreteDimension)aDim).LikeModeText;
			}
			else
			{
				result = m_EqualArray[(int)aDim.EqualFlag];
			}
			return result;
		}

		internal bool CurrentIsLikeComparison()
		{
			dimension.TEqualType equalFlag = default(dimension.TEqualType);
			dimension.TLikeComparison likeMode = default(dimension.TLikeComparison);
			// True when the row's column-1 text is one of the like comparisons.
			return !GetComparisonFromString(FilterGrid.get_Cells(1, FilterGrid.Row), ref equalFlag, ref likeMode);
		}

		internal void DisplayLikeDialog()
		{
			dimension.TLra_DiscreteDimension filterDim;
			// Creates the discrete filter copy on first use and hands it to the like editor, which
			// returns true when accepted. The values are then joined with the OR string into the
			// cell text.
			dimension.TLra_Dimension fullDim = GetDimensionObj(FilterGrid.get_Cells(0, FilterGrid.Row));
			if (FilterGrid.get_Objects(0, FilterGrid.Row) == null)
			{
				filterDim = new dimension.TLra_DiscreteDimension(FilterGrid.get_Cells(0, FilterGrid.Row), fullDim.DimensionTableName, (metadata.TLra_MetadataDataModule)null);
				FilterGrid.set_Objects(0, FilterGrid.Row, filterDim);
			}
			else
			{
				filterDim = (dimension.TLra_DiscreteDimension)FilterGrid.get_Objects(0, FilterGrid.Row);
			}
			string value = null;
			if (FilterLikeItemsForm.TFormFilterLikeItems.EditDimensionValues(filterDim))
			{
				string text = "";
				int count = filterDim.DimensionValuesCount;
				for (int i = 0; i < count; i++)
				{
					if (i > 0)
					{
						text += ResStr("LraConstants:OR_STR");
					}
					filterDim.GetDimensionValue(i, ref value);
					text += value;
				}
				FilterGrid.set_Cells(2, FilterGrid.Row, text);
				SetDimValueEditText(text);
			}
		}

		internal void UpdateDimValuesDropDown(int aRow)
		{
			// Removes the two like items, then adds them back only for discrete, non-function rows
			// whose internal name is not "Think Time". Removing first prevents duplicates, and
			// items 0 and 1 stay "=" and "<>". Nothing changes when likes are disabled.
			if (EnableLikes)
			{
				RemoveComparisonItem(dimension.Units.dimension.LIKE_COMPARISON_TEXT[1]);
				RemoveComparisonItem(dimension.Units.dimension.LIKE_COMPARISON_TEXT[2]);
				if (!(FilterGrid.get_Objects(0, aRow) is dimension.TLra_DimeFunc))
				{
					dimension.TLra_Dimension dim = GetDimensionObj(FilterGrid.get_Cells(0, aRow));
					if (dim is dimension.TLra_DiscreteDimension && !StrEquals(dim.InternalDimName, "Think Time"))
					{
						CmbDimValues.Items.Add(dimension.Units.dimension.LIKE_COMPARISON_TEXT[1]);
						CmbDimValues.Items.Add(dimension.Units.dimension.LIKE_COMPARISON_TEXT[2]);
					}
				}
			}
		}

		private void RemoveComparisonItem(string aStr)
		{
			int itemIndex = CmbDimValues.Items.IndexOf(aStr);
			if (itemIndex >= 0)
			{
				CmbDimValues.Items.Delete(itemIndex);
			}
		}

		public override void Destroy()
		{
			// Disposed_ makes this run once. It frees the grid objects and the ID cache, then the
			// private dimension info and the trans handler, then calls the base destroy.
			if (!Disposed_)
			{
				FreeAllGridObjects();
				ClearDiscNumIDsNamesTypesRecs();
				m_DimensionInfo.Free();
				m_TransDimsHandler.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}

		public void SetGridData(graphmetadatainfo.TGalratra_DimensionMetaDataInfo DimensionInfo, filterdata.TLra_FilterData FilterObj, bool EmptyFilter = false)
		{
			string value = null;
			// Previous row objects are freed and the group lists reloaded before any relevance
			// check runs.
			FreeAllGridObjects();
			dimension.Units.dimension.GetChartGroupsDimNamesAndGroupEventTypes(ref m_GroupDimNamesAndGroupEventTypes);
			// The private dimension info is built only once. A later call, such as from
			// ClearFilter, reuses it and only refills the rows from the filter.
			if (m_DimensionInfo == null)
			{
				if (m_bIsGlobal && DimensionInfo is graphmetadatainfo.TLra_GlobalMetaDataInfo)
				{
					m_HighestEndTime = ((graphmetadatainfo.TLra_GlobalMetaDataInfo)DimensionInfo).HighestEndTime;
				}
				else
				{
					m_bIsGlobal = false;
				}
				m_DimensionInfo = new graphmetadatainfo.TGalratra_DimensionMetaDataInfo(DimensionInfo);
				m_DimensionInfo.ClearDimensions();
				m_DimensionInfo.DimeFunc.Assign(DimensionInfo.DimeFunc);
				m_DimensionInfo.RawDataDimes.Assign(DimensionInfo.RawDataDimes);
				int sourceCount = DimensionInfo.DimensionsCount;
				for (int i = 0; i < sourceCount; i++)
				{
					dimension.TLra_Dimension dim = DimensionInfo.GetDimensionObj(i);
					if (m_RelevantDimNames == null || m_RelevantDimNames.IndexOf(dim.DimensionName) != -1)
					{
						// A special numeric dimension gets a row only when at least one of its
						// values is relevant. Every trans dimension is registered with the
						// handler, but only the first becomes a row.
						if (dimension.Units.dimension.IsSpecialDiscNumDim(dim))
						{
							AddMeterTableDiscNumIDsNamesMap(dim);
							int valuesCount = dim.DimensionValuesCount;
							for (int j = 0; j < valuesCount; j++)
							{
								dim.GetDimensionValue(j, ref value);
								if (IsDiscNumValueRelevant(dim, value))
								{
									m_DimensionInfo.AddDimensionObj(dim);
									break;
								}
							}
						}
						else if (m_TransDimsHandler.IsTransDim(dim.DimensionName) && dim is dimension.TLra_DiscreteDimension)
						{
							m_TransDimsHandler.AddTransDim(dim);
							if (m_TransDimsHandler.GetTransDimCount() == 1)
							{
								m_DimensionInfo.AddDimensionObj(dim);
							}
						}
						else
						{
							m_DimensionInfo.AddDimensionObj(dim);
						}
					}
				}
			}
			m_FilterObj = FilterObj;
			dimension.TLra_DimeFuncList allFuncs = m_DimensionInfo.DimeFunc;
			dimension.TLra_DimeFuncList filterFuncs = FilterObj.DimeFunction;
			int dimCount = m_DimensionInfo.DimensionsCount;
			// One header row, then dimensions, then functions. For example, 5 dimensions and 2
			// functions give 8 rows, with the functions in rows 6 and 7.
			FilterGrid.RowCount = 1 + dimCount + allFuncs.Count();
			for (int i = 0; i < dimCount; i++)
			{
				dimension.TLra_Dimension dim = m_DimensionInfo.GetDimensionObj(i);
				string dimName = dim.DimensionName;
				dimension.TLra_Dimension filterDim;
				if (!EmptyFilter)
				{
					filterDim = m_FilterObj.GetDimensionObj(dimName);
				}
				else
				{
					filterDim = null;
				}
				if (filterDim != null && !filterDim.IsEmpty())
				{
					// Copies the filter through its runtime type's (dimension, bool) constructor,
					// so the grid owns a copy freed in FreeAllGridObjects. EmptyFilter skips this,
					// leaving every row blank.
					FilterGrid.set_Objects(0, i + 1, Activator.CreateInstance(filterDim.GetType(), new object[] { filterDim, true }) as dimension.TLra_Dimension);
					FilterGrid.set_Cells(2, i + 1, GetFilterString(filterDim, dim));
					FilterGrid.set_Cells(1, i + 1, GetComparisonStr(filterDim));
				}
				else
				{
					FilterGrid.set_Objects(0, i + 1, null);
					FilterGrid.set_Cells(1, i + 1, "");
					FilterGrid.set_Cells(2, i + 1, "");
				}
				if (m_TransDimsHandler.IsTransDim(dimName))
				{
					// All trans dimensions share one row labeled with the handler's UI string.
					FilterGrid.set_Cells(0, i + 1, m_TransDimsHandler.m_sTransDimNameUIString);
				}
				else
				{
					FilterGrid.set_Cells(0, i + 1, dimName);
				}
			}
			int firstFuncRow = dimCount + 1;
			int funcCount = allFuncs.Count();
			for (int i = 0; i < funcCount; i++)
			{
				dimension.TLra_DimeFunc match;
				if (!EmptyFilter)
				{
					// A function without a match in the filter gets a fresh instance of the shared
					// function's type, copied and set to its initial value. A match is copied
					// through its type's one-argument constructor.
					match = filterFuncs.FindAndReturnMatch(allFuncs.get_Items(i));
				}
				else
				{
					match = null;
				}
				dimension.TLra_DimeFunc func;
				if (match == null)
				{
					func = Activator.CreateInstance(allFuncs.get_Items(i).GetType()) as dimension.TLra_DimeFunc;
					func.CopyBasic(allFuncs.get_Items(i));
					func.SetInitialValue(allFuncs.get_Items(i));
				}
				else
				{
					func = Activator.CreateInstance(match.GetType(), new object[] { match }) as dimension.TLra_DimeFunc;
				}
				FilterGrid.set_Objects(0, firstFuncRow + i, allFuncs.get_Items(i));
				FilterGrid.set_Objects(2, firstFuncRow + i, func);
				FilterGrid.set_Cells(0, firstFuncRow + i, func.UIFunction);
				FilterGrid.set_Cells(1, firstFuncRow + i, m_EqualArray[(int)func.EqualFlag]);
				FilterGrid.set_Cells(2, firstFuncRow + i, allFuncs.get_Items(i).UIStringRepresent(func, false));
			}
			if (ActiveEditor != null)
			{
				ActiveEditor.Hide();
			}
		}

		/// <summary>
		/// Format used by GetFilterString for time ranges; FormCreate sets it to "hh:nn:ss".
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string TimeFormatStr
		{
			get
			{
				return m_DefaultTimeFormat;
			}
			set
			{
				m_DefaultTimeFormat = value;
			}
		}

		public void SetHelpContext(int HlpCon)
		{
			// Besides the help contexts, this sets m_bIsGlobal when the context is 525.
			// SetGridData reads that flag only while building the dimension info, so call this
			// before the first SetGridData.
			FilterGrid.HelpContext = HlpCon;
			DimValueChkLst.HelpContext = HlpCon;
			CmbDimValues.HelpContext = HlpCon;
			cmbCheckListPanel.HelpContext = HlpCon;
			dxPickEditSelectOne.HelpContext = HlpCon;
			BtnDrop.HelpContext = HlpCon;
			DimValueEdit.HelpContext = HlpCon;
			dxPopupEdit.HelpContext = HlpCon;
			boxMeasurementsPopup.HelpContext = HlpCon;
			m_bIsGlobal = HlpCon == 525;
		}

		public filterdata.TLra_FilterData ChangeOriginalFilter()
		{
			// Writes the grid back into the filter given to SetGridData and returns it; returns
			// null if SetGridData was never called.
			if (m_FilterObj != null)
			{
				SetFilterObject(m_FilterObj);
			}
			return m_FilterObj;
		}

		public void SetFilterObject(filterdata.TLra_FilterData InFilterObj)
		{
			// The target is cleared and rebuilt row by row. A function row copies its column-2
			// filter with the column-1 flag. A dimension row with non-empty text gets its
			// comparison and internal name and is added when not empty. The trans row is fanned
			// out to every trans dimension with the same flag, like mode and values.
			InFilterObj.ClearAll();
			dimension.TLra_DimeFuncList funcs = InFilterObj.DimeFunction;
			string value = null;
			int rowCount = FilterGrid.RowCount;
			for (int row = 1; row <= rowCount; row++)
			{
				if (FilterGrid.get_Objects(0, row) != null)
				{
					if (FilterGrid.get_Objects(0, row) is dimension.TLra_DimeFunc)
					{
						dimension.TLra_DimeFunc func = (dimension.TLra_DimeFunc)FilterGrid.get_Objects(2, row);
						func.EqualFlag = EqualFlagFromString(FilterGrid.get_Cells(1, row));
						funcs.Copy(func);
					}
					else if (!StrEquals(FilterGrid.get_Cells(2, row), ""))
					{
						dimension.TLra_Dimension filterDim = FilterGrid.get_Objects(0, row) as dimension.TLra_Dimension;
						SetComparisonToDimension(FilterGrid.get_Cells(1, row), filterDim);
						filterDim.InternalDimName = GetDimensionObj(filterDim.DimensionName).InternalDimName;
						if (!filterDim.IsEmpty())
						{
							if (m_TransDimsHandler.IsTransDim(filterDim.DimensionName))
							{
								int transCount = m_TransDimsHandler.GetTransDimCount();
								for (int n = 0; n < transCount; n++)
								{
									dimension.TLra_Dimension transDim = m_TransDimsHandler.GetTransDim(n);
									if (transDim != null)
									{
										transDim.ClearAll();
										transDim.EqualFlag = filterDim.EqualFlag;
										if (filterDim is dimension.TLra_DiscreteDimension)
										{
											((dimension.TLra_DiscreteDimension)transDim).LikeMode = ((dimension.TLra_DiscreteDimension)filterDim).LikeMode;
										}
										int valuesCount = filterDim.DimensionValuesCount;
										for (int i = 0; i < valuesCount; i++)
										{
											filterDim.GetDimensionValue(i, ref value);
											transDim.AddDimensionValue(value);
										}
										InFilterObj.AddDimension(transDim, true, false);
									}
								}
							}
							else
							{
								InFilterObj.AddDimension(FilterGrid.get_Objects(0, row) as dimension.TLra_Dimension, true, false);
							}
						}
					}
				}
			}
		}

		public void ClearFilter()
		{
			// Rebuilds the rows with EmptyFilter, reusing m_DimensionInfo and leaving m_FilterObj
			// unchanged, then unchecks any visible list.
			SetGridData(m_DimensionInfo, m_FilterObj, true);
			SetDimValueEditText("");
			if (DimCheckListVisible())
			{
				int count = DimValueChkLst.Items.Count;
				for (int i = 0; i < count; i++)
				{
					DimValueChkLst.set_Checked(i, false);
				}
			}
		}

		public void ClearAll()
		{
			// Frees the row objects and the private dimension info. Nulling it makes the next
			// SetGridData rebuild it, since the private info is built only when null. Columns 1
			// onward are blanked; column 0 keeps its names.
			FreeAllGridObjects();
			m_DimensionInfo.Free();
			m_DimensionInfo = null;
			m_TransDimsHandler.Clear();
			int colCount = FilterGrid.ColCount;
			for (int col = 1; col < colCount; col++)
			{
				int rowCount = FilterGrid.RowCount;
				for (int row = 1; row < rowCount; row++)
				{
					FilterGrid.set_Cells(col, row, "");
				}
			}
			SetDimValueEditText("");
		}

		public void CloseAllEditors()
		{
			// Relies on BtnDropClick's toggle: with the list or popup open, rows handled by the
			// check list take its hide branch.
			if (DimCheckListVisible())
			{
				BtnDropClick(null);
			}
		}

		/// <summary>
		/// Stored as a reference and read only when SetGridData builds the dimension info, so set
		/// it before that call.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TStringList RelevantDimNames
		{
			set
			{
				m_RelevantDimNames = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public filterdata.TLra_FilterData FilterObj
		{
			get
			{
				return m_FilterObj;
			}
		}

		/// <summary>
		/// Gates the like items in the comparison combo, like text in GetComparisonStr, and the
		/// value reset in CmbDimValuesChange.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool EnableLikes
		{
			get
			{
				return m_EnableLikes;
			}
			set
			{
				m_EnableLikes = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool CheckValues
		{
			get
			{
				return m_CheckValues;
			}
			set
			{
				m_CheckValues = value;
			}
		}

		public void ApplySilentFilters(Borland.Vcl.TStringList aSilentFilters, string aMainDimensionName)
		{
			// Does nothing for an empty list. Otherwise it finds the first row whose dimension
			// name equals aMainDimensionName, skipping non-tree ID rows and per-count function
			// rows, which do not use the check list.
			if (aSilentFilters.Count > 0)
			{
				int mainRow = -1;
				int rowCount = FilterGrid.RowCount;
				for (int row = 1; row < rowCount; row++)
				{
					dimension.TLra_Dimension dim = GetDimensionObj(FilterGrid.get_Cells(0, row));
					object rowObj = FilterGrid.get_Objects(0, row);
					if (dim == null || !(dim is dimension.TLra_IdsDimension) || (dim as dimension.TLra_IdsDimension).IsTree)
					{
						if (rowObj == null || !(rowObj is dimension.TLra_DimFuncPerCount))
						{
							if (dim != null && StrEquals(dim.DimensionName, aMainDimensionName))
							{
								mainRow = row;
								break;
							}
						}
					}
				}
				if (mainRow >= 1)
				{
					FilterGrid.Row = mainRow;
					FilterGrid.Col = 2;
					// Selecting the value column and clicking drop fills the check list for that
					// row. Each item is then checked exactly when its text appears in
					// aSilentFilters, replacing earlier checks, and the row filter is rebuilt.
					// With no matching row nothing happens.
					BtnDrop.Click();
					int itemCount = DimValueChkLst.Items.Count;
					for (int i = 0; i < itemCount; i++)
					{
						int found = aSilentFilters.IndexOf(DimValueChkLst.Items.get_Strings(i));
						DimValueChkLst.set_Checked(i, found >= 0);
					}
					DimValueChkLstClickCheck(DimValueChkLst);
				}
			}
		}
	}
}
