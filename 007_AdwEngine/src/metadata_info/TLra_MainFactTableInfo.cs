/*
 * Holds the dimensions that describe one fact table and keeps their value sets in step with time
 * ranges and event data. One constructor reads dimension rows from the metadata module, builds a
 * dimension object of the matching kind for each row, fills most of them from the database and
 * drops any left with no values. The other constructor rebuilds the same set from an ini file in
 * the layout SaveToFile writes. Callers then look dimensions up by name or position and narrow or
 * extend the End Time, Value, Host Name, Event Type and Event Name dimensions. m_Dimensions and
 * m_DimensionsCount are shared by every method: only the first m_DimensionsCount slots are live,
 * and DeleteDimension and Dispose free the objects they hold.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Lra_Functions.Units;
using LRTypes;
using Analysis.ApiDL;
using metadata;
using MyIniFiles;
using dimension;

namespace metadata_info
{
    [TUnitName("metadata_info")]
    public partial class TLra_MainFactTableInfo : System.IDisposable
    {
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public partial class o : TClass
        {
            public static o Instance = new o();
            public o()
            {
                FInstanceTypeHandle = typeof(TLra_MainFactTableInfo).TypeHandle;
            }
        }

        /// <summary>
        /// Name of the fact table. It is the table passed to FillDataFromDatabase in the database
        /// constructor and the prefix of each dimension's ini section.
        /// </summary>
        internal String m_MainFactTableName;
        internal TLra_MetadataDataModule m_MetadataModule;
        /// <summary>
        /// Number of live entries at the front of m_Dimensions. It stays -1 if the ini file has no
        /// DimensionCount key, which makes every loop over it run zero times.
        /// </summary>
        internal int m_DimensionsCount;
        /// <summary>
        /// Fixed 101 slots; the database constructor uses slot 100 as scratch space when it swaps
        /// two entries.
        /// </summary>
        internal dimension.TLra_Dimension[] m_Dimensions = new dimension.TLra_Dimension[101];
        /// <summary>
        /// Set true only at the end of the ini constructor; SetStartEndTime reads it to decide
        /// whether to keep stored End Time values.
        /// </summary>
        internal bool m_bFromFile = false;

        [Browsable(false)]
        public string MainFactTableName
        {
            get
            {
                string Result = this.m_MainFactTableName;

                return Result;
            }
        }

        [Browsable(false)]
        public int DimensionsCount
        {
            get
            {
                int Result = this.m_DimensionsCount;

                return Result;
            }
        }

        /// <summary>
        /// Set by Dispose so a second call does not free the dimensions again.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Ordinal, case-sensitive comparison that treats null as the empty string and returns 0 on
        /// a match; callers that need case-insensitive matching upper-case both sides first.
        /// </summary>
        private static int CompareString(string S1, string S2)
        {
            return string.CompareOrdinal(S1 ?? "", S2 ?? "");
        }

        /// <summary>
        /// Works in three passes: it reads the rows into parallel arrays, creates and fills one
        /// dimension per row, then moves a base dimension ahead of a related continuous dimension
        /// that names it. bTakeDBTime makes the End Time dimension fill from the database as well.
        /// </summary>
        public TLra_MainFactTableInfo(metadata.TLra_MetadataDataModule MetadataModule, string MainFactTableName, bool bTakeDBTime = false)
        {
            int i;
            int ct;
            bool r;
            bool bEmpty;
            DbReaderHelper dr;
            // These arrays are indexed by row number and hold each row's table, field, kind and
            // related name until the dimension objects are built.
            String[] DimensionTableNames = new String[101];
            String[] DimensionFieldNames = new String[101];
            LRTypes.TDimensionType[] DimensionTypes = new LRTypes.TDimensionType[101];
            String[] RelatedDimensionNames = new String[101];
            dimension.TLra_Dimension dim;

            m_bFromFile = false;

            m_MetadataModule = MetadataModule;
            m_MainFactTableName = MainFactTableName;

            ct = 0;
            // The module must be a TLra_AdoNet_MetadataDataModule; any other module makes this
            // cast throw.
            dr = ((TLra_AdoNet_MetadataDataModule)(m_MetadataModule)).GetDimensions(m_MainFactTableName);
            try
            {
                m_DimensionsCount = 0;
                i = 0;
                // Each row's "Dimension Type" text picks its kind; text that matches none of the
                // checks leaves that slot at the enum's default value.
                while (dr.Read())
                {
                    DimensionTableNames[i] = dr.AsString("Table Name");
                    DimensionFieldNames[i] = dr.AsString("Field Name");

                    if (CompareString(dr.AsString("Dimension Type"), "discrete") == 0)
                    {
                        DimensionTypes[i] = (TDimensionType.dimDiscrete);
                    }
                    if (CompareString(dr.AsString("Dimension Type"), "disc_num") == 0)
                    {
                        DimensionTypes[i] = (TDimensionType.dimDiscreteNumber);
                    }
                    if (CompareString(dr.AsString("Dimension Type"), "seq_disc") == 0)
                    {
                        DimensionTypes[i] = (TDimensionType.dimSequentialDiscrete);
                    }
                    // The related name is stored even when it is "nil"; the build step skips
                    // setting BasedOnTableName in that case.
                    if (CompareString(dr.AsString("Dimension Type"), "disc_ids") == 0)
                    {
                        DimensionTypes[i] = (TDimensionType.dimIdsDimension);
                        RelatedDimensionNames[i] = (dr.AsString("Related Dimension"));
                    }

                    // "continuous" splits on Related Dimension: "nil" gives a plain continuous
                    // dimension, and any other value gives a related continuous one whose base is
                    // that name.
                    if (CompareString(dr.AsString("Dimension Type"), "continuous") == 0 && CompareString(dr.AsString("Related Dimension"), "nil") == 0)
                    {
                        DimensionTypes[i] = (TDimensionType.dimContinuous);
                    }

                    if (CompareString(dr.AsString("Dimension Type"), "cont_num") == 0)
                    {
                        DimensionTypes[i] = (TDimensionType.dimContinuousNumber);
                    }

                    if (CompareString(dr.AsString("Dimension Type"), "continuous") == 0 && CompareString(dr.AsString("Related Dimension"), "nil") != 0)
                    {
                        DimensionTypes[i] = (TDimensionType.dimRelatedContinuous);
                        RelatedDimensionNames[i] = dr.AsString("Related Dimension");
                    }

                    i++;
                    m_DimensionsCount++;
                }
            }
            finally
            {
                // The reader is freed even when a read throws.
                dr.Free();
            }

            // bEmpty stays true while the current dimension is to be kept. It turns false only
            // when a fill leaves zero values, and it is reset after each dimension.
            bEmpty = true;
            if (m_DimensionsCount >= 1)
            {
                // Every row read is visited: the bound is taken once, as the count drops with each
                // dimension left out.
                int readCount = m_DimensionsCount;
                for (i = 0; i <= readCount - 1; i++)
                {
                    dim = null;
                    // Each kind maps to a dimension class plus a flag: discrete number sets
                    // IsNumber, continuous number clears IsTimeBased, and sequential discrete sets
                    // ISequential.
                    switch (DimensionTypes[i])
                    {
                        case TDimensionType.dimDiscrete:
                            dim = new dimension.TLra_DiscreteDimension( DimensionFieldNames[i], DimensionTableNames[i], m_MetadataModule);
                            break;
                        case TDimensionType.dimDiscreteNumber:
                            dim = new dimension.TLra_DiscreteDimension( DimensionFieldNames[i], DimensionTableNames[i], m_MetadataModule);
                            ((TLra_DiscreteDimension)(dim)).IsNumber=true;
                            break;
                        case TDimensionType.dimContinuous:
                            dim = new dimension.TLra_ContinuousDimension( DimensionFieldNames[i], DimensionTableNames[i], m_MetadataModule);
                            break;
                        case TDimensionType.dimContinuousNumber:
                            dim = new dimension.TLra_ContinuousDimension( DimensionFieldNames[i], DimensionTableNames[i], m_MetadataModule);
                            ((TLra_ContinuousDimension)(dim)).IsTimeBased=false;
                            break;
                        case TDimensionType.dimRelatedContinuous:
                            dim = new dimension.TLra_RelatedContinuousDimension(DimensionFieldNames[i], DimensionTableNames[i], m_MetadataModule);
                            dim.BaseDimensionName = RelatedDimensionNames[i];
                            break;
                        case TDimensionType.dimSequentialDiscrete:
                            dim = new dimension.TLra_DiscreteDimension(DimensionFieldNames[i], DimensionTableNames[i], m_MetadataModule);
                            ((TLra_DiscreteDimension)(dim)).ISequential= true;
                            break;
                        case TDimensionType.dimIdsDimension:
                            dim = new dimension.TLra_IdsDimension(DimensionFieldNames[i], DimensionTableNames[i], m_MetadataModule);
                            if (CompareString(RelatedDimensionNames[i],"nil")!=0)
                            {
                                ((TLra_IdsDimension)(dim)).BasedOnTableName = RelatedDimensionNames[i];
                            }
                            break;
                        default:
                            break;
                    }

                    // Leaving on cancel returns early with m_DimensionsCount set to the number of
                    // filled slots, so later loops over the count meet no null entries.
                    if (((TLra_AdoNet_MetadataDataModule)m_MetadataModule).DBCanceled)
                    {
                        m_DimensionsCount = ct;
                        return;
                    }

                    //if dimension is not empty, and end_time, fill it with data from DB
                    if (CompareString(dim.DimensionName, "End Time") != 0 && CompareString(dim.DimensionName, "Value") != 0)
                    {
                        // Father ID is skipped only for the EVENT_METER table, compared in upper
                        // case; for any other table it is filled like the rest.
                        if (CompareString(dim.DimensionName, "Father ID") != 0 || CompareString(SysUtils.UpperCase(m_MainFactTableName), "EVENT_METER") != 0)
                        {
                            dim.FillDataFromDatabase(m_MainFactTableName, "", true);
                            if (dim.DimensionValuesCount == 0)
                            {
                                bEmpty = false;
                            }
                        }
                    }

                    // End Time is filled from the database only when the caller passes
                    // bTakeDBTime.
                    if (bTakeDBTime && CompareString(dim.DimensionName, "End Time") == 0)
                    {
                        dim.FillDataFromDatabase(m_MainFactTableName, "", true);
                    }

                    // Kept dimensions are packed into slots 0..ct-1 in row order. Example: with
                    // three rows where the second fills to zero values, slots 0 and 1 hold rows 0
                    // and 2, and the count is 2.
                    if (bEmpty)
                    {
                        m_Dimensions[ct] = dim;
                        ct++;
                    }
                    else
                    {
                        m_DimensionsCount--;
                    }

                    bEmpty = true;
                }

                // When a related continuous dimension at i names a base dimension stored later at
                // ct, the two are swapped through slot 100 so the base comes first. The r flag
                // ends both loops after the first swap, so at most one pair is reordered.
                r = false;
                for (i = 0; i <= m_DimensionsCount - 1; i++)
                {
                    //check for absence of the basedimension (correct sorting)
                    if (m_Dimensions[i] is TLra_RelatedContinuousDimension)
                    {
                        for (ct = 0; ct <= m_DimensionsCount - 1; ct++)
                        {
                            if (CompareString(m_Dimensions[i].BaseDimensionName, m_Dimensions[ct].DimensionName) == 0)
                            {
                                if (i < ct)
                                {
                                    m_Dimensions[100] = m_Dimensions[i];
                                    m_Dimensions[i] = m_Dimensions[ct];
                                    m_Dimensions[ct] = m_Dimensions[100];
                                    r = true;
                                }
                            }
                            if (r)
                            {
                                break;
                            }
                        }
                    }

                    if (r)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The section gives the table name and dimension count, and each dimension lives in its
        /// own section named table name + "_Dim" + index, which is the layout SaveToFile writes.
        /// Each dimension's values are read by its class's factory delegate.
        /// </summary>
        public TLra_MainFactTableInfo(TMyMemIniFile IniFile, string SectionName, TLra_MetadataDataModule MetadataModule)
        {
            int i;
            dimension.TLra_Dimension.InstanceClassFromId dic = null;

            m_bFromFile = false;

            m_MetadataModule = MetadataModule;
            m_MainFactTableName = IniFile.ReadString(SectionName, "FactTableName", "");

            m_DimensionsCount = ((TCustomIniFile)IniFile).ReadInteger(SectionName, "DimensionCount", -1);

            for (i = 0; i <= m_DimensionsCount - 1; i++)
            {
                string Ident;
                String s;

                Ident = m_MainFactTableName + "_Dim" + SysUtils.IntToStr(i);

                // A missing DimensionType key is read as "Discrete".
                s = IniFile.ReadString(Ident, "DimensionType", "Discrete");

                // The type text picks a factory delegate. The number and sequential variants share
                // their base class's factory and get their flag set after the object is created.
                if (CompareString(s, "Discrete") == 0 || CompareString(s, "DiscreteNumber") == 0 || CompareString(s, "Sequential") == 0)
                {
                    dic = TLra_DiscreteDimension.m_ClassAssociatedWithFactoryId;
                }

                if (CompareString(s, "IdsDimension") == 0)
                {
                    dic = TLra_IdsDimension.m_ClassAssociatedWithFactoryId;
                }

                if (CompareString(s, "Continuous") == 0 || CompareString(s, "ContinuousNumber") == 0)
                {
                    dic = TLra_ContinuousDimension.m_ClassAssociatedWithFactoryId;
                }

                if (CompareString(s, "RelatedContinuous") == 0)
                {
                    dic = TLra_RelatedContinuousDimension.m_ClassAssociatedWithFactoryId;
                }

                // The delegate receives the ini file and the dimension's own section. Its result
                // is cast with as, so an object of another type is stored as null.
                m_Dimensions[i] = dic(IniFile, Ident, MetadataModule) as dimension.TLra_Dimension;

                if (CompareString(s, "DiscreteNumber") == 0)
                {
                    ((TLra_DiscreteDimension)(m_Dimensions[i])).IsNumber = true;
                }

                if (CompareString(s, "Sequential") == 0)
                {
                    ((TLra_DiscreteDimension)(m_Dimensions[i])).ISequential = true;
                }

                if (CompareString(s, "ContinuousNumber") == 0)
                {
                    ((TLra_ContinuousDimension)(m_Dimensions[i])).IsTimeBased = false;
                }

                // Each loaded dimension is pointed at this instance's metadata module.
                m_Dimensions[i].MetadataModule = m_MetadataModule;
            }

            m_bFromFile = true;
        }




        /// <summary>
        /// Frees only the live entries, once.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                for (int i = 0; i <= m_DimensionsCount - 1; i++)
                {
                    m_Dimensions[i].Free();
                }


                Disposed_ = true;
            }
        }




        /// <summary>
        /// Searches the live entries case-insensitively and returns the first match, or null when
        /// none matches; for example, "end time" finds a dimension named "End Time".
        /// </summary>
        public dimension.TLra_Dimension GetDimensionObj(string DimensionName)
        {
            int i;
            dimension.TLra_Dimension Result = null;

            for (i = 0; i <= m_DimensionsCount - 1; i++)
            {
                if (CompareString(SysUtils.UpperCase(m_Dimensions[i].DimensionName), SysUtils.UpperCase(DimensionName)) == 0)
                {
                    Result = m_Dimensions[i];
                    break;
                }
            }
            return Result;
        }




        /// <summary>
        /// index counts from 0 and is not checked against m_DimensionsCount.
        /// </summary>
        public dimension.TLra_Dimension GetDimensionObj(int index)
        {
            dimension.TLra_Dimension Result = m_Dimensions[index];
            return Result;
        }

        /// <summary>
        /// Returns a new related continuous dimension that holds one range per base value found in
        /// BaseDim. Each range spans every range the named related dimension has for that base
        /// value, and values whose base value is missing from BaseDim are dropped.
        /// </summary>
        public dimension.TLra_RelatedContinuousDimension RequestDimensionData(string RetaltedDim, dimension.TLra_Dimension BaseDim)
        {
            int i;
            TStringList sl;
            int k = 0, l;
            TLra_RelatedContinuousDimension j;
            dimension.TLra_Dimension RelatedDim;
            TRelatedContinuousDimensionValue Value = default(TRelatedContinuousDimensionValue), Value2 = default(TRelatedContinuousDimensionValue);
            string s = null;

            RelatedDim = GetDimensionObj(RetaltedDim);

            var Result = new TLra_RelatedContinuousDimension(RetaltedDim, RelatedDim.DimensionTableName, RelatedDim.MetadataModule);

            Result.BaseDimensionName = RelatedDim.BaseDimensionName;

            sl = new TStringList();
            try
            {
                // Sorted is set before the adds so Find can locate base values; each entry's
                // object starts at -1, which means no range has been stored for it yet.
                sl.Sorted = true;
                for (i = 0; i <= BaseDim.DimensionValuesCount - 1; i++)
                {
                    BaseDim.GetDimensionValue(i, ref s);
                    k = sl.Add(s);
                    sl.set_Objects(k, (object)(-1));
                }

                // The first related value met for a base value is added as is, and later ones only
                // widen it. Example: walking from the last value, (A,[2,8]) is added at index 0,
                // and then (A,[5,10]) widens it to [2,10].
                for (i = RelatedDim.DimensionValuesCount - 1; i >= 0; i--)
                {
                    RelatedDim.GetDimensionValue(i, ref Value);
                    if (sl.Find(Value.BaseDimensionValue, out k))
                    {
                        if ((int)sl.get_Objects(k) < 0)
                        {
                            Result.AddDimensionValue(Value);
                            // Stores the index of the new range so later matches widen that range
                            // in place.
                            sl.set_Objects(k, (object)(l = (Result.DimensionValuesCount - 1)));
                        }
                        else
                        {
                            // Reads the stored range, lowers its min and raises its max to cover
                            // the current value, then writes it back.
                            Result.GetDimensionValue((int)sl.get_Objects(k), ref Value2);
                            if (Value.Value.min < Value2.Value.min)
                            {
                                Value2.Value.min = Value.Value.min;
                            }

                            if (Value.Value.max > Value2.Value.max)
                            {
                                Value2.Value.max = Value.Value.max;
                            }
                            Result.UpdateDimensionValue((int)sl.get_Objects(k), Value2);
                        }
                    }
                }
            }
            finally
            {
                sl.Free();
            }

            return Result;

        }



        /// <summary>
        /// Replaces End Time with a single StartTime..EndTime range; when EndTime is -1 it refills
        /// End Time from the database and returns false instead. The current values are kept only
        /// when all three hold: the set was loaded from a file, End Time has values, and the table
        /// is Monitor_meter in any case.
        /// </summary>
        public bool SetStartEndTime(int StartTime, int EndTime)
        {
            dimension.TLra_Dimension End_TimeDim;
            TRangePair Rvar;
            bool Result = true;

            // An End Time dimension is a precondition, since the result is used without a null
            // check.
            End_TimeDim = GetDimensionObj("End Time");
            if (!m_bFromFile || End_TimeDim.DimensionValuesCount <= 0 || !Lra_Functions.Units.Lra_Functions.StrEqualUC(m_MainFactTableName, "Monitor_meter"))
            {
                End_TimeDim.ClearAll();
                if (EndTime != -1)
                {
                    Rvar.min = StartTime;
                    Rvar.max = EndTime;
                    End_TimeDim.AddDimensionValue(Rvar);
                }
                else
                {
                    End_TimeDim.FillDataFromDatabase(End_TimeDim.DimensionTableName, "", true);
                    Result = false;
                }
            }
            return Result;
        }



        /// <summary>
        /// Fills the Value dimension only when it has no values yet. With event data it adds each
        /// value whose base value is not "NV"; without it, it refills from the database and returns
        /// false. A Value dimension still empty afterwards is deleted.
        /// </summary>
        public bool SetEventParamValues(dimension.TLra_RCDimensionData EventData)
        {
            dimension.TLra_Dimension ResultNameDim;
            dimension.TLra_Dimension ValueDim;
            int i;
            int k;
            bool Result = true;

            ResultNameDim = GetDimensionObj("Result Name");
            // A Result Name dimension is required; _Assert reports one that is missing.
            if (ResultNameDim == null)
            {
                Borland.Delphi.Units.System._Assert("Result Dimension missing.", "E:\\LT\\LT-LR\\trunk\\8859\\app\\Analysis\\app\\Common\\driver\\src\\metadata_info.pas", 628);
            }

            // More than one Result Name value makes the event data ignored, so Value falls back to
            // database values and the result is false.
            if (ResultNameDim.DimensionValuesCount > 1)
            {
                EventData = null;
            }

            ValueDim = GetDimensionObj("Value");
            if (ValueDim.DimensionValuesCount <= 0)
            {
                ValueDim.ClearAll();
                if (EventData != null)
                {
                    // For BREAKDOWN_METER the event data adds nothing, so the Value dimension
                    // stays empty and is deleted below.
                    if (SysUtils.UpperCase(m_MainFactTableName) != "BREAKDOWN_METER")
                        for (k = 0; k <= EventData.ValueCount - 1; k++)
                        {
                            if (CompareString(EventData.DimensionValues[k].BaseDimensionValue, "NV") != 0)
                            {
                                ValueDim.AddDimensionValue(EventData.DimensionValues[k]);
                            }
                        }
                }
                else
                {
                    ValueDim.FillDataFromDatabase(ValueDim.DimensionTableName, "", true);
                    Result = false;
                }

                // Deleting by name removes the dimension from the live set and frees it, so later
                // lookups of "Value" return null.
                if (ValueDim.DimensionValuesCount == 0)
                {
                    DeleteDimension(ValueDim.DimensionName);
                }
            }
            return Result;
        }



        /// <summary>
        /// Adds one event's data to existing dimensions. It returns false without changing anything
        /// when the Host Name dimension or the event data is missing.
        /// </summary>
        public bool AppendEventsParamValues(dimension.TLra_RCDimensionData EventData)
        {
            TRangePair Rvar = default(TRangePair);
            dimension.TLra_Dimension HostDim;
            dimension.TLra_Dimension AddDim;
            dimension.TLra_Dimension ValueDim;
            int i, k, l;
            bool Result = false;

            HostDim = GetDimensionObj("Host Name");
            if (HostDim != null && EventData != null)
            {
                var list = new TStringList();
                // MachineName is a comma-delimited list; each name is added to Host Name.
                Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(EventData.AddInfoRec.MachineName, list, true);

                for (i = 0; i <= list.Count - 1; i++)
                {
                    HostDim.AddDimensionValue(list[i]);
                }

                list.Free();
            }
            else
            {
                return Result;
            }

            // For the error, vuser-event and breakdown tables only host names are appended, and
            // the call reports success.
            if (Lra_Functions.Units.Lra_Functions.StrEqualUC(m_MainFactTableName, "ERROR_METER")
                || Lra_Functions.Units.Lra_Functions.StrEqualUC(m_MainFactTableName, "VUSEREVENT_METER")
                || Lra_Functions.Units.Lra_Functions.StrEqualUC(m_MainFactTableName, "BREAKDOWN_METER"))
            {
                Result = true;
            }
            else
            {
                dimension.TLra_Dimension TypeDim = GetDimensionObj("Event Type");
                AddDim = GetDimensionObj("Event Name");
                // Without an Event Type dimension only host names are added and the result stays
                // false.
                if (EventData != null && TypeDim != null)
                {
                    TypeDim.AddDimensionValue(EventData.AddInfoRec.MonitorType);
                    ValueDim = GetDimensionObj("Value");
                    if (EventData != null && ValueDim != null)
                    {
                        // Each value whose base value is not "NV" is merged into Value with
                        // AddOrUpdateDimensionValue, and its base value is added to Event Name,
                        // which must exist.
                        for (k = 0; k <= EventData.ValueCount - 1; k++)
                        {
                            if (CompareString(EventData.DimensionValues[k].BaseDimensionValue, "NV") != 0)
                            {
                                ValueDim.AddOrUpdateDimensionValue(EventData.DimensionValues[k]);
                                AddDim.AddDimensionValue(EventData.DimensionValues[k].BaseDimensionValue);
                            }
                        }
                        // The result is true only when Event Type and Value are both found.
                        Result = true;
                    }

                    // For MONITOR_METER the first End Time range is widened: when the event's max
                    // exceeds it, End Time is cleared and then holds only the widened range, with
                    // its min unchanged. Example: [100,200] with event max 250 becomes [100,250].
                    if (Lra_Functions.Units.Lra_Functions.StrEqualUC(m_MainFactTableName, "MONITOR_METER"))
                    {
                        ValueDim = GetDimensionObj("End Time");
                        ValueDim.GetDimensionValue(0, ref Rvar);
                        if (EventData.ContDimValues.max > Rvar.max)
                        {
                            Rvar.max = EventData.ContDimValues.max;
                            ValueDim.ClearAll();
                            ValueDim.AddDimensionValue(Rvar);
                        }
                    }
                }
            }

            return Result;
        }



        /// <summary>
        /// Writes the table name and count to Section, and each live dimension to its own section
        /// "&lt;table&gt;_Dim&lt;i&gt;" in array order, which are the names the ini constructor
        /// reads back.
        /// </summary>
        public void SaveToFile(TMyMemIniFile IniFile, string Section)
        {
            int i;

            IniFile.WriteString(Section, "FactTableName", m_MainFactTableName);
            ((TCustomIniFile)IniFile).WriteInteger(Section, "DimensionCount", m_DimensionsCount);

            for (i = 0; i <= m_DimensionsCount - 1; i++)
            {
                m_Dimensions[i].SaveToFile(IniFile, m_MainFactTableName + "_Dim" + SysUtils.IntToStr(i), true);
            }
        }



        /// <summary>
        /// Removes and frees the first live dimension whose name matches case-insensitively; no
        /// match does nothing. The last live entry moves into the gap, so order is not kept:
        /// deleting A from [A,B,C] leaves [C,B].
        /// </summary>
        public void DeleteDimension(string DimensionName)
        {
            int i;
            int k;
            dimension.TLra_Dimension dim;

            k = -1;
            for (i = 0; i <= m_DimensionsCount - 1; i++)
            {
                if (CompareString(SysUtils.UpperCase(m_Dimensions[i].DimensionName), SysUtils.UpperCase(DimensionName)) == 0)
                {
                    k = i;
                    break;
                }
            }

            if (k != -1)
            {
                dim = m_Dimensions[k];
                m_Dimensions[k] = m_Dimensions[m_DimensionsCount - 1];
                m_DimensionsCount--;
                dim.Free();
            }
        }

        #region Generated Stubs
        /// <summary>
        /// Free and the class-information methods forward to TObjectHelper; the static ones take
        /// the metaclass object o as Self.
        /// </summary>
        public void Free() { TObjectHelper.Free(this); }

        public TClass ClassType() { return TObjectHelper.ClassType(this); }

        [TMethodAttribute(4u)]
        public static String ClassName(o Self) { return TObjectHelper.ClassName(Self); }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(o Self, [In] String Name) { return TObjectHelper.ClassNameIs(Self, Name); }

        [TMethodAttribute(4u)]
        public static TClass ClassParent(o Self) { return TObjectHelper.ClassParent(Self); }

        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(o Self) { return TObjectHelper.ClassInfo(Self); }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(o Self, TClass AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }

        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(o Self, [In] String AName) { return TObjectHelper.MethodAddress(Self, AName); }

        [TMethodAttribute(4u)]
        public static String MethodName(o Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }

        public Object FieldAddress([In] String AName) { return TObjectHelper.FieldAddress(this, AName); }

        public void Dispatch(ref Object Message) { TObjectHelper.Dispatch(this, ref Message); }
        #endregion 
    }
}
