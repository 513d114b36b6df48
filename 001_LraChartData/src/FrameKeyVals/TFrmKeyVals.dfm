object FrmKeyVals: TFrmKeyVals
  Left = 0
  Top = 0
  Width = 320
  Height = 240
  OnResize = FrameResize
  object FrmKeyValGrid: TcxGrid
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
