/*
 * Delphi-style class reference for TTimeRangeSuggestions, the element type of the suppliers'
 * TimeRanges arrays. The static constructor creates the singleton Instance and then forces the
 * type's static constructor, and Create returns an instance built with the parameterless
 * constructor.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using StatisticClasses;


namespace TimeRangeSuggestions
{
	[TUnitName("TimeRangeSuggestions")]
	public partial class TTimeRangeSuggestions
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ClassRefTypes : TClass
		{
			public static ClassRefTypes Instance;

			public ClassRefTypes() : base()
			{
				FInstanceTypeHandle = typeof(TTimeRangeSuggestions).TypeHandle;
			}

			static ClassRefTypes()
			{
				Instance = new ClassRefTypes();
				RuntimeHelpers.RunClassConstructor(typeof(TTimeRangeSuggestions).TypeHandle);
			}

			public virtual object Create()
			{
				object _result = new TTimeRangeSuggestions();
				return _result;
			}
		}

	}
}
