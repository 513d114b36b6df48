// Replaces the ADOX COM library (Interop.ADOX: Catalog, Table, Column) as far as the program
// uses it: a table appended to a catalog is created in the catalog's connection (a sheet of an
// Excel workbook with its columns, or a table of a Jet database).
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Interop.ADOX
{
    public enum DataTypeEnum
    {
        adVarWChar = 202
    }

    public interface Column
    {
        string Name { get; set; }
        DataTypeEnum Type { get; set; }
    }

    public class ColumnClass : Column
    {
        public string Name { get; set; }
        public DataTypeEnum Type { get; set; }
        public int DefinedSize;
    }

    public class Columns : List<Column>
    {
        /// <summary>
        /// Type and DefinedSize must be given here, while in ADOX both are optional.
        /// </summary>
        public void Append(object Item, DataTypeEnum Type, int DefinedSize)
        {
            Column c = Item as Column;
            if (c == null) { c = new ColumnClass(); c.Name = Convert.ToString(Item); }
            c.Type = Type;
            if (c is ColumnClass) ((ColumnClass)c).DefinedSize = DefinedSize;
            Add(c);
        }
    }

    public interface Table
    {
        string Name { get; set; }
        Columns Columns { get; }
    }

    public class TableClass : Table
    {
        private readonly Columns FColumns = new Columns();
        public string Name { get; set; }
        public Columns Columns { get { return FColumns; } }
    }

    public class Tables : List<Table>
    {
        internal Catalog Owner;

        public void Append(object Item)
        {
            Table t = (Table)Item;
            Borland.Vcl._Connection c = Owner.ActiveConnection as Borland.Vcl._Connection;
            if (c != null && c.Workbook != null)
            {
                ADODB.TJetExcel.TSheet s = c.Workbook.GetSheet(t.Name, true);
                s.Columns.Clear();
                foreach (Column col in t.Columns) s.Columns.Add(col.Name);
            }
            else if (c != null && c.Sqlite != null)
            {
                List<string> cols = new List<string>();
                // Every column is created as TEXT here, whatever its Type and DefinedSize, where
                // ADOX creates each column with its own type and size.
                foreach (Column col in t.Columns) cols.Add("[" + col.Name + "] TEXT");
                using (DbCommand cmd = ADODB.TJetSqlite.CreateCommand(c.Sqlite, "CREATE TABLE [" + t.Name + "] (" + string.Join(", ", cols.ToArray()) + ")"))
                    cmd.ExecuteNonQuery();
            }
            Add(t);
        }
    }

    public interface Catalog
    {
        object ActiveConnection { get; set; }
        Tables Tables { get; }
    }

    public class CatalogClass : Catalog
    {
        private readonly Tables FTables = new Tables();
        public CatalogClass() { FTables.Owner = this; }
        public object ActiveConnection { get; set; }
        public Tables Tables { get { return FTables; } }
    }
}
