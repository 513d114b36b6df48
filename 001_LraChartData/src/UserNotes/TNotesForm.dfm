object NotesForm: TNotesForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 400
  ClientHeight = 150
  OnCloseQuery = FormCloseQuery
  OnCreate = FormCreate
  object NotesMemo: TMemo
    Align = alClient
    ScrollBars = ssVertical
    OnChange = UpdateCahnged
  end
end
