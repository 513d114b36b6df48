namespace J2EEMsrInfo
{
   using Borland.Delphi;
  [Borland.Delphi.TUnitName("J2EEMsrInfo")]
  public partial class TJ2EEMsrData : IJ2EEMsrData, MsrInfo.IMsrData
  {

  }

}
