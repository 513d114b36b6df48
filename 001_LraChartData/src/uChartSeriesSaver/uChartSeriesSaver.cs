/*
 * Defines an empty unit class and an exception type whose three constructors pass their arguments
 * straight to Exception.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
namespace uChartSeriesSaver
{
	namespace Units
	{
		[TUnitNameAttribute("uChartSeriesSaver")]
		public sealed partial class uChartSeriesSaver
		{
			//------------------------------------------------------------------------------
			//------------------------------------------------------------------------------
		}
		
	}
	//------------------------------------------------------------------------------
	[TUnitNameAttribute("uChartSeriesSaver")]
	public class EChartSeriesStreamSaver : Exception
	{
		static EChartSeriesStreamSaver()
		{
			// Forces the unit class's static initialisation to run before this exception type is
			// first used; RunClassConstructor does nothing if that initialiser has already run.
			RuntimeHelpers.RunClassConstructor(typeof(uChartSeriesSaver.Units.uChartSeriesSaver).TypeHandle);
		}
		public EChartSeriesStreamSaver() : base() {}
		public EChartSeriesStreamSaver(string message) : base(message) {}
		public EChartSeriesStreamSaver(string message, Exception innerException) : base(message, innerException) {}
	}
}
