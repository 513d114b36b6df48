/*
 * Holds two public byte and ushort constants beside an empty static Initialization method. Nothing
 * in this class reads or sends either constant, so their meaning comes from whichever code uses
 * them.
 */
using sys = System;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl.Units;
using AnalysisIconsForm.Units;
using Lra_ComFunctions.Units;
using LraConstants.Units;
using Lra_Functions.Units;
using Analysis.CommonUI;

namespace LRProgressForm.Units
{
    public sealed class LRProgressForm
    {
        #region 'Interface'

        public const byte SET_POSITION_MSG = 1;
        public const ushort WM_SETPOSITION_MSG = 1025;

        #endregion 'Interface'

        #region 'Implementation'
        public static void Initialization()
        {
        }
        #endregion 'Implementation'
    }
}
