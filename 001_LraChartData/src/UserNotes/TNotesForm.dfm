object NotesForm: TNotesForm
  Left = 0
  Top = 0
  Caption = 'Notes Form'
  ClientWidth = 320
  ClientHeight = 200
  OnCloseQuery = FormCloseQuery
  OnCreate = FormCreate
  object NotesMemo: TMemo
    Align = alClient
    ScrollBars = ssBoth
    OnChange = UpdateCahnged
  end
end
