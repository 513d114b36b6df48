/*
 * Gives the trimmer class the standard object members of the Delphi runtime (free, class type and
 * name checks, parent and ancestry tests, method and field lookup by name, and message dispatch)
 * by forwarding each call to TObjectHelper. It holds no state of its own. Class-level queries are
 * static methods that take the metaclass as Self instead of using an instance. The static
 * constructor makes the FlowForm unit initialize before first use.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace FlowForm
{
    [TUnitName("FlowForm")]
    public partial class TChartTitleTrimmer
    {
        /// <summary>
        /// Free hands the instance to the helper; nothing in this class releases anything itself.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4u)]
        public static string ClassName(TChartTitleTrimmer.TMetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(TChartTitleTrimmer.TMetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(TChartTitleTrimmer.TMetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(TChartTitleTrimmer.TMetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        /// <summary>
        /// Compares the metaclass passed as Self, not an instance, against the given class.
        /// </summary>
        [TMethod(4u)]
        public static bool InheritsFrom(TChartTitleTrimmer.TMetaClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TChartTitleTrimmer.TMetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(TChartTitleTrimmer.TMetaClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Looks a field up by its name through the helper and returns it as an object.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// The message is passed by ref, so whatever handles it can replace the caller's object.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the FlowForm unit's class constructor to run before this type is first used.
        /// </summary>
        static TChartTitleTrimmer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowForm.Units.FlowForm).TypeHandle);
        }

    }

}
