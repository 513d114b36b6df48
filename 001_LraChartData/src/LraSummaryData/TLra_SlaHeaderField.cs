/*
 * Summary header field of the SLA header type whose whole line is hidden unless
 * TLra_TxSLAView.SlaContainsAtrt is true for the eSLA report type with the supervisor's
 * aggregation engine.
 */
using System.Windows.Forms;

using Borland.Vcl;

using LRTypes;
using SLAAggregationEngineInf;


namespace LraSummaryData
{
	[Borland.Delphi.TUnitNameAttribute("LraSummaryData")]
	public partial class TLra_SlaHeaderField : TLra_HeaderField
	{
		protected internal override void Initialize(TLra_SummaryLine AOwner)
		{
			base.Initialize(AOwner);
			// Set after base.Initialize, so this type code replaces any value the base assigns.
			m_Type = (int)TLra_SummaryFieldType.eSummaryFieldType_SLAHeader;
		}
		
		protected internal override bool GetHideEntireLine()
		{
			bool Result;
			LraResult.TLra_Result xResult;
			SLASupervisorInf.TSLaSupervisorAbstract SLASupervisor;
			SLAAggregationEngineInf.ISLAAggregationEngine l_Engine;
			
			xResult = GetResultObject();
			SLASupervisor = xResult.SLASupervisor;
			l_Engine = SLASupervisor.GetAggregationEngine();
			
			// The result is also stored in m_HideEntireLine; GetResultObject and its SLASupervisor
			// must be non-null here.
			this.m_HideEntireLine = !TLra_TxSLAView.SlaContainsAtrt(TLra_TxSLAView.TTxReportType.eSLA,l_Engine);
			
			Result = this.m_HideEntireLine;
			
			return Result;
		}
		static TLra_SlaHeaderField()
        {
            // Forces the LraSummaryData unit's class constructor to run before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
        }
		
		public TLra_SlaHeaderField(TLra_SummaryLine AOwner) : base(AOwner)
		{
		}
		
		public TLra_SlaHeaderField(TLra_SummaryLine AOwner, string Name) : base(AOwner, Name)
		{
		}
		
		public TLra_SlaHeaderField() : base()
		{
		}
	}
}
