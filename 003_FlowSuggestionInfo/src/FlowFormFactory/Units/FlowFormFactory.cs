namespace FlowFormFactory.Units
{
	/// <summary>
	/// Unit holder of the FlowFormFactory unit: keeps the one shared factory.
	/// </summary>
	public sealed class FlowFormFactory
	{
		internal static TFlowFormFactory m_FlowFormFactoryInstance;
	}
}
