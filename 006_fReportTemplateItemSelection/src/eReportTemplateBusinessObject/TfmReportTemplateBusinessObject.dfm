object fmReportTemplateBusinessObject: TfmReportTemplateBusinessObject
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 664
  ClientHeight = 617
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object ImageList: TImageList
  end
  object ActionList: TActionList
    Images = ImageList
    object anAdd: TAction
      Caption = 'Add'
      OnExecute = anAddExecute
    end
    object anDelete: TAction
      Caption = 'Delete'
      OnExecute = anDeleteExecute
    end
    object anUp: TAction
      Caption = 'Up'
      OnExecute = anUpExecute
    end
    object anDown: TAction
      Caption = 'Down'
      OnExecute = anDownExecute
    end
  end
  object OpenPictureDialog: TOpenPictureDialog
    OnCanClose = OpenPictureDialogCanClose
  end
  object pcPages: TcxPageControl
    Align = alClient
    Width = 664
    Height = 605
    object tshDetails: TcxTabSheet
      Caption = 'Details'
      Width = 316
      Height = 556
      object panDetailsTop: TPanel
        Align = alTop
        Height = 68
        BevelOuter = 'bvNone'
        Width = 121
        object grTitle: TcxGroupBox
          Align = alClient
          Caption = 'Title'
          Width = 121
          Height = 56
          object edTitle: TcxTextEdit
            Align = alClient
            Properties.OnChange = edTitlePropertiesChange
            OnExit = edTitleExit
          end
        end
      end
      object panDetailsBottom: TPanel
        Align = alBottom
        Height = 282
        BevelOuter = 'bvNone'
        Width = 316
        object gbGlobalSettings: TcxGroupBox
          Align = alClient
          Caption = 'Global Settings'
          Width = 316
          Height = 270
          object labScenarioTime: TLabel
            Left = 8
            Top = 28
            Caption = 'Scenario Time'
          end
          object edFilter: TcxButtonEdit
            Left = 8
            Top = 49
            Width = 300
            Properties.OnButtonClick = edFilterPropertiesButtonClick
            OnKeyDown = edFilterKeyDown
            OnKeyPress = edFilterKeyPress
          end
          object labScenarioTimePostfix: TLabel
            Left = 8
            Top = 77
            Caption = 'Scenario Time Postfix'
          end
          object labGranularity: TLabel
            Left = 8
            Top = 98
            Caption = 'Granularity'
          end
          object edGranularity: TcxSpinEdit
            Left = 8
            Top = 119
            Width = 80
          end
          object lbSec: TLabel
            Left = 8
            Top = 147
            Caption = 'Sec'
          end
          object labPrecision: TLabel
            Left = 8
            Top = 168
            Caption = 'Precision'
          end
          object edPrecision: TcxSpinEdit
            Left = 8
            Top = 189
            Width = 80
          end
          object labPrecisionInfo: TLabel
            Left = 8
            Top = 217
            Caption = 'Precision Info'
          end
          object chbIncludeThinkTime: TcxCheckBox
            Left = 8
            Top = 238
            Caption = 'Include Think Time'
            Width = 280
          end
        end
      end
      object panDetailsCenter: TPanel
        Align = alClient
        BevelOuter = 'bvNone'
        Width = 300
        Height = 194
        object gbDescr: TcxGroupBox
          Align = alClient
          Caption = 'Description'
          Width = 300
          Height = 182
          object memEditDescription: TcxMemo
            Align = alClient
            Width = 300
            Height = 150
          end
        end
      end
    end
    object tshContent: TcxTabSheet
      Caption = 'Content'
      Width = 656
      Height = 318
      object pnLeftList: TPanel
        Align = alLeft
        Width = 656
        BevelOuter = 'bvNone'
        Height = 191
        object ToolBarReportItems: TToolBar
          Align = alTop
          Images = ImageList
          ShowCaptions = True
          object tbAdd: TToolButton
            Action = anAdd
          end
          object tbDelete: TToolButton
            Action = anDelete
          end
          object tbMoveUp: TToolButton
            Action = anUp
          end
          object tbMoveDown: TToolButton
            Action = anDown
          end
        end
        object lwReportItems: TListView
          Align = alClient
          ViewStyle = vsList
          ReadOnly = True
          HideSelection = False
          OnSelectItem = lwReportItemsSelectItem
          OnKeyUp = lwReportItemsKeyUp
          OnKeyDown = lwReportItemsKeyDown
          Width = 300
          Height = 150
        end
      end
      object spContentsSplitter: TcxSplitter
        Align = alLeft
      end
      object pnRight: TPanel
        Align = alClient
        BevelOuter = 'bvNone'
        Width = 300
        Height = 306
        object gbDescription: TcxGroupBox
          Align = alTop
          Height = 182
          Caption = 'Description'
          Width = 300
          object memDescription: TcxMemo
            Align = alClient
            Properties.ReadOnly = True
            Width = 300
            Height = 150
          end
        end
        object pnCommonProperties: TPanel
          Align = alClient
          BevelOuter = 'bvNone'
          Width = 200
          Height = 112
          object pnRIEditForm: TPanel
            Align = alClient
            BevelOuter = 'bvNone'
            Width = 200
            Height = 100
          end
        end
      end
    end
    object tshFormat: TcxTabSheet
      Caption = 'Format'
      Width = 329
      Height = 577
      object panFormatLeft: TPanel
        Align = alLeft
        Width = 300
        BevelOuter = 'bvNone'
        Height = 344
        object boxFormatSections: TcxListBox
          Align = alClient
          Items.Strings = ('General' 'Page Header and Footer' 'Normal Font' 'Heading 1' 'Heading 2' 'Table')
          OnClick = boxFormatSectionsClick
          Width = 300
          Height = 150
        end
        object grFormatSectionDescr: TcxGroupBox
          Align = alBottom
          Height = 182
          Caption = 'Format Section Descr'
          Width = 300
          object boxFormatDescription: TcxMemo
            Align = alClient
            Properties.ReadOnly = True
            Width = 300
            Height = 150
          end
        end
      end
      object SplitterFormat: TcxSplitter
        Align = alLeft
      end
      object boxFormatPages: TcxPageControl
        Align = alClient
        Width = 329
        Height = 565
        object tsGeneral: TcxTabSheet
          Caption = 'General'
          Width = 321
          Height = 537
          object grFormatGeneral: TcxGroupBox
            Align = alTop
            Height = 297
            Caption = 'General'
            Width = 321
            object boxFormatCoverPage: TcxCheckBox
              Left = 8
              Top = 28
              Caption = 'Cover Page'
              Width = 280
            end
            object boxFormatTableOfContents: TcxCheckBox
              Left = 8
              Top = 56
              Caption = 'Table Of Contents'
              Width = 280
            end
            object boxInsertPagebreaksBetweenContentItems: TcxCheckBox
              Left = 8
              Top = 84
              Caption = 'Insert Pagebreaks Between Content Items'
              Width = 305
            end
            object boxFormatLogo: TcxCheckBox
              Left = 8
              Top = 112
              Caption = 'Logo'
              OnClick = boxFormatLogoClick
              Width = 280
            end
            object btnFormatLogo: TButton
              Left = 8
              Top = 140
              Width = 80
              Height = 25
              Caption = 'Logo'
              OnClick = btnFormatLogoClick
            end
            object boxFormatLogoImage: TcxImage
              Left = 8
              Top = 169
              Width = 120
              Height = 120
            end
          end
          object grFormatAuthor: TcxGroupBox
            Align = alClient
            Caption = 'Author'
            Width = 216
            Height = 228
            object labFormatFirstName: TLabel
              Left = 8
              Top = 28
              Caption = 'First Name'
            end
            object boxFormatAuthorFirstName: TcxTextEdit
              Left = 8
              Top = 49
              Width = 200
            end
            object labFormatSurname: TLabel
              Left = 8
              Top = 77
              Caption = 'Surname'
            end
            object boxFormatAuthorSurname: TcxTextEdit
              Left = 8
              Top = 98
              Width = 200
            end
            object labFormatJobTitle: TLabel
              Left = 8
              Top = 126
              Caption = 'Job Title'
            end
            object boxFormatAuthorJobTitle: TcxTextEdit
              Left = 8
              Top = 147
              Width = 200
            end
            object labFormatOrg: TLabel
              Left = 8
              Top = 175
              Caption = 'Organization'
            end
            object boxFormatAuthorOrg: TcxTextEdit
              Left = 8
              Top = 196
              Width = 200
            end
          end
        end
        object tsPageHeaderAndFooter: TcxTabSheet
          Caption = 'Page Header And Footer'
          Width = 200
          Height = 68
          object gbPageHeader: TcxGroupBox
            Align = alTop
            Height = 24
            Caption = 'Page Header'
            Width = 101
          end
          object pnTopSeparator: TPanel
            Align = alTop
            Height = 4
            BevelOuter = 'bvNone'
            Width = 200
          end
          object pnBottomSeparator: TPanel
            Align = alBottom
            Height = 4
            BevelOuter = 'bvNone'
            Width = 200
          end
          object gbPageFooter: TcxGroupBox
            Align = alBottom
            Height = 24
            Caption = 'Page Footer'
            Width = 101
          end
        end
        object tsNormalFont: TcxTabSheet
          Caption = 'Normal Font'
          Width = 101
          Height = 48
          object Panel1: TPanel
            Align = alClient
            BevelOuter = 'bvNone'
            Width = 101
            Height = 36
            object gbNormalFont: TcxGroupBox
              Align = alClient
              Caption = 'Normal Font'
              Width = 101
              Height = 24
            end
          end
        end
        object tsHeading1: TcxTabSheet
          Caption = 'Heading1'
          Width = 100
          Height = 48
          object Panel2: TPanel
            Align = alClient
            BevelOuter = 'bvNone'
            Width = 100
            Height = 36
            object gbHeading1: TcxGroupBox
              Align = alClient
              Caption = 'Heading1'
              Width = 80
              Height = 24
            end
          end
        end
        object tsHeading2: TcxTabSheet
          Caption = 'Heading2'
          Width = 100
          Height = 48
          object Panel3: TPanel
            Align = alClient
            BevelOuter = 'bvNone'
            Width = 100
            Height = 36
            object gbHeading2: TcxGroupBox
              Align = alClient
              Caption = 'Heading2'
              Width = 80
              Height = 24
            end
          end
        end
        object tsTable: TcxTabSheet
          Caption = 'Table'
          Width = 216
          Height = 217
          object Panel5: TPanel
            Align = alClient
            BevelOuter = 'bvNone'
            Width = 216
            Height = 205
            object gbTable: TcxGroupBox
              Align = alClient
              Caption = 'Table'
              Width = 216
              Height = 193
              object Panel6: TPanel
                Align = alTop
                Height = 61
                BevelOuter = 'bvNone'
                Width = 216
                object Label1: TLabel
                  Left = 8
                  Top = 8
                  Caption = 'Apply To'
                end
                object cbApplyToTableRow: TcxComboBox
                  Left = 8
                  Top = 29
                  Width = 200
                  Properties.Items.Strings = ('Header Row' 'Footer Row' 'Odd Row' 'Even Row')
                  Properties.OnChange = cbApplyToPropertiesChange
                end
              end
              object pnTableFont: TPanel
                Align = alClient
                BevelOuter = 'bvNone'
                Width = 200
                Height = 100
              end
            end
          end
        end
        object tsHeading3: TcxTabSheet
          Caption = 'Heading3'
          Width = 200
          Height = 112
          object Panel4: TPanel
            Align = alClient
            BevelOuter = 'bvNone'
            Width = 200
            Height = 100
          end
        end
      end
    end
  end
end
