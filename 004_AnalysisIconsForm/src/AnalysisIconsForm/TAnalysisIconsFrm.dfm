object AnalysisIconsFrm: TAnalysisIconsFrm
  Left = 0
  Top = 0
  Width = 120
  Height = 90
  object AnalysisIconSmall: TImage
    Left = 8
    Top = 8
    Width = 16
    Height = 16
  end
  object AnalysisIconLarge: TImage
    Left = 32
    Top = 8
    Width = 32
    Height = 32
  end
end
