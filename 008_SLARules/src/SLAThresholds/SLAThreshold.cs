/*
 * Holds one load range of an SLA rule: a start load, an end load, and the threshold value that
 * applies between them. SetThresholdElement reads the three values from the StartLoadValue,
 * EndLoadValue and ThresholdValue child elements of an XML node. It sends the two bounds through
 * RetrieveBounderyValue, so they may also be written as PositiveInfinity or NegativeInfinity. The
 * values are read back through the properties or the three ISLAThreshold getters, and failures
 * while reading are logged and rethrown wrapped in a TSLAException.
 */
namespace SLAThresholds
{
using Borland.Delphi;
using Borland.Vcl;
using RCW_PCLogger;
using System.ComponentModel;
using System;
using System.Xml;

[TUnitName("SLAThresholds")]
[Serializable()]
public partial class SLAThreshold : SLAThresholdsInf.ISLAThreshold
{
	/*{ Private fields }*/
	internal Double m_StartLoadValue;
	/// <summary>
	/// The setters and SetThresholdElement store values as given; nothing in this class checks that
	/// the start is not above the end, which is left to the container's validation.
	/// </summary>
	internal Double m_EndLoadValue;
	internal Double m_ThresholdValue;

	/*{ Private methods }*/
	internal Double RetrieveBounderyValue(String ruleName, String valueStr, String fieldStr)
	{
		// Only the exact, case-sensitive strings PositiveInfinity and NegativeInfinity map to the
		// infinities; any other text goes to MyStrToFloat. A parse failure raises a TSLAException
		// naming the field and rule, and the outer catch wraps that in a second TSLAException, so
		// the field message arrives as the inner exception.
		Double Result;
		try
		{
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThreshold.RetrieveBounderyValue has started", "", -1);
			if (valueStr == "PositiveInfinity")
			{
				Result = Double.PositiveInfinity;
				return Result;
			};
			if (valueStr == "NegativeInfinity")
			{
				Result = Double.NegativeInfinity;
				return Result;
			};
			try
			{
				Result = Lra_Functions.Units.Lra_Functions.MyStrToFloat(valueStr, Double.NaN);
			}
			catch (Exception E)
			{
				Logger.Log(RCW_PCLogger.LogLevel.LogError, "Throwing TSLAException. " + Borland.Vcl.Units.SysUtils.Format("Cannot read %s field in rule %s. Expecting numeric value. Please check the rule definition", new object[] { fieldStr, ruleName }), "", -1);
				throw new SLAExceptions.TSLAException(Borland.Vcl.Units.SysUtils.Format(SLAConstants.Units.SLAConstants.SLA_INVALID_NUMERIC_VALUE_PROVIDED, new object[] { fieldStr, ruleName }));
			}
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThreshold.RetrieveBounderyValue has ended", "", -1);
		}
		catch (Exception E)
		{
			Exception ExceptionObj = E;
			Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLAThreshold.RetrieveBounderyValue(). Throwing TSLAException.", ExceptionObj);
			throw new SLAExceptions.TSLAException("SLAThreshold.RetrieveBounderyValue terminated abnormally.", E);
		};
		return Result;
	}

	/*{ Protected declarations }*/
	protected internal PCLoggerFactory.TPCLoggerSingleton GetLogger()
	{
		// The instance is fetched from the factory on every call with the Analysis key; this class
		// keeps no reference of its own.
		PCLoggerFactory.TPCLoggerSingleton Result = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
		return Result;
	}

	/*{ Public declarations }*/
	public SLAThreshold()
	: base()
	{
	}

	[Browsable(false)]
	public Double StartLoadValue
	{
		get
		{
			Double Result = m_StartLoadValue;
			return Result;
		}

		set
		{
			m_StartLoadValue = value;
		}

	}

	[Browsable(false)]
	public Double EndLoadValue
	{
		get
		{
			Double Result = m_EndLoadValue;
			return Result;
		}

		set
		{
			m_EndLoadValue = value;
		}

	}

	[Browsable(false)]
	public Double ThresholdValue
	{
		get
		{
			Double Result = m_ThresholdValue;
			return Result;
		}

		set
		{
			m_ThresholdValue = value;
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

	public void SetThresholdElement(String ruleName, XmlNode thresholdNode)
	{
		// Fields are written one after another, so if a later element is missing or unreadable,
		// the earlier fields keep their new values while the method throws.
		try
		{
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThreshold.SetThresholdElement has started", "", -1);
			// A missing child element makes the as cast yield null and InnerText throw, which the
			// outer catch turns into a TSLAException.
			String StartLoadStr = ((thresholdNode["StartLoadValue"] as XmlElement)).InnerText;
			m_StartLoadValue = RetrieveBounderyValue(ruleName, StartLoadStr, "StartLoadValue"); ;
			String EndLoadStr = ((thresholdNode["EndLoadValue"] as XmlElement)).InnerText;
			m_EndLoadValue = RetrieveBounderyValue(ruleName, EndLoadStr, "EndLoadValue"); ;
			try
			{
				String startLoadStr = ((thresholdNode["ThresholdValue"] as XmlElement)).InnerText;
				// Unlike the bounds, this value does not go through RetrieveBounderyValue; the
				// words PositiveInfinity and NegativeInfinity are not mapped here but handed to
				// MyStrToFloat as they are.
				m_ThresholdValue = Lra_Functions.Units.Lra_Functions.MyStrToFloat(((thresholdNode["ThresholdValue"] as XmlElement)).InnerText, Double.NaN);
			}
			catch (Exception E)
			{
				Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "Throwing TSLAException. " + Borland.Vcl.Units.SysUtils.Format(SLAConstants.Units.SLAConstants.SLA_INVALID_NUMERIC_VALUE_PROVIDED, new object[] { "ThresholdValue", ruleName }), "", -1);
				throw new SLAExceptions.TSLAException(Borland.Vcl.Units.SysUtils.Format(SLAConstants.Units.SLAConstants.SLA_INVALID_NUMERIC_VALUE_PROVIDED, new object[] { "ThresholdValue", ruleName }));
			}
			Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAThreshold.SetThresholdElement has ended", "", -1);
		}
		catch (Exception E)
		{
			Exception ExceptionObj = E;
			Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLAThreshold.SetThresholdElement(). Throwing TSLAException.", ExceptionObj);
			throw new SLAExceptions.TSLAException("SLAThreshold.SetThresholdElement terminated abnormally.", E);
		}
	}

	protected internal Double GetEndLoadValue()
	{
		Double Result = EndLoadValue;
		return Result;
	}

	Double SLAThresholdsInf.ISLAThreshold.GetEndLoadValue()
	{

		// The explicit interface members only forward to the protected getters, which read the
		// public properties.
		return this.GetEndLoadValue();
	}

	protected internal Double GetStartLoadValue()
	{
		Double Result = StartLoadValue;
		return Result;
	}

	Double SLAThresholdsInf.ISLAThreshold.GetStartLoadValue()
	{

		return this.GetStartLoadValue();
	}

	protected internal Double GetThresholdLoadValue()
	{
		Double Result = ThresholdValue;
		return Result;
	}

	Double SLAThresholdsInf.ISLAThreshold.GetThresholdLoadValue()
	{

		return this.GetThresholdLoadValue();
	}

}
}
