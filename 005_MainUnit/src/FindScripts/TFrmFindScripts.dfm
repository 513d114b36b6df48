object FrmFindScripts: TFrmFindScripts
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnActivate = FormActivate
  object cxScriptsGrid: TcxGrid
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
    Left = 8
    Top = 204
    ModalResult = 1
  end
  object btnCancel: TButton
    Left = 8
    Top = 232
    ModalResult = 2
  end
  object cxScriptsGridTableView1Column4: TcxGridColumn
  end
  object HintController: TcxHintStyleController
  end
end
