/*
 * Delphi-style class reference for TFlowSettingsFactory. The static constructor sets up the single
 * Instance before forcing the factory's own static constructor, and Create returns a new factory
 * from its parameterless constructor.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using FlowLegendItems;
using LraChart;
using FlowSettings;
using SessionMgr;


namespace FlowSettingsFactory
{
	[TUnitName("FlowSettingsFactory")]
	public partial class TFlowSettingsFactory
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ClassRefTypes : TClass
		{
			public static ClassRefTypes Instance;

			public ClassRefTypes() : base()
			{
				FInstanceTypeHandle = typeof(TFlowSettingsFactory).TypeHandle;
			}

			static ClassRefTypes()
			{
				Instance = new ClassRefTypes();
				RuntimeHelpers.RunClassConstructor(typeof(TFlowSettingsFactory).TypeHandle);
			}

			/// <summary>
			/// The result is typed as object, so callers must cast it to TFlowSettingsFactory.
			/// </summary>
			public virtual object Create()
			{
				object _result = new TFlowSettingsFactory();
				return _result;
			}
		}

	}
}
