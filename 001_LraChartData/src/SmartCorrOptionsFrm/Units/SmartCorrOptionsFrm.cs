/*
 * Fixes the order of static initialization for the class that holds TSmartCorrOptionsForm. Its
 * static constructor walks nineteen classes with RunClassConstructor: the Borland system, VCL and
 * check-list classes first, then the program's workaround, base form, constant, helper and
 * help-definition classes, and Borland's Types class last. After that it calls the empty
 * InitializeUnit. The class has no other state or behaviour, so its whole effect is that these
 * classes have finished their static setup before it is used.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using _System = Borland.Delphi.Units.System;
using _Windows = Borland.Vcl.Units.Windows;
using _Messages = Borland.Vcl.Units.Messages;
using _SysUtils = Borland.Vcl.Units.SysUtils;
using _Classes = Borland.Vcl.Units.Classes;
using _Graphics = Borland.Vcl.Units.Graphics;
using _Controls = Borland.Vcl.Units.Controls;
using _Forms = Borland.Vcl.Units.Forms;
using _Dialogs = Borland.Vcl.Units.Dialogs;
using _StdCtrls = Borland.Vcl.Units.StdCtrls;
using _ComCtrls = Borland.Vcl.Units.ComCtrls;
using _CheckLst = Borland.Vcl.Units.CheckLst;
using _Workarounds = Workarounds.Units.Workarounds;
using _LraBaseForm = LraBaseForm.Units.LraBaseForm;
using _LraConstants = LraConstants.Units.LraConstants;
using _Lra_Functions = Lra_Functions.Units.Lra_Functions;
using _SmartConstants = SmartConstants.Units.SmartConstants;
using _LraHelpDefs = LraHelpDefs.Units.LraHelpDefs;
using _Types = Borland.Vcl.Units.Types;

namespace SmartCorrOptionsFrm.Units
{
    public sealed class SmartCorrOptionsFrm
    {
        private static class UnitTypes
        {
            private static TSmartCorrOptionsForm TSmartCorrOptionsForm;
        }

        /// <summary>
        /// Each call finishes the named class's static constructor before the next call begins, so
        /// reordering these lines changes which dependency is ready first. _Types comes last even
        /// though the classes before it are the program's own, so anything in them that needs
        /// _Types at initialization runs before _Types is set up.
        /// </summary>
        static SmartCorrOptionsFrm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(_System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_CheckLst).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Workarounds).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_LraBaseForm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_LraConstants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Lra_Functions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_SmartConstants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_LraHelpDefs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Types).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Empty hook reached only after all nineteen classes above are initialized, which makes it
        /// the place for any setup that needs them. Calling it directly runs its body again.
        /// </summary>
        public static void InitializeUnit()
        {
        }
    }
}
