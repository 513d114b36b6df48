/*
 * Holds byte index constants for the filter grid form unit in two separate numberings, plus an
 * empty static constructor. Nothing here reads or changes state.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using graphmetadatainfo.Units;
using Lra_Functions.Units;
using LraBaseForm.Units;
using LRView.Units;
using FrameKeyVals.Units;
using cxDropDownEdit.Units;
using cxControls.Units;
using cxContainer.Units;
using cxEdit.Units;
using cxTextEdit.Units;
using cxMaskEdit.Units;
using cxGraphics.Units;
using Workarounds.Units;
using cxCheckComboBox.Units;
using cxMRUEdit.Units;
using cxStyles.Units;
using cxCustomData.Units;
using cxFilter.Units;
using cxData.Units;
using cxDataStorage.Units;
using cxDBData.Units;
using cxGridLevel.Units;
using cxClasses.Units;
using cxGridCustomView.Units;
using cxGridCustomTableView.Units;
using cxGridTableView.Units;
using cxGridDBTableView.Units;
using cxGrid.Units;
using cxCheckBox.Units;
using QGridMemoryDataSource.Units;
using LegendMatrix.Units;
using dimension.Units;
using filterdata.Units;
using RelatedDimGridForm.Units;
using RangeDlg.Units;
using LraTime.Units;
using LraConstants.Units;
using SeqDimDlg.Units;
using Borland.Vcl.Units;
using LraHelpDefs.Units;
using TreePathDim.Units;
using Borland.Vcl.Units;
using VCLHack.Units;
using FilterLikeItemsForm.Units;
using LRTypes.Units;
using Lra_Functions.Units;
using FrameKeyVals.Units;
using LraBaseForm.Units;
using Borland.Vcl.Units;
using dimension.Units;
using graphmetadatainfo.Units;
using Borland.Vcl.Units;
using dimension.Units;
using analysis_server_driver.Units;
using metadata.Units;


namespace FilterGridForm.Units {


	public sealed class FilterGridForm {

		/// <summary>
		/// ID_INDEX, NAME_INDEX and TYPE_INDEX run 0, 1, 2 as offsets from zero, so inserting an
		/// entry means shifting each later offset by hand.
		/// </summary>
		public const byte ID_INDEX = 0 + 0;
		public const byte NAME_INDEX = 0 + 1;
		public const byte TYPE_INDEX = 0 + 2;

		/// <summary>
		/// This second set restarts at zero, so DIM_NAMES_INDEX equals ID_INDEX and
		/// GROUP_TYPES_INDEX equals NAME_INDEX. The two sets must not be mixed.
		/// </summary>
		public const byte DIM_NAMES_INDEX = 0 + 0;
		public const byte GROUP_TYPES_INDEX = 0 + 1;
		/// <summary>
		/// Const fields are fixed at compile time, so this empty constructor has nothing to set up.
		/// </summary>
		static FilterGridForm() {
		}
	} // FilterGridForm
} // FilterGridForm.Units
