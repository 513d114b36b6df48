/*
 * When the SLA results window is open in the main form, this exports its document through a
 * persistency helper loaded at run time. The helper's assembly and type names come from
 * SLAConfig.ini in the data directory. It writes Word-format output under a SLAResults0 path in
 * the report images directory. A paragraph with role SLAResults, whose Id is that path with a
 * .html extension, is then added to the bound section.
 */
using RCW_ReportGeneratorLib;
using RG_NetIntfIPs;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;
using Lra_Functions.Units;
using LraGlobals.Units;
using RG_SLAResultsIP.Units;
using RG_XMLTree;
using RG_IPBase;
using SLAResultsData;
using SLAResultsHTMLFormatterInf;
using SLAEnginePersistencyInf;
using System.IO;
using MyIniFiles;
using LRView;
using MainUnit.Units;
using SLAResultsForm;

namespace RG_SLAResultsIP
{ 
	[TUnitNameAttribute("RG_SLAResultsIP")]
    public partial class TRG_SLAResultsIP : TRG_IPBase, IRG_SLAResultsIP, IRG_InstProcessor  
    {
        protected internal override void InsertInst(object Parent, IRG_InstData Data)
        {
        	this.InstId = "SLAResults";
        	base.InsertInst(Parent, Data);
        }
        
        protected internal void ProcessInst(object Node)
        {
            // Nothing is written when the node cannot be bound, when there is no main form, or
            // when the SLA results form is closed.
            if (this.AssignNodeReturnErrorCode(Node) != 0)
            	;
			else 
				if ((MainUnit.Units.MainUnit.MainForm != null) && MainUnit.Units.MainUnit.MainForm.IsSLAResultsFormOpen())
				{
	            	String LImagesCommonDir;
	            	String LLRAPath;
	            	String LSLAIniFile;
	            	TMyMemIniFile LIniFile;
	            	String LSLAEnginePersistencyHelperAssemblyName;
	            	String LSLAEnginePersistencyHelperTypeName;
	            	ISLAPersistencyHelper LPersistencyHelper;
	            	
	            	TSLAResultsForm LSLAResultsForm = MainUnit.Units.MainUnit.MainForm.SLAResultsFrm;
	            	TSLAResultsDocument LSLAResultsDocument = LSLAResultsForm.GetDocument() as TSLAResultsDocument;
	            	
 					// SLAResults and 0 are concatenated onto the images directory with no
 					// separator or extension.
 					LImagesCommonDir = ((IRG_Preferences)LraGlobals.Units.LraGlobals.GLra_ReportGenerator.Preferences).ImagesDir + "SLAResults" + "0";
	            	LLRAPath = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath();
	            	LSLAIniFile = Path.Combine(LLRAPath, "SLAConfig.ini");
	            	LIniFile = new TMyMemIniFile(LSLAIniFile, false);
	            	
	            	// Both names default to empty strings when the SLAPersistencyHelper section or
	            	// key is missing.
	            	LSLAEnginePersistencyHelperAssemblyName = LIniFile.ReadString("SLAPersistencyHelper", "SLAPersistencyHelperAssemblyName", "");
	            	LSLAEnginePersistencyHelperTypeName = LIniFile.ReadString("SLAPersistencyHelper", "SLAPersistencyHelperTypeName", "");
	            	
	            	// Creates the helper by assembly and type name. The as cast gives null when
	            	// the created object does not implement ISLAPersistencyHelper, and the next
	            	// line calls it directly.
	            	LPersistencyHelper = System.Activator.CreateInstance(LSLAEnginePersistencyHelperAssemblyName, LSLAEnginePersistencyHelperTypeName).Unwrap() as ISLAPersistencyHelper ;
	            	
	            	// The export is written under LImagesCommonDir, the same base path the
	            	// paragraph Id points to below.
	            	LPersistencyHelper.PersistAndFormatSLAResultsDocument(LSLAResultsDocument as object, LImagesCommonDir, TSLAResultsFormatType.TSLAResultsFormatType_Word);
	            	
	            	IXMLParaType LPara = this.ParentSection.Para;
	            	LPara.Role = "SLAResults";
	            	// ChangeExtension adds .html to the last path segment: a path ending in
	            	// SLAResults0 becomes SLAResults0.html.
	            	LPara.Id = Path.ChangeExtension(LImagesCommonDir, ".html");
	            	
	            }
            
        }

        void IRG_InstProcessor.ProcessInst(object Node)
        {
            this.ProcessInst(Node);
        }
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class bs : TRG_IPBase.MetaClass
        {
      public static new bs Instance;

            static bs()
            {
                Instance = new TRG_SLAResultsIP.bs();
                RuntimeHelpers.RunClassConstructor(typeof(TRG_SLAResultsIP).TypeHandle);
            }
			
            public bs()
            {
                this.FInstanceTypeHandle = typeof(TRG_SLAResultsIP).TypeHandle;
                this.FClassParent = TRG_IPBase.MetaClass.Instance;
            }

            public virtual object Create()
            {
                // Factory used through the metaclass; it returns a new, not yet inserted
                // processor.
                object vResult = new TRG_SLAResultsIP();
                return vResult;
            }

        }

 
        static TRG_SLAResultsIP()
        {
            RuntimeHelpers.RunClassConstructor(typeof(RG_SLAResultsIP.Units.RG_SLAResultsIP).TypeHandle);
        }
			
    }
}
