/*
 * Holds one serializable observation: a series with its dimension names and values, correlation
 * rate, performance class, and the chart group and template it belongs to. CompareTo defines its
 * sort order. Two of its tie-breakers, GroupIndex and TemplateIndex, are computed on first use by
 * looking up ChartGroup and ChartTemplate in the shared ChartTemplateTree, and the position is
 * cached in fields that start at -1. Those lookups throw TFlowException when the name is missing,
 * so sorting needs ChartGroup and ChartTemplate to match the tree whenever the earlier keys tie.
 */
using System;
using System.Collections.Generic;

namespace FlowObservation
{
    [Serializable]
    [global::Borland.Delphi.TUnitNameAttribute("FlowObservation")]
    public partial class TObservation
        : global::System.IComparable
    {
        /// <summary>
        /// Cached positions of ChartGroup and ChartTemplate in ChartTemplateTree; -1 means not
        /// looked up yet. Unlike the fields below, both are excluded from serialization.
        /// </summary>
        [global::System.NonSerialized]
        internal int m_GroupIndex;
        [global::System.NonSerialized]
        internal int m_TemplateIndex;
        /// <summary>
        /// Set to a new GUID in the constructor but writable through the Guid property.
        /// </summary>
        internal string m_Guid;
        internal string m_BaseDimensionName;

        internal string m_BaseDimensionValue;

        internal string m_SeriesTitle;

        /// <summary>
        /// Only the absolute value of the rate matters to CompareTo.
        /// </summary>
        internal double m_CorrRate;

        internal string m_ChartTemplate;

        internal string m_ChartGroup;

        internal PerformanceClass.TPerformanceClass m_PerformanceClass;

        internal string m_PerformanceClassName;

        internal string m_ChartTitle;

        /// <summary>
        /// Within the same performance class, observations with Insufficient false sort ahead of
        /// those with it true.
        /// </summary>
        internal bool m_Insufficient;

        internal bool m_ShownInReport;

        /// <summary>
        /// DimensionNames and DimensionValues are stored and returned as the same array references
        /// that were given, and nothing here ties their lengths together.
        /// </summary>
        internal string[] m_DimensionNames;

        internal object[] m_DimensionValues;

        /// <summary>
        /// ToString("N") gives 32 hex digits with no hyphens. The indices start at -1 so the first
        /// read of GroupIndex or TemplateIndex performs the lookup.
        /// </summary>
        public TObservation()
        {
            this.Guid = System.Guid.NewGuid().ToString("N");
            this.m_GroupIndex = -1;
            this.m_TemplateIndex = -1;
        }

        static TObservation()
        {
            // Makes the class constructor of FlowObservation.Units.FlowObservation run first; that
            // type provides the ChartTemplateTree used by the index lookups.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowObservation.Units.FlowObservation).TypeHandle);
        }

        /// <summary>
        /// Sorts by PerformanceClass ascending, then sufficient before insufficient, then larger
        /// absolute CorrRate first, then GroupIndex, TemplateIndex and SeriesTitle ascending. Each
        /// later key is compared only when all earlier keys are equal, and Result stays 0 only when
        /// every key ties. Example: with equal class and Insufficient, CorrRate -0.8 against 0.5
        /// gives -1, because 0.8 &gt; 0.5.
        /// </summary>
        public int CompareTo(object obj)
        {
            global::FlowObservation.TObservation Observation;
            int Result = 0;

            Observation = obj as TObservation;
            // Null, or any object that is not a TObservation, fails this assertion and never
            // reaches the comparisons.
            global::Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance, Observation, "obj is null or not a TObservation.");

            if (this.PerformanceClass < Observation.PerformanceClass)
            {
                Result = -1;
            }

            if (this.PerformanceClass > Observation.PerformanceClass)
            {
                Result = 1;
            }

            if (this.PerformanceClass == Observation.PerformanceClass)
            {
                if (this.Insufficient == false && Observation.Insufficient)
                {
                    Result = -1;
                }

                if (this.Insufficient && Observation.Insufficient == false)
                {
                    Result = 1;
                }

                if (this.Insufficient == Observation.Insufficient)
                {
                    // Comparing absolute values treats strong negative and strong positive rates
                    // alike; a NaN rate fails all three tests and leaves Result at 0 without
                    // checking the later keys.
                    if (global::System.Math.Abs(this.CorrRate) > global::System.Math.Abs(Observation.CorrRate))
                    {
                        Result = -1;
                    }

                    if (global::System.Math.Abs(this.CorrRate) < global::System.Math.Abs(Observation.CorrRate))
                    {
                        Result = 1;
                    }

                    if (global::System.Math.Abs(this.CorrRate) == global::System.Math.Abs(Observation.CorrRate))
                    {
                        // Reading GroupIndex or TemplateIndex here may trigger the tree lookup,
                        // which can throw TFlowException out of CompareTo, for example in the
                        // middle of a sort.
                        if (this.GroupIndex < Observation.GroupIndex)
                        {
                            Result = -1;
                        }

                        if (this.GroupIndex > Observation.GroupIndex)
                        {
                            Result = 1;
                        }

                        if (this.GroupIndex == Observation.GroupIndex)
                        {
                            if (this.TemplateIndex < Observation.TemplateIndex)
                            {
                                Result = -1;
                            }

                            if (this.TemplateIndex > Observation.TemplateIndex)
                            {
                                Result = 1;
                            }

                            if (this.TemplateIndex == Observation.TemplateIndex)
                            {
                                // SeriesTitle is the last tie-breaker; equal titles give 0, so two
                                // observations that differ only in other fields compare as equal.
                                if (global::Borland.Delphi.Units.System.CompareStr(this.SeriesTitle, Observation.SeriesTitle) < 0)
                                {
                                    Result = -1;
                                }

                                if (global::Borland.Delphi.Units.System.CompareStr(this.SeriesTitle, Observation.SeriesTitle) > 0)
                                {
                                    Result = 1;
                                }

                                if (global::Borland.Delphi.Units.System.CompareStr(this.SeriesTitle, Observation.SeriesTitle) == 0)
                                {
                                    Result = 0;
                                }
                            }
                        }
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Browsable(false) on each property keeps it out of design-time property lists.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public string Guid
        {
            get
            {
                string Result = this.m_Guid;
                return Result;
            }
            set
            {
                this.m_Guid = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public string BaseDimensionValue
        {
            get
            {
                string Result = this.m_BaseDimensionValue;
                return Result;
            }
            set
            {
                this.m_BaseDimensionValue = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public string BaseDimensionName
        {
            get
            {
                string Result = this.m_BaseDimensionName;
                return Result;
            }
            set
            {
                this.m_BaseDimensionName = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public string SeriesTitle
        {
            get
            {
                string Result = this.m_SeriesTitle;
                return Result;
            }
            set
            {
                this.m_SeriesTitle = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public double CorrRate
        {
            get
            {
                double Result = this.m_CorrRate;
                return Result;
            }
            set
            {
                this.m_CorrRate = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public string ChartTemplate
        {
            get
            {
                string Result = this.m_ChartTemplate;
                return Result;
            }
            set
            {
                this.m_ChartTemplate = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public string ChartTitle
        {
            get
            {
                string Result = this.m_ChartTitle;
                return Result;
            }
            set
            {
                this.m_ChartTitle = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public string ChartGroup
        {
            get
            {
                string Result = this.m_ChartGroup;
                return Result;
            }
            set
            {
                this.m_ChartGroup = value;
            }
        }

        /// <summary>
        /// PerformanceClass is compared with &lt; and &gt;, so its declared order decides the
        /// primary sort.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public PerformanceClass.TPerformanceClass PerformanceClass
        {
            get
            {
                PerformanceClass.TPerformanceClass Result = this.m_PerformanceClass;
                return Result;
            }
            set
            {
                this.m_PerformanceClass = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public string PerformanceClassName
        {
            get
            {
                string Result = this.m_PerformanceClassName;
                return Result;
            }
            set
            {
                this.m_PerformanceClassName = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool Insufficient
        {
            get
            {
                bool Result = this.m_Insufficient;
                return Result;
            }
            set
            {
                this.m_Insufficient = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public bool ShownInReport
        {
            get
            {
                bool Result = this.m_ShownInReport;
                return Result;
            }
            set
            {
                this.m_ShownInReport = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public string[] DimensionNames
        {
            get
            {
                string[] Result = this.m_DimensionNames;
                return Result;
            }
            set
            {
                this.m_DimensionNames = value;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public object[] DimensionValues
        {
            get
            {
                object[] Result = this.m_DimensionValues;
                return Result;
            }
            set
            {
                this.m_DimensionValues = value;
            }
        }

        /// <summary>
        /// Read-only; resolved by finding ChartGroup in the section list of ChartTemplateTree and
        /// cached in m_GroupIndex.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public int GroupIndex
        {
            get
            {
                Borland.Vcl.TStringList List;
                int Result = 1;

                // IndexOf returns -1 when ChartGroup is absent, so the lookup is repeated on every
                // read until it succeeds.
                if (this.m_GroupIndex == -1)
                {
                    List = FlowObservation.Units.FlowObservation.ChartTemplateTree.GetTreeSections();
                    this.m_GroupIndex = List.IndexOf(this.ChartGroup);
                }

                // A value still at -1 means the group is not in the tree, so the getter throws
                // instead of returning -1 to CompareTo.
                if (this.m_GroupIndex == -1)
                {
                    throw new FlowException.TFlowException("Cannot find the group index for this object.");
                }

                Result = this.m_GroupIndex;
                return Result;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        public int TemplateIndex
        {
            get
            {
                LraChart.TLra_ChartTemplate[] Node;
                int I;
                int Result = 1;

                // Scans the template nodes of this observation's group; GroupIndex can throw first
                // if the group is unknown.
                if (this.m_TemplateIndex == -1)
                {
                    Node = FlowObservation.Units.FlowObservation.ChartTemplateTree.GetNodes(this.GroupIndex);

                    // A null node array gives zero iterations and null entries are skipped; if
                    // several templates match, the last matching index is kept because the loop
                    // does not stop early.
                    for (I = 0; I <= (Node != null ? Node.Length : 0) - 1; I++)
                    {
                        if (Node[I] != null && global::Borland.Delphi.Units.System.CompareStr(Node[I].GetTemplateName(), this.ChartTemplate) == 0)
                        {
                            this.m_TemplateIndex = I;
                        }
                    }
                }

                // When no template name matches, the field stays -1 and the getter throws rather
                // than caching anything.
                if (this.m_TemplateIndex == -1)
                {
                    throw new FlowException.TFlowException("Cannot find the template index for this object.");
                }

                Result = this.m_TemplateIndex;
                return Result;
            }
        }

        /// <summary>
        /// Free and the class-reference methods below only forward to TObjectHelper, passing either
        /// this instance or the class reference Self.
        /// </summary>
        public void Free()
        {
            global::Borland.Delphi.TObjectHelper.Free(this);
        }

        [return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.TClass))]
        public global::Borland.Delphi.TClass ClassType()
        {
            return global::Borland.Delphi.TObjectHelper.ClassType(this);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static string ClassName(TObservation.m Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassName((m)(global::Borland.Delphi.TClass)Self);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static bool ClassNameIs(TObservation.m Self, [global::System.Runtime.InteropServices.In] string Name)
        {
            return global::Borland.Delphi.TObjectHelper.ClassNameIs((m)(global::Borland.Delphi.TClass)Self, Name);
        }

        [global::Borland.Delphi.TMethod(4u)]
        [return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.TClass))]
        public static global::Borland.Delphi.TClass ClassParent(TObservation.m Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassParent((m)(global::Borland.Delphi.TClass)Self);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static global::System.Type ClassInfo(TObservation.m Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassInfo((m)(global::Borland.Delphi.TClass)Self);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static bool InheritsFrom(TObservation.m Self, global::Borland.Delphi.TClass AClass)
        {
            return global::Borland.Delphi.TObjectHelper.InheritsFrom((m)(global::Borland.Delphi.TClass)Self, AClass);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static global::System.Reflection.MemberInfo MethodAddress(TObservation.m Self, [global::System.Runtime.InteropServices.In] string AName)
        {
            return global::Borland.Delphi.TObjectHelper.MethodAddress((m)(global::Borland.Delphi.TClass)Self, (string)AName);
        }

        [global::Borland.Delphi.TMethod(4u)]
        public static string MethodName(TObservation.m Self, global::System.Reflection.MemberInfo ACode)
        {
            return global::Borland.Delphi.TObjectHelper.MethodName((m)(global::Borland.Delphi.TClass)Self, (global::System.Reflection.MemberInfo)ACode);
        }

        public object FieldAddress([global::System.Runtime.InteropServices.In] string AName)
        {
            return global::Borland.Delphi.TObjectHelper.FieldAddress(this, (string)AName);
        }

        public void Dispatch(ref object Message)
        {
            global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
