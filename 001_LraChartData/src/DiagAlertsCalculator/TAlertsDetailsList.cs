/*
 * Keeps a growable array of alert-detail objects plus a count of filled slots, hands them out by
 * index and frees the ones it drops. Add builds each item either from a data record and a time
 * format or by parsing a string. It stores the item in the next free slot after growing the array
 * through SetLength, which also frees any items cut off by a shrink. Dispose shrinks to zero, so
 * every held alert is freed before the array is dropped.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DiagAlerts;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace DiagAlertsCalculator
{
    [TUnitName("DiagAlertsCalculator")]
    public partial class TAlertsDetailsList : IDisposable
    {
        /// <summary>
        /// Backing storage; slots from count up to the end of the array are unused.
        /// </summary>
        internal TAlertDetails[] m_Alerts;
        /// <summary>
        /// Number of filled slots, counted from index 0; readers use the count property.
        /// </summary>
        internal int m_count;
        /// <summary>
        /// Array length last asked for through the constructor or SetLength; Add compares count
        /// with it to decide whether to grow.
        /// </summary>
        internal int m_length;
        protected internal bool Disposed_;
        /// <summary>
        /// Gives null instead of an exception for any index at or past count, so callers can probe
        /// past the last filled slot.
        /// </summary>
        internal TAlertDetails GetAlert(int Index)
        {
            TAlertDetails result;
            if (Index < count)
            {
                result = m_Alerts[Index];
            }
            else
            {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Allocates inLength empty slots, with a negative length clamped to zero, and starts with
        /// no filled slots. On a new instance m_Alerts is still null, so the copy branch below does
        /// not run.
        /// </summary>
        public TAlertsDetailsList([DefaultParameterValue(0)] int inLength)
        {
            var __with1 = this;
            TAlertDetails[] vTmpArray = __with1.m_Alerts;
            TAlertDetails[] createArray = new TAlertDetails[((inLength < 0)) ? 0 : (inLength)];
            TAlertDetails[] TmpArray = createArray;
            int NotZeroLength;
            if (((inLength > 0)) && (vTmpArray != null))
            {
                NotZeroLength = vTmpArray.Length;
                if (NotZeroLength > inLength)
                {
                    NotZeroLength = inLength;
                }
                if (NotZeroLength > 0)
                {
                    Array.Copy(vTmpArray, TmpArray, NotZeroLength);
                }
            }
            __with1.m_Alerts = createArray;
            m_length = inLength;
            m_count = 0;
        }
        public virtual void Dispose()
        {
            // Disposed_ makes a second call do nothing; SetLength(0) frees every filled slot
            // before the array reference is dropped.
            if (!Disposed_)
            {
                SetLength(0);
                m_Alerts = null;
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Resizes the array and keeps the first min(old length, inLength) items in place. When
        /// shrinking below count, items inLength through count-1 are freed first and count is then
        /// clamped: with count 5, SetLength(3) frees items 3 and 4, copies items 0 to 2 and leaves
        /// count at 3.
        /// </summary>
        public void SetLength(int inLength)
        {
            int i, loopEnd;
            if (inLength < count)
            {
                int loopStep1 = inLength;
                loopEnd = count - 1;
                i = loopStep1;
                if (loopEnd >= i)
                {
                    loopEnd++;
                    do
                    {
                        m_Alerts[i].Free();
                        i++;
                    } while (i != loopEnd);
                }
            }
            var __with2 = this;
            TAlertDetails[] vTmpArray = __with2.m_Alerts;
            TAlertDetails[] createArray = new TAlertDetails[((inLength < 0)) ? 0 : (inLength)];
            TAlertDetails[] TmpArray = createArray;
            int NotZeroLength;
            if (((inLength > 0)) && (vTmpArray != null))
            {
                NotZeroLength = vTmpArray.Length;
                if (NotZeroLength > inLength)
                {
                    NotZeroLength = inLength;
                }
                if (NotZeroLength > 0)
                {
                    Array.Copy(vTmpArray, TmpArray, NotZeroLength);
                }
            }
            __with2.m_Alerts = createArray;
            m_length = inLength;
            m_count = global::System.Math.Min(m_count, m_length);
        }
        /// <summary>
        /// While count is at or below m_length, each Add grows the array by one slot before writing
        /// at index count. Starting from length 0, the first Add makes length 1 and stores at 0,
        /// and the second makes length 2 and stores at 1.
        /// </summary>
        public void Add(TAlertDataRec AlertData, string TimeFormat)
        {
            if (count <= m_length)
            {
                SetLength(m_length + 1);
            }
            m_Alerts[count] = new TAlertDetails(AlertData, TimeFormat);
            m_count++;
        }
        /// <summary>
        /// Parses AlertStr into a new alert. On success it fills the next slot; otherwise the alert
        /// is freed and count stays the same, although the array has already grown by one slot.
        /// </summary>
        public void Add(string AlertStr)
        {
            if (count <= m_length)
            {
                SetLength(m_length + 1);
            }
            TAlertDetails vAlert = new TAlertDetails();
            if (vAlert.StrToAlert(AlertStr))
            {
                m_Alerts[count] = vAlert;
                m_count++;
            }
            else
            {
                vAlert.Free();
            }
        }
        [IndexerName("Alerts")]
        [Browsable(false)]
        public TAlertDetails this[int Index] => GetAlert(Index);

        [Browsable(false)]
        public int count => m_count;

        /// <summary>
        /// Free and the members below hand off to TObjectHelper with this instance or the given
        /// class reference.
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
        public static string ClassName(MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(4u)]
        public static Type ClassInfo(MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(MetaClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Runs the class constructor of the DiagAlertsCalculator unit type before this class is
        /// first used.
        /// </summary>
        static TAlertsDetailsList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DiagAlertsCalculator.Units.DiagAlertsCalculator).TypeHandle);
        }
    }
}
