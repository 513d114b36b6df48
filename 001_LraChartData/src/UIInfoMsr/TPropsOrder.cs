/*
 * Ranks property names in a fixed order: transaction name, host name, script name, result name,
 * vuser id and group name. The constructor fills a string list with these six lowercase names,
 * GetOrder returns a name's position in it, and Dispose frees the list.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace UIInfoMsr
{
    public class TPropsOrder : System.IDisposable
    {
        protected internal bool Disposed_;
        /// <summary>
        /// Lowercase names in rank order; a name's index in the list is its rank.
        /// </summary>
        internal Borland.Vcl.TStringList m_List;
        public TPropsOrder()
        {
            m_List = new Borland.Vcl.TStringList();
            m_List.Add(SysUtils.LowerCase("transaction name"));
            m_List.Add(SysUtils.LowerCase("host name"));
            m_List.Add(SysUtils.LowerCase("script name"));
            m_List.Add(SysUtils.LowerCase("result name"));
            m_List.Add(SysUtils.LowerCase("vuser id"));
            m_List.Add(SysUtils.LowerCase("group name"));
        }
        /// <summary>
        /// A repeat call does nothing because Disposed_ is set after the list is freed.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                ((TStrings)m_List).Free();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Returns the index from IndexOf, or the list count (6) for a name that is not in the
        /// list. Unknown names therefore rank after all known ones and tie with each other.
        /// Example: "host name" gives 1 and "region" gives 6.
        /// </summary>
        public int GetOrder(in string PropName)
        {
            int Result;
            Result = m_List.IndexOf(PropName);
            if (Result < 0)
                Result = m_List.Count;
            return Result;
        }
        /// <summary>
        /// Free and the class-information members below hand this instance or the given type to
        /// TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        public Borland.Delphi.TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(Type Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(Type Self, in string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        public static Borland.Delphi.TClass ClassParent(Type Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        public static System.Type ClassInfo(Type Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(Type Self, Type AClass)
        {
            return TObjectHelper.InheritsFrom(Self, Borland.Delphi.TClass.Of(AClass));
        }
        public static System.Reflection.MemberInfo MethodAddress(Type Self, in string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static string MethodName(Type Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress(in string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
