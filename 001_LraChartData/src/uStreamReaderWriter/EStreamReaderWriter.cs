/*
 * Declares one exception type that derives directly from System.Exception and adds no state of its
 * own; each constructor only forwards its arguments to the matching base constructor.
 */
namespace uStreamReaderWriter {
using Borland.Delphi;

using System.Windows.Forms;
using cxDataStorage;
using cxGridCardView;
using cxGridTableView;
using cxControls;
using cxGraphics;
using cxFilter;
using cxStyles;
using cxGrid;
using cxEdit;
using cxCheckBox;
using cxDropDownEdit;
using cxCurrencyEdit;
using cxMRUEdit;
using cxImageComboBox;
using cxTrackBar;
using cxSpinEdit;
using cxLabel;
using cxButtonEdit;
using cxCalendar;
using cxMaskEdit;
using cxButtons;
using cxHyperLinkEdit;
using RCW_PCLogger;

/// <summary>
/// The attribute records the unit name this type belongs to.
/// </summary>
[Borland.Delphi.TUnitNameAttribute("uStreamReaderWriter")]public class EStreamReaderWriter : System.Exception {
public EStreamReaderWriter() : base() {
}

public EStreamReaderWriter(string message) : base(message){
}

/// <summary>
/// The wrapped exception becomes the base InnerException, so handlers can still reach the original
/// cause.
/// </summary>
public EStreamReaderWriter(string message, System.Exception innerException) : base(message, innerException){
}}

}
