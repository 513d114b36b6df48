/*
 * Stores a template string and an integer value for a chart instance. Each IRG_ChartInstData
 * method is implemented explicitly and forwards to a protected internal accessor, so code outside
 * the assembly and its subclasses can reach these values only through the interface.
 */
using RCW_ReportGeneratorLib;
using RG_AnalysisInterfaces;

using Borland.Delphi;

namespace RG_IPBase
{
    [global::Borland.Delphi.TUnitName("RG_IPBase")]
    public class TRG_ChartInstData : IRG_ChartInstData, IRG_InstData
    {
        internal string FTemplate;
        internal int FPData;

        #region IRG_ChartInstData Members

        /// <summary>
        /// PData defaults to 0 when the caller passes only a template.
        /// </summary>
        public TRG_ChartInstData(string Template, int PData = 0)
        {
            this.FTemplate = Template;
            this.FPData = PData;
        }

        protected internal int GetPData()
        {
            int Result = FPData;
            return Result;
        }

        int IRG_ChartInstData.GetPData()
        {
            return this.GetPData();
        }

        protected internal void SetPData(int PData)
        {
            FPData = PData;
        }

        void IRG_ChartInstData.SetPData(int PData)
        {
            this.SetPData(PData);
        }

        protected internal string GetTemplate()
        {
            string Result = FTemplate;
            return Result;
        }

        string IRG_ChartInstData.GetTemplate()
        {
            return this.GetTemplate();
        }

        protected internal void SetTemplate(string Template)
        {
            FTemplate = Template;
        }

        void IRG_ChartInstData.SetTemplate(string Template)
        {
            this.SetTemplate(Template);
        }

        #endregion//IRG_ChartInstData Members
    }
}
