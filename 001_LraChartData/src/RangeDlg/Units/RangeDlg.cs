/*
 * Sets up the static state behind the TRangeDialog type. The static constructor forces eighteen
 * other classes through their static initialization in a fixed order: the Borland system and VCL
 * classes first, then the program's own form, constant, helper and time classes. It then calls
 * InitializeUnit, which is empty, so this class adds no setup beyond fixing that order.
 */
using System.Runtime.CompilerServices;
using _Windows = Borland.Vcl.Units.Windows;
using _Messages = Borland.Vcl.Units.Messages;
using _System = Borland.Delphi.Units.System;
using _Graphics = Borland.Vcl.Units.Graphics;
using _Classes = Borland.Vcl.Units.Classes;
using _Forms = Borland.Vcl.Units.Forms;
using _Dialogs = Borland.Vcl.Units.Dialogs;
using _Controls = Borland.Vcl.Units.Controls;
using _SysUtils = Borland.Vcl.Units.SysUtils;
using _Buttons = Borland.Vcl.Units.Buttons;
using _ComCtrls = Borland.Vcl.Units.ComCtrls;
using _Mask = Borland.Vcl.Units.Mask;
using _StdCtrls = Borland.Vcl.Units.StdCtrls;
using _LraBaseForm = LraBaseForm.Units.LraBaseForm;
using _LraConstants = LraConstants.Units.LraConstants;
using _Lra_Functions = Lra_Functions.Units.Lra_Functions;
using _Workarounds = Workarounds.Units.Workarounds;
using _LraTime = LraTime.Units.LraTime;

namespace RangeDlg.Units
{
    public sealed class RangeDlg
    {
        private static class UnitTypes
        {
            private static TRangeDialog TRangeDialog;
        }

        /// <summary>
        /// Runs once, when RangeDlg is first used. RunClassConstructor makes each listed class
        /// finish its static constructor before the next line, so these calls decide which
        /// dependency is ready first. A class whose static constructor has already run is not run
        /// again.
        /// </summary>
        static RangeDlg()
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
            RuntimeHelpers.RunClassConstructor(typeof(_LraBaseForm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Mask).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_LraConstants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Lra_Functions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Workarounds).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_LraTime).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Empty hook called last by the static constructor, so code placed here can rely on all
        /// eighteen listed classes being initialized. Being public, it can also be called directly,
        /// and that would run its body a second time.
        /// </summary>
        public static void InitializeUnit()
        {
        }

    }
}
