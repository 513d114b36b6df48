object TaskPaneForm: TTaskPaneForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 190
  ClientHeight = 600
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object Bevel1: TBevel
    Align = alTop
    Height = 2
  end
  object ToolBar1: TToolBar
    Align = alTop
    AutoSize = True
    object tbNext: TToolButton
      Caption = 'Next'
      OnClick = tbNextClick
    end
    object tbBack: TToolButton
      Caption = 'Back'
      OnClick = tbBackClick
    end
    object tbSeperator: TToolButton
      Style = tbsSeparator
    end
    object tbHome: TToolButton
      Caption = 'Home'
      OnClick = tbHomeClick
    end
    object tbHelp: TToolButton
      Caption = 'Help'
      OnClick = tbHelpClick
    end
  end
  object Bevel3: TBevel
    Align = alTop
    Height = 2
  end
  object pnlTaskPane: TScrollBox
    Align = alClient
    object pnlNxtAvl: TPanel
      Align = alTop
      Height = 109
      object lblNextAvStep: TLabel
        Caption = 'Next Av Step'
        WordWrap = True
        Left = 4
        Top = 4
        Width = 160
        Height = 30
      end
      object cbBreakdown: TcxComboBox
        Left = 4
        Top = 35
        Width = 160
      end
      object btDrill: TButton
        Caption = 'Drill'
        Left = 4
        Top = 61
        Width = 160
        Height = 40
        OnClick = btDrillClick
      end
    end
    object pnlFilterGroupView: TPanel
      Align = alTop
      Height = 441
      object pnlFilterView: TPanel
        Align = alTop
        Height = 397
        object lblCrntSettingView: TLabel
          Caption = 'Crnt Setting View'
          WordWrap = True
          Left = 4
          Top = 4
          Width = 160
          Height = 44
        end
        object lblTimeFromView: TLabel
          Caption = 'Time From View'
          WordWrap = True
          Left = 4
          Top = 49
          Width = 160
          Height = 30
        end
        object meTimeFromView: TMaskEdit
          Left = 4
          Top = 80
          Width = 100
        end
        object lblTimeToView: TLabel
          Caption = 'Time To View'
          WordWrap = True
          Left = 4
          Top = 106
          Width = 160
          Height = 30
        end
        object meTimeToView: TMaskEdit
          Left = 4
          Top = 137
          Width = 100
        end
        object lblFilterTxView: TLabel
          Caption = 'Filter Tx View'
          WordWrap = True
          Left = 4
          Top = 163
          Width = 160
          Height = 30
        end
        object lblFilterTxValView: TLabel
          Caption = 'Filter Tx Val View'
          WordWrap = True
          Left = 4
          Top = 194
          Width = 160
          Height = 30
        end
        object lblFilterDsView: TLabel
          Caption = 'Filter Ds View'
          WordWrap = True
          Left = 4
          Top = 225
          Width = 160
          Height = 30
        end
        object lblFilterDsValView: TLabel
          Caption = 'Filter Ds Val View'
          WordWrap = True
          Left = 4
          Top = 256
          Width = 160
          Height = 30
        end
        object lblFilterServerView: TLabel
          Caption = 'Filter Server View'
          WordWrap = True
          Left = 4
          Top = 287
          Width = 160
          Height = 30
        end
        object lblFilterServerValView: TLabel
          Caption = 'Filter Server Val View'
          WordWrap = True
          Left = 4
          Top = 318
          Width = 160
          Height = 30
        end
        object btFilterOKView: TButton
          Caption = 'Filter OK View'
          Left = 4
          Top = 349
          Width = 160
          Height = 40
          OnClick = btFilterOKViewClick
        end
      end
      object lblGroupView: TLabel
        Caption = 'Group View'
        WordWrap = True
        Align = alTop
        Height = 44
      end
    end
    object pnlFilterGroupEdit: TPanel
      Align = alTop
      Height = 644
      object rbFilterByEdit: TRadioButton
        Caption = 'Filter By Edit'
        Align = alTop
        Height = 44
      end
      object pnlFilterEdit: TPanel
        Align = alTop
        Height = 334
        object lblTimeFromEdit: TLabel
          Caption = 'Time From Edit'
          WordWrap = True
          Left = 4
          Top = 4
          Width = 160
          Height = 30
        end
        object meTimeFromEdit: TMaskEdit
          Left = 4
          Top = 35
          Width = 100
        end
        object lblTimeToEdit: TLabel
          Caption = 'Time To Edit'
          WordWrap = True
          Left = 4
          Top = 61
          Width = 160
          Height = 30
        end
        object meTimeToEdit: TMaskEdit
          Left = 4
          Top = 92
          Width = 100
        end
        object lblFilterTxEdit: TLabel
          Caption = 'Filter Tx Edit'
          WordWrap = True
          Left = 4
          Top = 118
          Width = 160
          Height = 44
        end
        object cbFilterTxEdit: TcxComboBox
          Left = 4
          Top = 163
          Width = 160
        end
        object lblFilterDsEdit: TLabel
          Caption = 'Filter Ds Edit'
          WordWrap = True
          Left = 4
          Top = 189
          Width = 160
          Height = 44
        end
        object cbFilterDsEdit: TcxComboBox
          Left = 4
          Top = 234
          Width = 160
        end
        object lblFilterServerEdit: TLabel
          Caption = 'Filter Server Edit'
          WordWrap = True
          Left = 4
          Top = 260
          Width = 160
          Height = 44
        end
        object cbFilterServerEdit: TcxComboBox
          Left = 4
          Top = 305
          Width = 160
        end
      end
      object Bevel2Edit: TBevel
        Align = alTop
        Height = 2
      end
      object rbGroupEdit: TRadioButton
        Caption = 'Group Edit'
        Align = alTop
        Height = 44
      end
      object pnlGroupByEdit: TPanel
        Align = alTop
        Height = 123
        object cbGroupEdit: TcxComboBox
          Left = 4
          Top = 4
          Width = 160
        end
        object rbByTxEdit: TRadioButton
          Caption = 'By Tx Edit'
          Left = 4
          Top = 30
          Width = 160
          Height = 44
        end
        object rbByServerEdit: TRadioButton
          Caption = 'By Server Edit'
          Left = 4
          Top = 75
          Width = 160
          Height = 44
        end
      end
      object pnlBtns: TPanel
        Align = alTop
        Height = 97
        object btFilterOKEdit: TButton
          Caption = 'Filter OK Edit'
          Left = 4
          Top = 4
          Width = 160
          Height = 40
          OnClick = btFilterOKEditClick
        end
        object btFilterCancelEdit: TButton
          Caption = 'Filter Cancel Edit'
          Left = 4
          Top = 49
          Width = 160
          Height = 40
          OnClick = btFilterCancelEditClick
        end
      end
    end
    object pnlGrouped: TPanel
      Align = alTop
      Height = 52
      object lblGroupedNote: TLabel
        Caption = 'Grouped Note'
        WordWrap = True
        Left = 4
        Top = 4
        Width = 160
        Height = 44
      end
    end
  end
  object ImageList1: TImageList
  end
end
