/*
 * Adds run-time settings tables to the report, one subsection per script type. ProcessInst loads
 * the scenario tree, walks it depth first to collect every script item, and sorts them by type
 * string. For each script, a runtime-settings dialog hosted on a hidden form writes an XML report
 * to a temp file. From that report it takes the section with role rts_vip and prefixes its first
 * body row with the result and group names. The first script of a type copies the whole table into
 * the type's subsection; later ones append just that row.
 */
using RCW_ReportGeneratorLib;
using RG_AnalysisInterfaces.Units;
using RG_NetIntfIPs;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using LRView;
using Borland.Vcl;
using Borland.Vcl.Units;
using SysUtils = Borland.Vcl.Units.SysUtils;
using StrUtils = Borland.Vcl.Units.StrUtils;
using Lra_Functions.Units;
using LraConstants.Units;
using LraGlobals.Units;
using RG_RunTimeSettingsIP.Units;
using RG_IPBase;
using RG_XMLTree;
using ScenarioDoc;
using AxInterop.RTSXDLGLib;
using System.Windows.Forms;
using LraBaseForm;
using Borland.Wrapper.RTSWrapperLib;

namespace RG_RunTimeSettingsIP
{
	[TUnitNameAttribute("RG_RunTimeSettingsIP")]
    public partial class TRG_RunTimeSettingsXResIP : TRG_IPBase, IRG_InstProcessor  
    {
        protected internal override void InsertInst(object Parent, IRG_InstData Data)
        {
        	this.InstId = "RunTimeSettings";
        	base.InsertInst(Parent, Data);
        }
        
        protected internal void ProcessInst(object Node)
        {
			RG_XMLTree.IXMLSectionType Section = null;
			RG_XMLTree.IXMLSectionType RTSSection = null;
            TLra_ScenarioDoc ScenarioDoc;
            TScenarioItem ScenarioItem;
            // StackPtr[i] is the index of the next child to visit at depth i, so the walk needs no
            // recursion. With eleven slots, the tree may go at most ten levels below the root.
            int[] StackPtr = new int[11];
            int i;
            Borland.Vcl.IXMLNode subNode;
            string VIPFile;
            string LastScriptType;
            string ScriptName;
            string CfgFile;
            string UspFile;
            string XmlFile;
            AxAltRtsDlg1 RTSDialog;
            TImpRTSWrapper RTSDialogParent;
            TAForm RTSDialogForm;
            TStringList ScriptList;
            IXMLReportType Report;
            IXMLRowType Row;
            IXMLRowType NewRow;
            IXMLEntryType Entry;
            bool FirstInSection;
            
			if (this.AssignNodeReturnErrorCode(Node) == 0)
			{
				// This path is passed unchanged to every GetRTSReport call below.
				VIPFile = System.Convert.ToString(Lra_Functions.Units.Lra_Functions.GetProductDatDir() + "vugen.dat");
                ScenarioDoc = new TLra_ScenarioDoc(LraGlobals.Units.LraGlobals.GLra_ResultManager);
                // The form and wrapper exist only to host the dialog that produces the reports;
                // all three are freed in the finally block.
                RTSDialogForm = new TAForm((System.ComponentModel.Component)null);
                RTSDialogParent = new TImpRTSWrapper(RTSDialogForm);
                RTSDialog = RTSDialogParent.GetRtsDlg1();
                ScriptList = new TStringList();
                FirstInSection = true;
                
                try
                {
	                ScenarioDoc.GetScnItems(null);
	                // Returning here still runs the finally block that frees the dialog objects
	                // and the list.
	                if (ScenarioDoc.ScenarioItems == null || ScenarioDoc.ScenarioItems.ItemsCount() == 0)
	                	return;
	                
	                ScenarioItem = ScenarioDoc.ScenarioItems;            
		            i = 0;
		            StackPtr[i] = 0;
					do
					{
						// All children at this depth are visited, so the walk moves up and
						// advances the parent's counter; at the root it sets ScenarioItem to null,
						// which ends the loop.
						if (StackPtr[i] >= ScenarioItem.ItemsCount())
						{
							if (i >= 1)
							{
								ScenarioItem = ScenarioItem.Parent;
								i--;
								StackPtr[i]++;
							}
							else
								ScenarioItem = null;
						}
						else
						{
							 // Descends into the child and starts its own children at index 0.
							 // Scripts are recorded with their type string as the sort key.
							 ScenarioItem = ScenarioItem.GetItem(StackPtr[i]);
							 i++;
							 StackPtr[i] = 0;

							 if (ScenarioItem.ItemType == TScenarioItemType.SCN_ITEM_SCRIPT)
							     ScriptList.AddObject(ScenarioItem.ScriptTypeStr, ScenarioItem);
						}
		   
					} while (ScenarioItem != null);

					// Sorting makes scripts of one type adjacent, so a new subsection opens only
					// when the type changes: types B, A, B become A, B, B and give two
					// subsections.
					ScriptList.Sort();
					LastScriptType = SysUtils.EmptyStr;

					for (i = 0; i <= ScriptList.Count - 1; i++)
					{
						ScenarioItem = ScriptList.get_Objects(i) as TScenarioItem;
						if (LastScriptType != ScenarioItem.ScriptTypeStr)
						{
							LastScriptType = ScenarioItem.ScriptTypeStr;
							Section = this.ParentSection.Section.Add();
							((Borland.Vcl.IXMLNode)(Section.Title)).SetText(LastScriptType);
							// Reset so the first script of each type supplies the table header and
							// structure.
							FirstInSection = true;
						}

						// The .cfg and .usp files share one base path from the scenario document.
						CfgFile = ScenarioDoc.GetRTSFilePath(ScenarioItem) + ".cfg";
						UspFile = ScenarioDoc.GetRTSFilePath(ScenarioItem) + ".usp";
						ScriptName = ScenarioItem.ScriptName;
						// The report file is named after the script inside the temp directory.
						XmlFile = Lra_Functions.Units.Lra_Functions.GetTempDir() + ScenarioItem.ScriptName + ".xml";

						try
						{
							try
							{
								// A failure skips this script. The continue leaves through the
								// finally below, so the temp file is still deleted.
								RTSDialog.GetRTSReport(ScenarioItem.ScriptTypeStr, VIPFile, CfgFile, UspFile, ScriptName, 0u, XmlFile, RTSDialog.Handle.ToInt32());
							}
							catch (Exception)
							{
								continue;
							}
							Report = RG_XMLTree.Units.RG_XMLTree.LoadReport(XmlFile);
						}
						finally
						{
							// The temp file is removed whether the report was loaded or generation
							// failed.
							Lra_Functions.Units.Lra_Functions.SafeDeleteFile(XmlFile);
						}

						// Nodes that cannot be cast to a section are skipped by the empty catch;
						// the search stops at role rts_vip.
						subNode = ((Borland.Vcl.IXMLNode)(Report)).GetChildNodes().First();
						while (subNode != null)
						{
							try
							{
								RTSSection = (RG_XMLTree.IXMLSectionType)(object)subNode;
								if (RTSSection.Role == "rts_vip")
									break;
							}
							catch (Exception)
							{
							}
							subNode = subNode.NextSibling();
						}

						if (FirstInSection)
						{
							// The first script of a type widens its table by two columns for the
							// inserted Result and Group cells, so Cols "5" becomes "7". Matching
							// header cells are then added at positions 0 and 1.
							RTSSection.Informaltable.Tgroup[0].Cols = SysUtils.IntToStr(SysUtils.StrToInt(RTSSection.Informaltable.Tgroup[0].Cols) + 2);
							FirstInSection = false;
							Entry = RTSSection.Informaltable.Tgroup[0].Thead.get_Row(0).Insert(0);
							((Borland.Vcl.IXMLNode)(Entry)).SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgResult"));
							Entry = RTSSection.Informaltable.Tgroup[0].Thead.get_Row(0).Insert(1);
							((Borland.Vcl.IXMLNode)(Entry)).SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgGroup"));
							Row = RTSSection.Informaltable.Tgroup[0].Tbody.get_Row(0);
							Entry = Row.Insert(0);
							((Borland.Vcl.IXMLNode)(Entry)).SetText(ScenarioItem.Parent.Parent.ItemName);
							Row = RTSSection.Informaltable.Tgroup[0].Tbody.get_Row(0);
							Entry = Row.Insert(1);
							((Borland.Vcl.IXMLNode)(Entry)).SetText(ScenarioItem.Parent.ItemName);
							// The whole table, header included, is copied into the type subsection
							// and becomes the target for later rows.
							RG_RunTimeSettingsIP.Units.RG_RunTimeSettingsIP.CopyInformalTable(RTSSection, Section);
						}
						else
						{
							// Later scripts of the same type only prefix their first body row and
							// append it as a new row, reusing the first script's header.
							Row = RTSSection.Informaltable.Tgroup[0].Tbody.get_Row(0);
							Entry = Row.Insert(0);
							((Borland.Vcl.IXMLNode)(Entry)).SetText(ScenarioItem.Parent.Parent.ItemName);
							Row = RTSSection.Informaltable.Tgroup[0].Tbody.get_Row(0);
							Entry = Row.Insert(1);
							((Borland.Vcl.IXMLNode)(Entry)).SetText(ScenarioItem.Parent.ItemName);
							NewRow = Section.Informaltable.Tgroup[0].Tbody.Add();
							RG_RunTimeSettingsIP.Units.RG_RunTimeSettingsIP.CopyInformalTableRow(RTSSection.Informaltable.Tgroup[0].Tbody.get_Row(0), NewRow);
						}
					}
                }
                finally
                {
                	// The dialog is freed before its wrapper and the form that hosts them.
                	ScriptList.Free();
                	object RTSDialogObject = RTSDialog;
                	SysUtils.FreeAndNil(ref RTSDialogObject);
                	object RTSDialogParentObject = RTSDialogParent;
                	SysUtils.FreeAndNil(ref RTSDialogParentObject);
                	RTSDialogForm.Free();
                }
			}

        }

        void IRG_InstProcessor.ProcessInst(object Node)
        {
            this.ProcessInst(Node);
        }
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class bv : TRG_IPBase.MetaClass
        {
      public static new bv Instance;

            static bv()
            {
                Instance = new TRG_RunTimeSettingsXResIP.bv();
                RuntimeHelpers.RunClassConstructor(typeof(TRG_RunTimeSettingsXResIP).TypeHandle);
            }
			
            public bv()
            {
                this.FInstanceTypeHandle = typeof(TRG_RunTimeSettingsXResIP).TypeHandle;
                this.FClassParent = TRG_IPBase.MetaClass.Instance;
            }

            public virtual object Create()
            {
                object vResult = new TRG_RunTimeSettingsXResIP();
                return vResult;
            }

        }


        static TRG_RunTimeSettingsXResIP()
        {
            RuntimeHelpers.RunClassConstructor(typeof(RG_RunTimeSettingsIP.Units.RG_RunTimeSettingsIP).TypeHandle);
        }

    }


}
