// Replaces Delphi's ADO command (ADODB.TADOCommand): runs CommandText on its connection.
using System.ComponentModel;
using System.Data.Common;

namespace Borland.Vcl
{
    public partial class TADOCommand : TComponent
    {
        public string CommandText = "";
        public TADOConnection Connection;

        public TADOCommand(Component AOwner) : base(AOwner) { }

        public void Execute()
        {
            // An Excel workbook connection throws here too, though Jet also runs commands on
            // workbooks.
            if (Connection == null || Connection.ConnectionObject.Sqlite == null)
                throw new System.InvalidOperationException("Operation is not allowed when the object is closed.");
            using (DbCommand cmd = ADODB.TJetSqlite.CreateCommand(Connection.ConnectionObject.Sqlite, CommandText))
                cmd.ExecuteNonQuery();
        }
    }
}
