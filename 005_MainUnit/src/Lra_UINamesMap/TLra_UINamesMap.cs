// The report generator's UI names map (unit Lra_UINamesMap), written from its callers: names are
// looked up by section and key in the ini loaded by LoadFromIni (dat/RG_UINames.ini); a name the
// map does not hold comes back as its key, as the resource lookups do.
namespace Lra_UINamesMap
{
    public class TLra_UINamesMap
    {
        internal Borland.Vcl.TMemIniFile FIni;

        public void LoadFromIni(string FileName)
        {
            FIni = Borland.Vcl.Units.SysUtils.FileExists(FileName) ? new Borland.Vcl.TMemIniFile(FileName) : null;
        }

        public string GetName(string Section, string Key)
        {
            return FIni == null ? Key : FIni.ReadString(Section, Key, Key);
        }
    }
}
namespace Lra_UINamesMap.Units
{
    public sealed class Lra_UINamesMap
    {
        public static readonly global::Lra_UINamesMap.TLra_UINamesMap GLra_UINamesMap = new global::Lra_UINamesMap.TLra_UINamesMap();
    }
}
