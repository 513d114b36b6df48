namespace BreakdownUITreeForm
{
	public partial class TBreakdownUITreeForm
	{
		/// <summary>CreateNew: the form without its view (the metaclass's CreateNew).</summary>
		public TBreakdownUITreeForm(System.ComponentModel.Component AOwner, int Dummy, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e)
		{
		}
	}
}
