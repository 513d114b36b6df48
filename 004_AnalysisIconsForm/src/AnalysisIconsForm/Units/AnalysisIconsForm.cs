/*
 * Declares a sealed class whose only member is a static Initialization method with an empty body,
 * so calling it has no effect.
 */
using sys = System;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl.Units;
using System.Windows.Forms;
using Lra_Functions.Units;
using Analysis.CommonUI;
using LraConstants.Units;
using LraBaseForm.Units;

namespace AnalysisIconsForm.Units
{
    public sealed class AnalysisIconsForm
    {
        #region 'Implementation'
        public static void Initialization()
        {
        }      
        #endregion 'Implementation'
    }
}
