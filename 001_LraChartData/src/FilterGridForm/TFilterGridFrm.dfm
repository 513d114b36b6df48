object FilterGridFrm: TFilterGridFrm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 520
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnResize = FormResize
  OnShow = FormShow
  object FilterGrid: TStringGrid
    Left = 8
    Top = 8
  end
  object labFilterCondition: TLabel
    Left = 8
    Top = 36
  end
  object DimValueChkLst: TCheckListBox
    Visible = False
    Left = 8
    Top = 64
    OnClick = DimValueChkLstClick
    OnClickCheck = DimValueChkLstClickCheck
    OnExit = DimValueChkLstExit
    OnMouseMove = DimValueChkLstMouseMove
  end
  object CmbDimValues: TComboBox
    Left = 8
    Top = 92
    OnChange = CmbDimValuesChange
  end
  object cmbCheckListPanel: TPanel
    Left = 8
    Top = 120
  end
  object BtnDrop: TBitBtn
    Left = 8
    Top = 148
    OnClick = BtnDropClick
  end
  object DimValueEdit: TEdit
    Left = 8
    Top = 176
    OnChange = DimValueEditChange
    OnKeyDown = DimValueEditKeyDown
  end
  object FrmKeyVals: TFrmKeyVals
    Left = 8
    Top = 204
  end
  object dxPopupEdit: TcxPopupEdit
    Left = 8
    Top = 232
    Properties.OnCloseUp = dxPopupEditCloseUp
  end
  object dxPickEditSelectOne: TComboBox
    Left = 8
    Top = 260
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
    Top = 288
  end
  object panMeasurementsGrid: TPanel
    Left = 8
    Top = 316
  end
  object Grid: TcxGrid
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
    Left = 8
    Top = 344
  end
  object btnMeasurements_CheckAll: TBitBtn
    OnClick = btnMeasurements_Operation
    Left = 8
    Top = 372
  end
  object btnMeasurements_UnCheckAll: TBitBtn
    OnClick = btnMeasurements_Operation
    Left = 8
    Top = 400
  end
  object btnMeasurements_InvertAll: TBitBtn
    OnClick = btnMeasurements_Operation
    Left = 8
    Top = 428
  end
  object btnClosePopup: TBitBtn
    Left = 8
    Top = 456
    OnClick = btnClosePopupClick
  end
  object TimeEdgeFilter: TimeEdgeFilterRec
    Left = 8
    Top = 484
  end
end
