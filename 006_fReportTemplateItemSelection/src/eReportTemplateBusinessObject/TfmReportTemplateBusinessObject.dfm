object fmReportTemplateBusinessObject: TfmReportTemplateBusinessObject
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 600
  ClientHeight = 460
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
    object tshDetails: TcxTabSheet
      Caption = 'Details'
      object panDetailsTop: TPanel
        Align = alTop
        Height = 48
        BevelOuter = 'bvNone'
        object grTitle: TcxGroupBox
          Align = alClient
          Caption = 'Title'
          object edTitle: TcxTextEdit
            Align = alClient
            Properties.OnChange = edTitlePropertiesChange
            OnExit = edTitleExit
          end
        end
      end
      object panDetailsBottom: TPanel
        Align = alBottom
        Height = 130
        BevelOuter = 'bvNone'
        object gbGlobalSettings: TcxGroupBox
          Align = alClient
          Caption = 'Global Settings'
          object labScenarioTime: TLabel
            Left = 8
            Top = 22
            Caption = 'Scenario Time'
          end
          object edFilter: TcxButtonEdit
            Left = 120
            Top = 18
            Width = 300
            Properties.OnButtonClick = edFilterPropertiesButtonClick
            OnKeyDown = edFilterKeyDown
            OnKeyPress = edFilterKeyPress
          end
          object labScenarioTimePostfix: TLabel
            Left = 428
            Top = 22
            Caption = 'Scenario Time Postfix'
          end
          object labGranularity: TLabel
            Left = 8
            Top = 50
            Caption = 'Granularity'
          end
          object edGranularity: TcxSpinEdit
            Left = 120
            Top = 46
            Width = 80
          end
          object lbSec: TLabel
            Left = 208
            Top = 50
            Caption = 'Sec'
          end
          object labPrecision: TLabel
            Left = 8
            Top = 78
            Caption = 'Precision'
          end
          object edPrecision: TcxSpinEdit
            Left = 120
            Top = 74
            Width = 80
          end
          object labPrecisionInfo: TLabel
            Left = 208
            Top = 78
            Caption = 'Precision Info'
          end
          object chbIncludeThinkTime: TcxCheckBox
            Left = 8
            Top = 100
            Caption = 'Include Think Time'
            Width = 280
          end
        end
      end
      object panDetailsCenter: TPanel
        Align = alClient
        BevelOuter = 'bvNone'
        object gbDescr: TcxGroupBox
          Align = alClient
          Caption = 'Description'
          object memEditDescription: TcxMemo
            Align = alClient
          end
        end
      end
    end
    object tshContent: TcxTabSheet
      Caption = 'Content'
      object pnLeftList: TPanel
        Align = alLeft
        Width = 240
        BevelOuter = 'bvNone'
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
        end
      end
      object spContentsSplitter: TcxSplitter
        Align = alLeft
      end
      object pnRight: TPanel
        Align = alClient
        BevelOuter = 'bvNone'
        object gbDescription: TcxGroupBox
          Align = alTop
          Height = 80
          Caption = 'Description'
          object memDescription: TcxMemo
            Align = alClient
            Properties.ReadOnly = True
          end
        end
        object pnCommonProperties: TPanel
          Align = alClient
          BevelOuter = 'bvNone'
          object pnRIEditForm: TPanel
            Align = alClient
            BevelOuter = 'bvNone'
          end
        end
      end
    end
    object tshFormat: TcxTabSheet
      Caption = 'Format'
      object panFormatLeft: TPanel
        Align = alLeft
        Width = 160
        BevelOuter = 'bvNone'
        object boxFormatSections: TcxListBox
          Align = alClient
          Items.Strings = ('General' 'Page Header and Footer' 'Normal Font' 'Heading 1' 'Heading 2' 'Table')
          OnClick = boxFormatSectionsClick
        end
        object grFormatSectionDescr: TcxGroupBox
          Align = alBottom
          Height = 120
          Caption = 'Format Section Descr'
          object boxFormatDescription: TcxMemo
            Align = alClient
            Properties.ReadOnly = True
          end
        end
      end
      object SplitterFormat: TcxSplitter
        Align = alLeft
      end
      object boxFormatPages: TcxPageControl
        Align = alClient
        object tsGeneral: TcxTabSheet
          Caption = 'General'
          object grFormatGeneral: TcxGroupBox
            Align = alTop
            Height = 150
            Caption = 'General'
            object boxFormatCoverPage: TcxCheckBox
              Left = 8
              Top = 20
              Caption = 'Cover Page'
              Width = 280
            end
            object boxFormatTableOfContents: TcxCheckBox
              Left = 8
              Top = 44
              Caption = 'Table Of Contents'
              Width = 280
            end
            object boxInsertPagebreaksBetweenContentItems: TcxCheckBox
              Left = 8
              Top = 68
              Caption = 'Insert Pagebreaks Between Content Items'
              Width = 280
            end
            object boxFormatLogo: TcxCheckBox
              Left = 8
              Top = 92
              Caption = 'Logo'
              OnClick = boxFormatLogoClick
              Width = 280
            end
            object btnFormatLogo: TButton
              Left = 120
              Top = 90
              Width = 80
              Height = 25
              Caption = 'Logo'
              OnClick = btnFormatLogoClick
            end
            object boxFormatLogoImage: TcxImage
              Left = 210
              Top = 20
              Width = 120
              Height = 120
            end
          end
          object grFormatAuthor: TcxGroupBox
            Align = alClient
            Caption = 'Author'
            object labFormatFirstName: TLabel
              Left = 8
              Top = 24
              Caption = 'First Name'
            end
            object boxFormatAuthorFirstName: TcxTextEdit
              Left = 110
              Top = 20
              Width = 200
            end
            object labFormatSurname: TLabel
              Left = 8
              Top = 52
              Caption = 'Surname'
            end
            object boxFormatAuthorSurname: TcxTextEdit
              Left = 110
              Top = 48
              Width = 200
            end
            object labFormatJobTitle: TLabel
              Left = 8
              Top = 80
              Caption = 'Job Title'
            end
            object boxFormatAuthorJobTitle: TcxTextEdit
              Left = 110
              Top = 76
              Width = 200
            end
            object labFormatOrg: TLabel
              Left = 8
              Top = 108
              Caption = 'Organization'
            end
            object boxFormatAuthorOrg: TcxTextEdit
              Left = 110
              Top = 104
              Width = 200
            end
          end
        end
        object tsPageHeaderAndFooter: TcxTabSheet
          Caption = 'Page Header And Footer'
          object gbPageHeader: TcxGroupBox
            Align = alTop
            Height = 150
            Caption = 'Page Header'
          end
          object pnTopSeparator: TPanel
            Align = alTop
            Height = 4
            BevelOuter = 'bvNone'
          end
          object pnBottomSeparator: TPanel
            Align = alBottom
            Height = 4
            BevelOuter = 'bvNone'
          end
          object gbPageFooter: TcxGroupBox
            Align = alBottom
            Height = 150
            Caption = 'Page Footer'
          end
        end
        object tsNormalFont: TcxTabSheet
          Caption = 'Normal Font'
          object Panel1: TPanel
            Align = alClient
            BevelOuter = 'bvNone'
            object gbNormalFont: TcxGroupBox
              Align = alClient
              Caption = 'Normal Font'
            end
          end
        end
        object tsHeading1: TcxTabSheet
          Caption = 'Heading1'
          object Panel2: TPanel
            Align = alClient
            BevelOuter = 'bvNone'
            object gbHeading1: TcxGroupBox
              Align = alClient
              Caption = 'Heading1'
            end
          end
        end
        object tsHeading2: TcxTabSheet
          Caption = 'Heading2'
          object Panel3: TPanel
            Align = alClient
            BevelOuter = 'bvNone'
            object gbHeading2: TcxGroupBox
              Align = alClient
              Caption = 'Heading2'
            end
          end
        end
        object tsTable: TcxTabSheet
          Caption = 'Table'
          object Panel5: TPanel
            Align = alClient
            BevelOuter = 'bvNone'
            object gbTable: TcxGroupBox
              Align = alClient
              Caption = 'Table'
              object Panel6: TPanel
                Align = alTop
                Height = 32
                BevelOuter = 'bvNone'
                object Label1: TLabel
                  Left = 8
                  Top = 8
                  Caption = 'Apply To'
                end
                object cbApplyToTableRow: TcxComboBox
                  Left = 90
                  Top = 4
                  Width = 200
                  Properties.Items.Strings = ('Header Row' 'Footer Row' 'Odd Row' 'Even Row')
                  Properties.OnChange = cbApplyToPropertiesChange
                end
              end
              object pnTableFont: TPanel
                Align = alClient
                BevelOuter = 'bvNone'
              end
            end
          end
        end
        object tsHeading3: TcxTabSheet
          Caption = 'Heading3'
          object Panel4: TPanel
            Align = alClient
            BevelOuter = 'bvNone'
          end
        end
      end
    end
  end
end
