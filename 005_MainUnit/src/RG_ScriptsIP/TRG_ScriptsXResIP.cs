/*
 * Lists the scripts of the current scenario in a four-column table. The columns are result, script
 * name, script type and script file. ProcessInst loads a TLra_ScenarioDoc from GLra_ResultManager
 * and checks that it has items. It then walks the scenario item tree depth-first without recursion
 * and adds a row for each script path the first time it appears within a group. InsertInst sets
 * the instruction id, and the interface method forwards to the protected ProcessInst.
 */
using RCW_ReportGeneratorLib;
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using static LraGlobals.Units.LraGlobals;
using RG_XMLTree;
using static Lra_UINamesMap.Units.Lra_UINamesMap;
using RG_IPBase;

namespace RG_ScriptsIP
{
    [Borland.Delphi.TUnitNameAttribute("RG_ScriptsIP")]
    public class TRG_ScriptsXResIP : TRG_IPBase, IRG_InstProcessor
    {
        protected internal override void InsertInst(object Parent, RCW_ReportGeneratorLib.IRG_InstData Data)
        {
            InstId = "Scripts";
            base.InsertInst(Parent, Data);
        }

        protected internal void ProcessInst(object Node)
        {
            if (AssignNodeReturnErrorCode(Node) == 0)
            {
                int I;
                ScenarioDoc.TLra_ScenarioDoc Doc;
                Borland.Vcl.TStringList ProcessedFiles;
                IXMLInformaltableType IT;
                IXMLTgroupType TG;
                IXMLRowType Row;
                IXMLEntryType Entry;
                ScenarioDoc.TScenarioItem Item;
                // Level[d] is the index of the next child to visit at depth d. With 11 slots the
                // walk can descend at most ten levels below the root.
                int[] Level = new int[11];

                Doc = new ScenarioDoc.TLra_ScenarioDoc(GLra_ResultManager);
                ProcessedFiles = new Borland.Vcl.TStringList();
                try
                {

                    Doc.GetScnItems(null);

                    if (Doc.ScenarioItems == null || Doc.ScenarioItems.ItemsCount() == 0)
                    {
                        // An empty or missing item tree raises a COMException with HRESULT 1; the
                        // finally block still releases the node and frees the list.
                        throw new COMException("ScnDoc.ScenarioItems is unassigned, or ScnDoc.ScenarioItems.ItemsCount = 0", 1);
                    }

                    IT = ParentSection.Informaltable;
                    IT.Tabstyle = Borland.Vcl.Units.SysUtils.IntToStr(1);
                    TG = IT.Tgroup.Add();

                    TG.Cols = Borland.Vcl.Units.SysUtils.IntToStr(4);

                    Row = TG.Thead.Add();
                    Entry = Row.Add();
                    Entry.SetText(GLra_UINamesMap.GetName("ReportGenerator", "rgResult"));
                    Entry = Row.Add();
                    Entry.SetText(GLra_UINamesMap.GetName("ReportGenerator", "rgScriptName"));
                    Entry = Row.Add();
                    Entry.SetText(GLra_UINamesMap.GetName("ReportGenerator", "rgScriptType"));
                    Entry = Row.Add();
                    Entry.SetText(GLra_UINamesMap.GetName("ReportGenerator", "rgScriptFile"));

                    Item = Doc.ScenarioItems;
                    I = 0;
                    Level[I] = 0;
                    // The loop descends into child Level[I], or climbs back to the parent once
                    // every child at that depth is visited. Trace a root with one group holding
                    // scripts A and B, where A and B have no children. The walk goes root → group
                    // (I=1) → A (I=2, row) → back to the group, whose Level[1] becomes 1 → B (row)
                    // → group → root. There Level[0] becomes 1, which equals the root's count, so
                    // Item is set to null and the loop ends.
                    while (Item != null)
                    {
                        if (Level[I] < Item.ItemsCount())
                        {
                            Item = Item.GetItem(Level[I]);

                            I++;
                            Level[I] = 0;

                            if (Item.ItemType == ScenarioDoc.TScenarioItemType.SCN_ITEM_GROUP)
                            {
                                // The list is cleared on entering each group, so duplicate script
                                // paths are suppressed only within a group; the same path under
                                // another group gets its own row.
                                ProcessedFiles.Clear();
                            }

                            // Only script items whose path has not been seen since the last group
                            // produce a row. The path is recorded first, so later duplicates fail
                            // the IndexOf check.
                            if (Item.ItemType == ScenarioDoc.TScenarioItemType.SCN_ITEM_SCRIPT && ProcessedFiles.IndexOf(Item.PathToScript) == -1)
                            {
                                ProcessedFiles.Add(Item.PathToScript);
                                Row = TG.Tbody.Add();

                                Entry = Row.Add();
                                Entry.Align = "Left";
                                // The first cell, under the result heading, is the name of the
                                // script's grandparent item.
                                Entry.SetText(Item.Parent.Parent.ItemName);

                                Entry = Row.Add();
                                Entry.Align = "Left";
                                Entry.SetText(Item.ScriptName);

                                Entry = Row.Add();
                                Entry.Align = "Left";
                                Entry.SetText(Item.ScriptTypeStr);

                                Entry = Row.Add();
                                Entry.Align = "Left";
                                Entry.SetText(Item.PathToScript);
                            } //if SDT_SCRIPT
                        } //if
                        else
                        {
                            // At depth 0 there is no parent left to climb to, so setting Item to
                            // null is what ends the walk.
                            if (I > 0)
                            {
                                Item = Item.Parent;
                                I--;
                                Level[I]++;
                            }
                            else
                            {
                                Item = null;
                            }
                        } //else
                    } //while                    
                }
                finally
                {
                    ReleaseNode();
                    ProcessedFiles.Free();
                }
            } //if
        }

        void IRG_InstProcessor.ProcessInst(object Node)
        {
            this.ProcessInst(Node);
        }
    }
}
