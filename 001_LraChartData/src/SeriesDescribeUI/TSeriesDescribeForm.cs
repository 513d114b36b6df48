/*
 * Shows the description, SQL text and request URL of the measurements in a chart document's
 * series. GetData takes the series infos from the document and loads their descriptions.
 * GetSeriesInfos then fills the combo with one entry per series, or one per value describe, each
 * tagged with a TIndexToMsr. It also builds m_SQLDims, kept in the same order as m_SeriesInfos,
 * and the short-to-long URL map. Choosing an item, by the combo or by SetActiveMsr, runs
 * UpdateAccordCombo, which fills the detail controls and raises OnItemChanged only on user change.
 * FormCreate must run before any update, because it creates the SQL editor those updates write to.
 * Unless pinned, the form closes when it loses focus.
 */
#pragma warning disable 109
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AxInterop.SQLSynEditProj1;

namespace SeriesDescribeUI
{
    /// <summary>
    /// TSeriesDescribeForm
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("SeriesDescribeUI")]
    public class TSeriesDescribeForm : LRView.TLra_ChartView
    {
      /// <summary>
      /// Win32 popup window style bit, tested in CreateParams.
      /// </summary>
      private const uint WS_POPUP = 0x40000000;

      public Borland.Vcl.TPanel PanelAll;
      public FrameMsrNameProps.TFrmMsrNameProps FrmMsrNameProps;
      public Borland.Vcl.TPanel PanelDescAndSQL;
      public Borland.Vcl.TPanel PanelSQL;
      public Borland.Vcl.TLabel LabelSQL;
      public Borland.Vcl.TPanel PanelURL;
      public Borland.Vcl.TLabel LabelMonitorType;
      public Borland.Vcl.TLabel lblMsr;
      public Borland.Vcl.TSpeedButton btnStayOnTop;
      public Borland.Vcl.TComboBox comboSeries;
      public Borland.Vcl.TEdit edtMonitorType;
      public Borland.Vcl.TPanel PanelDesc;
      public Borland.Vcl.TLabel LabelDescription;
      public Borland.Vcl.TMemo memoDescription;
      public Borland.Vcl.TButton btnClose;
      public Borland.Vcl.TButton btnHelp;
      public Borland.Vcl.TLabel lblURL;
      public Borland.Vcl.TMemo MemoURL;
      public  cxDropDownEdit.TcxPopupEdit dxPopupEditMsrName;
      /// <summary>
      /// Toggled by btnStayOnTop; while true, losing focus or closing the name popup does not close
      /// the form.
      /// </summary>
      internal bool m_StayOnTop;
      internal LraSeries.TLra_Series m_SelectedSeries;
      /// <summary>
      /// Taken from the document's chart data object; null when there is no document.
      /// </summary>
      internal LraSeries.TLra_SeriesInfo[] m_SeriesInfos;
      internal LraSeries.TIndexToMsr m_SelectedMsrIndex;
      internal  Borland.Vcl.TNotifyEvent m_OnItemChanged;
      /// <summary>
      /// Holds one entry per series info, in the same order, with null where the info has no ids
      /// dimension; UpdateAccordCombo indexes it by SeriesInfoIndex.
      /// </summary>
      internal  Borland.Vcl.TList m_SQLDims;
      /// <summary>
      /// Built only when null, so later GetSeriesInfos calls reuse the first map; it is cleared
      /// only in Destroy.
      /// </summary>
      internal  GeneralClasses.TMapStrToStr m_MapURLShortToLong;
      /// <summary>
      /// These three flags record which request dimension appears in at least one series info;
      /// GetSeriesInfos sets them.
      /// </summary>
      internal bool m_HasURL;
      internal bool m_HasSerREQ;
      internal bool m_HasTxREQ;
      internal Borland.Wrapper.SQLSynEditWrapperLib.TImpSQLSynEditWrapper ImpSQLSynEditWrapper;
      internal AxSQLSynEdit edSQLView;
      public bool FreeOnClose;

      public void PanelSQLResize(object Sender)
      {
        // Keeps the editor as wide as the panel and fills the height below its top offset; a panel
        // 200 high gives 184 at Top 16.
        ImpSQLSynEditWrapper.ClientWidth = PanelSQL.Width;
        ImpSQLSynEditWrapper.ClientHeight = PanelSQL.Height - ImpSQLSynEditWrapper.Top;
      }

      public void FormCreate(object Sender)
      {
        // The editor wrapper is parented to PanelSQL and anchored on all four sides.
        ImpSQLSynEditWrapper = new Borland.Wrapper.SQLSynEditWrapperLib.TImpSQLSynEditWrapper(PanelSQL);
        ImpSQLSynEditWrapper.Align = Borland.Vcl.TAlign.alNone;
        ImpSQLSynEditWrapper.Left = 0;
        ImpSQLSynEditWrapper.Top = 16;
        ImpSQLSynEditWrapper.Width = 432;
        ImpSQLSynEditWrapper.Height = 154;
        ImpSQLSynEditWrapper.Anchors = (Borland.Vcl.TAnchors)((1 << (int)Borland.Vcl.TAnchorKind.akLeft) | (1 << (int)Borland.Vcl.TAnchorKind.akTop) |
          (1 << (int)Borland.Vcl.TAnchorKind.akRight) | (1 << (int)Borland.Vcl.TAnchorKind.akBottom));
        ImpSQLSynEditWrapper.Tag = (sbyte)(-13);
        // UpdateAccordCombo and ShowDescSQL call SetText on edSQLView, so they depend on this
        // assignment.
        edSQLView = ImpSQLSynEditWrapper.GetSQLSynEdit();
        // The resize handler is hooked only after the wrapper exists, because it reads the
        // wrapper's Top.
        PanelSQL.OnResize = PanelSQLResize;
      }

      public void FormDeactivate(object Sender)
      {
        // The form stays open when focus moved to the measurement-name popup window, as long as
        // that window is active.
        if (!m_StayOnTop)
          if ((dxPopupEditMsrName.PopupWindow == null) || (!dxPopupEditMsrName.PopupWindow.Active))
            Close();
      }

      public void comboSeriesChange(object Sender)
      {
        UpdateAccordCombo(true);
      }

      public void btnStayOnTopClick(object Sender)
      {
        m_StayOnTop = !m_StayOnTop;
        ChangeStayOnTopImage();
      }

      public void btnCloseClick(object Sender)
      {
        Close();
      }

      public void btnHelpClick(object Sender)
      {
        Borland.Vcl.Units.Forms.Application.HelpContext(HelpContext);
      }

      public void dxPopupEditMsrNameCloseUp(object Sender)
      {
        // Covers the case the deactivate handler skipped: the popup closed while the form itself
        // was not active.
        if ((!Active) && (!m_StayOnTop))
          Close();
      }

      internal void ClearCombo()
      {
        comboSeries.Items.Clear();
        // With no items, ItemIndex is -1, so this resets every detail control and raises no event.
        UpdateAccordCombo(false);
      }

      internal void ChangeStayOnTopImage()
      {
        btnStayOnTop.Down = m_StayOnTop;
      }

      internal void GetSeriesInfos()
      {
        LraSeries.TLra_SeriesInfo seriesInfo;
        LraSeries.TLra_Series series;
        LraSeries.TIndexToMsr msrIndex;
        string sqlDimName;
        dimension.TLra_Dimension sqlDim;
        dimension.TLra_Dimension requestDim;
        GeneralClasses.TMapIdToVars urlMap;
        GeneralClasses.THashTableIter it;
        object[] vars;
        int itemIndex;
        int infoCount;
        int seriesCount;
        int valueCount;
        m_HasURL = false;
        m_HasSerREQ = false;
        m_HasTxREQ = false;
        // m_SQLDims is not cleared here; GetData clears it before calling, so entries stay aligned
        // with m_SeriesInfos.
        ClearCombo();
        infoCount = m_SeriesInfos != null ? m_SeriesInfos.Length : 0;
        for (int infoIndex = 0; infoIndex < infoCount; infoIndex++)
        {
          seriesInfo = m_SeriesInfos[infoIndex];
          // A negative index means there is no SQL dimension; the null placeholder keeps m_SQLDims
          // aligned by series info index.
          if (seriesInfo.SQLIdDimensionIndex < 0)
            m_SQLDims.Add(null);
          else
          {
            sqlDimName = seriesInfo.GetDimension(seriesInfo.SQLIdDimensionIndex);
            sqlDim = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata.GetDimensionObj(sqlDimName);
            // Only ids dimensions are kept; UpdateAccordCombo looks up SQL text by id in them.
            if (sqlDim is dimension.TLra_IdsDimension)
              m_SQLDims.Add(sqlDim);
            else
              m_SQLDims.Add(null);
          }
          seriesCount = seriesInfo.GetSeriesCount();
          for (int seriesIndex = 0; seriesIndex < seriesCount; seriesIndex++)
          {
            series = seriesInfo.GetSeries(seriesIndex);
            // A series without value describes gets one entry with value index -1, which means the
            // measure describe. A series with three value describes gets entries for indexes 0, 1
            // and 2.
            if ((series.ValDescribes != null ? series.ValDescribes.Length : 0) == 0)
            {
              itemIndex = comboSeries.Items.Add(seriesInfo.GetMeasurementTitle(series, -1));
              msrIndex = new LraSeries.TIndexToMsr();
              SeriesDescribeUI.Units.SeriesDescribeUI.InitIndexToMeasure(ref msrIndex, infoIndex, seriesIndex, -1);
              comboSeries.Items.set_Objects(itemIndex, msrIndex);
            }
            else
            {
              valueCount = series.ValDescribes != null ? series.ValDescribes.Length : 0;
              for (int valueIndex = 0; valueIndex < valueCount; valueIndex++)
              {
                itemIndex = comboSeries.Items.Add(seriesInfo.GetMeasurementTitle(series, valueIndex));
                msrIndex = new LraSeries.TIndexToMsr();
                SeriesDescribeUI.Units.SeriesDescribeUI.InitIndexToMeasure(ref msrIndex, infoIndex, seriesIndex, valueIndex);
                comboSeries.Items.set_Objects(itemIndex, msrIndex);
              }
            }
          }
          // Each flag is sticky across the loop. Once any series info has the dimension, the flag
          // stays true for the infos after it.
          if ((m_HasTxREQ)
            || (seriesInfo.GetDimIndex(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:J2EE_TRANS_REQUEST_DIM_NAME")) >= 0))
            m_HasTxREQ = true;
          else
            m_HasTxREQ = false;
          if ((m_HasSerREQ)
            || (seriesInfo.GetDimIndex(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:J2EE_SERVER_REQUEST_DIM_NAME")) >= 0))
            m_HasSerREQ = true;
          else
            m_HasSerREQ = false;
          if ((m_HasURL)
            || (seriesInfo.GetDimIndex(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SARM_REQUEST_DIM_NAME")) >= 0))
            m_HasURL = true;
          else
            m_HasURL = false;
        }
        if ((m_HasURL) || (m_HasSerREQ) || (m_HasTxREQ))
          PanelURL.Visible = true;
        else
          PanelURL.Visible = false;
        // The URL title takes precedence over the request title; with no flag set the caption is
        // left as is and the panel is hidden.
        if (m_HasURL)
          lblURL.Caption = Borland.Delphi.Units.System.LoadResString(typeof(SeriesDescribeUI.Units.SeriesDescribeUI), "SeriesDescribeUI:URL_TITLE");
        else if ((m_HasSerREQ) || (m_HasTxREQ))
          lblURL.Caption = Borland.Delphi.Units.System.LoadResString(typeof(SeriesDescribeUI.Units.SeriesDescribeUI), "SeriesDescribeUI:REQUEST_TITLE");
        if ((m_HasURL) || (m_HasSerREQ) || (m_HasTxREQ))
          if (m_MapURLShortToLong == null)
          {
            m_MapURLShortToLong = new GeneralClasses.TMapStrToStr();
            if (m_HasURL)
              requestDim = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata.GetAnyDimByName(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SARM_REQUEST_DIM_NAME"));
            else if (m_HasSerREQ)
              requestDim = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata.GetAnyDimByName(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:J2EE_SERVER_REQUEST_DIM_NAME"));
            else
              requestDim = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata.GetAnyDimByName(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:J2EE_TRANS_REQUEST_DIM_NAME"));
            urlMap = null;
            // URL_map values are read only from a discrete dimension that has a metadata module.
            if ((requestDim != null) && (requestDim is dimension.TLra_DiscreteDimension) && (requestDim.MetadataModule != null))
              urlMap = requestDim.MetadataModule.GetListOrVals("URL_map", "URL ID");
            if (urlMap != null)
              for (it = urlMap.ItBegin(); !urlMap.ItIsEnd(it); it = urlMap.ItNext(it))
              {
                vars = urlMap.ItVars(it);
                // Rows with at least three values map vars[1] (short) to vars[2] (long); shorter
                // rows are skipped.
                if ((vars != null ? vars.Length : 0) >= 3)
                  m_MapURLShortToLong.set_Strs(Borland.Vcl.Units.Variants.VarToStr(vars[1]), Borland.Vcl.Units.Variants.VarToStr(vars[2]));
              }
          }
      }

      /// <summary>
      /// Stops at the first series info with describes; the form is shown only if one exists,
      /// otherwise it is hidden.
      /// </summary>
      internal void ShowOnlyIfData()
      {
        bool hasData = false;
        int index = 0;
        while ((index < (m_SeriesInfos != null ? m_SeriesInfos.Length : 0)) && (!hasData))
        {
          hasData = m_SeriesInfos[index].HasDescribes();
          if (!hasData)
            index++;
        }
        if (hasData)
          Show();
        else
          Hide();
      }

      /// <summary>
      /// Linear search over the combo's tags. It returns -1 when nothing matches, and SetActiveMsr
      /// then assigns that, clearing the selection. index and k advance together.
      /// </summary>
      internal int LocateSeriesInCombo(int SIIndex, int SIndex, int VIndex)
      {
        int result = 0;
        LraSeries.TIndexToMsr msrIndex;
        int index;
        bool found;
        result = -1;
        index = 0;
        for (int k = 0; k <= comboSeries.Items.Count - 1; k++)
        {
          msrIndex = comboSeries.Items.get_Objects(index) as LraSeries.TIndexToMsr;
          found = (msrIndex.SeriesInfoIndex == SIIndex) && (msrIndex.SeriesIndex == SIndex) && (msrIndex.ValueIndex == VIndex);
          if (found)
          {
            result = index;
            return result;
          }
          index++;
        }
        return result;
      }

      internal void UpdateAccordCombo(bool Notify)
      {
        string descStr = null, sqlStr = null, shortName = null;
        int sqlId;
        int dimIndex;
        dimension.TLra_IdsDimension sqlDim;
        // Both branches start from empty controls; ShowDescSQL adds the new text afterwards.
        memoDescription.Lines.Clear();
        edSQLView.SetText("");
        // With no selection, all three indexes become -1, and descStr and sqlStr stay null.
        if (comboSeries.ItemIndex < 0)
        {
          edtMonitorType.Text = "";
          edtMonitorType.Enabled = false;
          m_SelectedSeries = null;
          m_SelectedMsrIndex = new LraSeries.TIndexToMsr();
          m_SelectedMsrIndex.SeriesInfoIndex = -1;
          m_SelectedMsrIndex.SeriesIndex = -1;
          m_SelectedMsrIndex.ValueIndex = -1;
          FrmMsrNameProps.SetSeries(null, null, -1, new string[0]);
          MemoURL.Lines.Clear();
        }
        else
        {
          m_SelectedMsrIndex = comboSeries.Items.get_Objects(comboSeries.ItemIndex) as LraSeries.TIndexToMsr;
          LraSeries.TLra_SeriesInfo seriesInfo = m_SeriesInfos[m_SelectedMsrIndex.SeriesInfoIndex];
          m_SelectedSeries = seriesInfo.GetSeries(m_SelectedMsrIndex.SeriesIndex);
          FrmMsrNameProps.SetSeries(seriesInfo, m_SelectedSeries, m_SelectedMsrIndex.ValueIndex, new string[0]);
          edtMonitorType.Text = seriesInfo.OrginalGraphName;
          edtMonitorType.Enabled = !string.IsNullOrEmpty(edtMonitorType.Text);
          // Value index -1 selects the series' measure describe; any other value picks that value
          // describe.
          if (m_SelectedMsrIndex.ValueIndex < 0)
            descStr = m_SelectedSeries.MeasureDescribe.Text;
          else
            descStr = m_SelectedSeries.ValDescribes[m_SelectedMsrIndex.ValueIndex].Text;
          memoDescription.SelStart = 0;
          memoDescription.SelLength = 0;
          // The value index is passed even when it is -1, the measure-level entry.
          sqlId = m_SelectedSeries.get_ValueSQLIds(m_SelectedMsrIndex.ValueIndex);
          // This lookup relies on m_SQLDims having one entry per series info, in the same order.
          sqlDim = m_SQLDims.get_Items(m_SelectedMsrIndex.SeriesInfoIndex) as dimension.TLra_IdsDimension;
          if ((sqlId >= 0) && (sqlDim != null))
          {
            sqlDim.CheckVals();
            // The memo found for the id is used as the SQL text; if the lookup fails, the text is
            // empty.
            if (!sqlDim.GetShortNameAndMemo(sqlDim.ItFind(sqlId), ref shortName, ref sqlStr))
              sqlStr = "";
          }
          else
            sqlStr = "";
          // Same priority as the URL map: URL, then server request, then transaction request
          // dimension.
          dimIndex = -1;
          if (m_HasURL)
            dimIndex = seriesInfo.GetDimIndex(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SARM_REQUEST_DIM_NAME"));
          else if (m_HasSerREQ)
            dimIndex = seriesInfo.GetDimIndex(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:J2EE_SERVER_REQUEST_DIM_NAME"));
          else if (m_HasTxREQ)
            dimIndex = seriesInfo.GetDimIndex(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:J2EE_TRANS_REQUEST_DIM_NAME"));
          MemoURL.Lines.Clear();
          // The series' value in the request dimension is turned into a string and used as the
          // short key; the memo shows the mapped long form. An out-of-range index or a missing map
          // leaves the memo empty.
          if (dimIndex >= 0)
            if ((dimIndex < (m_SelectedSeries.DimVals != null ? m_SelectedSeries.DimVals.Length : 0)) && (m_MapURLShortToLong != null))
              MemoURL.Lines.Add(m_MapURLShortToLong.get_Strs(Borland.Vcl.Units.Variants.VarToStr(m_SelectedSeries.DimVals[dimIndex])));
            else
              MemoURL.Lines.Clear();
          MemoURL.SelStart = 0;
          MemoURL.SelLength = 0;
        }
        // Runs on both paths, so an empty selection also resets which panel is visible.
        ShowDescSQL(descStr, sqlStr);
        // Only comboSeriesChange passes true; SetActiveMsr and ClearCombo update the form without
        // raising the event.
        if ((Notify) && (m_OnItemChanged != null))
          m_OnItemChanged.Invoke(this);
      }

      internal void ShowDescSQL(string DescStr, string SQLStr)
      {
        bool a;
        bool b;
        memoDescription.Lines.Add(DescStr);
        edSQLView.SetText(SQLStr);
        // Exactly one panel is visible. A non-empty description shows the description panel;
        // otherwise SQL text shows the SQL panel. If both are empty, the panel that was visible
        // stays visible.
        if ((!string.IsNullOrEmpty(DescStr)) || ((string.IsNullOrEmpty(SQLStr)) && PanelDesc.Visible))
          a = true;
        else
          a = false;
        b = !a;
        PanelDesc.Visible = a;
        PanelSQL.Visible = b;
      }
      public TSeriesDescribeForm(System.ComponentModel.Component AOwner)
        : base(AOwner)
      {
        // Starts with no selection and with all indexes at -1, the same values UpdateAccordCombo
        // uses for an empty combo.
        m_StayOnTop = false;
        ChangeStayOnTopImage();
        m_SeriesInfos = null;
        m_SelectedSeries = null;
        m_SelectedMsrIndex = new LraSeries.TIndexToMsr();
        m_SelectedMsrIndex.SeriesInfoIndex = -1;
        m_SelectedMsrIndex.SeriesIndex = -1;
        m_SelectedMsrIndex.ValueIndex = -1;
        m_SQLDims = new Borland.Vcl.TList();
        m_HasURL = false;
        m_HasSerREQ = false;
        m_HasTxREQ = false;
      }

      public TSeriesDescribeForm(System.ComponentModel.Component AOwner, LraChart.TLra_Chart Document)
        : this(AOwner)
      {
        // Runs after the chained constructor, so m_SQLDims and the selection fields already exist.
        SetDocument(Document);
      }

      /// <summary>
      /// ClearCombo runs before base.Destroy and before the editor is freed, because it writes to
      /// edSQLView and FrmMsrNameProps. The object locals let FreeAndNil leave both fields null.
      /// Disposed_ stops a second pass.
      /// </summary>
      public override void Destroy()
      {
        if (!Disposed_)
        {
          ClearCombo();
          m_SQLDims.Free();
          m_MapURLShortToLong = null;
          base.Destroy();
          object sqlView = edSQLView;
          Borland.Vcl.Units.SysUtils.FreeAndNil(ref sqlView);
          edSQLView = sqlView as AxSQLSynEdit;
          object wrapper = ImpSQLSynEditWrapper;
          Borland.Vcl.Units.SysUtils.FreeAndNil(ref wrapper);
          ImpSQLSynEditWrapper = wrapper as Borland.Wrapper.SQLSynEditWrapperLib.TImpSQLSynEditWrapper;
          Disposed_ = true;
        }
      }

      /// <summary>
      /// Releases the describes held by the current document's series infos and leaves
      /// m_SeriesInfos null until GetData reloads it.
      /// </summary>
      protected internal override void BeforeSetDocument()
      {
        base.BeforeSetDocument();
        m_SeriesInfos = null;
        m_SQLDims.Clear();
        if (m_Document != null)
          m_SeriesInfos = m_Document.GetChartDataObject().SeriesInfoArray;
        if (m_SeriesInfos != null)
        {
          for (int i = 0; i < m_SeriesInfos.Length; i++)
            m_SeriesInfos[i].FreeDescribes();
        }
        m_SeriesInfos = null;
      }

      /// <summary>
      /// Order matters: descriptions must be loaded into the series infos before GetSeriesInfos
      /// builds titles and flags from them.
      /// </summary>
      protected internal override void GetData()
      {
        m_SeriesInfos = null;
        m_SQLDims.Clear();
        if (HasChartDocument())
        {
          m_SeriesInfos = m_Document.GetChartDataObject().SeriesInfoArray;
          m_Document.GetChartDataObject().GetDescriptions(m_SeriesInfos);
          GetSeriesInfos();
        }
        else
          ClearCombo();
        ShowOnlyIfData();
      }

      protected override void CreateParams(ref Borland.Vcl.TCreateParams Params)
      {
        base.CreateParams(ref Params);
        // Only non-popup windows get the owner control's handle as their parent.
        if (((Params.Style & WS_POPUP) == 0) && (Borland.Vcl.TComponentHelper.get_Owner(this) is Borland.Vcl.TWinControl))
          Params.WndParent = (Borland.Vcl.TComponentHelper.get_Owner(this) as Borland.Vcl.TWinControl).Handle;
      }

      public void SetActiveMsr(int SIIndex, int SIndex, int VIndex)
      {
        // Moves the selection without raising OnItemChanged.
        comboSeries.ItemIndex = LocateSeriesInCombo(SIIndex, SIndex, VIndex);
        UpdateAccordCombo(false);
      }

      [System.ComponentModel.Browsable(false)]
      public LraSeries.TLra_Series SelectedSeries
      {
        get
        {
          LraSeries.TLra_Series result;
          result = m_SelectedSeries;
          return result;
        }
      }

      [System.ComponentModel.Browsable(false)]
      public LraSeries.TIndexToMsr SelectedMsrIndex
      {
        get
        {
          LraSeries.TIndexToMsr result;
          result = m_SelectedMsrIndex;
          return result;
        }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public Borland.Vcl.TNotifyEvent get_OnItemChanged()
      {
        Borland.Vcl.TNotifyEvent result;
        result = m_OnItemChanged;
        return result;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnItemChanged(Borland.Vcl.TNotifyEvent Value)
      {
        m_OnItemChanged = Value;
      }
      /// <summary>
      /// There is a single handler slot: add replaces any previous handler, and remove clears the
      /// slot whatever handler is passed.
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      public event Borland.Vcl.TNotifyEvent OnItemChanged
      {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          set_OnItemChanged(value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          set_OnItemChanged(null);
        }
      }

      /// <summary>
      /// Forces the SeriesDescribeUI unit's class constructor to run before this type is used.
      /// </summary>
      static TSeriesDescribeForm()
      {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SeriesDescribeUI.Units.SeriesDescribeUI).TypeHandle);
      }

      /// <summary>
      /// Passes straight to the base form and sets up none of this form's fields, so m_SQLDims
      /// stays null and the selection index is unset.
      /// </summary>
      [Borland.Delphi.TIdentifierAttribute("CreateNew")]
      public TSeriesDescribeForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a)
        : base(AOwner, Dummy, a)
      {
      }
      #pragma warning restore 109
    }
}
