/*
 * Writes a two-column summary table listing the scenario names stored in the results metadata, all
 * result names and the session name. Each block starts with a localized label in the first column.
 * InsertCell splits long values into pieces of about fifty bytes and puts each continuation on its
 * own row with an empty label cell. ProcessInst and InsertCell share the current group, row and
 * entry through a vector passed by reference, so each InsertCell call leaves the caller on the
 * last row it added.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using SysUtils = Borland.Vcl.Units.SysUtils;
using Analysis.ApiDL;

namespace RG_ResultFilesIP
{
[TUnitNameAttribute("RG_ResultFilesIP")]
public class TRG_ResultFilesIP : RG_IPBase.TRG_IPBase, RCW_ReportGeneratorLib.IRG_InstProcessor
{
  protected internal override void InsertInst(Object Parent, RCW_ReportGeneratorLib.IRG_InstData Data)
  {
    // Sets InstId ahead of the base call, so "ResultFiles" is in place during base.InsertInst.
    this.InstId = "ResultFiles";

    base.InsertInst(Parent, Data);
  }

  protected internal void ProcessInst(Object Node)
  {
    RG_ChartDetailsIP.ChartDetailsIPVector _r = default(RG_ChartDetailsIP.ChartDetailsIPVector);
    TStringList Names, allNames;
    Int32 i;
    String session;
    Analysis.ApiDL.DbReaderHelper dbh;
    RG_XMLTree.IXMLInformaltableType informaltable = null;

    if ((this.AssignNodeReturnErrorCode(Node) == (Int32)0))
    {
      // A saved workspace supplies its path as the session name; otherwise the default session
      // name constant is used.
      if (LraGlobals.Units.LraGlobals.GLra_ResultManager.WorkSpaceSaved)
      {
        session = LraGlobals.Units.LraGlobals.GLra_ResultManager.WorkSpacePath;
      }
      else
      {
        session = LraConstants.Units.LraConstants.DEF_SES_NAME;
      }
      allNames = LraGlobals.Units.LraGlobals.GLra_ResultManager.AllResultNames;
      Names = new TStringList();
      try
      {
        // Reads the Scenario Name column of every result record. The reader is freed in the inner
        // finally before the table is built.
        dbh = ((metadata.TLra_AdoNet_MetadataDataModule)LraGlobals.Units.LraGlobals.GLra_ResultManager.GetMetadataHandle().MetadataModule).ExecQueryAndGetBackRecordSet("Select [Scenario Name] from result");
        try
        {
            Names = new TStringList();
            while (dbh.Read())
            {
                Names.Add(dbh.AsString(0));
            }
            // An empty result set still yields one row, which holds the rgNA constant.
            if (Names.Count == 0)
            {
                Names.Add(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgNA);
            }
        }
        finally
        {
            Borland.Delphi.TObjectHelper.Free(dbh);
        }

        informaltable = this.ParentSection.Informaltable;
        informaltable.Tabstyle = SysUtils.IntToStr(2);

        _r.Tgroup = informaltable.Tgroup.Add();

        _r.Tgroup.Cols = SysUtils.IntToStr(2);
        // Each block follows the same layout: a row whose first entry is the label, then
        // InsertCell adds the value entry. Every further value gets a new row whose first entry is
        // left empty.
        _r.Row = _r.Tgroup.Tbody.Add();

        _r.Entry = _r.Row.Add();

        _r.Entry.SetText((String)Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgScenarioName"));

        InsertCell(ref _r, Names.get_Strings((Int32)0));

        for (i = (Int32)1; (i <= (Names.Count - 1)); i++)
        {
          _r.Row = _r.Tgroup.Tbody.Add();
          _r.Entry = _r.Row.Add();

          InsertCell(ref _r, Names.get_Strings((Int32)i));
        }
        _r.Row = _r.Tgroup.Tbody.Add();

        _r.Entry = _r.Row.Add();

        _r.Entry.SetText((String)Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgResultName"));

        InsertCell(ref _r, allNames.get_Strings((Int32)0));
        for (i = (Int32)1; (i <= (allNames.Count - 1)); i++)
        {
          _r.Row = _r.Tgroup.Tbody.Add();
          _r.Entry = _r.Row.Add();
          InsertCell(ref _r, allNames.get_Strings((Int32)i));
        }

        _r.Row = _r.Tgroup.Tbody.Add();

        _r.Entry = _r.Row.Add();
        _r.Entry.SetText((String)Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgSessionName"));

        InsertCell(ref _r, session);

      }
      finally
      {
        // Names is freed even when the query or the table building throws.
        Names.Free();
      }
    }
  }

  void RCW_ReportGeneratorLib.IRG_InstProcessor.ProcessInst(Object Node) { this.ProcessInst(Node); }

   /// <summary>
   /// Trims Value and writes it in pieces of up to 50 bytes. The first piece goes into a new entry
   /// on the caller's current row, and each later piece goes into the second entry of a new row.
   /// When ByteType reports a lead byte, the next byte is taken into the same piece, so a
   /// double-byte character is not split and a piece can reach 51 bytes.
   /// </summary>
   static private void InsertCell(ref RG_ChartDetailsIP.ChartDetailsIPVector _r, String Value)
   {
       AnsiString Values;
       Int32 i, vIndex;

       Values.Data = Borland.Delphi.Units.System.__nb13b4484d67b9c3774c37499(Borland.Vcl.Units.SysUtils.Trim(Value));
       vIndex = 1;
       _r.Entry = _r.Row.Add();
       {
           AnsiString S;
           S.Data = null;
           // Example: 120 single-byte characters give pieces at bytes 1 to 50, 51 to 100 and 101
           // to 120. That is one cell on the current row and two continuation rows, with vIndex
           // ending at 121.
           for (i = 0; (i < 50 && (vIndex + i) <= (Values.Data != null ? Values.Data.Length : 0)); i++)
           {
               S.Data = Borland.Delphi.Units.System.__n041c275bdd7289061f5278dd(S.Data, Borland.Delphi.Units.System.__naeb8773078c30654730cc638((AnsiChar)Values.Data[(vIndex + i) - 1]));
               if (Borland.Vcl.Units.SysUtils.ByteType(Values, vIndex + i) == TMbcsByteType.mbLeadByte)
               {
                   i++;
                   S.Data = Borland.Delphi.Units.System.__n041c275bdd7289061f5278dd(S.Data, Borland.Delphi.Units.System.__naeb8773078c30654730cc638((AnsiChar)Values.Data[(vIndex + i) - 1]));
               }
           }
           _r.Entry.SetText(Borland.Delphi.Units.System.__n295aa26e710f203661a48328(S.Data));
           // vIndex advances by i, which already counts the extra trailing byte taken after a lead
           // byte.
           vIndex += i;
       }
       // Continues while any byte remains, including a single byte left after a full piece.
       while (Values.Data != null && vIndex <= Values.Data.Length)
       {
           _r.Row = _r.Tgroup.Tbody.Add();
           // Two entries are added so the piece lands in the second column and the label column
           // stays empty.
           _r.Entry = _r.Row.Add();
           _r.Entry = _r.Row.Add();
           AnsiString S;
           S.Data = null;
           for (i = 0; (i < 50 && (vIndex + i) <= Values.Data.Length); i++)
           {
               S.Data = Borland.Delphi.Units.System.__n041c275bdd7289061f5278dd(S.Data, Borland.Delphi.Units.System.__naeb8773078c30654730cc638((AnsiChar)Values.Data[(vIndex + i) - 1]));
               if (Borland.Vcl.Units.SysUtils.ByteType(Values, vIndex + i) == TMbcsByteType.mbLeadByte)
               {
                   i++;
                   S.Data = Borland.Delphi.Units.System.__n041c275bdd7289061f5278dd(S.Data, Borland.Delphi.Units.System.__naeb8773078c30654730cc638((AnsiChar)Values.Data[(vIndex + i) - 1]));
               }
           }
           _r.Entry.SetText(Borland.Delphi.Units.System.__n295aa26e710f203661a48328(S.Data));
           vIndex += i;
       }
   }

  /// <summary>
  /// Metaclass for TRG_ResultFilesIP. It derives from the plain IP base metaclass rather than the
  /// chart one, matching the class's base type.
  /// </summary>
  [CLSCompliant(false)]
  [ComVisible(false)]
  public class bg : RG_IPBase.TRG_IPBase.MetaClass
  {
      public static new bg Instance;
    public bg() :
      base()
    {
      this.FInstanceTypeHandle = typeof(TRG_ResultFilesIP).TypeHandle;
      this.FClassParent = RG_IPBase.TRG_IPBase.MetaClass.Instance;
    }
    static bg()
    {
      // Creates the single Instance, then forces the TRG_ResultFilesIP class constructor to run.
      Instance = new TRG_ResultFilesIP.bg();
      RuntimeHelpers.RunClassConstructor(typeof(TRG_ResultFilesIP).TypeHandle);
    }

    /// <summary>
    /// Returns a new processor on each call.
    /// </summary>
    public virtual Object Create()
    {
      Object _;
      _ = new TRG_ResultFilesIP();
      return _;
    }

  }    /* bg */

}  /* TRG_ResultFilesIP */


}  /* RG_ResultFilesIP */
