/*
 * Carries an old and a new version number, a conversion policy and a flag marking whether the data
 * concerns a template.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using LRTypes;

namespace LraUpdateVer
{
    [StructLayout(LayoutKind.Auto)]
    [TUnitName("LraUpdateVer")]
    public struct TSesVersionInfo
    {
        public int iOldVersion;
        public int iNewVersion;
        public LRTypes.TConvertPolicy ConvertPolicy;
        public bool bForTemplate;
    };


}
