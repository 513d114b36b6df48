object FrmKeyVals: TFrmKeyVals
  Left = 0
  Top = 0
  OnResize = FrameResize
  ClientWidth = 316
  ClientHeight = 116
  object FrmKeyValGrid: TcxGrid
    Width = 300
    Height = 100
    Left = 8
    Top = 8
    object FrmKeyValGridTableView1: TcxGridTableView
      object FrmKeyValGridTableView1CheckColumn: TcxGridColumn
      end
      object FrmKeyValGridTableView1NameColumn: TcxGridColumn
      end
      object FrmKeyValGridTableView1SQLColumn: TcxGridColumn
      end
    end
    object FrmKeyValGridLevel1: TcxGridLevel
      GridView = FrmKeyValGridTableView1
    end
  end
end
