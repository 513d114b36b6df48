/*
 * Delphi-style class reference for TPreconditions. Its Instance is what the input suppliers pass
 * as the first argument to the static AssertNotNull helper.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using LraChart;
using filterdata;


namespace Preconditions
{
	[TUnitName("Preconditions")]
	public partial class TPreconditions
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ClassRefTypes : TClass
		{
			public static ClassRefTypes Instance;

			public ClassRefTypes() : base()
			{
				FInstanceTypeHandle = typeof(TPreconditions).TypeHandle;
			}

			static ClassRefTypes()
			{
				Instance = new ClassRefTypes();
				RuntimeHelpers.RunClassConstructor(typeof(TPreconditions).TypeHandle);
			}

			/// <summary>
			/// Internal, while the Create methods on the other class references are public.
			/// </summary>
			internal virtual object Create()
			{
				object _result = new TPreconditions();
				return _result;
			}
		}

	}
}
