/*
 * Keeps one editor form per report-item runtime type. The form is created on first request through
 * the form factory singleton, and the same instance is handed back afterwards. The dictionary is
 * built in the constructor and released in Dispose, after which lookups can no longer be served.
 * The class-level helpers forward to TObjectHelper with TMeta as Self.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using RIForm;
using Analysis.Reporting;
using Analysis.Reporting.ReportItems;

namespace uRIFormCache
{
    public partial class TRIFormCache : IDisposable
    {
        /// <summary>Class reference of TRIFormCache, passed as Self to its class methods.</summary>
        public class TMeta : Borland.Delphi.TClass
        {
            public static readonly TMeta Instance = new TMeta();
            public TMeta()
            {
                this.FInstanceTypeHandle = typeof(TRIFormCache).TypeHandle;
            }
        }
        /// <summary>
        /// Cached forms keyed by the report item's full type name, at most one entry per type.
        /// </summary>
        internal Dictionary<string, TRIEditForm> FList;

        // ReSharper disable once InconsistentNaming
        protected internal bool Disposed_;

        public TRIEditForm GetFormForReportItem(
            ReportItem aReportItem,
            TWinControl aOwner,
            TWinControl aParent)
        {
            TRIEditForm result;
            // The key is the full type name: an RIGraph item gives
            // "Analysis.Reporting.ReportItems.RIGraph", which matches the keys the factory
            // registers. A null aReportItem throws here.
            var type = aReportItem.GetType().FullName;
            // On a hit the stored form is returned as is and aOwner and aParent are ignored, so
            // the form keeps the owner and parent of its first request.
            if (!FList.TryGetValue(type, out result))
            {
                // Throws for an unregistered type; nothing is cached in that case, so a later call
                // tries again.
                result =
                    uReportItemsFormFactory.TReportItemsFormFactory
                        .GetInstance(uReportItemsFormFactory.TReportItemsFormFactory.TMeta.Instance)
                        .CreateFormForReportItem(type, aOwner, aParent);

                // Makes the cached form fill its parent whenever it is shown.
                result.Align = TAlign.alClient;

                FList.Add(type, result);
            }

            return result;
        }

        public TRIFormCache()
        {
            FList = new Dictionary<string, TRIEditForm>();
        }

        public virtual void Dispose() 
        {
            if (!Disposed_) {
                // Drops the references only and does not free the forms. The Disposed_ flag makes
                // a second Dispose call do nothing.
                FList.Clear();
                TObjectHelper.Free(FList);
                Disposed_ = true;
            }
        }
        
        public void Free() 
        {
            TObjectHelper.Free(this);
        }
        
        public TClass ClassType() 
        {
            return TObjectHelper.ClassType(this);
        }

        public static string ClassName(TRIFormCache.TMeta Self) {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TRIFormCache.TMeta Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        public static TClass ClassParent(TRIFormCache.TMeta Self) {
            return TObjectHelper.ClassParent(Self);
        }

        public static System.Type ClassInfo(TRIFormCache.TMeta Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TRIFormCache.TMeta Self, TClass AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(TRIFormCache.TMeta Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(TRIFormCache.TMeta Self, System.Reflection.MemberInfo ACode) {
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
    }
}
