/*
 * Declares the dialog's VCL controls and the two fields that SetData fills and GetData reads; the
 * constructor only passes the owner to the base form.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace AppOptionsGeneralDlg {
	[TUnitName("AppOptionsGeneralDlg")]
	public partial class TfrmAppOptionsGeneral : LraBaseForm.TAForm {
		public TRadioGroup rgTimeFormat;
		public TGroupBox gbDirSelect;
		public TRadioButton rbMostrec;
		public TRadioButton rbSpecDir;
		public TEdit edDirs;
		public TLabel lbDirLoc;
		public TButton btnSelectDir;
		public TGroupBox gbLogCfg;
		public TCheckBox cbGenLog;
		public TGroupBox gbTempStorage;
		public TRadioButton rbWinTempDir;
		public TRadioButton rbUserTemDir;
		public TEdit edUTempDir;
		public TButton btnSelectTempDir;
		public TLabel lbTempDirLoc;
		public TGroupBox gbSummary;
		public TLabel lbPercentile;
		public TEdit edPercentile;
		public TUpDown udPercentile;
		public TLabel lblWorstTrans;
		public TEdit edWorstTrans;
		public TUpDown udWorstTrans;
		public TLabel Label1;
		public TImage imgNextRunOnly;
		public TMemo mmNotificationNewResult;
		public TGroupBox gbStartPage;
		public TCheckBox chkShowStartPageOnStartUp;
		/// <summary>
		/// Percentile text read from the summary ini; GetData replaces this text with the new
		/// value, and udPercentileClick puts it back into the edit.
		/// </summary>
		internal string m_OldPercent;
		/// <summary>
		/// Worst-transactions count as loaded; GetData rewrites the ini only when the edit differs
		/// from it.
		/// </summary>
		internal string m_OldWorstTrans;

		public TfrmAppOptionsGeneral(System.ComponentModel.Component AOwner) : base(AOwner) {
		}
	}
}
