/*
 * Builds one report subsection per script type in the current scenario, each holding a table of
 * run-time settings with one row per script. ProcessInst walks the scenario item tree depth-first
 * and collects the script items. It sorts them by script type. For each script it has the RTS
 * dialog write an XML report to a temp file, loads that report and finds its "rts_vip" section.
 * The first script of a type has that section's table copied whole into a new subsection, with a
 * leading group column added; each later script of the type appends only its first body row. The
 * string list, the dialog and its host form are freed in a finally block, so this also happens on
 * the early return.
 */
using System;
using System.Windows.Forms;

using Borland.Vcl;
using Borland.Wrapper.RTSWrapperLib;
using Borland.Delphi;

namespace RG_RunTimeSettingsIP
{
    public class TRG_RunTimeSettingsIP: RG_IPBase.TRG_IPBase, RCW_ReportGeneratorLib.IRG_InstProcessor
    {
        /// <summary>
        /// InstId is set before the base call so the identifier is already in place when
        /// base.InsertInst runs.
        /// </summary>
        protected internal override void InsertInst(object Parent, RCW_ReportGeneratorLib.IRG_InstData Data)
        {
            InstId = "RunTimeSettings";
            base.InsertInst(Parent, Data);
        }
        protected internal void ProcessInst(object Node)
        {
            RG_XMLTree.IXMLSectionType sP = null, sectionType = null;
            ScenarioDoc.TScenarioItem AScenarioItem;
            int Index;
            IXMLNode Node_;
            ScenarioDoc.TLra_ScenarioDoc ScnDoc;
            AxInterop.RTSXDLGLib.AxAltRtsDlg1 RtsDlg;
            string ScType, ScItem, RtsFileN, Usp, tmpUsp, VugenDataFile;
            bool NewSection;
            // IndArr holds one child index per tree depth, so the walk below can descend at most
            // ten levels under the root.
            Int32[] IndArr = new Int32[11];

            // Only a return code of 0 from assigning the node lets any output be produced.
            if (AssignNodeReturnErrorCode(Node) == 0)
            {
                // Built once and passed to every GetRTSReport call in the loop.
                VugenDataFile = Lra_Functions.Units.Lra_Functions.GetProductDatDir() + "vugen.dat";
                
                // RunTime Settings section
                ScnDoc = new ScenarioDoc.TLra_ScenarioDoc(LraGlobals.Units.LraGlobals.GLra_ResultManager);
                
                // The form is created only to own the RTS wrapper that supplies the dialog; the
                // finally block frees the dialog and then the form.
                LraBaseForm.TAForm lraForm = new LraBaseForm.TAForm(null);
                Borland.Wrapper.RTSWrapperLib.TImpRTSWrapper impRTSWrapper = new Borland.Wrapper.RTSWrapperLib.TImpRTSWrapper(lraForm);
                RtsDlg = impRTSWrapper.GetRtsDlg1();

                TStringList ScriptNames = new TStringList();
                NewSection = true;

                try
                {

                    ScnDoc.GetScnItems(null);

                    // An empty scenario returns without adding any section, but the finally block
                    // still frees the list, dialog and form.
                    if ((ScnDoc.ScenarioItems == null) || (ScnDoc.ScenarioItems.ItemsCount() == 0))
                    {
                        return;
                    }

                    AScenarioItem = ScnDoc.ScenarioItems;
                    // This is a depth-first walk with IndArr as the stack of child positions. For
                    // root {A, B{C, D}}: A is visited at depth 1 and has no children, so the walk
                    // goes back with IndArr[0]=1; B is visited; C and D are visited at depth 2;
                    // then IndArr[1]=2 reaches B's count, IndArr[0]=2 reaches the root's count,
                    // and at Index 0 the item becomes null, which ends the loop.
                    for (Index = 0; AScenarioItem != null; )
                    {

                        if (IndArr[Index] >= AScenarioItem.ItemsCount())
                        {
                            if (Index > 0)
                            {
                                // Climb back to the parent and advance that level's index so the
                                // next sibling is visited.
                                AScenarioItem = AScenarioItem.Parent;
                                --Index; ++IndArr[Index];
                            }
                            else
                            {
                                AScenarioItem = null;
                            }
                        }
                        else
                        {
                            AScenarioItem = AScenarioItem.GetItem(IndArr[Index]);
                            // Descend one level, starting the new depth at its first child.
                            ++Index; IndArr[Index] = 0;
                            if (AScenarioItem.ItemType == ScenarioDoc.TScenarioItemType.SCN_ITEM_SCRIPT)
                            {
                                // The string is the script type and the object is the item, so the
                                // sort below groups scripts by type while each keeps its item.
                                ScriptNames.AddObject(AScenarioItem.ScriptTypeStr, AScenarioItem);
                            }
                        }
                    }

                    //sort by script types
                    ScriptNames.Sort();


                    // After the sort, scripts of one type are adjacent, so a change in ScType
                    // marks the start of a new group. The empty initial value forces a group to
                    // start at the first script.
                    ScType = "";
                    for (Index=0; Index < ScriptNames.Count ; Index ++)
                    {
                        AScenarioItem = ScriptNames.get_Objects(Index) as ScenarioDoc.TScenarioItem;

                      if (ScType != AScenarioItem.ScriptTypeStr)       // New ScriptType ?
                      {               
                        ScType = AScenarioItem.ScriptTypeStr;

                        // Each new type gets a subsection titled with the type name. NewSection is
                        // reset so that the next loaded table is copied into it in full.
                        sP = this.ParentSection.Section.Add();
                        ((IXMLNode)sP.Title).SetText(ScType);
                        NewSection = true;
                      }
                      
                      // The .cfg and .usp inputs share the same base path from the scenario
                      // document.
                      RtsFileN = ScnDoc.GetRTSFilePath(AScenarioItem) + ".cfg";
                      Usp = ScnDoc.GetRTSFilePath(AScenarioItem) + ".usp";
                      ScItem = AScenarioItem.ScriptName;
                      // A per-script temp XML file receives the dialog's output and is removed in
                      // the finally block below.
                      tmpUsp = Lra_Functions.Units.Lra_Functions.GetTempDir() + AScenarioItem.ScriptName + ".xml";

                      // WinRunner has no RTS file..
                      if (ScType == "WINRUNNER")
                          {
                              // Only this script is skipped; later script types are still written.
                              continue;
                          } // endif

                      RG_XMLTree.IXMLReportType report;
                      try
                      {
                          // If report generation throws, this script is skipped. The continue
                          // still passes through the finally block, so the temp file is deleted.
                          // NewSection keeps its value, so the next script of the same type
                          // creates the table.
                          try
                          {
                            RtsDlg.GetRTSReport(AScenarioItem.ScriptTypeStr,
                                                                          VugenDataFile,
                                                                          RtsFileN,
                                                                          Usp,
                                                                          ScItem,
                                                                          0,
                                                                          tmpUsp,
                                                                          RtsDlg.Handle.ToInt32()  );
                          } 
                          catch 
                          {
                              continue;
                          } 
                          report = RG_XMLTree.Units.RG_XMLTree.LoadReport(tmpUsp);
                      }
                      finally
                      {
                          // Runs whether loading succeeded, failed or was skipped by continue.
                          Lra_Functions.Units.Lra_Functions.SafeDeleteFile(tmpUsp);
                      }

                      //now go to informalTable which is inside our section

                      Node_ = report.GetChildNodes().First();

                      // Children that fail the cast to a section are silently passed over. The
                      // search stops at the first section whose role is "rts_vip".
                      while (Node_ != null)
                      {
                        try 
                        {
                            sectionType = (RG_XMLTree.IXMLSectionType)Node_;
                            if (sectionType.Role == "rts_vip")     // 1st node
                                break;
                        } 
                        catch 
                        {
                        }
                        Node_ = Node_.NextSibling();

                      } // endwhile

                      // The first script of a type widens the copied table by one leading column.
                      // For example, Cols "4" becomes "5", with a group heading inserted at header
                      // cell 0 and the script's parent item name at cell 0 of the first body row.
                      if (NewSection)
                      {               
                        //add column to sectionType
                        sectionType.Informaltable.Tgroup[0].Cols = Borland.Vcl.Units.SysUtils.IntToStr(Borland.Vcl.Units.SysUtils.StrToInt (sectionType.Informaltable.Tgroup[0].Cols) +1);
                        NewSection = false;

                        sectionType.Informaltable.Tgroup[0].Thead.get_Row(0).Insert(0).SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgGroup"));   

                        sectionType.Informaltable.Tgroup[0].Tbody.get_Row(0).Insert(0).SetText(AScenarioItem.Parent.ItemName);  

                        // Copies the widened table into the current type subsection sP; later
                        // scripts of the same type append to this copy.
                        RG_RunTimeSettingsIP.Units.RG_RunTimeSettingsIP.CopyInformalTable(sectionType, sP);
                      }
                      else
                      {
                        // The group cell is inserted into the loaded row first, so the copied row
                        // lines up with the extra column added for the first script.
                        sectionType.Informaltable.Tgroup[0].Tbody.get_Row(0).Insert(0).SetText(AScenarioItem.Parent.ItemName);  

                        RG_XMLTree.IXMLRowType XmlRow;

                        // A new body row in the subsection's table receives a copy of this
                        // script's first settings row.
                        XmlRow = sP.Informaltable.Tgroup[0].Tbody.Add();

                        RG_RunTimeSettingsIP.Units.RG_RunTimeSettingsIP.CopyInformalTableRow(sectionType.Informaltable.Tgroup[0].
                            Tbody.get_Row(0), XmlRow);
                      } //endif
                    } //endfor
                    
                }
                finally
                {
                    ((TStrings)ScriptNames).Free();
                    Borland.Delphi.TObjectHelper.Free(RtsDlg);
                    ((TControl)lraForm).Free();
                }
            }
        }




        /// <summary>
        /// Factory metadata: it records the processor's type handle and parent metaclass, holds a
        /// single static Instance, and CreateInstance returns a new processor.
        /// </summary>
        public class MetaClass: RG_IPBase.TRG_IPBase.MetaClass
        {
         public static new MetaClass Instance;
            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(TRG_RunTimeSettingsIP).TypeHandle;
                this.FClassParent = RG_IPBase.TRG_IPBase.MetaClass.Instance;
            }


            static MetaClass()
            {
                Instance = new RG_RunTimeSettingsIP.TRG_RunTimeSettingsIP.MetaClass();
            }
            public virtual object CreateInstance()
            {
                object Result = new TRG_RunTimeSettingsIP();
                return Result;
            }
        }
        /// <summary>
        /// The interface entry point forwards to the protected ProcessInst.
        /// </summary>
        void RCW_ReportGeneratorLib.IRG_InstProcessor.ProcessInst(object Node)
        {
            this.ProcessInst(Node);
            return;
        }
    }
}
