/*
 * Holds diagnostic alert records and groups them into time buckets. TAlertReport carries one
 * alert's name, description, recommended step, graph to open, a major flag, and a string list of
 * context lines that it owns; a report can also be built as a copy of another. TAlertsBucket keeps
 * a start time, an end time and an array of reports. It answers whether a report with a given name
 * is present by scanning the array in order, and on Dispose it frees every report it holds. Both
 * types set a flag on disposal, so calling Dispose again does nothing.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.InteropServices;
namespace DiagAlerts
{
    [TUnitName("DiagAlerts")]
    public class TAlertReport : System.IDisposable
    {
		#region Instance Variables
		
        /// <summary>
        /// This is the name that TAlertsBucket.isAlertExistInBucket matches against, and the match
        /// is case-sensitive.
        /// </summary>
        internal string m_name;
        internal string m_description;
        internal string m_recommendedStep;
        internal string m_graphToOpen;
        internal bool m_isMajorAlert;
        /// <summary>
        /// This report owns its context lines. Each constructor creates a fresh list, and Dispose
        /// frees whatever list this field holds when it runs.
        /// </summary>
        internal TStringList m_alertContext;
        /// <summary>
        /// Dispose sets this flag on its first run, so later calls skip the cleanup.
        /// </summary>
        protected internal bool Disposed_;

		#endregion Instance Variables
		
		#region Constructor(s) and Destructor(s)
		
        /// <summary>
        /// The text fields stay null and the major flag stays false. The context list is still
        /// created, so alertContext can be used right away.
        /// </summary>
        public TAlertReport() : base()
        {
                m_alertContext = new TStringList();
        }

        public TAlertReport(string ruleName, string ruleDesc, string ruleRecommendation, string ruleGraph, bool ruleIsMajor) : base()
        {
                m_name = ruleName;
                m_description = ruleDesc;
                m_recommendedStep = ruleRecommendation;
                m_graphToOpen = ruleGraph;
                m_isMajorAlert = ruleIsMajor;
                m_alertContext = new TStringList();
        }

        /// <summary>
        /// Copies the simple values from the source and gives the copy its own new list, filled
        /// through TStrings.Assign. Clearing or disposing the source afterwards therefore leaves
        /// this copy's context lines in place. The source must not be null, and its list must still
        /// exist when this runs.
        /// </summary>
        public TAlertReport(TAlertReport sourceAlertReport) : base()
        {
                m_name = sourceAlertReport.name;
                m_description = sourceAlertReport.description;
                m_recommendedStep = sourceAlertReport.recommendedStep;
                m_graphToOpen = sourceAlertReport.m_graphToOpen;
                m_isMajorAlert = sourceAlertReport.m_isMajorAlert;
                m_alertContext = new TStringList();
                ((TStrings)(m_alertContext)).Assign(sourceAlertReport.alertContext);
        }

        /// <summary>
        /// Empties and frees the context list, then drops the reference. After this, alertContext
        /// returns null, so the report's context must not be used once it is disposed.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                alertContext.Clear();
                ((TStrings)(alertContext)).Free();
                alertContext = null;
                Disposed_ = true;
            }
        }

		#endregion Constructor(s) and Destructor(s)
		
		#region Properties
		
        /// <summary>
        /// Browsable(false) hides these properties from the designer's property grid. Each property
        /// simply reads or writes its backing field.
        /// </summary>
        [Browsable(false)]
        public string name
        {
            get
            {
                 string result = m_name;
                return result;
            }
            set
            {
                m_name = value;
            }
        }

        [Browsable(false)]
        public string description
        {
            get
            {
                 string result = m_description;
                return result;
            }
            set
            {
                m_description = value;
            }
        }

        [Browsable(false)]
        public string recommendedStep
        {
            get
            {
                 string result = m_recommendedStep;
                return result;
            }
            set
            {
                m_recommendedStep = value;
            }
        }

        [Browsable(false)]
        public string graphToOpen
        {
            get
            {
                 string result = m_graphToOpen;
                return result;
            }
            set
            {
                m_graphToOpen = value;
            }
        }

        [Browsable(false)]
        public bool isMajorAlert
        {
            get
            {
                 bool result = m_isMajorAlert;
                return result;
            }
            set
            {
                m_isMajorAlert = value;
            }
        }

        [Browsable(false)]
        public TStringList alertContext
        {
            get
            {
                 TStringList result = m_alertContext;
                return result;
            }
            set
            {
                m_alertContext = value;
            }
        }

		#endregion Properties
		
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public Borland.Delphi.TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
    
    [TUnitName("DiagAlerts")]
    public class TAlertsBucket : System.IDisposable
    {
		#region Instance Variables
		
        internal int m_StartTime;
        internal int m_EndTime;
        /// <summary>
        /// The bucket treats these reports as its own and frees each one in Dispose. A null array
        /// means the bucket holds no reports.
        /// </summary>
        internal TAlertReport[] m_Alerts;
        protected internal bool Disposed_;

		#endregion Instance Variables
		
		#region Constructor(s) and Destructor(s)
		
        /// <summary>
        /// The bucket starts with no alert array, and StartTime and EndTime stay at their default
        /// of 0 until they are set.
        /// </summary>
        public TAlertsBucket() : base()
        {
            m_Alerts = null;
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                object o;
                int i;
                int iStart;
                int iStop;
                iStart = 0;
                // With a null array the stop index is -1, so the loop body is skipped. With three
                // reports, GetUpperBound(0) is 2 and i runs 0, 1, 2.
                if (Alerts == null)
                {
                        iStop = -1;
                }
                else
                {
                        iStop = Alerts.GetUpperBound(0);
                }
                for (i = iStart; i <= iStop; i++)
                {
                    // FreeAndNil frees the report and sets o to null, so the cast writes null back
                    // into the slot. The whole array is then dropped.
                    o = m_Alerts[i];
                    SysUtils.FreeAndNil(ref o);
                    m_Alerts[i] = o as TAlertReport;
                }
                m_Alerts = null;
                Disposed_ = true;
            }
        }

		#endregion Constructor(s) and Destructor(s)
		
		#region Properties
		
        [Browsable(false)]
        public int StartTime
        {
            get
            {
                 int result = m_StartTime;
                return result;
            }
            set
            {
                m_StartTime = value;
            }
        }

        [Browsable(false)]
        public int EndTime
        {
            get
            {
                 int result = m_EndTime;
                return result;
            }
            set
            {
                m_EndTime = value;
            }
        }

        [Browsable(false)]
        public TAlertReport[] Alerts
        {
            get
            {
                 TAlertReport[] result = m_Alerts;
                return result;
            }
            set
            {
                m_Alerts = value;
            }
        }

		#endregion Properties
		
        /// <summary>
        /// Scans the reports in order and returns true at the first one whose name equals alertName
        /// under CompareStr, which is case-sensitive. A null or empty array gives false. Every slot
        /// must hold a report, since its name is read.
        /// </summary>
        public bool isAlertExistInBucket(string alertName)
        {
            bool result = false;
            int i;
            int iStart;
            int iStop;
            iStart = 0;
            if (m_Alerts == null)
            {
                    iStop = -1;
            }
            else
            {
                    iStop = m_Alerts.GetUpperBound(0);
            }
            for (i = iStart; i <= iStop; i++)
            {
                if (SysUtils.CompareStr(m_Alerts[i].name, alertName) == 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public Borland.Delphi.TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
