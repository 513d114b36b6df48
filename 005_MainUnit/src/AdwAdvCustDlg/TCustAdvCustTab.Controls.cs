// The optional page of the custom format dialog (TCustFormatDlg): written from its callers, no
// file held it.
using Borland.Vcl;
namespace AdwAdvCustDlg
{
   public partial class TCustAdvCustTab
   {
      public TEdit edIgnoreFlds = null;
      public TEdit edIgnoreLines = null;
      public TEdit edMachineName = null;
      public TCheckBox cbNeedConvert = null;
      /// <summary>
      /// Save button given through SetBtn; until then it is null, and FieldChange enables nothing.
      /// </summary>
      internal TButton m_BtnSave;
      internal LRTypes.TCustFmtAddInfo m_Info;

      public TCustAdvCustTab(System.ComponentModel.Component AOwner) : base(AOwner) { }
      public TCustAdvCustTab(System.ComponentModel.Component AOwner, int Dummy, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e) { }

      public void SetBtn(TButton Btn)
      {
         m_BtnSave = Btn;
      }

      public void SetData(LRTypes.TCustFmtAddInfo Info)
      {
         edIgnoreFlds.Text = Info.sIgFileds;
         // The ignored-lines count is shown as its decimal text, e.g. 3 shows "3".
         edIgnoreLines.Text = Info.iIgnorFirstLines.ToString();
         edMachineName.Text = Info.sMachineName;
         cbNeedConvert.Checked = Info.bNeedConvert;
      }

      public void GetData(ref LRTypes.TCustFmtAddInfo Info)
      {
         Info.sIgFileds = edIgnoreFlds.Text.Trim();
         // Text that is not a whole number, such as blank or "3a", stores 0 lines rather than
         // failing.
         Info.iIgnorFirstLines = Borland.Vcl.Units.SysUtils.StrToIntDef(edIgnoreLines.Text, 0);
         Info.sMachineName = edMachineName.Text.Trim();
         Info.bNeedConvert = cbNeedConvert.Checked;
      }

      /// <summary>
      /// Change handler shared by the fields: once SetBtn has given a button, any edit enables it,
      /// so saving is offered only after a change.
      /// </summary>
      public void FieldChange(object Sender)
      {
         if (m_BtnSave != null) m_BtnSave.Enabled = true;
      }
   }
}
