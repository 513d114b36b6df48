namespace AppOptionsGeneralDlg
{
	public partial class TfrmAppOptionsGeneral
	{
		/// <summary>CreateNew: the form without its view (the metaclass's CreateNew).</summary>
		public TfrmAppOptionsGeneral(System.ComponentModel.Component AOwner, int Dummy, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e)
		{
		}
	}
}
