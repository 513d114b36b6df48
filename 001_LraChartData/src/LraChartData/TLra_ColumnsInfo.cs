using System;
using Borland.Delphi;
using Borland.Vcl;
using MyIniFiles;
using Borland.Vcl.Units;
using analysis_server_driver;
namespace LraChartData
{
    [TUnitNameAttribute("LraChartData")]
    public partial class TLra_ColumnsInfo : System.IDisposable
    {
        /// <summary>
        /// Ini file behind every lookup; the constructor opens it and Dispose frees it.
        /// </summary>
        internal TMyMemIniFile DefFile;
        /// <summary>
        /// Position of the matched value within the section, or -1 when none is selected; GetParam
        /// and GetParamForMethod read with it.
        /// </summary>
        internal int Index;
        internal string TableName;
        /// <summary>
        /// Section actually read: the "General" entry keyed by TableName, or TableName itself when
        /// that entry is absent.
        /// </summary>
        internal string UseTableName;
        internal TStringList Params;
        public string FieldVal;
        public TAggMethod AggMethod;
        public string CountField;
        protected internal bool Disposed_;

        public TLra_ColumnsInfo(string InTableName)
        {
            DefFile = new TMyMemIniFile(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + @"RealStatData.ini", false);
            TableName = InTableName;
            UseTableName = DefFile.ReadString("General", TableName, TableName);
            Index = -1;
            Params = new Borland.Vcl.TStringList();
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                DefFile.Free();
                Params.Free();
                Disposed_ = true;
            }
        }

        public bool GotoVal(string ValName)
        {
            int I;
            // Keys Value_0 to Value_(NumVals-1) are scanned in order; a missing NumVals reads as
            // 0, so nothing matches.
            int NumVals = DefFile.ReadInteger(UseTableName, "NumVals", 0);
            for (I = 0; I <= NumVals - 1; I++)
            {
                String test = DefFile.ReadString(UseTableName, "Value_" + SysUtils.IntToStr(I), "");
                // Ordinal comparison means case must match exactly, and the first match wins if
                // names repeat.
                if (0 == System.String.CompareOrdinal(test, ValName))
                    break;
            }

            if (I < NumVals)
                Index = I;
            else
                Index = -1;
            return Index >= 0;
        }

        public void GetParam(string AggKey)
        {
            if (System.String.IsNullOrEmpty(AggKey))
                AggKey = "Value_";
            Params.Clear();
            // Key is the prefix plus Index, for example Max_2 when Index is 2.
            String s = DefFile.ReadString(UseTableName, AggKey + SysUtils.IntToStr(Index), "");
            Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(s, Params, false);
            // Padding to three entries keeps the three reads below valid for short lines; for
            // example "Sales" gives FieldVal Sales with an empty method string and CountField.
            while (Params.Count < 3)
                Params.Add("");
            FieldVal = Params.get_Strings(0);
            AggMethod = analysis_server_driver.Units.analysis_server_driver.AggMethodFromStr(Params.get_Strings(1));
            CountField = Params.get_Strings(2);
        }

        public bool GetParamForMethod(TAggMethod AggMethod)
        {
            Boolean Result = false;
            // Without a prior successful GotoVal nothing is read and false is returned.
            if (Index >= 0)
            {
                Result = true;
                switch (AggMethod)
                {
                    case TAggMethod.AggMax:
                        GetParam("Max_");
                        break;
                    case TAggMethod.AggMin:
                        GetParam("Min_");
                        break;
                    // Only max and min have their own keys; other methods leave the fields
                    // unchanged and return false.
                    default:
                        Result = false;
                        break;
                } /* switch */
            }
            return Result;
        }
    }
}
