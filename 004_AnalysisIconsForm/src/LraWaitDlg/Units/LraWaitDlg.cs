/*
 * Declares a sealed class whose only member is a static Initialization method with an empty body,
 * so calling it does nothing.
 */
using sys = System;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl.Units;
using Analysis.CommonUI;
using AnalysisIconsForm.Units;
using LraBaseForm.Units;

namespace LraWaitDlg.Units
{
    public sealed class LraWaitDlg
    {
        #region 'Implementation'
        public static void Initialization()
        {           
        }
        #endregion 'Implementation'
    }
}
