/*
 * Byte-sized dialog result choices, plus a callback that receives an in-memory ini file.
 */
namespace TemplatesOptionsDlg
{
    public enum TResultType : byte
    {
        rtNone = 0,
        rtApplyToSession = 1,
        rtSaveAndClose = 2,
        rtCancel = 3,
    }

    public delegate void TSaveDataToNewTemplateIni(MyIniFiles.TMyMemIniFile aIniFile);
}
