/*
 * Builds filter data for a flow analysis by copying an existing filter and replacing single
 * dimensions (time range, transaction name or any named dimension) with a one-value dimension
 * based on the result manager's global metadata. Each Add method clones the filter it receives and
 * works on the clone, so the results can be chained. CreateCombinedFilter chains the time and
 * transaction steps onto the inputs' active filter.
 */
using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using LRTypes;
using LraResult;
using filterdata;
using dimension;
using LraConstants;
using graphmetadatainfo;
using MainUnitInf;
using FlowAnalysisInputs;

namespace FlowFilterHelper
{
	public class TFlowFilterHelper
	{
		internal LraResult.TLra_ResultMgr m_ResultMgr;
		
		/// <summary>
		/// Takes the result manager from the main form; the other constructor accepts one directly.
		/// </summary>
		public TFlowFilterHelper()
		{
			m_ResultMgr = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager;
		}
		
		public TFlowFilterHelper(LraResult.TLra_ResultMgr ResultManager)
		{
			m_ResultMgr = ResultManager;
		}
		
		public filterdata.TLra_FilterData CreateCombinedFilter(FlowAnalysisInputs.TFlowAnalysisInputs Inputs)
		{
			// Each Add call below clones again, so three copies are made in total.
			filterdata.TLra_FilterData Result = (filterdata.TLra_FilterData) Inputs.ActiveFilter.Clone();
			Result = AddTimeRangeFilter(Result, Inputs.SelectedTimeRange);
			Result = AddTransactionFilter(Result, Inputs.SelectedTransaction);
			return Result;
		}
		
		public filterdata.TLra_FilterData AddTimeRangeFilter(filterdata.TLra_FilterData Filter, LRTypes.TRangePair RangePair)
		{
			Filter = (filterdata.TLra_FilterData) Filter.Clone();
			// The existing time dimension is deleted first, so the new range replaces it instead
			// of adding to it.
			Filter.DeleteFilterDimension(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TIME_DIM_NAME"));
			dimension.TLra_ContinuousDimension TimeDim = new dimension.TLra_ContinuousDimension((dimension.TLra_Dimension) ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo) m_ResultMgr.GlobalMetadata).GetAnyDimByName(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TIME_DIM_NAME")), false);
			TimeDim.AddDimensionValue(RangePair);
			Filter.AddDimension(TimeDim, true, false);
			return Filter;
		}
		
		public filterdata.TLra_FilterData AddTransactionFilter(filterdata.TLra_FilterData Filter, System.String TransactionName)
		{
			Filter = (filterdata.TLra_FilterData) Filter.Clone();
			Filter.DeleteFilterDimension(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TRANSACTION_NAME_DIMENSION_NAME"));
			dimension.TLra_DiscreteDimension TransactionDim = new dimension.TLra_DiscreteDimension((dimension.TLra_Dimension) ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo) m_ResultMgr.GlobalMetadata).GetAnyDimByName(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TRANSACTION_NAME_DIMENSION_NAME")), false);
			TransactionDim.AddDimensionValue(TransactionName);
			Filter.AddDimension(TransactionDim, true, false);
			return Filter;
		}
		
		public filterdata.TLra_FilterData AddCustomFilter(filterdata.TLra_FilterData Filter, System.String DimensionName, System.Object DimensionValue)
		{
			Filter = (filterdata.TLra_FilterData) Filter.Clone();
			Filter.DeleteFilterDimension(DimensionName);
			// CloneWithoutValues leaves the metadata dimension's own values untouched. Ids
			// dimensions take the value as an integer, so "42" adds id 42, while a non-numeric
			// string makes Convert.ToInt32 throw. Other dimensions take the value as a string.
			dimension.TLra_Dimension Dim = (dimension.TLra_Dimension) ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo) m_ResultMgr.GlobalMetadata).GetAnyDimByName(DimensionName).CloneWithoutValues();
			if (Dim is dimension.TLra_IdsDimension)
			{
				((dimension.TLra_Dimension) Dim as dimension.TLra_IdsDimension).AddIdNoCheck(System.Convert.ToInt32(DimensionValue));
			}
			else
			{
				Dim.AddDimensionValue(System.Convert.ToString(DimensionValue));
			}
			Filter.AddDimension(Dim, true, false);
			return Filter;
		}
	}
}
