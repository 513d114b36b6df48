/*
 * Shows the properties of one selected measurement tree item in a frame with three panels: method,
 * transaction and request. Assigning MsrInfosCfg fetches the measurement collection from it,
 * clears the shown measurement and relabels the captions. The captions depend on the tree call
 * type and the IsTrans flag. SetMsr fills at most one panel, chosen by the measurement's meaning,
 * when its data is of type mstJ2EE_SR. It hides and empties each panel it did not fill.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using MsrInfo;
using J2EEMsrInfo;
using J2EE_SR_MsrInfo;

namespace MsrsTreeItemPropsJ2EE_SR
{
	[global::Borland.Delphi.TUnitName("MsrsTreeItemPropsJ2EE_SR")]
	public class TFrameMsrsTreeItemPropsJ2EE_SR : global::Borland.Vcl.TFrame
	{
		public TScrollBox ScrollBoxProps;
		public TPanel PanelMethodProps;
		public TLabel Label1;
		public TLabel Label2;
		public TBevel Bevel1;
		public TLabel lblPctTrans;
		public TLabel lblPctCaller;
		public TLabel LblMethodVal;
		public TLabel lblMethodSum;
		public TLabel lblMethodCount;
		public TLabel Label3;
		public TEdit edtMethodName;
		public TEdit edtClassName;
		public TEdit edtPctTrans;
		public TEdit edtCount;
		public TEdit edtAvg;
		public TEdit edtPackageName;
		public TPanel PanelTransProps;
		public TBevel Bevel2;
		public TLabel Label9;
		public TEdit edtTrxName;
		public TLabel lblTrxVal;
		public TLabel lblTrxSum;
		public TLabel lblTrxCount;
		public TEdit edtTrxCount;
		public TEdit edtTrxVal;
		public TEdit edtTrxSum;
		public TEdit edtPctCaller;
		public TEdit edtSum;
		public TPanel PanelRequestProps;
		public TBevel Bevel3;
		public TLabel LblReqName;
		public TLabel LblReqVal;
		public TLabel LblReqSum;
		public TLabel LblReqCount;
		public TEdit EdtReqName;
		public TEdit EdtReqCount;
		public TEdit EdtReqVal;
		public TEdit EdtReqSum;
		public TLabel LblLayerName;
		public TEdit EdtLayerName;
		/// <summary>
		/// Source of both FMsrInfos and the tree properties that ChangeLabalCaptions reads the call
		/// type from.
		/// </summary>
		internal IMsrInfosCfg FMsrInfosCfg = default;
		/// <summary>
		/// Null until a non-null configuration is assigned; while null, SetMsr shows nothing and
		/// ChangeLabalCaptions changes no caption.
		/// </summary>
		internal IMsrInfos FMsrInfos = default;
		/// <summary>
		/// Selects which caption lblPctTrans gets: percent of transaction when true, percent of
		/// root method when false.
		/// </summary>
		internal bool FIsTrans = default;

		/// <summary>
		/// FMsrInfos is updated before SetMsr runs, because SetMsr tests it; assigning null leaves
		/// FMsrInfos null and empties every panel.
		/// </summary>
		internal void SetMsrInfosCfg([In] IMsrInfosCfg Value)
		{
			FMsrInfosCfg = Value;
			if (FMsrInfosCfg != null)
			{
				FMsrInfos = FMsrInfosCfg.GetMsrInfos();
			}
			else
			{
				FMsrInfos = default;
			}
			// Clears the displayed measurement so values that came from the previous configuration
			// are not left on screen.
			SetMsr(default);
			ChangeLabalCaptions();
		}

		internal IMsrInfosCfg GetMsrInfosCfg()
		{
			IMsrInfosCfg result = default;
			result = FMsrInfosCfg;
			return result;
		}

		/// <summary>
		/// When FMsrInfos is null the captions keep whatever text they had. FMsrInfosCfg is read
		/// without a null test, which relies on SetMsrInfosCfg setting FMsrInfos only from a
		/// non-null configuration.
		/// </summary>
		internal void ChangeLabalCaptions()
		{
			if (FMsrInfos != null)
			{
				if (IsTrans)
				{
					lblPctTrans.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:PCT_OF_TRANS");
				}
				else
				{
					lblPctTrans.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:PCT_OF_ROOT_METHOD");
				}
				// Call types other than the two handled here leave the caller/called captions as
				// they were.
				switch (FMsrInfosCfg.GetTreeProps().CallType)
				{
					case global::MsrInfo.TTreeCallType.fttInclCallR:
						lblPctCaller.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:PCT_CALLER");
						LblMethodVal.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:METHOD_VAL_CALLER");
						lblMethodSum.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:METHOD_SUM_CALLER");
						lblMethodCount.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:METHOD_COUNT_CALLER");
						lblTrxVal.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:TRX_VAL_CALLER");
						lblTrxSum.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:TRX_SUM_CALLER");
						// The sum edit is placed 8 pixels right of the label as it measures after
						// the new caption is set; e.g. label Left 10 and Width 60 give edit Left
						// 78.
						edtTrxSum.Left = lblTrxSum.Left + lblTrxSum.Width + 8;
						lblTrxCount.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:TRX_COUNT_CALLER");
						LblReqVal.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:REQ_VAL_CALLER");
						LblReqSum.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:REQ_SUM_CALLER");
						EdtReqSum.Left = LblReqSum.Left + LblReqSum.Width + 8;
						LblReqCount.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:REQ_COUNT_CALLER");
						break;
					case global::MsrInfo.TTreeCallType.fttInclCallE:
						lblPctCaller.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:PCT_CALLED");
						LblMethodVal.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:METHOD_VAL_CALLED");
						lblMethodSum.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:METHOD_SUM_CALLED");
						lblMethodCount.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:METHOD_COUNT_CALLED");
						lblTrxVal.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:TRX_VAL_CALLED");
						lblTrxSum.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:TRX_SUM_CALLED");
						edtTrxSum.Left = lblTrxSum.Left + lblTrxSum.Width + 8;
						lblTrxCount.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:TRX_COUNT_CALLED");
						LblReqVal.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:REQ_VAL_CALLED");
						LblReqSum.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:REQ_SUM_CALLED");
						EdtReqSum.Left = LblReqSum.Left + LblReqSum.Width + 8;
						LblReqCount.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:REQ_COUNT_CALLED");
						break;
				}
			}
		}

		/// <summary>
		/// Re-running the caption update keeps lblPctTrans in step with the flag at once.
		/// </summary>
		internal void SetIsTrans([In] bool Value)
		{
			FIsTrans = Value;
			ChangeLabalCaptions();
		}

		/// <summary>
		/// No configuration yet, so SetMsr hides every panel until MsrInfosCfg is assigned.
		/// </summary>
		public TFrameMsrsTreeItemPropsJ2EE_SR(System.ComponentModel.Component AOwner) : base (AOwner)
		{
			FMsrInfos = default;
		}

		/// <summary>
		/// A null Msr, missing measurement data, a type other than mstJ2EE_SR or no configuration
		/// all leave J2EE_MsrData null, which hides and blanks all three panels.
		/// </summary>
		public void SetMsr(IMsrInfo Msr)
		{
			IJ2EE_SR_MsrData J2EE_MsrData = default;
			bool HasMethodProps = false;
			bool HasReqProps = false;
			bool HasTransProps = false;
			// The && chain stops at the first false test, so GetMsrData and GetMsrType are only
			// reached for a non-null Msr. The as cast yields null when the data does not implement
			// IJ2EE_SR_MsrData.
			if ((FMsrInfos != null) && (Msr != null) && (Msr.GetMsrData() != null) && (Msr.GetMsrData().GetMsrType() == TMsrType.mstJ2EE_SR))
			{
				J2EE_MsrData = Msr.GetMsrData() as IJ2EE_SR_MsrData;
			}
			HasMethodProps = false;
			HasTransProps = false;
			HasReqProps = false;
			if (J2EE_MsrData != null)
			{
				// A meaning not listed in the cases fills no panel, so all of them end up hidden.
				switch (J2EE_MsrData.Meaning)
				{
					case TJ2EEValMeaning.SERVER_REQUEST:
						EdtReqName.Text = Msr.GetPropFmt((ushort)TStatProperty.spName);
						// The value and the sum get the seconds unit appended through no(); the
						// count is shown as formatted, with no unit.
						EdtReqVal.Text = no(Msr.GetPropFmt((ushort)TStatProperty.spVal), global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:SECONDS_STR"));
						EdtReqCount.Text = Msr.GetPropFmt((ushort)TStatProperty.spCount);
						EdtReqSum.Text = no(Msr.GetPropFmt((ushort)TStatProperty.spSum), global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:SECONDS_STR"));
						HasReqProps = true;
						PanelRequestProps.Show();
						break;
					case TJ2EEValMeaning.INTERNAL_METHOD_CALLER:
					case TJ2EEValMeaning.INTERNAL_METHOD_CALLED:
					case TJ2EEValMeaning.EXTERNAL_METHOD_CALLER:
					case TJ2EEValMeaning.EXTERNAL_METHOD_CALLED:
					case TJ2EEValMeaning.UNKNOWN_METHOD_CALLS:

						// The method name comes from the spTrx property, while class, package and
						// layer come straight from the J2EE data.
						edtMethodName.Text = Msr.GetPropFmt((ushort)TStatProperty.spTrx);
						edtClassName.Text = J2EE_MsrData.AppClassName;
						edtPackageName.Text = J2EE_MsrData.PackageName;
						EdtLayerName.Text = J2EE_MsrData.LayerName;
						// The percent sign is added even when the formatted value is empty, giving
						// just "%" in that case, unlike the unit suffix added by no().
						edtPctTrans.Text = (Msr.GetPropFmt((ushort)TStatProperty.spAllPct) + "%");
						edtPctCaller.Text = (Msr.GetPropFmt((ushort)TStatProperty.spWholeTreePct) + "%");
						edtAvg.Text = no(Msr.GetPropFmt((ushort)TStatProperty.spVal), global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:SECONDS_STR"));
						edtCount.Text = Msr.GetPropFmt((ushort)TStatProperty.spCount);
						edtSum.Text = no(Msr.GetPropFmt((ushort)TStatProperty.spSum), global::Borland.Delphi.Units.System.LoadResString(typeof(global::MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR), "MsrsTreeItemPropsJ2EE_SR:SECONDS_STR"));
						HasMethodProps = true;
						PanelMethodProps.Show();
						break;
				}
			}
			// Each panel that was not filled is hidden and its edits emptied, so switching items
			// never shows stale values.
			if (!HasMethodProps)
			{
				PanelMethodProps.Hide();
				edtMethodName.Text = "";
				edtClassName.Text = "";
				edtPackageName.Text = "";
				EdtLayerName.Text = "";
				edtPctTrans.Text = "";
				edtPctCaller.Text = "";
				edtAvg.Text = "";
				edtCount.Text = "";
				edtSum.Text = "";
			}
			// Nothing in this method sets HasTransProps, so the transaction panel is hidden and
			// emptied on every call.
			if (!HasTransProps)
			{
				PanelTransProps.Hide();
				edtTrxName.Text = "";
				edtTrxVal.Text = "";
				edtTrxCount.Text = "";
				edtTrxSum.Text = "";
			}
			if (!HasReqProps)
			{
				PanelRequestProps.Hide();
				EdtReqName.Text = "";
				EdtReqVal.Text = "";
				EdtReqCount.Text = "";
				EdtReqSum.Text = "";
			}
		}

		/// <summary>
		/// Hidden from the designer's property list; the setter goes through SetMsrInfosCfg, so
		/// assigning it resets the shown item and relabels the captions.
		/// </summary>
		[Browsable(false)]
		public IMsrInfosCfg MsrInfosCfg
		{
			get
			{
				IMsrInfosCfg result = default;
				result = GetMsrInfosCfg();
				return result;
			}
			set
			{
				SetMsrInfosCfg(value);
			}
		}

		/// <summary>
		/// Setting this property relabels the captions through SetIsTrans.
		/// </summary>
		[Browsable(false)]
		public bool IsTrans
		{
			get
			{
				bool result = default;
				result = FIsTrans;
				return result;
			}
			set
			{
				SetIsTrans(value);
			}
		}

		/// <summary>
		/// Joins a formatted number and its unit with one space, e.g. "2.5" and a unit text u give
		/// "2.5 u". A null or empty number gives an empty string, so no lone unit is shown.
		/// </summary>
		private static string no(string Num, string Units)
		{
			string result = default;
			if (!string.IsNullOrEmpty(Num))
			{
				result = (Num + " " + Units);
			}
			else
			{
				result = "";
			}
			return result;
		}
	}
}
