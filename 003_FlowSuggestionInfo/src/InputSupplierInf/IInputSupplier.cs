using Borland.Delphi;

namespace InputSupplierInf {
    [TUnitNameAttribute("InputSupplierInf")]
    public interface IInputSupplier : LraProgress.IExposesProgress {
        /// <summary>
        /// Progress of building inputs can be reported through the inherited IExposesProgress
        /// contract.
        /// </summary>
        FlowAnalysisInputs.TFlowAnalysisInputs SupplyFlowInputs();
    }
}
