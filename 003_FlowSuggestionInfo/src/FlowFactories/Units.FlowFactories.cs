/*
 * Builds the flow components (input supplier, time range suggestors, data provider, chart
 * supplier) through reflection. FlowConfig.ini picks the assembly and type for each one, and fixed
 * types in the Analysis.FlowUI assembly are used when the configuration yields nothing usable.
 * Each public Create method first calls CreateSimpleType or CreateArrayType, which read the ini
 * section named after the interface and pass the names to CreateObject; any exception on that path
 * is logged and becomes null. The logger and ini file they share are set by the static
 * constructor, which the runtime runs before the first factory call.
 */
using System;
using System.Collections.Generic;

namespace FlowFactories
{
    [global::Borland.Delphi.TUnitNameAttribute("FlowFactories")]
    public partial class TFlowFactories
    {
        [global::Borland.Delphi.TMethod(4u)]
        public static InputSupplierInf.IInputSupplier CreateInputSupplier(FlowFactories.TFlowFactories.ClassRefTypes Self)
        {
            InputSupplierInf.IInputSupplier Result = null;

            // A null here covers three cases: no names configured, a failure that CreateSimpleType
            // logged, or a created object that does not implement IInputSupplier, because as
            // yields null for it.
            Result = CreateSimpleType("IInputSupplier") as InputSupplierInf.IInputSupplier;
			
			if (Result == null)
			{
				// Activator.CreateInstance with assembly and type names returns an ObjectHandle,
				// so Unwrap is needed to reach the object; any failure in this fallback is not
				// caught here and reaches the caller.
				Result = Activator.CreateInstance("Analysis.FlowUI", "GUIInputSupplier.TGUIInputSupplier").Unwrap() as InputSupplierInf.IInputSupplier;
			}

            return Result;
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static TimeRangeSuggestorInf.ITimeRangeSuggestor[] CreateTimeRangeSuggestors(FlowFactories.TFlowFactories.ClassRefTypes Self)
        {
            TimeRangeSuggestorInf.ITimeRangeSuggestor[] Result = null;

            // With Count set to 0 in the ini file, CreateArrayType returns an empty array rather
            // than null, so the built-in pair below is used only when CreateArrayType returned
            // null or the array does not convert to ITimeRangeSuggestor[].
            Result = CreateArrayType("ITimeRangeSuggestor") as TimeRangeSuggestorInf.ITimeRangeSuggestor[];
			
			if (Result == null)
			{
				// Array.Resize on a null reference allocates a new two-element array, which the
				// next two lines fill slot by slot.
				Array.Resize(ref Result, 2);
				Result[0] = Activator.CreateInstance("Analysis.FlowUI", "AutoSuggestHandler.TAutoSuggestHandler").Unwrap() as TimeRangeSuggestorInf.ITimeRangeSuggestor;
				Result[1] = Activator.CreateInstance("Analysis.FlowUI", "SLASuggestHandler.TSLASuggestHandler").Unwrap() as TimeRangeSuggestorInf.ITimeRangeSuggestor;
			}

            return Result;
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static DataProviderInf.IDataProvider CreateDataProvider(FlowFactories.TFlowFactories.ClassRefTypes Self)
        {
            DataProviderInf.IDataProvider Result = null;

            // Same pattern as CreateInputSupplier: the configured type first,
            // TSummaryPageDataProvider as the fallback.
            Result = CreateSimpleType("IDataProvider") as DataProviderInf.IDataProvider;
			
			if (Result == null)
			{
				Result = Activator.CreateInstance("Analysis.FlowUI", "SummaryPageDataProvider.TSummaryPageDataProvider").Unwrap() as DataProviderInf.IDataProvider;
			}

            return Result;
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static ChartSupplierInf.IChartSupplier CreateChartSupplier(FlowFactories.TFlowFactories.ClassRefTypes Self)
        {
            ChartSupplierInf.IChartSupplier Result = null;

            // Same pattern again, with TChartSupplier as the fallback type.
            Result = CreateSimpleType("IChartSupplier") as ChartSupplierInf.IChartSupplier;
			
			if (Result == null)
			{
				Result = Activator.CreateInstance("Analysis.FlowUI", "ChartSupplier.TChartSupplier").Unwrap() as ChartSupplierInf.IChartSupplier;
			}

            return Result;
        }

        /// <summary>
        /// Reads the section named InterfaceName for the keys InterfaceName+"AssemblyName" and
        /// InterfaceName+"TypeName"; for "IDataProvider" these are IDataProviderAssemblyName and
        /// IDataProviderTypeName. Missing keys read as empty strings, which CreateObject turns into
        /// null without throwing.
        /// </summary>
        internal static object CreateSimpleType(string InterfaceName)
        {
            object Result = null;
            Exception E;

            try
            {
                string AssemblyName;
                string TypeName;

                AssemblyName = m_FlowIniFile.ReadString(InterfaceName, InterfaceName + "AssemblyName", "");
                TypeName = m_FlowIniFile.ReadString(InterfaceName, InterfaceName + "TypeName", "");
                Result = CreateObject(AssemblyName, TypeName);
            }
            catch (System.Exception _E)
            {
                // ExceptObject holds the caught exception only while it is logged and is reset to
                // null afterwards; the method then returns null so callers use their fallback
                // instead of failing.
                global::Borland.Delphi.Units.System.ExceptObject = _E;
                E = _E;
                m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered in TFlowFactories.CreateSimpleType; continuing execution.", E);
                global::Borland.Delphi.Units.System.ExceptObject = null;
            }

            return Result;
        }

        /// <summary>
        /// Builds an array whose element type comes from InterfaceName+"AssemblyName"/"TypeName"
        /// and whose length is the Count key, then fills slot I-1 from the numbered keys. Example:
        /// Count=2 reads AssemblyName1/TypeName1 into slot 0 and AssemblyName2/TypeName2 into slot
        /// 1.
        /// </summary>
        internal static Array CreateArrayType(string InterfaceName)
        {
            int I;
            int Extent;
            Array Result = null;

            try
            {
                string AssemblyName;
                string TypeName;
                Array TempValue;

                AssemblyName = m_FlowIniFile.ReadString(InterfaceName, InterfaceName + "AssemblyName", "");
                TypeName = m_FlowIniFile.ReadString(InterfaceName, InterfaceName + "TypeName", "");
                Extent = m_FlowIniFile.ReadInteger(InterfaceName, "Count", 0);
                // The element type is loaded before the loop, so it must resolve even when Count
                // is 0; a failure there lands in the catch and the method returns null.
                TempValue = (Array)CreateInterfaceArray(AssemblyName, TypeName, Extent);

                for (I = 1; I <= Extent; I++)
                {
                    // An entry with empty names leaves its slot null, because CreateObject returns
                    // null for it; an object that does not fit the element type makes the IList
                    // store throw, and the catch then discards the whole array.
                    AssemblyName = m_FlowIniFile.ReadString(InterfaceName, InterfaceName + "AssemblyName" + global::Borland.Vcl.Units.SysUtils.IntToStr(I), "");
                    TypeName = m_FlowIniFile.ReadString(InterfaceName, InterfaceName + "TypeName" + global::Borland.Vcl.Units.SysUtils.IntToStr(I), "");

                    ((global::System.Collections.IList)TempValue)[I - 1] = CreateObject(AssemblyName, TypeName);
                }

                // Result is assigned only after every slot is filled, so a failure part way
                // through returns null, not a partly built array.
                Result = TempValue;
            }
            catch (System.Exception _E)
            {
                global::Borland.Delphi.Units.System.ExceptObject = _E;
                Exception E = _E;
                m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered in TFlowFactories.CreateArrayType; continuing execution.", E);
                global::Borland.Delphi.Units.System.ExceptObject = null;
            }

            return Result;
        }

        /// <summary>
        /// Loads the assembly by name and creates a default-filled array of Count elements of the
        /// named type; GetType returns null for an unknown type name, Array.CreateInstance then
        /// throws, and the caller's catch handles it.
        /// </summary>
        internal static Array CreateInterfaceArray(string AssemblyName, string TypeName, int Count)
        {
            Array Result = null;

            global::System.Reflection.Assembly TagetAssembly = global::System.Reflection.Assembly.Load(AssemblyName);
            Type TagetType = (global::System.Type)(TagetAssembly.GetType(TypeName));
            Result = global::System.Array.CreateInstance((Type)TagetType, Count);

            return Result;
        }

        internal static object CreateObject(string AssemblyName, string TypeName)
        {
            object Result = null;

            // A null or empty assembly or type name means the entry is not configured, so null is
            // returned instead of letting Activator throw.
            if (global::Borland.Delphi.Units.System.CompareStr(AssemblyName, (string)null) == 0 || global::Borland.Delphi.Units.System.CompareStr(AssemblyName, "") == 0 || global::Borland.Delphi.Units.System.CompareStr(TypeName, (string)null) == 0 || global::Borland.Delphi.Units.System.CompareStr(TypeName, "") == 0)
            {
                Result = null;
                return Result;
            }

            global::System.Runtime.Remoting.ObjectHandle Handle = global::System.Activator.CreateInstance(AssemblyName, TypeName);
            Result = Handle.Unwrap();
            return Result;
        }

        /// <summary>
        /// Shared logger used by both catch blocks; set once in the static constructor.
        /// </summary>
        internal static global::PCLoggerFactory.TPCLoggerSingleton m_pLogger;

        /// <summary>
        /// In-memory ini file FlowConfig.ini from the dat directory; every assembly name, type name
        /// and count above is read from it.
        /// </summary>
        internal static MyIniFiles.TMyMemIniFile m_FlowIniFile;

        internal TFlowFactories()
        {
        }

        static TFlowFactories()
        {
            // Forces the class constructor of FlowFactories.Units.FlowFactories to run before the
            // fields below are set.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowFactories.Units.FlowFactories).TypeHandle);
			m_pLogger = (PCLoggerFactory.TPCLoggerSingleton)(global::PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis"));
			m_FlowIniFile = (MyIniFiles.TMyMemIniFile)(new MyIniFiles.TMyMemIniFile(System.IO.Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "FlowConfig.ini"), false));
        }

        /// <summary>
        /// Free and the class-reference methods that follow only forward to TObjectHelper, for this
        /// instance or for the class reference Self.
        /// </summary>
        public void Free()
        {
            global::Borland.Delphi.TObjectHelper.Free(this);
        }

        [return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.TClass))]
        public global::Borland.Delphi.TClass ClassType()
        {
            return global::Borland.Delphi.TObjectHelper.ClassType(this);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static string ClassName(TFlowFactories.ClassRefTypes Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassName((global::Borland.Delphi.TClass)Self);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static bool ClassNameIs(TFlowFactories.ClassRefTypes Self, [global::System.Runtime.InteropServices.In] string Name)
        {
            return global::Borland.Delphi.TObjectHelper.ClassNameIs((global::Borland.Delphi.TClass)Self, Name);
        }

        [global::Borland.Delphi.TMethod(4u)]
        [return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.TClass))]
        public static global::Borland.Delphi.TClass ClassParent(TFlowFactories.ClassRefTypes Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassParent((global::Borland.Delphi.TClass)Self);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static global::System.Type ClassInfo(TFlowFactories.ClassRefTypes Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassInfo((global::Borland.Delphi.TClass)Self);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static bool InheritsFrom(TFlowFactories.ClassRefTypes Self, global::Borland.Delphi.TClass AClass)
        {
            return global::Borland.Delphi.TObjectHelper.InheritsFrom((global::Borland.Delphi.TClass)Self, AClass);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static global::System.Reflection.MemberInfo MethodAddress(TFlowFactories.ClassRefTypes Self, [global::System.Runtime.InteropServices.In] string AName)
        {
            return global::Borland.Delphi.TObjectHelper.MethodAddress((global::Borland.Delphi.TClass)Self, AName);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static string MethodName(TFlowFactories.ClassRefTypes Self, global::System.Reflection.MemberInfo ACode)
        {
            return global::Borland.Delphi.TObjectHelper.MethodName((global::Borland.Delphi.TClass)Self, ACode);
        }

        public object FieldAddress([global::System.Runtime.InteropServices.In] string AName)
        {
            return global::Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
