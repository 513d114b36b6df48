object fmRTFTextForm: TfmRTFTextForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 520
  ClientHeight = 300
  OnCreate = FormCreate
  object ImageList: TImageList
  end
  object ppmAddTag: TPopupMenu
    object mnuFirstName: TMenuItem
      Caption = 'First Name'
      OnClick = mnuFirstNameClick
    end
    object mnuSurname: TMenuItem
      Caption = 'Surname'
      OnClick = mnuSurnameClick
    end
    object mnuJobTitle: TMenuItem
      Caption = 'Job Title'
      OnClick = mnuJobTitleClick
    end
    object mnuOrganization: TMenuItem
      Caption = 'Organization'
      OnClick = mnuOrganizationClick
    end
  end
  object pnToolBar: TPanel
    Align = alTop
    Height = 30
    BevelOuter = 'bvNone'
    object CoolBar1: TCoolBar
      Align = alClient
      object tbBIUAllign: TToolBar
        Left = 0
        Top = 0
        Width = 230
        Height = 26
        Images = ImageList
        ShowCaptions = True
        object tbtnBold: TToolButton
          OnClick = tbtnBoldClick
          Caption = 'B'
          Style = tbsCheck
        end
        object tbtnItalic: TToolButton
          OnClick = tbtnItalicClick
          Caption = 'I'
          Style = tbsCheck
        end
        object tbtnUnderline: TToolButton
          OnClick = tbtnUnderlineClick
          Caption = 'U'
          Style = tbsCheck
        end
        object tbtnSeparator1: TToolButton
          Style = tbsSeparator
        end
        object tbtnAllignLeft: TToolButton
          OnClick = tbtnAllignLeftClick
          Caption = 'L'
          Style = tbsCheck
          Grouped = True
        end
        object tbtnAllignCenter: TToolButton
          OnClick = tbtnAllignCenterClick
          Caption = 'C'
          Style = tbsCheck
          Grouped = True
        end
        object tbtnAllignRight: TToolButton
          OnClick = tbtnAllignRightClick
          Caption = 'R'
          Style = tbsCheck
          Grouped = True
        end
        object tbtnTagSeparator: TToolButton
          Style = tbsSeparator
        end
        object tbtnAddTag: TToolButton
          Caption = 'Add Tag'
          OnClick = tbtnAddTagClick
          Style = tbsDropDown
          DropdownMenu = ppmAddTag
        end
      end
      object pnFont: TPanel
        Left = 234
        Top = 0
        Width = 280
        Height = 26
        BevelOuter = 'bvNone'
        object cbFont: TcxFontNameComboBox
          Left = 0
          Top = 2
          Width = 130
          Properties.OnChange = cbFontClick
        end
        object cbSize: TcxComboBox
          Left = 134
          Top = 2
          Width = 50
          Properties.Items.Strings = ('8' '9' '10' '11' '12' '14' '16' '18' '20' '24')
          Properties.OnChange = cbSizeClick
        end
        object cbColor: TcxColorComboBox
          Left = 188
          Top = 2
          Width = 90
          Properties.OnChange = cbColorChange
        end
      end
    end
  end
  object reText: TRichEdit
    Align = alClient
    OnSelectionChange = reTextSelectionChange
  end
end
