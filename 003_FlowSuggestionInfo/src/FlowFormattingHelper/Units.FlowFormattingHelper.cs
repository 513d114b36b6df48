/*
 * Provides shared display settings for flow output: a date-time formatter that takes its format
 * strings from the data provider the factory supplies, and three fixed series colors. The colors
 * are set once by the static constructor and exposed through read-only static properties.
 */
using System;

namespace FlowFormattingHelper
{
    [global::Borland.Delphi.TUnitNameAttribute("FlowFormattingHelper")]
    public partial class TFlowFormattingHelper
    {
        /// <summary>
        /// Creates a new data provider on every call and formats with its DateFormatString and
        /// TimeFormatString joined by one space, so formats "dd/mm/yyyy" and "hh:nn" become
        /// "dd/mm/yyyy hh:nn". If CreateDataProvider returns null, the property access throws a
        /// NullReferenceException.
        /// </summary>
        public string FormatDateTimeAsText(global::Borland.Delphi.TDateTime DateTime)
        {
            string Result;
            DataProviderInf.IDataProvider DataProvider;

            DataProvider = (DataProviderInf.IDataProvider)(FlowFactories.TFlowFactories.CreateDataProvider(FlowFactories.TFlowFactories.ClassRefTypes.Instance));
            Result = global::Workarounds.Units.Workarounds.FormatDateTimeInterop(DataProvider.DateFormatString + " " + DataProvider.TimeFormatString, DateTime);
            return Result;
        }

        /// <summary>
        /// The three color properties have getters only, so their values can change only through
        /// the backing fields below.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public static global::Borland.Vcl.TColor TransactionSeriesColor
        {
            get
            {
                Borland.Vcl.TColor Result = FTransactionSeriesColor;
                return Result;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public static global::Borland.Vcl.TColor AdditionalSeriesColor
        {
            get
            {
                Borland.Vcl.TColor Result = FAdditionalSeriesColor;
                return Result;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public static global::Borland.Vcl.TColor SLASeriesColor
        {
            get
            {
                global::Borland.Vcl.TColor Result = FSLASeriesColor;
                return Result;
            }
        }

        /// <summary>
        /// Backing fields for the three color properties, written in the static constructor.
        /// </summary>
        internal static global::Borland.Vcl.TColor FTransactionSeriesColor;

        internal static global::Borland.Vcl.TColor FAdditionalSeriesColor;

        internal static global::Borland.Vcl.TColor FSLASeriesColor;

        static TFlowFormattingHelper()
        {
            // Runs the class constructor of FlowFormattingHelper.Units.FlowFormattingHelper before
            // the colors are assigned.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowFormattingHelper.Units.FlowFormattingHelper).TypeHandle);
			// RGB packs red, green and blue as 0x00BBGGRR, so RGB(51, 153, 102) gives 0x669933 and
			// RGB(204, 0, 102) gives 0x6600CC.
			FTransactionSeriesColor = (global::Borland.Vcl.TColor)global::Borland.Vcl.Units.Windows.RGB(51, 153, 102);
			FAdditionalSeriesColor = (global::Borland.Vcl.TColor)global::Borland.Vcl.Units.Windows.RGB(204, 0, 102);
			// Zero in the same packing has red, green and blue all at 0, which is black.
			FSLASeriesColor = 0x000000;
        }

        /// <summary>
        /// Free and the class-reference methods below only forward to TObjectHelper, passing either
        /// this instance or the class reference Self.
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
        public static string ClassName(TFlowFormattingHelper.o Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassName((o)(global::Borland.Delphi.TClass)Self);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static bool ClassNameIs(TFlowFormattingHelper.o Self, [global::System.Runtime.InteropServices.In] string Name)
        {
            return global::Borland.Delphi.TObjectHelper.ClassNameIs((o)(global::Borland.Delphi.TClass)Self, Name);
        }

        [global::Borland.Delphi.TMethod(4u)]
        [return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.TClass))]
        public static global::Borland.Delphi.TClass ClassParent(TFlowFormattingHelper.o Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassParent((o)(global::Borland.Delphi.TClass)Self);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static global::System.Type ClassInfo(TFlowFormattingHelper.o Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassInfo((o)(global::Borland.Delphi.TClass)Self);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static bool InheritsFrom(TFlowFormattingHelper.o Self, global::Borland.Delphi.TClass AClass)
        {
            return global::Borland.Delphi.TObjectHelper.InheritsFrom((o)(global::Borland.Delphi.TClass)Self, AClass);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static global::System.Reflection.MemberInfo MethodAddress(TFlowFormattingHelper.o Self, [global::System.Runtime.InteropServices.In] string AName)
        {
            return global::Borland.Delphi.TObjectHelper.MethodAddress((o)(global::Borland.Delphi.TClass)Self, (string)AName);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static string MethodName(TFlowFormattingHelper.o Self, global::System.Reflection.MemberInfo ACode)
        {
            return global::Borland.Delphi.TObjectHelper.MethodName((o)(global::Borland.Delphi.TClass)Self, (global::System.Reflection.MemberInfo)ACode);
        }

        public object FieldAddress([global::System.Runtime.InteropServices.In] string AName)
        {
            return global::Borland.Delphi.TObjectHelper.FieldAddress(this, (string)AName);
        }

        public void Dispatch(ref object Message)
        {
            global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
