/*
 * Lists the scripts used in the current scenario as a three-column table of script name, script
 * type and script file path. It loads the scenario items, writes the localized column headers,
 * then walks the item tree depth-first using a stack of child indexes. Each script item whose path
 * has not been seen yet gets one row. The path list exists only for this check and is freed, and
 * the node released, in a finally block. That block also runs when the scenario is empty and a
 * COMException is thrown.
 */
using System;
using System.Windows.Forms;

using Borland.Vcl;
using Borland.Delphi;

namespace RG_ScriptsIP
{
    public class TRG_ScriptsIP: RG_IPBase.TRG_IPBase, RCW_ReportGeneratorLib.IRG_InstProcessor
    {
        protected internal override void InsertInst(object Parent, RCW_ReportGeneratorLib.IRG_InstData Data)
        {
            // InstId is set before the base call so it is in place when base.InsertInst runs.
            InstId = "Scripts";
            base.InsertInst(Parent, Data);
        }
        protected internal void ProcessInst(object Node)
        {

            ScenarioDoc.TScenarioItem AScenarioItem;
            int Index;

            ScenarioDoc.TLra_ScenarioDoc ScnDoc;
            TStringList FScriptNames;
            RG_XMLTree.IXMLInformaltableType FInformaltable;
            RG_XMLTree.IXMLTgroupType FTgroup;
            RG_XMLTree.IXMLRowType Row;
            RG_XMLTree.IXMLEntryType Entry;
            // One child index per depth; the walk can descend at most ten levels below the root.
            Int32[] IndArr = new Int32[11];

            if (AssignNodeReturnErrorCode(Node) == 0)
            {
                ScnDoc = new ScenarioDoc.TLra_ScenarioDoc(LraGlobals.Units.LraGlobals.GLra_ResultManager);
                
                FScriptNames = new TStringList();
                try
                {

                    ScnDoc.GetScnItems(null);

                    // Unlike an empty result elsewhere, no scenario items is an error here: the
                    // COMException with code 1 leaves the table untouched, and finally still
                    // releases the node.
                    if ((ScnDoc.ScenarioItems == null) || (ScnDoc.ScenarioItems.ItemsCount() == 0))
                    {
                        throw new System.Runtime.InteropServices.COMException("ScnDoc.ScenarioItems is unassigned, or ScnDoc.ScenarioItems.ItemsCount = 0", 1);
                    }

                    FInformaltable = ParentSection.Informaltable;
                    // Style 1 with three columns, whose headers are written in the same order as
                    // the entries of each body row.
                    FInformaltable.Tabstyle = Borland.Vcl.Units.SysUtils.IntToStr(1);   // RGInfo Table Style
                    FTgroup = FInformaltable.Tgroup.Add();
                    FTgroup.Cols = Borland.Vcl.Units.SysUtils.IntToStr(3);
                    Row = FTgroup.Thead.Add();
                    Entry = Row.Add();
                    Entry.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgScriptName"));
                    Entry = Row.Add();
                    Entry.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgScriptType"));
                    Entry = Row.Add();
                    Entry.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgScriptFile"));
                     
                    AScenarioItem = ScnDoc.ScenarioItems;
                    // A depth-first walk: an index at or past the child count climbs to the parent
                    // and advances its index; otherwise it descends into the next child and starts
                    // the new level at 0. At the root with all children done, the item becomes
                    // null and the walk ends.
                    for (Index = 0; AScenarioItem != null; )
                    {

                        if (IndArr[Index] >= AScenarioItem.ItemsCount())
                        {
                            if (Index > 0)
                            {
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
                            ++Index; IndArr[Index] = 0;
                            // Deduplication is by script path, so a script that appears under
                            // several groups produces only its first row in walk order.
                            if ((AScenarioItem.ItemType == ScenarioDoc.TScenarioItemType.SCN_ITEM_SCRIPT) && (FScriptNames.IndexOf(AScenarioItem.PathToScript) == -1))
                            {
                                FScriptNames.Add(AScenarioItem.PathToScript);
                                Row = FTgroup.Tbody.Add();
                                Entry = Row.Add();
                                // Every cell of a body row is left-aligned; the header cells keep
                                // the table's default alignment.
                                Entry.Align = "Left";
                                Entry.SetText(AScenarioItem.ScriptName);
                                Entry = Row.Add();
                                Entry.Align = "Left";
                                Entry.SetText(AScenarioItem.ScriptTypeStr);
                                Entry = Row.Add();
                                Entry.Align = "Left";
                                Entry.SetText(AScenarioItem.PathToScript);
                            } //endif 
                          
                        } //endif
                    } //endwhile
                }
                finally
                {
                    ((TStrings)FScriptNames).Free();
                    // Runs on success and after the empty-scenario exception alike.
                    this.ReleaseNode();
                }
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


        /// <summary>
        /// Factory metadata: it records the type handle and parent metaclass, holds a single static
        /// Instance, and CreateInstance returns a new processor.
        /// </summary>
        public class MetaClass: RG_IPBase.TRG_IPBase.MetaClass
        {
         public static new MetaClass Instance;
            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(TRG_ScriptsIP).TypeHandle;
                this.FClassParent = RG_IPBase.TRG_IPBase.MetaClass.Instance;
            }


            static MetaClass()
            {
                Instance = new RG_ScriptsIP.TRG_ScriptsIP.MetaClass();
            }
            public virtual object CreateInstance()
            {
                object Result = new TRG_ScriptsIP();
                return Result;
            }
        }
    }
}
