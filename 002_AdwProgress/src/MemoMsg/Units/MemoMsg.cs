/*
 * Unit class whose type initializer TMemoMsgForm forces to run.
 */
using Borland.Vcl.Units;
using LraBaseForm.Units;
using LraConstants.Units;


namespace MemoMsg.Units
{
	public sealed class MemoMsg
	{
	}
}
