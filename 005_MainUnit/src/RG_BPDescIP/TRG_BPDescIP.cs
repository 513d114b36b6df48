/*
 * Builds the business-process-description part of a report. For every result held by the global
 * result manager, it adds a titled subsection. Under that it adds one child subsection for each
 * listed script whose descriptor marks it as a valid thumbnail script. InsertInst sets the
 * instance id before the base insertion, and ProcessInst later fills the section that
 * AssignNodeReturnErrorCode binds. The last script subsection written across all results is marked
 * with a LastScript attribute, and the nested metaclass lets the framework create instances by
 * type.
 */
using RCW_ReportGeneratorLib;
using RG_NetIntfIPs;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using PCLoggerFactory;
using Borland.Delphi.Units;
using RG_BPDescIP.Units;
using RG_XMLTree;
using GeneralClasses;
using RG_IPBase;
using Borland.Vcl.Units;
using Lra_Functions.Units;
using LraGlobals.Units;

namespace RG_BPDescIP
{
    [TUnitNameAttribute("RG_BPDescIP")]
    public partial class TRG_BPDescIP : TRG_IPBase, IRG_BPDescIP, IRG_InstProcessor
    {
        protected internal override void InsertInst(object Parent, IRG_InstData Data)
        {
            PCLoggerFactory.TPCLoggerSingleton vLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
            vLogger.Log(((RCW_PCLogger.LogLevel)(1)), "TRG_BPDescIP.InsertInst has entered.", "", -1);

            // InstId is assigned before the base call, so it is already set for whatever the base
            // insertion does with it.
            this.InstId = "BusinessProcessDescription";
            base.InsertInst(Parent, Data);

            vLogger.Log(((RCW_PCLogger.LogLevel)(1)), "TRG_BPDescIP.InsertInst has ended.", "", -1);

        }

        protected internal virtual void ProcessInst(object Node)
        {
            int I;
            TList currentScriptsList;

            int iLoop;

            PCLoggerFactory.TPCLoggerSingleton vLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
            vLogger.Log(((RCW_PCLogger.LogLevel)(1)), "TRG_BPDescIP.ProcessInst has entered.", "", -1);

            IXMLSectionType ResultSection;
            IXMLSectionType ScriptSection;
            IXMLSectionType LastScriptSection = null;
            string ResultName;
            string ScriptName;
            bool resultHasValidscripts;

            // A nonzero code means the node was not bound, so nothing is written; ParentSection is
            // only used after this check.
            if (AssignNodeReturnErrorCode(Node) != 0)
            {
                vLogger.Log(((RCW_PCLogger.LogLevel)(1)), "TRG_BPDescIP.ProcessInst: Exiting procedure since AssignNodeReturnErrorCode(Node) <> S_OK.", "", -1);
                return;
            }

            resultHasValidscripts = false;
            // The table is looked up by bare result file name, which is why each ResultName below
            // is reduced with ExtractFileName first.
            System.Collections.Hashtable hashTable = LraGlobals.Units.LraGlobals.GLra_ResultManager.ScriptsHashTable;

            for (iLoop = 0; iLoop < LraGlobals.Units.LraGlobals.GLra_ResultManager.GetResultCount(); iLoop++)
            {
                ResultName = SysUtils.ExtractFileName(LraGlobals.Units.LraGlobals.GLra_ResultManager.GetResult(iLoop).ResultName);

                vLogger.Log(((RCW_PCLogger.LogLevel)(2)), "TRG_BPDescIP.ProcessInst: Creating subsection for result name: " + ResultName, "", -1);
                // The result subsection is added before the script lookup, so a result with no
                // scripts in the table still leaves a titled but empty subsection; the title also
                // drops the file extension.
                ResultSection = ParentSection.Section.Add();
                ((Borland.Vcl.IXMLNode)(ResultSection.Title)).SetText("Result: " + Lra_Functions.Units.Lra_Functions.GetFileNameWithNoExt(ResultName));

                // The as cast gives null both when the key is absent and when its value is not a
                // TList.
                currentScriptsList = hashTable[ResultName] as TList;

                if (currentScriptsList == null)
                {
                    vLogger.Log(((RCW_PCLogger.LogLevel)(1)), "TRG_BPDescIP.ProcessInst: currentScriptsList is nil. Continue to the next result.", "", -1);
                    continue;
                }

                for (I = 0; I < currentScriptsList.Count; I++)
                {
                    vLogger.Log(((RCW_PCLogger.LogLevel)(2)), "TRG_BPDescIP.ProcessInst: Section creation for script: " + ((TScriptDescriptor) currentScriptsList.get_Items(I)).ScriptName, "", -1);

                    // Scripts without a valid thumbnail are skipped and do not count towards
                    // resultHasValidscripts.
                    if (!((TScriptDescriptor) currentScriptsList.get_Items(I)).ValidThumbNailsScript)
                    {
                        vLogger.Log(((RCW_PCLogger.LogLevel)(1)), "TRG_BPDescIP.ProcessInst: script path is not valid. Continue to the next script.", "", -1);
                        continue;
                    }

                    // Set once and never reset per result, so after the loops it means at least
                    // one script subsection was written for any result.
                    resultHasValidscripts = true;
                    ScriptName = ((TScriptDescriptor) currentScriptsList.get_Items(I)).ScriptName;
                    ScriptSection = ResultSection.Section.Add();
                    ((Borland.Vcl.IXMLNode)(ScriptSection.Title)).SetText("Script: " + ScriptName);
                    ScriptSection.Role = "Script";
                    // The numeric ScriptId is stored as the section Id in string form.
                    ScriptSection.Id = SysUtils.IntToStr(((TScriptDescriptor) currentScriptsList.get_Items(I)).ScriptId);

                    // Overwritten on every write, so after both loops it holds the final script
                    // subsection in result order, then list order.
                    LastScriptSection = ScriptSection;

                }

            }

            if (resultHasValidscripts && LastScriptSection != null)
            {
                // Only that one subsection gets LastScript="True"; no attribute is set when no
                // valid script was found.
                vLogger.Log(((RCW_PCLogger.LogLevel)(1)), "TRG_BPDescIP.ProcessInst: Setting the lastScript attribute.", "", -1);
                ((Borland.Vcl.IXMLNode)(LastScriptSection)).SetAttribute("LastScript", Borland.Vcl.OleVariantHelper.op_Implicit("True"));
            }

            vLogger.Log(((RCW_PCLogger.LogLevel)(1)), "TRG_BPDescIP.ProcessInst has ended.", "", -1);
        }

        void IRG_InstProcessor.ProcessInst(object Node)
        {
            this.ProcessInst(Node);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class br : TRG_IPBase.MetaClass
        {
      public static new br Instance;
            /// <summary>
            /// Creates the shared metaclass instance first, then forces the owning class's static
            /// constructor so its unit initialization has run.
            /// </summary>
            static br()
            {
                Instance = new TRG_BPDescIP.br();
                RuntimeHelpers.RunClassConstructor(typeof(TRG_BPDescIP).TypeHandle);
            }

            public br()
            {
                this.FInstanceTypeHandle = typeof(TRG_BPDescIP).TypeHandle;
                // Chains this metaclass to the base processor's metaclass instance.
                this.FClassParent = TRG_IPBase.MetaClass.Instance;
            }

            public virtual object Create()
            {
                // Factory used through the metaclass; it returns a new, not yet inserted
                // processor.
                object vResult = new TRG_BPDescIP();
                return vResult;
            }

        }

        static TRG_BPDescIP()
        {
            // Forces static initialization of the RG_BPDescIP units type before this class is
            // used.
            RuntimeHelpers.RunClassConstructor(typeof(RG_BPDescIP.Units.RG_BPDescIP).TypeHandle);
        }


    }
}
