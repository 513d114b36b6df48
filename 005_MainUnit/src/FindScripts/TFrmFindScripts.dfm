object FrmFindScripts: TFrmFindScripts
  Caption = ''
  ClientHeight = 349
  ClientWidth = 640
  OnActivate = FormActivate
  object cxScriptsGrid: TcxGrid
    Left = 8
    Top = 8
    Width = 624
    Height = 300
  end
  object cxScriptsGridTableView1: TcxGridTableView
    OnMouseMove = cxScriptsGridTableView1MouseMove
  end
  object cxScriptsGridLevel1: TcxGridLevel
  end
  object cxScriptsGridTableView1Column1: TcxGridColumn
  end
  object cxScriptsGridTableView1Column2: TcxGridColumn
  end
  object cxScriptsGridTableView1Column3: TcxGridColumn
  end
  object ImageList1: TImageList
  end
  object btnOk: TButton
    Caption = 'OK'
    Left = 8
    Top = 316
    ModalResult = 1
  end
  object btnCancel: TButton
    Caption = 'Cancel'
    Left = 91
    Top = 316
    ModalResult = 2
  end
  object cxScriptsGridTableView1Column4: TcxGridColumn
  end
  object HintController: TcxHintStyleController
  end
end
