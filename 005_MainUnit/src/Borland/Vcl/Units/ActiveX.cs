/*
 * Forces the static constructors of the System, Messages, Windows and Types unit classes to run
 * when ActiveX's own static constructor runs.
 */
using Borland.Delphi.Units;

namespace Borland.Vcl.Units
{
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	

	internal  sealed class ActiveX
	{
		static ActiveX()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
		}
	}
}
