// The mandatory page of the custom format dialog (TCustFormatDlg): written from its callers, no
// file held it.
using Borland.Vcl;
namespace AdwManCustTab
{
   public partial class TCustManFmtTab
   {
      public TEdit edFileExt = null;
      public TComboBox cmbSep = null;
      public TEdit edDateCol = null;
      public TEdit edTimeCol = null;
      public TCheckBox cbMasterCol = null;
      public TEdit edMasterCol = null;
      public TComboBox cmbDateFormat = null;
      /// <summary>
      /// Save button given through SetBtn; FieldChange enables it only once it is set.
      /// </summary>
      internal TButton m_BtnSave;

      public TCustManFmtTab(System.ComponentModel.Component AOwner) : base(AOwner) { }
      public TCustManFmtTab(System.ComponentModel.Component AOwner, int Dummy, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e) { }

      /// <summary>The field separator as MyFormats.ini keeps it: wrapped in '@'.</summary>
      public string SepString
      {
         // A blank separator stays blank rather than "@@"; a comma becomes "@,@".
         get { return cmbSep.Text == "" ? "" : "@" + cmbSep.Text + "@"; }
      }

      public void SetBtn(TButton Btn)
      {
         m_BtnSave = Btn;
      }

      public void SetData(LRTypes.TCustFmtAddInfo Info)
      {
         string Sep = Info.sDelimiter;
         // Strips one '@' from each end, so "@;@" shows ";". A lone "@" or text without both marks
         // is shown as stored.
         if (Sep.Length >= 2 && Sep.StartsWith("@") && Sep.EndsWith("@")) Sep = Sep.Substring(1, Sep.Length - 2);
         cmbSep.Text = Sep;
         edFileExt.Text = Info.sFileExt;
         edDateCol.Text = Info.iDateCol.ToString();
         edTimeCol.Text = Info.iTimeCol.ToString();
         // A negative master column means none: the box is cleared and the edit is emptied and
         // disabled.
         cbMasterCol.Checked = Info.iMasterCol >= 0;
         edMasterCol.Text = Info.iMasterCol >= 0 ? Info.iMasterCol.ToString() : "";
         edMasterCol.Enabled = cbMasterCol.Checked;
         cmbDateFormat.ItemIndex = Info.iDateFormat;
      }

      public void GetData(ref LRTypes.TCustFmtAddInfo Info)
      {
         Info.sDelimiter = SepString;
         Info.sFileExt = edFileExt.Text.Trim();
         // Unparsable column text keeps the value Info already held, unlike the master column,
         // which falls back to -1.
         Info.iDateCol = Borland.Vcl.Units.SysUtils.StrToIntDef(edDateCol.Text, Info.iDateCol);
         Info.iTimeCol = Borland.Vcl.Units.SysUtils.StrToIntDef(edTimeCol.Text, Info.iTimeCol);
         Info.iMasterCol = cbMasterCol.Checked ? Borland.Vcl.Units.SysUtils.StrToIntDef(edMasterCol.Text, -1) : -1;
         // With no format picked (ItemIndex -1) the stored date format is left as it was.
         if (cmbDateFormat.ItemIndex >= 0) Info.iDateFormat = cmbDateFormat.ItemIndex;
      }

      public void FieldChange(object Sender)
      {
         // The master column edit is usable only while its box is checked, as SetData sets it.
         edMasterCol.Enabled = cbMasterCol.Checked;
         if (m_BtnSave != null) m_BtnSave.Enabled = true;
      }
   }
}
