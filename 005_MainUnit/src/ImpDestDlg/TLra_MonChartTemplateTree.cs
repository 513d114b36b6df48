/*
 * Builds the monitor chart tree's categories and templates from GeneralSettings.txt in the data
 * directory. UIGroups/GroupNames supplies the category names. Each category section gives
 * NumGraphs and Graph0…GraphN-1 file names. A slot holds a template only when its file exists and
 * loads as a monitor; otherwise the slot is null. Finally, an "add custom monitor" placeholder
 * node is put first in the custom-monitors group, and that group is created as the last category
 * if it is missing.
 */
namespace ImpDestDlg
{
    using System;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using LraChart;
    using LraConstants.Units;
    using Lra_Functions.Units;

    [TUnitName("ImpDestDlg")]
    public class TLra_MonChartTemplateTree : LraChart.TLra_ChartTemplateTree
    {

        public TLra_MonChartTemplateTree()
        {
            int i;
            int j;
            int monitorcount;
            string sCategoryList;
            string sDataDirectory;
            string sGraphName;
            string sGraphPath;
            MyIniFiles.TMyMemIniFile MyIniFile;
            // Row k of m_TemplateList holds the templates of m_CategoryList[k].
            m_CategoryList = new TStringList();
            sDataDirectory = global::Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath();
            string sGeneralSettingsPath = sDataDirectory + "GeneralSettings.txt";
            MyIniFile = new MyIniFiles.TMyMemIniFile(sGeneralSettingsPath, false);
            try
            {
                sCategoryList = MyIniFile.ReadString("UIGroups", "GroupNames", "");
                global::Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(sCategoryList, m_CategoryList, false);
                TLra_ChartTemplate[][] tmpm_TemplateList = m_TemplateList;
                // One row more than there are categories is allocated; the custom-monitors group
                // fills it when that group is not listed.
                m_TemplateList = new TLra_ChartTemplate [((m_CategoryList.Count) + 1)][];
                if (tmpm_TemplateList != null)
                    Array.Copy(tmpm_TemplateList, m_TemplateList, global::System.Math.Min(tmpm_TemplateList.Length, (m_CategoryList.Count) + 1));
                for (int i1 = 0; i1 <= m_CategoryList.Count - 1; i1 += 1)
                {
                    monitorcount = MyIniFile.ReadInteger(m_CategoryList[i1], "NumGraphs", 0);
                    TLra_ChartTemplate[] tmpm_TemplateList1 = m_TemplateList[i1];
                    // A negative NumGraphs gives an empty row rather than an exception.
                    m_TemplateList[i1] = new TLra_ChartTemplate [global::System.Math.Max(monitorcount, 0)];
                    if (tmpm_TemplateList1 != null && monitorcount > 0)
                        Array.Copy(tmpm_TemplateList1, m_TemplateList[i1], global::System.Math.Min(tmpm_TemplateList1.Length, monitorcount));
                    for (int j1 = 0; j1 <= monitorcount - 1; j1 += 1)
                    {
                        // The Graph keys are numbered from 0, so slot j1 matches key "Graph" + j1.
                        sGraphName = MyIniFile.ReadString(m_CategoryList[i1], "Graph" + SysUtils.IntToStr(j1), "");
                        sGraphPath = sDataDirectory + sGraphName + global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
                        if (Borland.Vcl.Units.SysUtils.FileExists(sGraphPath))
                        {
                            // This template is loaded only to test IsAMonitor. When it is a
                            // monitor, a second template is built from the same path and stored.
                            LraChart.TLra_ChartTemplate tmpChartTemplate = new LraChart.TLra_ChartTemplate(sGraphPath);
                            tmpChartTemplate.SetTemplateName(SysUtils.ExtractFileName(sGraphPath));
                            if (tmpChartTemplate.IsAMonitor)
                            {
                                m_TemplateList[i1][j1] = new LraChart.TLra_ChartTemplate(sGraphPath);
                            }
                            else
                            {
                                // Slots are set to null rather than skipped, so indexes stay
                                // aligned with the Graph numbering and readers must allow for null
                                // entries.
                                m_TemplateList[i1][j1] = null;
                                tmpChartTemplate.Free();

                            }
                        }
                        else
                        {
                            m_TemplateList[i1][j1] = null;
                        }
                    }
                }
            }
            finally
            {
                // The ini object is freed even if reading throws.
                MyIniFile.Free();
            }
            i = m_CategoryList.IndexOf(global::LraConstants.Units.LraConstants.CUST_MONS_GROUP);
            // For example, with 3 categories the reserved row 3 gets the single placeholder, and
            // adding the group name brings the category count to 4, which matches the 4 rows.
            if (i == -1)
            {
                TLra_ChartTemplate[] tmpm_TemplateList = m_TemplateList[m_CategoryList.Count];
                m_TemplateList[m_CategoryList.Count] = new TLra_ChartTemplate[1];
                if (tmpm_TemplateList != null)
                    Array.Copy(tmpm_TemplateList, m_TemplateList[m_CategoryList.Count], global::System.Math.Min(tmpm_TemplateList.Length, 1));
                m_TemplateList[m_CategoryList.Count][0] = new LraChart.TLra_ChartTemplate();
                m_TemplateList[m_CategoryList.Count][0].ChartTitle = global::LraConstants.Units.LraConstants.ADD_CUST_NODE_TEXT;
                // "Cust1Mon" is the event type that marks the placeholder node.
                m_TemplateList[m_CategoryList.Count][0].EventType = "Cust1Mon";
                m_CategoryList.Add(global::LraConstants.Units.LraConstants.CUST_MONS_GROUP);
            }
            else
            {
                TLra_ChartTemplate[] tmpm_TemplateList = m_TemplateList[i];
                // The row grows by one, and the old entries are copied into its first positions.
                m_TemplateList[i] = new TLra_ChartTemplate [(m_TemplateList[i].Length + 1)];
                if (tmpm_TemplateList != null)
                    Array.Copy(tmpm_TemplateList, m_TemplateList[i], global::System.Math.Min(tmpm_TemplateList.Length, m_TemplateList[i].Length + 1));
                // The entries shift right to free index 0. For example, [A,B] becomes [A,B,null],
                // then [A,A,B], and after the next line [P,A,B].
                for (j = m_TemplateList[i].Length - 1; j >= 1; j += -1)
                {
                    m_TemplateList[i][j] = m_TemplateList[i][j - 1];
                }
                m_TemplateList[i][0] = new LraChart.TLra_ChartTemplate();
                m_TemplateList[i][0].ChartTitle = global::LraConstants.Units.LraConstants.ADD_CUST_NODE_TEXT;
                m_TemplateList[i][0].EventType = "Cust1Mon";
            }
        }

    }
}
