/*
 * Bundles the results of a flow analysis into four collections: observations, errors, alerts and
 * AUT errors. Each property simply stores or returns its field with no checks or copying. Nothing
 * is created here, so all four stay null until a caller assigns them. The static constructor makes
 * sure the unit is initialized first.
 */
using System;
using System.ComponentModel;
using Lra_Functions;
using MyIniFiles;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using LraChart;
using FlowObservations;
using ScenarioSummaryErrors;
using AUTSummaryErrors;

namespace FlowFindings
{
    [Serializable()]
    [TUnitName("FlowFindings")]
    public class TFlowFindings
    {
        internal TObservations m_Observations;
        internal TScenarioSummaryErrors m_Errors;
        /// <summary>
        /// Alerts use the same collection type as Errors but are kept in a separate field, so the
        /// two lists never mix.
        /// </summary>
        internal TScenarioSummaryErrors m_Alerts;
        internal TAUTSummaryErrors m_AUTErrors;

        [Browsable(false)]
        public TObservations Observations
        {
            get
            {
                TObservations result = this.m_Observations;
                return result;
            }
            set
            {
                this.m_Observations = value;
            }
        }

        [Browsable(false)]
        public TScenarioSummaryErrors Errors
        {
            get
            {
                TScenarioSummaryErrors result = this.m_Errors;
                return result;
            }
            set
            {
                this.m_Errors = value;
            }
        }

        [Browsable(false)]
        public TScenarioSummaryErrors Alerts
        {
            get
            {
                TScenarioSummaryErrors result = this.m_Alerts;
                return result;
            }
            set
            {
                this.m_Alerts = value;
            }
        }

        [Browsable(false)]
        public TAUTSummaryErrors AUTErrors
        {
            get
            {
                TAUTSummaryErrors result = this.m_AUTErrors;
                return result;
            }
            set
            {
                this.m_AUTErrors = value;
            }
        }

        /// <summary>
        /// Forces the unit's class constructor to run before this type is first used.
        /// </summary>
        static TFlowFindings()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowFindings.Units.FlowFindings).TypeHandle);
        }

    }

}
