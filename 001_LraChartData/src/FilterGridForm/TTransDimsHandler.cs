/*
 * Keeps the list of transaction dimensions that the filter grid form is currently using, and
 * checks dimension names against a global list of transaction dimension names. Each dimension
 * passed to AddTransDim is wrapped in a new discrete dimension, and those wrappers are what
 * Dispose frees. Clear empties the list and resets the display name, and the constructor calls it.
 * The static class methods forward to the Delphi object helper through the shared eb class
 * reference.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;
using dimension;


namespace FilterGridForm
{
    [TUnitName("FilterGridForm")]
    public partial class TTransDimsHandler : System.IDisposable
    {
        /// <summary>The class reference of TTransDimsHandler (name as written).</summary>
        [System.CLSCompliant(false)]
        public class eb : Borland.Delphi.TClass
        {
            /// <summary>
            /// Single shared class reference that callers pass as Self to the static class methods
            /// below.
            /// </summary>
            public static readonly eb Instance = new eb();
            public eb() : base(typeof(TTransDimsHandler)) { }
        }

        internal string m_sTransDimNameUIString;
        /// <summary>
        /// A null array stands for an empty list, and the count and lookup methods read it as zero
        /// entries.
        /// </summary>
        internal TLra_Dimension[] m_AllCurrentTransDims; // the transdims currently used in the form
        protected internal bool Disposed_;

        static TTransDimsHandler()
        {
            // Runs the FilterGridForm unit's class constructor before this class is first used, so
            // that unit's initialization has already happened.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FilterGridForm.Units.FilterGridForm).TypeHandle);
        }

        public TTransDimsHandler() : base()
        {
            Clear();
        }

        public void Clear()
        {
            m_AllCurrentTransDims = null;
            // Resets the display name to the library's transaction dimension name constant.
            m_sTransDimNameUIString = LraConstants.Units.LraConstants.TRANSACTION_NAME_DIMENSION_NAME;
        }

        public virtual void Dispose()
        {
            // The Disposed_ flag turns every later call into a no-op.
            if (!Disposed_)
            {
                int i;
                // When the array is null the upper bound is -1, so the loop does not run.
                for (i = 0; i <= ((m_AllCurrentTransDims != null?m_AllCurrentTransDims.Length:0) - 1); i++)
                    m_AllCurrentTransDims[i].Free();
                m_AllCurrentTransDims = null;
                Disposed_ = true;
            };
        }

        public bool IsTransDim([In] string sDimName)
        {
            int i;
            bool result = false;
            // Checks the global name list, not the dimensions added to this handler. Both sides
            // are lowercased, so "Trans" matches "trans". An empty global list gives false.
            for (i = 0; i <= Lra_Functions.Units.Lra_Functions.G_AllGlobalTransDimNames.Count - 1; i++)
            {
                if (SysUtils.LowerCase(sDimName) == SysUtils.LowerCase(Lra_Functions.Units.Lra_Functions.G_AllGlobalTransDimNames[i]))
                {
                    result = true;
                    break;
                };
            };
            return result;
        }

        public void AddTransDim(TLra_Dimension TransDim)
        {
            // Grows the array by one slot on each call, and a null array becomes a new one-element
            // array.
            Array.Resize(ref this.m_AllCurrentTransDims, (this.m_AllCurrentTransDims == null?0:this.m_AllCurrentTransDims.Length) + 1);
            // Stores a new TLra_DiscreteDimension built from the argument with the flag true, not
            // the argument itself. After the resize, Length - 1 is the new slot: a length of 3
            // writes index 2.
            this.m_AllCurrentTransDims[(this.m_AllCurrentTransDims == null?0:this.m_AllCurrentTransDims.Length) - 1] = new TLra_DiscreteDimension(TransDim, true);
        }

        public int GetTransDimCount()
        {
            return (m_AllCurrentTransDims == null?0:m_AllCurrentTransDims.Length);
        }

        public TLra_Dimension GetTransDim(int i)
        {
            // An out-of-range index such as -1 or the current count returns null instead of
            // throwing.
            if (i >= 0 && i < (m_AllCurrentTransDims == null?0:m_AllCurrentTransDims.Length))
            {
                return m_AllCurrentTransDims[i];
            }
            else
            {
                return null;
            };
        }

        [Browsable(false)]
        public string sTransDimNameUIString
        {
            get
            {
                return m_sTransDimNameUIString;
            }
        }
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free((object) this);
        }
        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType((object) this);
        }
        [TMethod(4u)]
        public static string ClassName(eb Self)
        {
        	// Each static class method casts the eb reference to TClass before it calls the
        	// helper.
        	return Borland.Delphi.TObjectHelper.ClassName((TClass) Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(eb Self,  [In] string Name)
        {
        	return Borland.Delphi.TObjectHelper.ClassNameIs((TClass) Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(eb Self)
        {
        	return Borland.Delphi.TObjectHelper.ClassParent((TClass) Self);
        }
        [TMethod(4u)]
        public static Type ClassInfo(eb Self)
        {
        	return Borland.Delphi.TObjectHelper.ClassInfo((TClass) Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(eb Self,  TClass AClass)
        {
        	return Borland.Delphi.TObjectHelper.InheritsFrom((TClass) Self, AClass);
        }
        [TMethod(4u)]
        public static MemberInfo MethodAddress(eb Self,  [In] string AName)
        {
        	return Borland.Delphi.TObjectHelper.MethodAddress((TClass) Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(eb Self,  MemberInfo ACode)
        {
        	return Borland.Delphi.TObjectHelper.MethodName((TClass) Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress((object) this, AName);
        }
        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch((object) this, ref Message);
        }
    }
}
