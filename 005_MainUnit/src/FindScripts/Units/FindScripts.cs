/*
 * Forces the static initializers of 42 types to run in listed order the first time FindScripts is
 * touched. The types cover the runtime, the VCL, grid and editor controls, and session, logging
 * and result units. Nothing else is kept here: there are no fields, and the one public method, qx,
 * does nothing, so calling it only sets off this start-up chain.
 */
using System;
using System.Runtime.CompilerServices;

namespace FindScripts.Units {
    public sealed class FindScripts {
        static FindScripts() {
            // Array order is the initialization order, from System first to Types last, so a type
            // whose initializer relies on an earlier entry finds that entry already set up.
            Type[] units = {
                typeof(Borland.Delphi.Units.System),
                typeof(Borland.Vcl.Units.Windows),
                typeof(Borland.Vcl.Units.Messages),
                typeof(Borland.Vcl.Units.SysUtils),
                typeof(Borland.Vcl.Units.Variants),
                typeof(Borland.Vcl.Units.Classes),
                typeof(Borland.Vcl.Units.Graphics),
                typeof(Borland.Vcl.Units.Controls),
                typeof(Borland.Vcl.Units.Forms),
                typeof(Borland.Vcl.Units.Dialogs),
                typeof(RG_AnalysisInjector.Units.RG_AnalysisInjector),
                typeof(cxStyles.Units.cxStyles),
                typeof(cxCustomData.Units.cxCustomData),
                typeof(cxGraphics.Units.cxGraphics),
                typeof(cxFilter.Units.cxFilter),
                typeof(cxData.Units.cxData),
                typeof(cxDataStorage.Units.cxDataStorage),
                typeof(cxEdit.Units.cxEdit),
                typeof(Borland.Vcl.Units.Db),
                typeof(cxDBData.Units.cxDBData),
                typeof(cxGridLevel.Units.cxGridLevel),
                typeof(cxClasses.Units.cxClasses),
                typeof(cxControls.Units.cxControls),
                typeof(cxGridCustomView.Units.cxGridCustomView),
                typeof(cxGridCustomTableView.Units.cxGridCustomTableView),
                typeof(cxGridTableView.Units.cxGridTableView),
                typeof(cxGridDBTableView.Units.cxGridDBTableView),
                typeof(cxGrid.Units.cxGrid),
                typeof(cxBlobEdit.Units.cxBlobEdit),
                typeof(cxButtonEdit.Units.cxButtonEdit),
                typeof(cxImage.Units.cxImage),
                typeof(SessionMgr.Units.SessionMgr),
                typeof(GeneralClasses.Units.GeneralClasses),
                typeof(Borland.Vcl.Units.ImgList),
                typeof(MainUnitInf.Units.MainUnitInf),
                typeof(LraConstants.Units.LraConstants),
                typeof(cxGridStrs.Units.cxGridStrs),
                typeof(Borland.Vcl.Units.StdCtrls),
                typeof(PCLoggerFactory.Units.PCLoggerFactory),
                typeof(cxHint.Units.cxHint),
                typeof(LraResult.Units.LraResult),
                typeof(Borland.Vcl.Units.Types)
            };
            // RunClassConstructor runs a type's static constructor at most once, so a type already
            // set up, for example by another file that lists the same type, is skipped and costs
            // nothing here.
            foreach (Type unit in units)
                RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
            // Reached only after all 42 initializers have returned.
            qx();
        }
        public static void qx() {
        }
    }
}
