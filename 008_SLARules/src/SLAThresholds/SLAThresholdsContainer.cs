/*
 * Keeps the list of SLAThreshold ranges for one rule and maps a load value to the threshold of the
 * range that contains it. SetThresholdsCollection creates one threshold per Threshold child
 * element of an XML node and appends it to the list. ValidateThresholdsContainer sorts the list by
 * start load and checks that the ranges are well formed, meet end to end, and run from negative to
 * positive infinity. GetThresholdValueByLoadValue scans the list in its current order and checks
 * nothing itself, so its answer rests on validation having run first.
 */
namespace SLAThresholds
{
using Borland.Delphi;
using Borland.Vcl;
using RCW_PCLogger;
using System.ComponentModel;
using System;
using System.Collections;
using System.Xml;

[TUnitName("SLAThresholds")]
[Serializable()]
public partial class SLAThresholdsContainer : SLAThresholdsInf.ISLAThresholdsContainer
{
	/*{ Private fields }*/
	internal ArrayList m_ThresholdsCollection;

	/*{ Private methods }*/
	internal void CheckStartVsEndBounderies()
	{
		// Checks each range on its own. A start above its end fails, while an equal start and end
		// passes, giving an empty range that the lookup can never match because ends are
		// exclusive.
		try
		{
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThresholdsContainer.CheckStartVsEndBounderies has started", "", -1);
			SLAThreshold threshold;
			// with0 is the last index, the guard skips an empty list, and the post-increment
			// comparison ends the loop after index with0; the other loops here work the same way.
			int with0 = m_ThresholdsCollection.Count - 1;
			int i = 0;
			if (with0 >= i)
			do
			{
				threshold = (m_ThresholdsCollection[i] as SLAThreshold);
				if (threshold.StartLoadValue > threshold.EndLoadValue)
				{
					Logger.Log(RCW_PCLogger.LogLevel.LogError, "Throwing TSLAException with messege: Cannot process the supplied rule thresholds. The rule thresholds validation failed. Check that the thresholds are defined properly(start value is lower than end value, no overlaps and completness of the load value definition).", "", -1);
					throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_INVALID_THRESHOLDS_DEFINITION);
				}
			} while (i++ != with0);
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThresholdsContainer.CheckStartVsEndBounderies has ended", "", -1);
		}
		catch (Exception E)
		{
			Exception ExceptionObj = E;
			Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLAThresholdsContainer.CheckStartVsEndBounderies(). Throwing TSLAException.", ExceptionObj);
			throw new SLAExceptions.TSLAException("SLAThresholdsContainer.CheckStartVsEndBounderies terminated abnormally.", E);
		}
	}

	internal void CheckOverlappingAndCompletness()
	{
		// Needs the list sorted by start load. Each start must equal the previous range's end,
		// with negative infinity expected first, so both gaps and overlaps fail. For example,
		// [-inf,10), [10,50), [50,+inf) passes; [-inf,10), [12,+inf) fails at 12; and [-inf,10),
		// [8,+inf) fails at 8.
		try
		{
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThresholdsContainer.CheckOverlappingAndCompletness has started", "", -1);
			SLAThreshold threshold;
			Double expectedStart = Double.NegativeInfinity;
			int with0 = m_ThresholdsCollection.Count - 1;
			int i = 0;
			if (with0 >= i)
			do
			{
				threshold = (m_ThresholdsCollection[i] as SLAThreshold);
				if (threshold.StartLoadValue != expectedStart)
				{
					Logger.Log(RCW_PCLogger.LogLevel.LogError, "Throwing TSLAException with messege: Cannot process the supplied rule thresholds. The rule thresholds validation failed. Check that the thresholds are defined properly(start value is lower than end value, no overlaps and completness of the load value definition).", "", -1);
					throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_INVALID_THRESHOLDS_DEFINITION);
				}
				expectedStart = threshold.EndLoadValue;
			} while (i++ != with0);
			int with1 = m_ThresholdsCollection.Count;
			// An empty list skips the loop above, so it is rejected here instead.
			if (with1 <= 0)
			{
				Logger.Log(RCW_PCLogger.LogLevel.LogError, "Cannot process the supplied rule thresholds. The rule thresholds validation failed. Check that the thresholds are defined properly(start value is lower than end value, no overlaps and completness of the load value definition).Throwing TSLAException.", "", -1);
				throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_INVALID_THRESHOLDS_DEFINITION);
			};
			SLAThreshold firstThreshold = (m_ThresholdsCollection[0] as SLAThreshold);
			SLAThreshold lastThreshold = (m_ThresholdsCollection[with1 - 1] as SLAThreshold);
			// The float infinities widen to the same double infinities that RetrieveBounderyValue
			// produces, so bounds read from XML compare equal. Requiring a positive-infinity end
			// means every finite load falls in some range.
			if ((firstThreshold.StartLoadValue != Single.NegativeInfinity) || (lastThreshold.EndLoadValue != Single.PositiveInfinity))
			{
				Logger.Log(RCW_PCLogger.LogLevel.LogError, "Cannot process the supplied rule thresholds. The rule thresholds validation failed. Check that the thresholds are defined properly(start value is lower than end value, no overlaps and completness of the load value definition).Throwing TSLAException.", "", -1);
				throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_INVALID_THRESHOLDS_DEFINITION);
			};
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThresholdsContainer.CheckOverlappingAndCompletness has ended", "", -1);
		}
		catch (Exception E)
		{
			Exception ExceptionObj = E;
			Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLAThresholdsContainer.CheckOverlappingAndCompletness(). Throwing TSLAException.", ExceptionObj);
			throw new SLAExceptions.TSLAException("SLAThresholdsContainer.CheckOverlappingAndCompletness terminated abnormally.", E);
		}
	}

	internal void CheckLoadCriteriaLimitations(String loadCriteria)
	{
		// Only the exact string None triggers this check. In that case the rule must have exactly
		// one range, and the later completeness check forces that range to run from negative to
		// positive infinity.
		if (loadCriteria == "None")
		if (GetContainerSize() != 1)
		{
			Logger.Log(RCW_PCLogger.LogLevel.LogError, "Throwing TSLAException with messege: The load criteria data object is undefined while the number of thresholds definition is not 1. Undefined load criteria should be associated with one and only one threshold range. Please check the rule definition.", "", -1);
			throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_LOAD_DATA_CONFLICT);
		};
	}

	/*{ Protected declarations }*/
	protected internal PCLoggerFactory.TPCLoggerSingleton GetLogger()
	{
		PCLoggerFactory.TPCLoggerSingleton Result = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
		return Result;
	}

	/*{ Public declarations }*/
	public SLAThresholdsContainer()
	: base()
	{
		// The list starts empty, so a container that never loads thresholds fails validation and
		// returns 0.0 from every lookup.
		m_ThresholdsCollection = new System.Collections.ArrayList();
	}

	[Browsable(false)]
	public System.Collections.ArrayList ThresholdsCollection
	{
		get
		{
			System.Collections.ArrayList Result = m_ThresholdsCollection;
			return Result;
		}

		set
		{
			// The setter stores the caller's list itself, so the later sort in
			// ValidateThresholdsContainer reorders that same list.
			m_ThresholdsCollection = value;
		}

	}

	[Browsable(false)]
	public PCLoggerFactory.TPCLoggerSingleton Logger
	{
		get
		{
			PCLoggerFactory.TPCLoggerSingleton Result = GetLogger();
			return Result;
		}

	}

	public void SetThresholdsCollection(String ruleName, XmlNode thresholdCollectionNode)
	{
		try
		{
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThresholdsContainer.UpdateThresholdsCollection has started for rule: " + ruleName, "", -1);
			// A null node returns without error and leaves the collection as it was.
			if (thresholdCollectionNode == null)
			{
				Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "<thresholdCollectionNode=nil> exiting the UpdateThresholdsCollection function", "", -1);
				return;
			}
			SLAThreshold threshold;
			System.Xml.XmlNodeList thresholdsNodesList = thresholdCollectionNode.SelectNodes("./Threshold");
			int with0 = thresholdsNodesList.Count - 1;
			int i = 0;
			if (with0 >= i)
			do
			{
				threshold = new SLAThreshold();
				threshold.SetThresholdElement(ruleName, thresholdsNodesList[i]);
				// Thresholds are appended to whatever the list already holds, so a second call
				// adds to the first. If one element fails, the thresholds added before it stay in
				// the list.
				ThresholdsCollection.Add(threshold);
			} while (i++ != with0);
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThresholdsContainer.UpdateThresholdsCollection has ended for rule: " + ruleName, "", -1);
		}
		catch (Exception E)
		{
			Exception ExceptionObj = E;
			Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLASimpleLoadRuleDef.UpdateThresholdsCollection(). Throwing TSLAException.", ExceptionObj);
			throw new SLAExceptions.TSLAException("SLASimpleLoadRuleDef.UpdateThresholdsCollection terminated abnormally.", E);
		}
	}

	public Double GetThresholdValueByLoadValue(Double loadValue)
	{
		// Returns the threshold of the first range in list order whose half-open span start <=
		// load < end holds the load, or 0.0 if none does. With [-inf,10) at 2.5 and [10,+inf) at
		// 4, a load of 10 gives 4 and 9.99 gives 2.5. Positive infinity, NaN, or an empty list
		// gives 0.0.
		Double minValue;
		Double maxValue;
		Double Result;
		try
		{
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThresholdsContainer.GetThresholdValueByLoadValue has started", "", -1);
			Result = 0.0;
			int with0 = m_ThresholdsCollection.Count - 1;
			int i = 0;
			if (with0 >= i)
			do
			{
				minValue = (m_ThresholdsCollection[i] as SLAThreshold).StartLoadValue;
				maxValue = (m_ThresholdsCollection[i] as SLAThreshold).EndLoadValue;
				if ((loadValue >= minValue) && (loadValue < maxValue))
				{
					Result = (m_ThresholdsCollection[i] as SLAThreshold).ThresholdValue;
					Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThresholdsContainer.GetThresholdValueByLoadValue exists since Measurement value was found according to the given load value.", "", -1);
					return Result;
				};
			} while (i++ != with0);
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThresholdsContainer.GetThresholdValueByLoadValue has ended", "", -1);
		}
		catch (Exception E)
		{
			Exception ExceptionObj = E;
			Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLAThresholdsContainer.GetThresholdValueByLoadValue(). Throwing TSLAException.", ExceptionObj);
			throw new SLAExceptions.TSLAException("SLAThresholdsContainer.GetThresholdValueByLoadValue terminated abnormally.", E);
		};
		return Result;
	}

	public void ValidateThresholdsContainer(String loadCriteria)
	{
		try
		{
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThresholdsContainer.ValidateThresholdsContainer has started", "", -1);
			// Sorting must come first because the contiguity check compares each start with the
			// previous end in list order. A TSLAException from any step is wrapped once more by
			// the catch below.
			m_ThresholdsCollection.Sort(new ThresholdsComparer());
			CheckStartVsEndBounderies();
			CheckLoadCriteriaLimitations(loadCriteria);
			CheckOverlappingAndCompletness();
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThresholdsContainer.ValidateThresholdsContainer has ended", "", -1);
		}
		catch (Exception E)
		{
			Exception ExceptionObj = E;
			Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLAThresholdsContainer.ValidateThresholdsContainer(). Throwing TSLAException.", ExceptionObj);
			throw new SLAExceptions.TSLAException("SLAThresholdsContainer.ValidateThresholdsContainer terminated abnormally.", E);
		}
	}

	public int GetContainerSize()
	{
		int Result = m_ThresholdsCollection.Count;
		return Result;
	}

	// Returns the threshold at the given position within the container.
	// Parameters:
	// aIndex - get the i'th threshold pointed by this index.
	// Note: use GetContainerSize to set the range of this index value
	public SLAThresholdsInf.ISLAThreshold GetThreshold(int aIndex)
	{

		// The index must lie between 0 and GetContainerSize() - 1; otherwise the ArrayList indexer
		// throws, and this method does not wrap that exception.
		SLAThresholdsInf.ISLAThreshold Result = (SLAThresholdsInf.ISLAThreshold)m_ThresholdsCollection[aIndex];
		return Result;
	}

	// Returns a clone of the container.
	public SLAThresholdsContainer Clone()
	{
		SLAThresholdsContainer Result;
		try
		{
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThresholdsContainer.Clone has started", "", -1);
			Result = new SLAThresholdsContainer();
			// The copy constructor makes a new list holding the same SLAThreshold objects. Adding,
			// removing or sorting in the clone leaves the original's list alone, but a change to a
			// threshold's values shows in both.
			Result.ThresholdsCollection = new System.Collections.ArrayList(this.m_ThresholdsCollection);
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThresholdsContainer.Clone has ended", "", -1);
		}
		catch (Exception E)
		{
			Exception ExceptionObj = E;
			Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLAThresholdsContainer.Clone(). Throwing TSLAException.", ExceptionObj);
			throw new SLAExceptions.TSLAException("SLAThresholdsContainer.Clone terminated abnormally.", E);
		};
		return Result;
	}

}
}
