object NotesForm: TNotesForm
  Left = 0
  Top = 0
  Caption = 'Notes Form'
  ClientWidth = 300
  ClientHeight = 162
  OnCloseQuery = FormCloseQuery
  OnCreate = FormCreate
  object NotesMemo: TMemo
    Align = alClient
    ScrollBars = ssBoth
    OnChange = UpdateCahnged
    Width = 300
    Height = 150
  end
end
