object FormReportTemplateToolBar: TFormReportTemplateToolBar
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 520
  ClientHeight = 56
  OnCreate = FormCreate
  object ImagesFontStyle: TImageList
  end
  object ImagesCommon: TImageList
  end
  object ImageBorder: TImageList
  end
  object ImageListLineWidth: TImageList
  end
  object ImageListLineStyle: TImageList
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
    object N1: TMenuItem
      Caption = '-'
    end
    object mnuDate: TMenuItem
      Caption = 'Date'
      OnClick = mnuDateClick
    end
    object mnuTime: TMenuItem
      Caption = 'Time'
      OnClick = mnuTimeClick
    end
    object N2: TMenuItem
      Caption = '-'
    end
    object mnuReportTitle: TMenuItem
      Caption = 'Report Title'
      OnClick = mnuReportTitleClick
    end
    object mnuPageNumber: TMenuItem
      Caption = 'Page Number'
      OnClick = mnuPageNumberClick
    end
    object mnuTotalPageCount: TMenuItem
      Caption = 'Total Page Count'
      OnClick = mnuTotalPageCountClick
    end
  end
  object CoolBar: TCoolBar
    Align = alClient
    object pnFontName: TPanel
      Left = 0
      Top = 0
      Width = 200
      Height = 26
      BevelOuter = 'bvNone'
      object cbFontName: TcxFontNameComboBox
        Left = 0
        Top = 2
        Width = 140
        Properties.OnChange = cbFontNamePropertiesChange
      end
      object cbFontSize: TcxComboBox
        Left = 144
        Top = 2
        Width = 52
        Properties.Items.Strings = ('8' '9' '10' '11' '12' '14' '16' '18' '20' '24')
        Properties.OnChange = cbFontSizePropertiesChange
      end
    end
    object tbFontStyle: TToolBar
      Left = 204
      Top = 0
      Width = 170
      Height = 26
      Images = ImagesFontStyle
      ShowCaptions = True
      object btnBold: TToolButton
        OnClick = btnBoldClick
        Caption = 'B'
        Style = tbsCheck
      end
      object btnItalic: TToolButton
        OnClick = btnItalicClick
        Caption = 'I'
        Style = tbsCheck
      end
      object btnUnderline: TToolButton
        OnClick = btnUnderlineClick
        Caption = 'U'
        Style = tbsCheck
      end
      object ToolButton4: TToolButton
        Style = tbsSeparator
      end
      object btnAlignLeft: TToolButton
        OnClick = btnAlignLeftClick
        Caption = 'L'
        Style = tbsCheck
        Grouped = True
      end
      object btnAlignCenter: TToolButton
        OnClick = btnAlignLeftClick
        Caption = 'C'
        Style = tbsCheck
        Grouped = True
      end
      object btnAlignRight: TToolButton
        OnClick = btnAlignLeftClick
        Caption = 'R'
        Style = tbsCheck
        Grouped = True
      end
    end
    object pnFontColor: TPanel
      Left = 378
      Top = 0
      Width = 110
      Height = 26
      BevelOuter = 'bvNone'
      object cbFontColor: TcxColorComboBox
        Left = 0
        Top = 2
        Width = 106
        Properties.OnChange = cbFontColorPropertiesChange
      end
    end
    object pnBackColor: TPanel
      Left = 0
      Top = 28
      Width = 110
      Height = 26
      BevelOuter = 'bvNone'
      object cbBackColor: TcxColorComboBox
        Left = 0
        Top = 2
        Width = 106
        Properties.OnChange = cbBackColorPropertiesChange
      end
    end
    object tbTag: TToolBar
      Left = 114
      Top = 28
      Width = 40
      Height = 26
      Images = ImagesCommon
      object ToolButton1: TToolButton
        Caption = 'Add Tag'
        Style = tbsDropDown
        DropdownMenu = ppmAddTag
      end
    end
    object pnBorders: TPanel
      Left = 158
      Top = 28
      Width = 110
      Height = 26
      BevelOuter = 'bvNone'
      object pnBorder: TPanel
        Align = alClient
        BevelOuter = 'bvNone'
        object ToolBar2: TToolBar
          Align = alClient
          Images = ImageBorder
          ShowCaptions = True
          object tbBorderBottom: TToolButton
            Caption = 'Border Bottom'
            OnClick = tbBorderBottomClick
            Style = tbsCheck
          end
          object tbBorderTop: TToolButton
            Caption = 'Border Top'
            OnClick = tbBorderTopClick
            Style = tbsCheck
          end
          object tbBorderLeft: TToolButton
            Caption = 'Border Left'
            OnClick = tbBorderLeftClick
            Style = tbsCheck
          end
          object tbBorderRight: TToolButton
            Caption = 'Border Right'
            OnClick = tbBorderRightClick
            Style = tbsCheck
          end
        end
      end
    end
    object pnBorderStyle: TPanel
      Left = 272
      Top = 28
      Width = 450
      Height = 26
      BevelOuter = 'bvNone'
      object labBorderWidth: TLabel
        Left = 0
        Top = 6
        Caption = 'Border Width'
      end
      object boxBorderWidth: TcxImageComboBox
        Left = 74
        Top = 2
        Width = 70
        Items.Strings = ('1' '2' '3' '4' '5')
        Properties.OnChange = boxBorderWidthPropertiesChange
      end
      object labBorderStyle: TLabel
        Left = 150
        Top = 6
        Caption = 'Border Style'
      end
      object boxBorderStyle: TcxImageComboBox
        Left = 222
        Top = 2
        Width = 70
        Items.Strings = ('Solid' 'Dash' 'Dot' 'DashDot' 'DashDotDot')
        Properties.OnChange = boxBorderStylePropertiesChange
      end
      object labBorderColor: TLabel
        Left = 298
        Top = 6
        Caption = 'Border Color'
      end
      object boxBorderColor: TcxColorComboBox
        Left = 370
        Top = 2
        Width = 80
        Properties.OnChange = boxBorderColorPropertiesChange
      end
    end
  end
end
