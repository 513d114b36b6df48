/*
 * Saves a flow document under one path prefix as a DEF ini file, an optional PNG chart snapshot
 * and a SOAP XML file, and can then render an HTML report from that XML. It loads a document back
 * from the same XML and DEF pair. Before saving, it fills fields derived from the settings: the
 * titles of correlated charts, legend image files, and whether each observation is shown in the
 * report. Loading admits only a fixed set of types, through a binder and a surrogate selector, and
 * maps the System.Drawing assembly by hooking AssemblyResolve only for the length of the call.
 * Each stage wraps its failure in a TFlowException that names the stage and keeps the cause as
 * inner exception.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using System.Runtime.InteropServices;

namespace FlowPersistency;

/// <summary>
/// Holds no fields, so any instance behaves the same, and the methods below freely create fresh
/// ones.
/// </summary>
[TUnitName("FlowPersistency")]
public class TFlowPersistencyHelper
{
    /// <summary>
    /// The document is persisted first because the formatter reads the .xml file that
    /// PersistDocument writes. Every file name comes from ChangeExtension on the prefix, so
    /// "C:\out\run1" or "C:\out\run1.flow" gives "C:\out\run1.xml" and "C:\out\run1.html". Persist
    /// and format failures get different messages, so a caller can tell which stage failed.
    /// </summary>
    public void PersistAndFormatDocument(FlowDocument.TFlowDocument Document,
                                         string DocumentPrefix,
                                         [DefaultParameterValue(FindingsHTMLFormatter.TFlowFormatType.Standard)]
                                         FindingsHTMLFormatter.TFlowFormatType FlowFormatType)
    {
        FindingsHTMLFormatter.TFindingsHTMLFormatter FormatterObj = null!;
        try
        {
            PersistDocument(Document, DocumentPrefix);
        }
        catch (System.Exception caught)
        {
            System.Exception E = caught;
            throw new FlowException.TFlowException(
                "TFlowPersistencyHelper.PersistAndFormatDocument: Unable to persist the FlowDocument object.",
                E);
        }
        try
        {
            // All four properties are set before GetDocumentAsHTML, which works from them.
            FormatterObj = new FindingsHTMLFormatter.TFindingsHTMLFormatter();
            FormatterObj.DocumentXMLFilename = System.IO.Path.ChangeExtension(DocumentPrefix, ".xml");
            FormatterObj.ReportFilename = System.IO.Path.ChangeExtension(DocumentPrefix, ".html");
            FormatterObj.FlowFormatType = FlowFormatType;
            FormatterObj.GetDocumentAsHTML();
        }
        catch (System.Exception caught)
        {
            System.Exception E = caught;
            throw new FlowException.TFlowException(
                "TFlowPersistencyHelper.PersistAndFormatDocument: Unable to format the FlowDocument object.",
                E);
        }
    }

    /// <summary>
    /// The derived fields are filled before anything is written, so the DEF and XML files both
    /// carry them. The three stages run in order, and a throw stops the later ones: if the DEF
    /// write fails, this call writes no PNG or XML, though files from an earlier save may remain.
    /// </summary>
    public void PersistDocument(FlowDocument.TFlowDocument Document, string DocumentPrefix)
    {
        MyIniFiles.TMyMemIniFile DefFile;
        TFlowPersistencyHelper SoapFormatter;

        try
        {
            // Only the file name part is kept, e.g. "C:\out\run1" gives "run1".
            Document.LastSavedPath = System.IO.Path.GetFileName(DocumentPrefix);
            Document.ProgressImagePath = System.IO.Path.Combine(
                Lra_Functions.Units.Lra_Functions.GetHTMLDirectoryPath(),
                "progress.gif");
            SetChartTitles(Document);
            ExportLegendImages(Document, DocumentPrefix);
            UpdateObservationsInReport(Document);

            // The ini object is freed in the finally even when SaveToFile throws, and the
            // exception still reaches the outer catch.
            DefFile = new MyIniFiles.TMyMemIniFile(System.IO.Path.ChangeExtension(DocumentPrefix, ".def"), false);
            try
            {
                Document.SaveToFile(DefFile, true);
            }
            finally
            {
                DefFile.Free();
            }
        }
        catch (System.Exception E)
        {
            throw new FlowException.TFlowException(
                "TFlowPersistencyHelper.PersistDocument: Unable to store the FlowDocument object to the DEF file.",
                E);
        }

        try
        {
            // A document without a snapshot gets no PNG file, and an older PNG with that name is
            // left as it is.
            if (Document.ChartSnapshot != null)
            {
                // Through a file stream: a path given to the native encoder is not mapped (MONO_IOMAP).
                using (System.IO.FileStream S = new System.IO.FileStream(System.IO.Path.ChangeExtension(DocumentPrefix, ".png"), System.IO.FileMode.Create))
                    Document.ChartSnapshot.Save(S, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
        catch (System.Exception E)
        {
            throw new FlowException.TFlowException(
                "TFlowPersistencyHelper.PersistDocument: Unable to store the FlowDocument object to the PNG file.",
                E);
        }

        try
        {
            // The helper keeps no state, so this new instance writes exactly as this one would.
            SoapFormatter = new TFlowPersistencyHelper();
            SoapFormatter.SaveToFileSOAP(Document, System.IO.Path.ChangeExtension(DocumentPrefix, ".xml"));
        }
        catch (System.Exception E)
        {
            throw new FlowException.TFlowException(
                "TFlowPersistencyHelper.PersistDocument: Unable to store the FlowDocument object to the XML file.",
                E);
        }
    }

    /// <summary>
    /// Reverses PersistDocument: the XML rebuilds the object graph, then the DEF values are read
    /// onto it, so the DEF wins for any value both hold. If the XML root is not a TFlowDocument,
    /// the load yields null and the ReadFromFile call fails. That failure, like every other one,
    /// surfaces as the single TFlowException below.
    /// </summary>
    public FlowDocument.TFlowDocument DepersistDocument(string DocumentPrefix)
    {
        FlowDocument.TFlowDocument Document;
        MyIniFiles.TMyMemIniFile DefFile;
        TFlowPersistencyHelper SoapFormatter;

        try
        {
            SoapFormatter = new TFlowPersistencyHelper();
            Document = SoapFormatter.LoadFromFileSOAP(System.IO.Path.ChangeExtension(DocumentPrefix, ".xml"));

            DefFile = new MyIniFiles.TMyMemIniFile(System.IO.Path.ChangeExtension(DocumentPrefix, ".def"), false);
            try
            {
                Document.ReadFromFile(DefFile);
            }
            finally
            {
                DefFile.Free();
            }

            return Document;
        }
        catch (System.Exception E)
        {
            throw new FlowException.TFlowException(
                "TFlowPersistencyHelper.DepersistDocument: Error while depersisting a flow document",
                E);
        }
    }

    /// <summary>
    /// The null check comes before the file is opened, so a null document leaves no empty file
    /// behind. FileMode.Create truncates an existing file.
    /// </summary>
    internal void SaveToFileSOAP(FlowDocument.TFlowDocument Document, string Filename)
    {
        Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance, Document,
            "Document must not be null.");

        System.IO.FileStream FileStr = new System.IO.FileStream(Filename, System.IO.FileMode.Create);
        try
        {
            SaveToStreamSOAP(Document, FileStr);
        }
        finally
        {
            Borland.Delphi.TObjectHelper.Free(FileStr);
        }
    }
    
    internal void SaveToStreamSOAP(FlowDocument.TFlowDocument Document,
                                   System.IO.Stream OutputStream)
    {
        Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance, Document,
            "Document must not be null.");
        Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance, OutputStream,
            "OutputStream must not be null.");

        // The reader sets these same two options, so keep the two in step. Simple assembly style
        // writes assembly names without version details.
        System.Runtime.Serialization.Formatters.Soap.SoapFormatter Serializer = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
        try
        {
            Serializer.TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.XsdString;
            Serializer.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
            Serializer.Serialize(OutputStream, Document);
        }
        finally
        {
            Borland.Delphi.TObjectHelper.Free(Serializer);
        }
    }

    /// <summary>
    /// FileMode.Open throws when the file does not exist, and that exception reaches
    /// DepersistDocument's catch.
    /// </summary>
    internal FlowDocument.TFlowDocument LoadFromFileSOAP(string Filename)
    {
        System.IO.FileStream FileStr = new System.IO.FileStream(Filename, System.IO.FileMode.Open);
        try
        {
            return LoadFromStreamSOAP(FileStr);
        }
        finally
        {
            Borland.Delphi.TObjectHelper.Free(FileStr);
        }
    }

    /// <summary>
    /// Three guards apply while reading: the binder checks types named with an assembly, the
    /// selector checks runtime types, and the DateTime surrogate completes date fields.
    /// </summary>
    internal FlowDocument.TFlowDocument LoadFromStreamSOAP(System.IO.Stream InputStream)
    {
        Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance, InputStream,
            "InputStream must not be null.");

        System.Runtime.Serialization.Formatters.Soap.SoapFormatter Serializer = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
        try
        {
            Serializer.TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.XsdString;
            Serializer.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
            System.Runtime.Serialization.SurrogateSelector Selector = new TFlowDocumentSelector();
            // StreamingContextStates.All makes the DateTime surrogate apply in every streaming
            // context.
            Selector.AddSurrogate(typeof(System.DateTime), new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.All), new TDateTimeSurrogate());
            Serializer.SurrogateSelector = Selector;
            Serializer.Binder = new TFlowDocumentBinder();

            // The handler is attached only around Deserialize and removed in the finally, so it
            // never stays on the AppDomain after this call, even when reading throws.
            System.AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolve;
            try
            {
                // The as cast returns null rather than throwing when the root object is of another
                // type.
                return Serializer.Deserialize(InputStream) as FlowDocument.TFlowDocument;
            }
            finally
            {
                System.AppDomain.CurrentDomain.AssemblyResolve -= AssemblyResolve;
            }
        }
        finally
        {
            Borland.Delphi.TObjectHelper.Free(Serializer);
        }
    }

    /// <summary>
    /// Only the exact, case-sensitive name "System.Drawing" is mapped, to the loaded assembly of
    /// System.Drawing.Color. A full name such as "System.Drawing, Version=..." does not compare
    /// equal, so it returns null and normal resolution failure follows.
    /// </summary>
    internal System.Reflection.Assembly AssemblyResolve(object Sender,
                                                         System.ResolveEventArgs Args)
    {
        System.Reflection.Assembly Result = null;

        if (System.String.CompareOrdinal(Args.Name, "System.Drawing") == 0)
        {
            Result = typeof(System.Drawing.Color).Assembly;
        }

        return Result;
    }

    /// <summary>
    /// Fills CorrelatedChartTitles only when it is null or empty, so a value already set is kept.
    /// Null becomes "" even when correlation analysis is off. Titles are collected in tree order,
    /// not in ChartsToCorrelate order: with ChartsToCorrelate ["B","A"] and the tree holding A
    /// before B, A's title comes first.
    /// </summary>
    internal void SetChartTitles(FlowDocument.TFlowDocument Document)
    {
        LraChart.TLra_ChartTemplate AChartTemplate;
        Borland.Vcl.TStringList AList = default;
        LraChart.TLra_ChartTemplateTree ChartTemplateTree = default;
        Borland.Vcl.TStringList SectionList = default;
        LraChart.TLra_ChartTemplate[] Nodes = default;

        if (string.IsNullOrEmpty(Document.CorrelatedChartTitles))
        {
            Document.CorrelatedChartTitles = "";
            if (Document.Inputs.RelevantFlowSettings.AnalyzeCorrelations)
            {
                if (Document.Inputs.RelevantFlowSettings.ChartsToCorrelate != null)
                {
                    AList = new Borland.Vcl.TStringList();
                    ChartTemplateTree = new LraChart.TLra_ChartTemplateTree();

                    try
                    {
                        SectionList = ChartTemplateTree.GetTreeSections();

                        for (int i = 0; i <= SectionList.Count - 1; i++)
                        {
                            Nodes = ChartTemplateTree.GetNodes(i);

                            // A section whose node array is null counts as empty, since the length
                            // then falls back to 0.
                            for (int j = 0; j <= (Nodes?.Length ?? 0) - 1; j++)
                            {
                                AChartTemplate = Nodes[j];
                                // Templates are matched by template name, but the value added is
                                // the chart title.
                                if ((AChartTemplate != null)
                                    && (Document.Inputs.RelevantFlowSettings.ChartsToCorrelate.IndexOf(
                                            AChartTemplate.GetTemplateName())
                                        != -1))
                                {
                                    AList.Add(AChartTemplate.ChartTitle);
                                }
                            }
                        }

                        Document.CorrelatedChartTitles = Lra_Functions.Units.Lra_Functions.StringListToCommaDelimitedString(
                            AList);
                    }
                    finally
                    {
                        // Both objects are freed whether or not the walk throws.
                        ChartTemplateTree.Free();
                        AList.Free();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Legend images are placed beside the prefix. If the prefix has no directory part,
    /// GetDirectoryName gives "" and the image path stays relative to the current directory. An
    /// image that already exists is not redrawn, so a changed legend color shows only after that
    /// file is removed.
    /// </summary>
    internal void ExportLegendImages(FlowDocument.TFlowDocument Document,
                                     string DocumentPrefix)
    {
        JPEGWorkarounds.TTypedImage PNGBitmap;

        foreach (FlowLegendItem.TFlowLegendItem LegendItem in Document.ChartLegend)
        {
            if (!string.IsNullOrEmpty(LegendItem.ImageFileName))
            {
                string ImageFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(DocumentPrefix), LegendItem.ImageFileName);
                if (!System.IO.File.Exists(ImageFileName))
                {
                    // The bitmap is built from the item's color, then converted to PNG.
                    Borland.Vcl.TBitmap Bitmap = Lra_Colors.TColorTable.CreateBitmap(
                        Borland.Vcl.TBitmap_transparentMode.tmAuto, LegendItem.Color, 20, 25);
                    PNGBitmap = Lra_ComFunctions.Units.Lra_ComFunctions.CreatePNGFromBMP(Bitmap);
                    using (System.IO.FileStream S = new System.IO.FileStream(System.IO.Path.ChangeExtension(ImageFileName, ".png"), System.IO.FileMode.Create))
                        PNGBitmap.img.Save(S, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
        }
    }

    /// <summary>
    /// Leaves every flag untouched when the document, its findings or its observation list is null,
    /// or when the settings are missing. Otherwise it overwrites ShownInReport on every
    /// observation.
    /// </summary>
    internal void UpdateObservationsInReport(FlowDocument.TFlowDocument Document)
    {
        if ((Document == null) || (Document.Findings == null) || (Document.Findings.Observations == null))
        {
            return;
        }

        if ((Document.Inputs != null) && (Document.Inputs.RelevantFlowSettings != null))
        {
            foreach (FlowObservation.TObservation Observation in Document.Findings.Observations)
            {
                Observation.ShownInReport = OkToIncludeObservation(Observation, Document.Inputs.RelevantFlowSettings);
            }
        }
    }

    /// <summary>
    /// Both tests apply, and either one can hide the line. With a threshold of 0.5, a rate of -0.6
    /// is shown because its magnitude counts, while 0.4 is hidden. An insufficient observation is
    /// hidden whatever its rate unless ShowLinesWithInsufficientData is set.
    /// </summary>
    internal bool OkToIncludeObservation(FlowObservation.TObservation Observation,
                                         FlowSettings.TFlowSettings FlowSettings)
    {
        bool Result = true;

        if (System.Math.Abs(Observation.CorrRate) < FlowSettings.ShowLinesWithAtLeastThisCorrRate)
        {
            Result = false;
        }

        if (Observation.Insufficient
            && !FlowSettings.ShowLinesWithInsufficientData)
        {
            Result = false;
        }

        return Result;
    }
}

/// <summary>
/// Mono's SOAP reader completes a DateTime field (an error's time) through the surrogate selector, with the
/// value already read from its text and no serialization info: that value is kept.
/// </summary>
internal class TDateTimeSurrogate : System.Runtime.Serialization.ISerializationSurrogate
{
    /// <summary>
    /// Only Ticks is written, so the value's Kind is not carried through this surrogate.
    /// </summary>
    public void GetObjectData(object Obj, System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Context)
    {
        Info.AddValue("ticks", ((System.DateTime)Obj).Ticks);
    }

    /// <summary>
    /// When Info is present, the value is rebuilt from the stored ticks with Kind left unspecified.
    /// </summary>
    public object SetObjectData(object Obj, System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Context, System.Runtime.Serialization.ISurrogateSelector Selector)
    {
        return Info == null ? Obj : new System.DateTime(Info.GetInt64("ticks"));
    }
}

/// <summary>
/// Admits only the types that SaveToStreamSOAP writes for a flow document (the document, its inputs, findings and
/// legend with their items and lists, the notes list, the chart image, a finding's problem cause); any other type
/// that the file names is refused before an object of it is made.
/// </summary>
internal class TFlowDocumentBinder : System.Runtime.Serialization.SerializationBinder
{
    /// <summary>
    /// The selector shares this list. A type added to a flow document must also be listed here, or
    /// loading fails with a SerializationException.
    /// </summary>
    internal static readonly System.Type[] DocumentTypes =
    {
        typeof(FlowDocument.TFlowDocument), typeof(FlowAnalysisInputs.TFlowAnalysisInputs), typeof(FlowSettings.TFlowSettings),
        typeof(FlowFindings.TFlowFindings), typeof(FlowObservations.TObservations), typeof(FlowObservation.TObservation),
        typeof(ScenarioSummaryErrors.TScenarioSummaryErrors), typeof(ScenarioSummaryError.TScenarioSummaryError),
        typeof(ScenarioErrors.TScenarioErrors), typeof(ScenarioError.TScenarioError), typeof(AUTSummaryErrors.TAUTSummaryErrors),
        typeof(AUTSummaryError.TAUTSummaryError), typeof(AUTErrors.TAUTErrors), typeof(AUTError.TAUTError),
        typeof(FlowLegendItems.TFlowLegendItems), typeof(FlowLegendItem.TFlowLegendItem), typeof(Borland.Vcl.TStringList),
        typeof(System.Drawing.Bitmap), typeof(System.Collections.ArrayList), typeof(System.Exception)
    };

    public override System.Type BindToType(string AssemblyName, string TypeName)
    {
        string Assembly = new System.Reflection.AssemblyName(AssemblyName).Name;
        foreach (System.Type T in DocumentTypes)
        {
            if ((T.FullName == TypeName) && (T.Assembly.GetName().Name == Assembly))
            {
                return T;
            }
        }
        throw new System.Runtime.Serialization.SerializationException("The type " + TypeName + " is not one that a flow document holds.");
    }
}

/// <summary>
/// Mono's SOAP reader resolves a type that the file names without an assembly (one of the runtime's own) without
/// asking the binder; such a type is checked here, where the reader asks for its surrogate before the object is
/// filled: only the values, arrays and lists a flow document holds pass.
/// </summary>
internal class TFlowDocumentSelector : System.Runtime.Serialization.SurrogateSelector
{
    /// <summary>
    /// Array layers are stripped first, so TObservation[][] is checked as TObservation. Only
    /// runtime-library types are refused here, and only when they are not primitive, object,
    /// string, DateTime or listed; types from other assemblies are left to the binder. The base
    /// call then returns the registered DateTime surrogate, or none.
    /// </summary>
    public override System.Runtime.Serialization.ISerializationSurrogate GetSurrogate(System.Type Type, System.Runtime.Serialization.StreamingContext Context, out System.Runtime.Serialization.ISurrogateSelector Selector)
    {
        System.Type T = Type;
        while (T.IsArray)
        {
            T = T.GetElementType();
        }
        if ((T.Assembly == typeof(object).Assembly) && !T.IsPrimitive && (T != typeof(object)) && (T != typeof(string))
            && (T != typeof(System.DateTime)) && (System.Array.IndexOf(TFlowDocumentBinder.DocumentTypes, T) < 0))
        {
            throw new System.Runtime.Serialization.SerializationException("The type " + Type.FullName + " is not one that a flow document holds.");
        }
        return base.GetSurrogate(Type, Context, out Selector);
    }
}
