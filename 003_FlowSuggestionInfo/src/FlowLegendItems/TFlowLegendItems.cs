using System;
using System.Collections;
using Borland.Delphi;

namespace FlowLegendItems
{
	/// <summary>
	/// The legend of a flow chart snapshot, in display order. Not generic, so it can be written
	/// by the SOAP formatter with the flow document.
	/// </summary>
	[Serializable]
	[TUnitName("FlowLegendItems")]
	public class TFlowLegendItems : CollectionBase
	{
		public FlowLegendItem.TFlowLegendItem this[int Index]
		{
			get { return (FlowLegendItem.TFlowLegendItem)InnerList[Index]; }
			set { InnerList[Index] = value; }
		}

		public int Add(FlowLegendItem.TFlowLegendItem Item)
		{
			return InnerList.Add(Item);
		}
	}
}
