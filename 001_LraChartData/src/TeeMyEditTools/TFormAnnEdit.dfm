object FormAnnEdit: TFormAnnEdit
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 316
  ClientHeight = 644
  OnCreate = FormCreate
  OnShow = FormShow
  object LBTools: TListBox
    Left = 8
    Top = 8
    OnClick = LBToolsClick
    Width = 300
    Height = 150
  end
  object Panel1: TPanel
    Left = 8
    Top = 162
    Width = 200
    Height = 100
  end
  object Splitter1: TSplitter
    Left = 8
    Top = 64
  end
  object Panel3: TPanel
    Left = 8
    Top = 266
    Width = 200
    Height = 100
  end
  object btnClose: TButton
    Left = 8
    Top = 370
    OnClick = btnCloseClick
    Width = 174
  end
  object btnDelete: TButton
    OnClick = BDeleteClick
    Left = 8
    Top = 399
    Width = 174
  end
  object btnAdd: TButton
    Caption = 'Add'
    OnClick = BAddClick
    Left = 8
    Top = 428
  end
  object btnHelp: TButton
    Caption = 'Help'
    Left = 8
    Top = 457
    OnClick = btnHelpClick
  end
  object Chart: TCustomChart
    Left = 8
    Top = 486
    Width = 300
    Height = 150
  end
end
