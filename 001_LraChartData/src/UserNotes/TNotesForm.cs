/*
 * Edits a chart document's user notes in a memo that stays above other windows. GetData loads the
 * notes and clears the changed flag. Save writes them back to the document. Closing the form hides
 * it instead, unless the close request comes from the application's main form.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace UserNotes {
[Borland.Delphi.TUnitName("UserNotes")]
public class TNotesForm : LRView.TLra_ChartView
{
  public Borland.Vcl.TMemo NotesMemo;

  internal bool m_bChanged;

  public void FormCreate(object Sender)
  {
    m_bChanged = false;
    // HWND_TOPMOST with SWP_NOSIZE and SWP_NOMOVE keeps the form above other windows without
    // moving or resizing it.
    Borland.Vcl.Units.Windows.SetWindowPos(Handle, new System.IntPtr(-1), 0, 0, 0, 0, 3u);
  }

  public void FormCloseQuery(object Sender, ref bool CanClose)
  {
    // Any other sender only hides the form and cancels the close, so the form and its notes stay
    // alive for reuse.
    if ( !object.Equals(Sender, Borland.Vcl.Units.Forms.Application.MainForm) )
    {
      Hide();
      CanClose = false;
    }
  }


  public void UpdateCahnged(object Sender)
  {
    m_bChanged = true;
  }


  /// <summary>
  /// Save leaves m_bChanged set; only GetData clears it.
  /// </summary>
  public override void Save()
  {
    if ( m_Document != null )
    {
      // An empty memo saves only over notes the document already has, so a document without
      // notes gets none, and clearing every line clears them.
      if (NotesMemo.Lines.Count > 0 || m_Document.GetUserNotes != null)
        m_Document.SetUserNotes( NotesMemo.Lines );
    }
  }


  public override void CopyToClipBoard()
  {
    Borland.Vcl.Units.Clipbrd.Clipboard().AsText = NotesMemo.Lines.Text;
  }


  [System.ComponentModel.Browsable(false)]
  public bool MemeChanged
  {
    get
    {
      bool result = m_bChanged;
      return result;
    }

    set
    {
      m_bChanged = value;
    }
  }


  protected internal override void GetData()
  {
    Borland.Vcl.TStringList tmp;
    NotesMemo.Lines.Clear();
    if ( m_Document != null )
    {
      tmp = m_Document.GetUserNotes;
      if ( tmp != null )
        NotesMemo.Lines = tmp;
    }
    // Cleared after loading, so text put into the memo by loading does not count as a user edit.
    m_bChanged = false;
  }


  static TNotesForm()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UserNotes.Units.UserNotes).TypeHandle);
  }


  public TNotesForm(System.ComponentModel.Component AOwner) : base(AOwner)
  {
  }

  public TNotesForm(System.ComponentModel.Component AOwner, LraChart.TLra_Chart Document) : base(AOwner, Document)
  {
  }

  [Borland.Delphi.TIdentifier("CreateNew")]
  public TNotesForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310) (0))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a) : base(AOwner, Dummy, a)
  {
  }
}

}
