/*
 * Unit class whose type initializer TSQLErrorForm forces to run.
 */
using Borland.Vcl.Units;
using LraBaseForm.Units;
using LraConstants.Units;


namespace sql_error_form.Units
{
	public sealed class sql_error_form
	{
	}
}
