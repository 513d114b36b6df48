/*
 * Keeps one shared factory that hands out a cached TFlowForm and rebuilds it only when the filter
 * text or the result object changes. GetFlowForm compares the incoming pair with the pair it last
 * built for, and on a mismatch it frees the old form and creates a new one. ForceRefresh forgets
 * the result so that the next request rebuilds the form. Dispose frees whatever form is cached.
 */
namespace FlowFormFactory
{
    using System;
    using LraResult;
    using filterdata;
    using FlowForm;

    ///<summary>
    ///Factory for TFlowForm objects. It knows when to destroy and recreate a 
    ///TFlowForm in order to updated the displayed information.
    ///</summary>    
    public partial class TFlowFormFactory : IDisposable
    {
        #region Constructors
        #endregion

        #region Fields
        internal TLra_FilterData m_CurrentFilter = null;
        internal TLra_Result m_CurrentResult = null;
        internal TFlowForm m_FlowForm = null;
        protected internal bool Disposed_;
        #endregion

        #region Attributes
        #endregion

        #region Class Methods
        /// <summary>
        /// Creates the shared instance on the first call and returns that same object afterwards.
        /// </summary>
        public static TFlowFormFactory GetInstance(ClassRefTypes Self = null)
        {
            if (Units.FlowFormFactory.m_FlowFormFactoryInstance == null)
            {
                Units.FlowFormFactory.m_FlowFormFactoryInstance = new TFlowFormFactory();
            }

            return Units.FlowFormFactory.m_FlowFormFactoryInstance;
        }
        #endregion

        #region Constructors
        #endregion

        #region Methods
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Borland.Delphi.TObjectHelper.Free(this.m_FlowForm);
                Disposed_ = true;
            }
        }
        #endregion

        #region Attributes
        #endregion
        #region "Methods"
        /// <summary>
        /// Filters are compared by their ToString text, so two filter objects with the same text
        /// reuse the form; Filter must be non-null whenever a form is cached, because its ToString
        /// is called.
        /// </summary>
        public TFlowForm GetFlowForm(TLra_FilterData Filter, TLra_Result ResultObj)
        {
            TFlowForm lFlowForm = null;
            //"CurrentResult != ResultObj" will only test the reference of both objects
            if (this.m_CurrentFilter == null || this.m_CurrentResult == null ||
                Filter.ToString() != this.m_CurrentFilter.ToString() ||
                !Object.Equals(ResultObj, this.m_CurrentResult))
            {
                Borland.Delphi.TObjectHelper.Free(this.m_FlowForm);
                this.m_FlowForm = new TFlowForm(null);

                this.m_CurrentFilter = Filter;
                this.m_CurrentResult = ResultObj;
            }
            lFlowForm = this.m_FlowForm;
            return lFlowForm;
        }

        /// <summary>
        /// Nulling the stored result makes the test in GetFlowForm true, so the next call builds a
        /// new form even with the same filter and result.
        /// </summary>
        public void ForceRefresh()
        {
            this.m_CurrentResult = null;
        }

        public void Free() { Borland.Delphi.TObjectHelper.Free(this); }
        #endregion
    }
}
