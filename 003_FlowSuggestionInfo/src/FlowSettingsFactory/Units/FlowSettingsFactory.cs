/*
 * Declares a sealed class whose only member is a private nested holder class with one private
 * TFlowSettingsFactory field.
 */
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Delphi;
using Config = MyIniFiles.Units.MyIniFiles;
using FlowSettings.Units;
using Lra_Functions.Units;
using FlowConstants.Units;
using LraChart.Units;

namespace FlowSettingsFactory.Units
{
	public sealed class FlowSettingsFactory
	{
		private sealed class FactoryHolder {
			private TFlowSettingsFactory TFlowSettingsFactory;
		}

	}
}
