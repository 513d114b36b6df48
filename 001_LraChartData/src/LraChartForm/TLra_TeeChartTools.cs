/*
 * Looks up tools on a TeeChart by class and gives this class the class-level and object-level
 * calls of a Delphi TObject. The nested dw type is the class reference, and its instance rv is
 * what callers pass as Self to the static methods. FindDrawLineTool is a typed wrapper over
 * FindToolOfClass, which scans the chart's tool list. The other members forward to TObjectHelper,
 * passing either the instance or the class reference.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using Chart;
using TeEngine;
using TeeTools;

namespace LraChartForm
{
    [TUnitNameAttribute("LraChartForm")]
    public partial class TLra_TeeChartTools
    {
        /// <summary>The class reference of TLra_TeeChartTools (names as written); rv is its instance.</summary>
        [System.CLSCompliant(false)]
        public class dw : Borland.Delphi.TClass
        {
            public static readonly dw rv = new dw();
            public dw() : base(typeof(TLra_TeeChartTools)) { }
        }

        /// <summary>
        /// Walks aChart.Tools in order and returns the first non-null tool whose type is
        /// aToolClass's instance type or derives from it, or null when none matches or the list is
        /// empty; because the loop breaks on the first hit, with two matching tools the earlier one
        /// in the list wins.
        /// </summary>
        [TMethodAttribute(4u)]
        public static TTeeCustomTool FindToolOfClass(dw Self, TChart aChart, [TAliasTypeAttribute(typeof(TTeeCustomTool.MetaTTeeCustomTool))] TTeeCustomTool.MetaTTeeCustomTool aToolClass)
        {
            TTeeCustomTool result;

            result = null;
            int ToolsCount = aChart.Tools.Count;
            for (int i = 0; i < ToolsCount; i++)
            {
                if ((object)aChart.Tools[i] != null && aToolClass.InstanceType().IsInstanceOfType(aChart.Tools[i]))
                {
                    result = aChart.Tools[i];
                    break;
                }
            }
            return result;
        }

        [TMethodAttribute(4u)]
        public static TDrawLineTool FindDrawLineTool(dw Self, TChart aChart)
        {
            TDrawLineTool result;
            // A null result from the search stays null through the cast, so callers must check for
            // it.
            result = (TDrawLineTool)FindToolOfClass(Self, aChart, TDrawLineTool.MetaTDrawLineTool.Instance);
            return result;
        }

        /// <summary>
        /// Instance members pass this, while the static ones pass the class reference Self, so
        /// class queries work without an instance.
        /// </summary>
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
        public Borland.Delphi.TClass ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(4u)]
        public static string ClassName(dw Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(dw Self, [In] string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
        public static Borland.Delphi.TClass ClassParent(dw Self)
        {
            return Borland.Delphi.TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(dw Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(dw Self, Borland.Delphi.TClass AClass)
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(dw Self, [In] string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(dw Self, System.Reflection.MemberInfo ACode)
        {
            return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Runs the class constructor of the LraChartForm unit type first, so that unit is set up
        /// before this class is used.
        /// </summary>
        static TLra_TeeChartTools()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.LraChartForm).TypeHandle);
        }
    }
}
