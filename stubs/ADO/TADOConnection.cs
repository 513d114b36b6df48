// Replaces Delphi's ADO connection (ADODB.TADOConnection over the ADO Connection object) and
// ADO's Errors collection. A Jet connection (Access .mdb) opens the SQLite file of its Data
// Source through TJetSqlite; an "Excel 8.0" connection opens a workbook file that TJetExcel
// keeps as SpreadsheetML; any other provider (SQL Server) can't run here and fails to open with
// its error in Errors, as ADO reports a server it can't reach.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace Borland.Vcl
{
    /// <summary>An ADO error: its description.</summary>
    public partial class Error
    {
        public string Description;
        public Error(string Description) { this.Description = Description; }
    }

    /// <summary>The errors of a connection's last operation.</summary>
    public partial class Errors : List<Error>
    {
    }

    /// <summary>The ADO Connection object behind a TADOConnection.</summary>
    public partial class _Connection
    {
        internal string ConnectionString;
        internal DbConnection Sqlite;
        internal ADODB.TJetExcel Workbook;

        public void Close()
        {
            if (Sqlite != null) { Sqlite.Close(); Sqlite = null; }
            if (Workbook != null) { Workbook.Save(); Workbook = null; }
        }

        internal static string Part(string ConnectionString, string Key)
        {
            Match m = Regex.Match(ConnectionString ?? "", @"(^|;)\s*" + Regex.Escape(Key) + @"\s*=\s*(""(?<v>[^""]*)""|(?<v>[^;]*))", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups["v"].Value.Trim() : "";
        }

        /// <summary>Opens what the connection string names; throws as ADO does when it can't.</summary>
        internal void Open(string ConnectionString)
        {
            this.ConnectionString = ConnectionString;
            string provider = Part(ConnectionString, "Provider");
            string source = Part(ConnectionString, "Data Source");
            if (provider.StartsWith("Microsoft.Jet", StringComparison.OrdinalIgnoreCase))
            {
                if (Part(ConnectionString, "Extended Properties").StartsWith("Excel", StringComparison.OrdinalIgnoreCase))
                    Workbook = ADODB.TJetExcel.Open(source);
                else
                    Sqlite = ADODB.TJetSqlite.OpenConnection(source);
                return;
            }
            throw new InvalidOperationException("[DBNETLIB][ConnectionOpen (Connect()).]SQL Server does not exist or access denied.");
        }
    }

    /// <summary>The ADO Command object a recordset was opened by.</summary>
    public partial class _Command
    {
        public _Connection ActiveConnection;
    }

    public enum TCursorLocation
    {
        clUseServer,
        clUseClient
    }

    public partial class TADOConnection : TComponent
    {
        private _Connection FConnection = new _Connection();
        public bool LoginPrompt = true;
        public string ConnectionString = "";
        public readonly Errors Errors = new Errors();

        public TADOConnection(Component AOwner) : base(AOwner) { }

        public _Connection ConnectionObject
        {
            get { return FConnection; }
        }

        public bool Connected
        {
            get { return FConnection.Sqlite != null || FConnection.Workbook != null; }
        }

        public void Open()
        {
            if (Connected) return;
            try
            {
                FConnection.Open(ConnectionString);
            }
            catch (Exception e)
            {
                Errors.Add(new Error(e.Message));
                throw;
            }
        }

        public void Close()
        {
            FConnection.Close();
        }
    }
}
