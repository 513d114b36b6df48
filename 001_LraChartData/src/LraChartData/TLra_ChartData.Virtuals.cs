/*
 * Gives the default body of TLra_ChartData's overridable operations: each one throws
 * ELra_ChartDataException with the same message, so a subclass must override every member it
 * expects to be called on it. The operations cover filtering (global, external, discrete and time
 * filters), granularity and time scale, tables and database names, loading and saving templates,
 * and display queries such as axis titles. The throw comes before anything runs, so a call that
 * reaches a default body changes no state and leaves ref arguments as they were passed. A caller
 * that catches ELra_ChartDataException also catches these errors, so a missing override can look
 * like an ordinary chart data failure.
 */
namespace LraChartData
{
    // The virtual (abstract in Delphi) members of TLra_ChartData that its subclasses override;
    // calling one a subclass doesn't override raises, as an abstract call would.
    public abstract partial class TLra_ChartData
    {
        /// <summary>
        /// This member is protected internal, so only subclasses and code in this assembly can call
        /// it or reach its exception.
        /// </summary>
        protected internal virtual string GetChartTypeStr()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        /// <summary>
        /// inSelectAllRealStat defaults to true. C# takes a default value from the declared type of
        /// the reference, so a call through a TLra_ChartData variable passes true even if an
        /// override declares another default.
        /// </summary>
        public virtual bool SetTimeFilterGranuAndRealAndRefresh(double TimeMin, double TimeMax, float Granu, bool inSelectAllRealStat = true)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual bool IsAggregationEfected()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual bool IsAStandAloneMonitorGraph()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void SetNotIndependent(bool bIndpendent)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual bool FilterIsDefault()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual bool IsNeverEfectedByEdgFilter()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        /// <summary>
        /// Both bounds are passed by ref, so an override can return the range through them as well
        /// as returning the bool. When this body throws, they keep their incoming values.
        /// </summary>
        public virtual bool GetRawDimMinMaxTime(ref double outmin, ref double outmax)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void GetSavedFileNamesList(string sFileName, Borland.Vcl.TStringList slFiles)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        protected internal virtual LRTypes.TDisplayOptions GetBaseDisplayOptions()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        protected internal virtual void Init(LraResult.TLra_Result Result)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void GetUsedTemplateNames(Borland.Vcl.TStringList UsedTemplateNames)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        /// <summary>
        /// LoadFromFile takes a file name, while SaveToFile below writes into a TMyMemIniFile the
        /// caller has already created and still holds.
        /// </summary>
        public virtual void LoadFromFile(string DefFileName)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, bool UseIds)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void CleanOldData()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void ChangeGranularity(float nGranularity)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void GetGranularity(ref int nGranularity, ref groupbydata.TTimeScaleType TimeScale)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        /// <summary>
        /// This overload and the int-and-scale one above share a name, but overriding one does not
        /// cover the other. A subclass that implements only one form still throws on the other.
        /// </summary>
        public virtual void GetGranularity(ref float nGranularity)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        /// <summary>
        /// When TimeScale is omitted, tsmTimeScale_HOUR is passed. The same rule on declared-type
        /// defaults applies here.
        /// </summary>
        public virtual void AddGranularity(string Dimension, float nValue, groupbydata.TTimeScaleType TimeScale = groupbydata.TTimeScaleType.tsmTimeScale_HOUR)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        /// <summary>
        /// Index defaults to 0, so a call with no argument asks for the first granularity
        /// dimension.
        /// </summary>
        public virtual string GetGranularityDimension(int Index = 0)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        /// <summary>
        /// global:: makes dimension resolve from the root namespace rather than from a name inside
        /// LraChartData, so the return type is the top-level dimension.TLra_Dimension.
        /// </summary>
        public virtual global::dimension.TLra_Dimension AddDiscreteFilter(string DimensionName, object Value, bool OnlyThisVal = false, bool Basic_Setting = false)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void ApplyGlobalFilter()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void ApplyGlobalFilterIfLoadedFromOriginalTemplate()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual bool IsDataChangedByFilter(filterdata.TLra_FilterData AFilter)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual bool ApplyExternalFilter(filterdata.TLra_FilterData extFilterData)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual bool IsFilterRelevant(filterdata.TLra_FilterData extFilterData)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        /// <summary>
        /// OnlyNotHidden defaults to false here but to true in SetGraphDefaults below. A caller
        /// that relies on the defaults gets a different scope from each method.
        /// </summary>
        public virtual void ClearFilterAndGroupBy(bool OnlyNotHidden = false)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void SelectOnlyRealSS()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void SelectAllRealStat()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void SetGraphDefaults(bool OnlyNotHidden = true)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual LraResult.TLra_Result GetResultObj()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual string GetTimeFormatString()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void RemoveFromDataBase()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void SetDataBaseName()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        /// <summary>
        /// IsNewTable defaults to false, so a plain call with only a table name passes false.
        /// </summary>
        public virtual void SetTableName(string TableName, bool IsNewTable = false)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void AdjustTables()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void CheckRemoveOldTable()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual bool CheckIfAbsoluteTime()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void AddGroupBy(string group, bool Basic_Setting = false)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual int GetMinGranularity()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        /// <summary>
        /// The result type is a return code, but this default body reports failure by throwing
        /// instead of returning a code. IsParent defaults to true.
        /// </summary>
        public virtual LRTypes.TReturnCodes BreakByPathID(int PathID, bool IsParent = true, string BreakdownType = "")
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual bool TimeBasedXAxis()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual bool DisplayPieAsPrecent()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual string GetXAxisTitle()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        /// <summary>
        /// bExcludeHighBound defaults to false, so a plain call passes false for whether FilterMax
        /// is excluded.
        /// </summary>
        public virtual void SetTimeFilter(double FilterMin, double FilterMax, bool bExcludeHighBound = false)
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

        public virtual void ClearTimeFilterIfExists()
        {
            throw new ELra_ChartDataException("Function not Implemented for this child class");
        }

    }
}
