/*
 * A multi-graph field that also reads a "TableCols" entry from its INI section. The entry is split
 * into a string list that the field owns and frees on dispose.
 */
using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using LraSummaryData;

namespace RG_TopTransacionsIP
{
  [TUnitName("RG_TopTransacionsIP")]
  public class TRG_DBDriver : TLra_MultiGraphField
  {
    internal Borland.Vcl.TStringList FTableCols;

    [Browsable(false)]
    public Borland.Vcl.TStringList TableCols
    {
      get
      {
        Borland.Vcl.TStringList result = FTableCols;
        return result;
      }
    }

    /// <summary>
    /// The base fields are read first. The column list is then cleared or, if absent, created, and
    /// filled by splitting the delimited "TableCols" string. A missing key yields an empty string.
    /// </summary>
    public override void ReadFormFile(TCustomIniFile IniFile, string Section)
    {
      string tmpTableCols;
      base.ReadFormFile(IniFile, Section);
      tmpTableCols = IniFile.ReadString(Section, "TableCols", "");
      if (FTableCols != null)
        FTableCols.Clear();
      else
        FTableCols = new Borland.Vcl.TStringList();

      Lra_Functions.Units.Lra_Functions.CharIniDelimitedStringtoStringList(
        tmpTableCols
        , FTableCols
        , true);
    }

    /// <summary>
    /// Only this constructor allocates the column list up front.
    /// </summary>
    public TRG_DBDriver(TLra_SummaryLine AOwner) : base(AOwner)
    {
      FTableCols = new Borland.Vcl.TStringList();
    }

    /// <summary>
    /// The Disposed_ flag turns repeated calls into no-ops. The list is freed before the base
    /// object is disposed.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        FTableCols.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// This constructor and the parameterless one leave FTableCols null until ReadFormFile creates
    /// it.
    /// </summary>
    public TRG_DBDriver(TLra_SummaryLine AOwner, string Name) : base(AOwner, Name)
    {
    }

    public TRG_DBDriver()
    {
    }
  }
}
