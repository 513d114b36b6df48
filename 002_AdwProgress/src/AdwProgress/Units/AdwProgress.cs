/*
 * Unit class whose type initializer TAdwProgForm forces to run.
 */
using Borland.Vcl.Units;
using LraBaseForm.Units;
using MemoMsg.Units;
using LraConstants.Units;


namespace AdwProgress.Units
{
	public sealed class AdwProgress
	{
	}
}
