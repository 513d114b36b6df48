object fmReportTemplateItemSelection: TfmReportTemplateItemSelection
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 420
  ClientHeight = 460
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
  Position = poOwnerFormCenter
  object pnBottom: TPanel
    Align = alBottom
    Height = 150
    BevelOuter = 'bvNone'
    object labDescription: TLabel
      Align = alTop
      Caption = 'Description'
    end
    object memDescription: TMemo
      Align = alClient
      ReadOnly = True
    end
    object pnButtons: TPanel
      Align = alBottom
      Height = 40
      BevelOuter = 'bvNone'
      object btnOk: TButton
        Left = 240
        Top = 8
        Width = 80
        Height = 25
        Caption = 'Ok'
        ModalResult = 1
      end
      object btnCancel: TButton
        Left = 328
        Top = 8
        Width = 80
        Height = 25
        Caption = 'Cancel'
        ModalResult = 2
      end
    end
  end
  object Grid: TcxGrid
    Align = alClient
    object GridView: TcxGridTableView
      OnCellClick = GridViewCellClick
      OnFocusedRecordChanged = GridViewFocusedRecordChanged
      OnKeyUp = GridViewKeyUp
      object ColumnAddTo: TcxGridColumn
        Caption = ''
        Width = 24
        PropertiesClassName = 'TcxCheckBoxProperties'
        DataBinding.ValueType = 'Boolean'
      end
      object ColumnTitle: TcxGridColumn
        Caption = 'Title'
        Width = 360
      end
    end
    object GridLevel: TcxGridLevel
      GridView = GridView
    end
  end
end
