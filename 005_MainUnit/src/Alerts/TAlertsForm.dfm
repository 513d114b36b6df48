object AlertsForm: TAlertsForm
  Caption = 'Alerts Form'
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  object ImageList1: TImageList
  end
  object alertsGridTableView1: TcxGridTableView
  end
  object alertsGridLevel1: TcxGridLevel
  end
  object alertsGrid: TcxGrid
  end
  object alertsType: TcxGridColumn
  end
  object alertsTimeStamp: TcxGridColumn
  end
  object alertsContext: TcxGridColumn
  end
  object alertsDescription: TcxGridColumn
  end
  object alertsRecommendedStep: TcxGridColumn
  end
  object alertsAction: TcxGridColumn
  end
  object alertsRepository: TcxEditRepository
  end
  object alertsRepositoryHyperLinkItem: TcxEditRepositoryHyperLinkItem
  end
end
