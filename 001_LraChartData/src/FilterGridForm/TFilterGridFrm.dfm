object FilterGridFrm: TFilterGridFrm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 332
  ClientHeight = 277
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnResize = FormResize
  OnShow = FormShow
  object FilterGrid: TStringGrid
    Left = 8
    Top = 8
    Width = 316
    Height = 120
  end
  object labFilterCondition: TLabel
    Caption = 'Filter Condition'
    Left = 8
    Top = 132
  end
  object DimValueChkLst: TCheckListBox
    Visible = False
    Left = 8
    Top = 32
    Width = 300
    Height = 92
    OnClick = DimValueChkLstClick
    OnClickCheck = DimValueChkLstClickCheck
    OnExit = DimValueChkLstExit
    OnMouseMove = DimValueChkLstMouseMove
  end
  object CmbDimValues: TComboBox
    Visible = False
    Left = 8
    Top = 8
    OnChange = CmbDimValuesChange
  end
  object cmbCheckListPanel: TPanel
    Visible = False
    Left = 8
    Top = 8
    Width = 200
    Height = 24
    object BtnDrop: TBitBtn
      Caption = 'Drop'
      Align = alRight
      Width = 48
      OnClick = BtnDropClick
    end
    object DimValueEdit: TEdit
      Align = alClient
      OnChange = DimValueEditChange
      OnKeyDown = DimValueEditKeyDown
    end
  end
  object FrmKeyVals: TFrmKeyVals
    Left = 8
    Top = 153
  end
  object dxPopupEdit: TcxPopupEdit
    Visible = False
    Left = 8
    Top = 8
    Properties.OnCloseUp = dxPopupEditCloseUp
  end
  object dxPickEditSelectOne: TComboBox
    Visible = False
    Left = 8
    Top = 8
  end
  object DimentionNameTimer: TTimer
    OnTimer = DimentionNameTimerTimer
  end
  object boxMeasurementsPopup: TcxPopupEdit
    Visible = False
    Properties.PopupControl = panMeasurementsGrid
    Properties.OnCloseUp = boxMeasurementsPopupPropertiesCloseUp
    Properties.OnInitPopup = boxMeasurementsPopupPropertiesInitPopup
    Left = 8
    Top = 8
  end
  object panMeasurementsGrid: TPanel
    Visible = False
    Left = 8
    Top = 8
    Width = 300
    Height = 224
    object Grid: TcxGrid
      Align = alClient
      object GridLevel: TcxGridLevel
        GridView = GridView
      end
      object GridView: TcxGridTableView
        OnKeyDown = GridViewKeyDown
        OnCellClick = GridViewCellClick
        object GridColumn_CheckBox: TcxGridColumn
        end
        object GridColumn_Name: TcxGridColumn
        end
      end
    end
    object panMeasurementsButtons: TPanel
      Align = alBottom
      Height = 124
      object btnMeasurements_CheckAll: TBitBtn
        Caption = 'Measurements Check All'
        OnClick = btnMeasurements_Operation
        Left = 8
        Top = 4
        Width = 180
      end
      object btnMeasurements_UnCheckAll: TBitBtn
        Caption = 'Measurements Un Check All'
        OnClick = btnMeasurements_Operation
        Left = 8
        Top = 33
        Width = 180
      end
      object btnMeasurements_InvertAll: TBitBtn
        Caption = 'Measurements Invert All'
        OnClick = btnMeasurements_Operation
        Left = 8
        Top = 62
        Width = 180
      end
      object btnClosePopup: TBitBtn
        Caption = 'Close Popup'
        Left = 8
        Top = 91
        Width = 180
        OnClick = btnClosePopupClick
      end
    end
  end
  object TimeEdgeFilter: TimeEdgeFilterRec
  end
end
