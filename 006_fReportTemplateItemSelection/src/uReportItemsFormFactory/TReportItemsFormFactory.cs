/*
 * Maps each report item class, by full type name, to the editor form class that edits it, and
 * creates a new form of that class on request. The constructor fills the map once through
 * RegisterForms. GetInstance lazily creates one shared factory held in a unit-level field, and
 * TRIFormCache uses that factory. Each form is built through the Delphi class reference's Create
 * with the given owner and then parented to the given control. The remaining members forward to
 * TObjectHelper.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RIForm;
using Borland.Delphi;
using Borland.Vcl;
using Analysis.Reporting.ReportItems;

namespace uReportItemsFormFactory
{
    public partial class TReportItemsFormFactory : IDisposable
    {
        /// <summary>Class reference of TReportItemsFormFactory, passed as Self to its class methods.</summary>
        public class TMeta : Borland.Delphi.TClass
        {
            /// <summary>
            /// Class reference passed as Self to GetInstance and the other class methods.
            /// </summary>
            public static readonly TMeta Instance = new TMeta();
            public TMeta()
            {
                this.FInstanceTypeHandle = typeof(TReportItemsFormFactory).TypeHandle;
            }
        }
        /// <summary>The editor form class of each report item class, by the item class's full name.</summary>
        internal Dictionary<string, TRIEditForm.TMeta> FList;
        // ReSharper disable once InconsistentNaming
        protected internal bool Disposed_;

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each item type can be registered only once.
        /// Several item types share one form class, such as the three worst-pages items or the
        /// three that use the empty form.
        /// </summary>
        internal void RegisterForms()
        {
            // ReportInfo
            FList.Add(
                typeof (RIPlaceholderSection).FullName,
                RIUserSectionForm.TRIFormUserSection.TMeta.Instance);

            // Summary
            FList.Add(
                typeof(RIExecutiveSummary).FullName,
                RIUserSectionForm.TRIFormUserSection.TMeta.Instance);

            FList.Add(
                typeof (RIGraph).FullName,
                RIGraphForm.TFormRIGraph.TMeta.Instance);

            FList.Add(
                typeof (RIGeneralDetails).FullName,
                RIGeneralDetailsForm.TRIFormGeneralDetails.TMeta.Instance);

            FList.Add(
                typeof (RIWorkloadCharacteristics).FullName,
                RIWorkloadCharacteristicsForm.TRIFormWorkloadCharacteristics.TMeta.Instance);

            FList.Add(
                typeof (RIWorstTransactions).FullName,
                RIWorstTransactionsForm.TFormRIWorstTransactions.TMeta.Instance);

            // Terminology items get the empty form, as do the SLA status per time range and
            // session graphs items below.
            FList.Add(
                typeof (RITerminology).FullName,
                RIEmptyForm.TFormRIEmpty.TMeta.Instance);

            // Performance Overview
            FList.Add(
                typeof (RITransactions).FullName,
                RITransactionsForm.TRIFormTransactions.TMeta.Instance);

            FList.Add(
                typeof (RIPerformanceOverview).FullName,
                RIPerformanceOverviewForm.TRIFormPerformanceOverview.TMeta.Instance);

            FList.Add(
                typeof (RIHTTPResponsesSummary).FullName,
                RIHTTPResponsesSummaryForm.TRIFormHTTPResponsesSummary.TMeta.Instance);

            // Both J2ee item types share one diagnostics form class.
            FList.Add(
                typeof (RIJ2eeTopRequests).FullName,
                RIJ2eeDiagnosticsForm.TRIFormJ2eeDiagnostics.TMeta.Instance);

            FList.Add(
                typeof(RIJ2eeTopTransactions).FullName,
                RIJ2eeDiagnosticsForm.TRIFormJ2eeDiagnostics.TMeta.Instance);

            FList.Add(
                typeof (RILargestPages).FullName,
                RIWorstPagesBreakdownForm.TRIFormWorstPagesBreakdown.TMeta.Instance);

            FList.Add(
                typeof(RIMostSrvResourcesConsuming).FullName,
                RIWorstPagesBreakdownForm.TRIFormWorstPagesBreakdown.TMeta.Instance);

            FList.Add(
                typeof (RIWorstUrl).FullName,
                RIWorstPagesBreakdownForm.TRIFormWorstPagesBreakdown.TMeta.Instance);

            // Drill Down
            FList.Add(
                typeof (RIBusinessProcess).FullName,
                RIBusinessProcessForm.TFormRIBusinessProcess.TMeta.Instance);

            FList.Add(
                typeof(RISlaStatusPerTimeRange).FullName,
                RIEmptyForm.TFormRIEmpty.TMeta.Instance);

            FList.Add(
                typeof(RISessionGraphs).FullName,
                RIEmptyForm.TFormRIEmpty.TMeta.Instance);
        }

        /// <param name="aRIClassName">like Analysis.Reporting.ReportItems.RIGraph</param>
        public TRIEditForm CreateFormForReportItem(String aRIClassName, TWinControl aOwner, TWinControl aParent) {

            // An unregistered name fails at once with EReportItemsFormFactory, and the %s in the
            // message is filled with the requested name.
            if (!FList.ContainsKey(aRIClassName)) {
                throw ExceptionHelper.CreateFmt(EReportItemsFormFactory.TMeta.Instance, "No such item class \"%s\" registered in factory", new object[] { aRIClassName });
            }
            // Every call builds a new form, so reuse is left to the caller. For example,
            // "Analysis.Reporting.ReportItems.RIGraph" looks up TFormRIGraph's class reference and
            // calls its Create with aOwner.
            var result = FList[aRIClassName].Create(aOwner) as TRIEditForm;
            // Places the form inside aParent; this is separate from the owner given to Create.
            result.Parent = aParent;
            return result;
        }

        /// <summary>
        /// Self is not read. The first call creates the factory and stores it in the unit-level
        /// field, and later calls return that same object as long as the field is set.
        /// </summary>
        public static TReportItemsFormFactory GetInstance(TReportItemsFormFactory.TMeta Self)
        {
            if (uReportItemsFormFactory.Units.uReportItemsFormFactory.ReportItemsFormFactory == null) {
                uReportItemsFormFactory.Units.uReportItemsFormFactory.ReportItemsFormFactory = new TReportItemsFormFactory();
            }
            return uReportItemsFormFactory.Units.uReportItemsFormFactory.ReportItemsFormFactory;
        }

        public TReportItemsFormFactory() 
        {
            FList = new Dictionary<string, TRIEditForm.TMeta>();
            // Registration runs in the constructor, so the map is complete before any lookup.
            RegisterForms();
        }

        public virtual void Dispose() 
        {
            if (!Disposed_) {
                // Releases the map without clearing it first, and Disposed_ makes repeat calls do
                // nothing.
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

        public static string ClassName(TReportItemsFormFactory.TMeta Self) {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TReportItemsFormFactory.TMeta Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        public static TClass ClassParent(TReportItemsFormFactory.TMeta Self) {
            return TObjectHelper.ClassParent(Self);
        }

        public static System.Type ClassInfo(TReportItemsFormFactory.TMeta Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TReportItemsFormFactory.TMeta Self, TClass AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(TReportItemsFormFactory.TMeta Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(TReportItemsFormFactory.TMeta Self, System.Reflection.MemberInfo ACode) {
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
