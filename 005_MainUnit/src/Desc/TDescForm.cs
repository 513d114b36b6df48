/*
 * Shows a description panel for the current document: the form holds a properties panel, a memo
 * and a splitter, and GetData picks a property object that matches the document's type and hands
 * it to the panel. For chart, summary and flow documents, events on that property object are wired
 * to the active graph's form, so edits made in the panel are applied to that graph. Text selected
 * in the panel is mirrored into the memo through ImpPropertiesPanelSelectedTextChanged.
 */
using System;
using Borland.Delphi;
using LRView;
using System.ComponentModel;
using Borland.Vcl;
using System.Runtime.InteropServices;
using Borland.Wrapper;
using LRTypes;
using SessionDocument;
using SLAResultsData;
using FlowDocument;
using MainUnitInf;
using FlowReportForm;
using LraChart;
using LraChartData;
using LraChartForm;
using LraSummaryData;
using Borland.Delphi.Units;
using LraConstants;
using Borland.Vcl.Units;
using LraSummary;
using Borland.Wrapper.PropertiesLib;
using LraReportViewFormObject;

namespace Desc
{
    [TUnitName("Desc")]
    public partial class TDescForm : TLra_ChartView
    {

        public TImpPropertiesPanel ImpPropertiesPanel;
        public TMemo Memo;
        public TSplitter Splitter;
        public void ImpPropertiesPanelSelectedTextChanged(System.Object Sender, EventArgs e)
        {
            // Each time the panel's selection changes, the memo's contents are replaced rather
            // than appended to, so the memo shows only the latest selected text.
            Memo.Text = ImpPropertiesPanel.GetSelectedText();
        }

        public TDescForm(Component AOwner) : base (AOwner)
        {


            // Double buffering is switched on only in this constructor; the other two constructors
            // leave the inherited setting.
            DoubleBuffered = true;
        }

        public TDescForm(Component AOwner, TLra_Chart Document) : base (AOwner, Document)
        {
        }

        [TIdentifier("CreateNew")]
        public TDescForm(Component AOwner, [DefaultParameterValue(0)] int Dummy,[In, DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 e) : base (AOwner, Dummy, e)
        {


        }

        public override void CopyToClipBoard()
        {
        }

        public override void SetCustomString(string inStr)
        {
        }

        /// <summary>
        /// The checks run in a fixed order: no document, then session, SLA results and flow
        /// documents. Only after those does HasChartDocument split the remaining kinds into
        /// non-chart documents (summary, report view, unknown) and chart documents, whose property
        /// object depends on the type of chart data.
        /// </summary>
        protected internal override void GetData()
        {
            if (m_Document == null)
            {
                // With no document, a placeholder object replaces whatever the panel showed
                // before.
                ImpPropertiesPanel.SetSelectedObject(new NoObjectSelected());
            }
            else
                if (m_Document is TSessionDocument)
            {
                SessionProperties sesProps = new SessionProperties(m_Document);
                ImpPropertiesPanel.SetSelectedObject(sesProps);
            }
            else
                    if (m_Document is TSLAResultsDocument)
            {
                SLAReportProperties sesProps = new SLAReportProperties(m_Document);
                ImpPropertiesPanel.SetSelectedObject(sesProps);
            }
            else
                        if (m_Document is TFlowDocument)
            {
                FlowGraphProperties sesProps = new FlowGraphProperties(m_Document);
                // Flow setting changes made in the panel are routed to ChangeThreshold on the
                // active graph's flow report form.
                sesProps.OnSetFlowSettings += new SingleParamEvent((MainUnitInf.Units.MainUnitInf.MainFormObj.GetActiveGraph().WrappedControl as TFlowReportForm).ChangeThreshold);
                ImpPropertiesPanel.SetSelectedObject(sesProps);
            }
            else
                            if (!HasChartDocument())
            {
                if (m_Document is TLra_SummaryData)
                {
                    SummaryChartProperties rProp = new SummaryChartProperties(m_Document, (string)(LraConstants.Units.LraConstants.SUMMARY_UI_NAME));
                    int tmpPercentile = 0;
                    // The filter handler is attached only when Percentile parses as a non-negative
                    // integer: "95" gives 95 and wires it, while "-1" or a non-numeric string
                    // leaves OnSetFilter without this handler.
                    if (SysUtils.TryStrToInt(rProp.Percentile, out tmpPercentile) && (tmpPercentile >= 0))
                    {
                        rProp.OnSetFilter+=new SummaryChartProperties.SingleParamEvent((MainUnitInf.Units.MainUnitInf.MainFormObj.GetActiveGraph().WrappedControl as TLrSummaryForm).btnFilterClick);
                    }
                    ImpPropertiesPanel.SetSelectedObject(rProp);
                }
                else
                    if (m_Document is TLra_ReportViewDoc)
                {
                    ReportViewProperties sesProps = new ReportViewProperties(m_Document);
                    ImpPropertiesPanel.SetSelectedObject(sesProps);
                }
                else
                {
                    ImpPropertiesPanel.SetSelectedObject(new UknownObjectProperties());
                }
            }
            else
            {
                TLra_SingleChartData sngChartData = Chart.GetChartDataObject() as TLra_SingleChartData;
                if (sngChartData != null)
                {

                    // A non-empty granularity string selects the properties type that offers
                    // granularity; an empty or null string selects the variant that has only
                    // filter and group-by.
                    if (!string.IsNullOrEmpty((sngChartData).GetGranularityString()))
                    {
                        SingleChartProperties rProp = new SingleChartProperties(m_Document);
                        // The finally block makes sure the panel receives the property object even
                        // if looking up or casting the active graph's form throws; the exception
                        // still propagates afterwards.
                        try
                        {
                            // With no data, the properties are shown but none of the three
                            // handlers is attached.
                            if ((!(sngChartData).NoData))
                            {
                                TLra_ChartForm chartFormObj = (TLra_ChartForm)(MainUnitInf.Units.MainUnitInf.MainFormObj.GetActiveGraph().WrappedControl);
                                rProp.OnSetGranularity+=new SingleChartProperties.SingleParamEvent(chartFormObj.ActionGranularityExecute);
                                // Filter and group-by changes share one handler, FilterGroupBySet.
                                rProp.OnSetFilter+=new SingleChartProperties.TripleParamEvent(chartFormObj.FilterGroupBySet);
                                rProp.OnSetGroupBy+=new SingleChartProperties.TripleParamEvent(chartFormObj.FilterGroupBySet);
                            }
                        }
                        finally
                        {
                            ImpPropertiesPanel.SetSelectedObject(rProp);
                        }
                    }
                    else
                    {
                        SingleChartNoGranularityProperties rProp = new SingleChartNoGranularityProperties(m_Document);
                        try
                        {
                            TLra_ChartForm chartFormObj = (TLra_ChartForm)(MainUnitInf.Units.MainUnitInf.MainFormObj.GetActiveGraph().WrappedControl);
                            rProp.OnSetFilter+=new SingleChartNoGranularityProperties.TripleParamEvent(chartFormObj.FilterGroupBySet);
                            rProp.OnSetGroupBy+=new SingleChartNoGranularityProperties.TripleParamEvent(chartFormObj.FilterGroupBySet);
                        }
                        finally
                        {
                            ImpPropertiesPanel.SetSelectedObject(rProp);
                        }
                    }
                }
                else
                    {
                    // If the chart data is neither single nor multi, no branch runs and the panel
                    // keeps its previous selection.
                    TLra_MultiChartData multChartData = Chart.GetChartDataObject() as TLra_MultiChartData;
                    if (multChartData != null)
                    {
                        MultiChartProperties rProp = new MultiChartProperties(m_Document);
                        try
                        {
                            TLra_ChartForm chartFormObj = (TLra_ChartForm)(MainUnitInf.Units.MainUnitInf.MainFormObj.GetActiveGraph().WrappedControl);
                            rProp.OnSetGranularity+=new MultiChartProperties.SingleParamEvent(chartFormObj.ActionGranularityExecute);
                            rProp.OnSetFilter+=new MultiChartProperties.TripleParamEvent(chartFormObj.FilterGroupBySet);
                            rProp.OnSetGroupBy+=new MultiChartProperties.TripleParamEvent(chartFormObj.FilterGroupBySet);
                        }
                        finally
                        {
                            ImpPropertiesPanel.SetSelectedObject(rProp);
                        }
                    }
                }
            }
        }
    }
}
