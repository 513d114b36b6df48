using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace LraMultiDispFrm
{
        [Borland.Delphi.TUnitNameAttribute("LraMultiDispFrm")]
        public partial class TEjbLine
        {
            /// <summary>The class reference of TEjbLine (name as written).</summary>
            [System.CLSCompliant(false)]
            public class gw : Borland.Delphi.TClass
            {
                /// <summary>
                /// Single shared class reference for TEjbLine; the static class-level methods below
                /// expect a gw value such as this one as their Self argument.
                /// </summary>
                public static readonly gw Instance = new gw();
                /// <summary>
                /// Binds the reference to typeof(TEjbLine), so class-level queries made through it
                /// describe TEjbLine and not a subclass.
                /// </summary>
                public gw() : base(typeof(TEjbLine)) { }
            }

            /// <summary>
            /// These values are set once by the constructor, and nothing in these classes changes
            /// them afterwards.
            /// </summary>
            protected internal string DispName;
            protected internal double Avg;
            protected internal int Calls;
            protected internal double Total;
            protected internal string Res;
            
            /// <summary>
            /// Stores each argument exactly as passed. No relation between Avg, Total and Calls is
            /// computed or checked, so a line built with Calls 0 keeps whatever Avg and Total it
            /// was given.
            /// </summary>
            public TEjbLine(string iDispName, double iAvg, int iCalls, double iTotal, string iResult)
            {
                DispName = iDispName;
                Avg = iAvg;
                Calls = iCalls;
                Total = iTotal;
                Res = iResult;
            }
            
            public void Free()
            {
                // Hands the release to TObjectHelper instead of doing any cleanup here; the line's
                // own fields are not cleared.
                TObjectHelper.Free((object) this);
            }
            
            [return: Borland.Delphi.TAliasTypeAttribute(typeof(TClass))]
            public TClass ClassType()
            {
                return Borland.Delphi.TObjectHelper.ClassType((object) this);
            }
            
            [Borland.Delphi.TMethodAttribute(4u)]
            public static string ClassName(gw Self)
            {
                // Self is a gw, which derives from TClass, so the cast is a plain upcast that
                // gives the helper the TClass it expects. The other class-level methods below rely
                // on the same cast.
                return Borland.Delphi.TObjectHelper.ClassName((TClass) Self);
            }
            
            [Borland.Delphi.TMethodAttribute(4u)]
            public static bool ClassNameIs(gw Self, [System.Runtime.InteropServices.In()] string Name)
            {
                return Borland.Delphi.TObjectHelper.ClassNameIs((TClass) Self, Name);
            }
            
            [Borland.Delphi.TMethodAttribute(4u)]
            [return: Borland.Delphi.TAliasTypeAttribute(typeof(TClass))]
            public static TClass ClassParent(gw Self)
            {
                return Borland.Delphi.TObjectHelper.ClassParent((TClass) Self);
            }
            
            [Borland.Delphi.TMethodAttribute(4u)]
            public static Type ClassInfo(gw Self)
            {
                return Borland.Delphi.TObjectHelper.ClassInfo((TClass) Self);
            }
            
            [Borland.Delphi.TMethodAttribute(4u)]
            public static bool InheritsFrom(gw Self, TClass AClass)
            {
                return Borland.Delphi.TObjectHelper.InheritsFrom((TClass) Self, AClass);
            }
            
            [Borland.Delphi.TMethodAttribute(4u)]
            public static System.Reflection.MemberInfo MethodAddress(gw Self, [System.Runtime.InteropServices.In()] string AName)
            {
                return Borland.Delphi.TObjectHelper.MethodAddress((TClass) Self, AName);
            }
            
            [Borland.Delphi.TMethodAttribute(4u)]
            public static string MethodName(gw Self, System.Reflection.MemberInfo ACode)
            {
                return Borland.Delphi.TObjectHelper.MethodName((TClass) Self, ACode);
            }
            
            public object FieldAddress([System.Runtime.InteropServices.In()] string AName)
            {
                return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
            }
            
            public void Dispatch(ref object Message)
            {
                // Message is passed by reference, so the helper's handling can replace the
                // caller's message object.
                Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
            }
            
            /// <summary>
            /// Forces the LraMultiDispFrm unit's class constructor to run before TEjbLine is first
            /// used, so unit-level initialization comes before any line is made. Both subclasses
            /// repeat this for the same reason.
            /// </summary>
            static TEjbLine()
            {
                RuntimeHelpers.RunClassConstructor(typeof(LraMultiDispFrm.Units.LraMultiDispFrm).TypeHandle);
            }
        }
        
        [Borland.Delphi.TUnitNameAttribute("LraMultiDispFrm")]
        public class TEjbClassLine : TEjbLine
        {
            /// <summary>
            /// This field shares its name with the inherited static ClassName(gw), so it hides that
            /// method inside TEjbClassLine. Code there must call the method as TEjbLine.ClassName.
            /// </summary>
            protected internal string ClassName;
            protected internal string HostName;
            
            /// <summary>
            /// Argument order differs from the base. For example, ("A", "B", 2.0, 3, 6.0, "h",
            /// "ok") sets ClassName "A", DispName "B", Avg 2.0, Calls 3, Total 6.0, HostName "h"
            /// and Res "ok", so the host name sits between total and result.
            /// </summary>
            public TEjbClassLine(string iClassName, string iDispName, double iAvg, int iCalls, double iTotal, string iHostName, string iResult) : 
                    base(iDispName, iAvg, iCalls, iTotal, iResult)
            {
                ClassName = iClassName;
                HostName = iHostName;
            }
            
            static TEjbClassLine()
            {
                RuntimeHelpers.RunClassConstructor(typeof(LraMultiDispFrm.Units.LraMultiDispFrm).TypeHandle);
            }
        }
        
        [Borland.Delphi.TUnitNameAttribute("LraMultiDispFrm")]
        public class TEjbMethodLine : TEjbLine
        {
            protected internal string ClassName;
            /// <summary>
            /// Like ClassName, this field hides the inherited static MethodName(gw, MemberInfo),
            /// which must then be called through TEjbLine.
            /// </summary>
            protected internal string MethodName;
            protected internal string HostName;
            
            /// <summary>
            /// Same layout as TEjbClassLine with the method name inserted second. The base still
            /// receives only the display name, average, calls, total and result.
            /// </summary>
            public TEjbMethodLine(string iClassName, string iMethodName, string iDispName, double iAvg, int iCalls, double iTotal, string iHostName, string iResult) : 
                    base(iDispName, iAvg, iCalls, iTotal, iResult)
            {
                ClassName = iClassName;
                MethodName = iMethodName;
                HostName = iHostName;
            }
            
            static TEjbMethodLine()
            {
                RuntimeHelpers.RunClassConstructor(typeof(LraMultiDispFrm.Units.LraMultiDispFrm).TypeHandle);
            }
        }
}
namespace EjbNoSrcDilaog
{
        [Borland.Delphi.TUnitNameAttribute("EjbNoSrcDilaog")]
        public class TNoEjbSrcDlg : LraBaseForm.TAForm
        {
            public TMemo Memo1;
            public TButton BtnPath;
            public TButton BtnBrowse;
            public TButton BtnCancel;
            public TImage Image1;
            
            public void FormCreate(object Sender)
            {
                // A zero instance handle makes LoadIcon look up a predefined system icon by its
                // numeric identifier rather than an application resource. The returned handle goes
                // to Image1's icon, so Image1 must already exist when FormCreate runs.
                Image1.Picture.Icon.Handle = Borland.Vcl.Units.Windows.LoadIcon(IntPtr.Zero, 32515);
            }
            
            static TNoEjbSrcDlg()
            {
                // Runs the EjbNoSrcDilaog unit's class constructor before the dialog type is first
                // used, following the same pattern as the line classes.
                RuntimeHelpers.RunClassConstructor(typeof(EjbNoSrcDilaog.Units.EjbNoSrcDilaog).TypeHandle);
            }
            
            /// <summary>
            /// Only forwards the owner to the base form. This constructor assigns none of the
            /// public control fields itself, and the CreateNew overload below likewise passes its
            /// three arguments unchanged to the matching base constructor.
            /// </summary>
            public TNoEjbSrcDlg(System.ComponentModel.Component AOwner) : 
                    base(AOwner)
            {
            }
            
            ///	<exclude/>
            [Borland.Delphi.TIdentifierAttribute("CreateNew")]
            public TNoEjbSrcDlg(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 a) : 
                    base(AOwner, Dummy, a)
            {
            }
        }
}
