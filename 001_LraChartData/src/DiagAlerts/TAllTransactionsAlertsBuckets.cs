/*
 * Holds the alert buckets computed for one transaction name. TSAPAlertsCalculator creates one
 * instance per grid cell in CalcTxAlerts and assigns Buckets from CheckSummaryAlerts.
 * AddAllRegularAlerts later reads Buckets, and clearAll releases the instance.
 */
using System;
using Borland.Delphi;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using Borland.Vcl;




using groupbydata;






using dimension;
using graphmetadatainfo;
using LRTypes;


















































namespace DiagAlerts
{
    // a tempical data representation only - for preliminary design
    [TUnitName("DiagAlerts")]
    public class TAllTransactionsAlertsBuckets : System.IDisposable
    {
        /// <summary>
        /// Owned by this object: Dispose frees each element, so any array assigned through Buckets
        /// is released here.
        /// </summary>
        internal TAlertsBucket[] m_AlertsBuckets;


        // temp. info
        internal string m_Transaction;

        protected internal bool Disposed_;


        public TAllTransactionsAlertsBuckets(string transName)
        {
            m_Transaction = transName;
        }

        public virtual void Dispose()
        {
            // can be called multiple times (second time is NOP)

            if (!Disposed_)
            {
                if (m_AlertsBuckets != null)
                {
                    // With a null or empty array, the loop runs zero times.
                    for (int i = 0; i <= ((m_AlertsBuckets != null ? m_AlertsBuckets.Length : 0) - 1); i++)
                    {
                        // FreeAndNil needs a ref object, so each element passes through an object
                        // local. Writing the local back stores the cleared reference into the
                        // slot.
                        object tTmpItem = m_AlertsBuckets[i];
                        Borland.Vcl.Units.SysUtils.FreeAndNil(ref tTmpItem);
                        m_AlertsBuckets[i] = tTmpItem as TAlertsBucket;
                    }
                }
                // The array itself is dropped only after all its elements are freed.
                m_AlertsBuckets = null;
                Disposed_ = true;
            }
        }

        [Browsable(false)]
        public TAlertsBucket[] Buckets
        {
            get
            {
                TAlertsBucket[] result;
                result = m_AlertsBuckets;
                return result;
            }
            set
            {
                m_AlertsBuckets = value;
            }
        }

        [Browsable(false)]
        public string Transaction
        {
            get
            {
                string result;
                result = m_Transaction;
                return result;
            }
            set
            {
                m_Transaction = value;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
