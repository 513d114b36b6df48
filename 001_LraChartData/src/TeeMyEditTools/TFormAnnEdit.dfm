object FormAnnEdit: TFormAnnEdit
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 360
  OnCreate = FormCreate
  OnShow = FormShow
  object LBTools: TListBox
    Left = 8
    Top = 8
    OnClick = LBToolsClick
  end
  object Panel1: TPanel
    Left = 8
    Top = 36
  end
  object Splitter1: TSplitter
    Left = 8
    Top = 64
  end
  object Panel3: TPanel
    Left = 8
    Top = 92
  end
  object btnClose: TButton
    Left = 8
    Top = 120
    OnClick = btnCloseClick
  end
  object btnDelete: TButton
    OnClick = BDeleteClick
    Left = 8
    Top = 148
  end
  object btnAdd: TButton
    OnClick = BAddClick
    Left = 8
    Top = 176
  end
  object btnHelp: TButton
    Left = 8
    Top = 204
    OnClick = btnHelpClick
  end
  object Chart: TCustomChart
    Left = 8
    Top = 232
  end
end
