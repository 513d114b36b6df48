using System.Collections.Generic;
using System.Data.Common;
using Borland.Vcl;

namespace TextFileTable
{
    /// <summary>
    /// A table built row by row in memory (Append, set_FieldsValues, Post) and then written into
    /// the session database in one go (ExportToTable). Its columns are added (AddField,
    /// AddFields), renamed or retyped (ChangeField), and CreateTable makes the table in the database.
    /// </summary>
    public partial class TLra_TextFileTable
    {
        private class TField
        {
            public string Name;
            public string SqlType;
        }

        private readonly database.TLra_AdoNet_DatabaseDataModule FDatabase;
        private readonly string FTableName;
        private readonly List<TField> FFields = new List<TField>();
        private readonly List<object[]> FRows = new List<object[]>();
        private object[] FCurrent;

        public TLra_TextFileTable(database.TLra_AdoNet_DatabaseDataModule Database, string TableName)
        {
            FDatabase = Database;
            FTableName = TableName;
        }

        private static string SqlTypeOf(TFieldType FieldType, int Size)
        {
            switch (FieldType)
            {
                case TFieldType.ftInteger: return "INTEGER";
                case TFieldType.ftString: return "TEXT(" + Size + ")";
                default: return "DOUBLE";
            }
        }

        public void AddField(string Name, TFieldType FieldType, int Size)
        {
            FFields.Add(new TField { Name = Name, SqlType = SqlTypeOf(FieldType, Size) });
        }

        /// <summary>Adds the columns of an existing table (same names and types).</summary>
        public void AddFields(List<database.TAdoNet_ColumnInfo> Columns)
        {
            foreach (database.TAdoNet_ColumnInfo C in Columns)
                FFields.Add(new TField { Name = C.ColumnName, SqlType = string.IsNullOrEmpty(C.TypeName) ? "TEXT" : C.TypeName });
        }

        /// <summary>Renames column OldName to NewName with a new type.</summary>
        public void ChangeField(string OldName, string NewName, TFieldType FieldType, int Size)
        {
            foreach (TField F in FFields)
                if (string.Equals(F.Name, OldName, System.StringComparison.OrdinalIgnoreCase))
                {
                    F.Name = NewName;
                    F.SqlType = SqlTypeOf(FieldType, Size);
                }
        }

        public int NumFields() { return FFields.Count; }
        public string get_FieldName(int Index) { return FFields[Index].Name; }

        /// <summary>Creates the table in the database with the columns given so far.</summary>
        public void CreateTable()
        {
            List<string> Cols = new List<string>();
            foreach (TField F in FFields) Cols.Add("[" + F.Name + "] " + F.SqlType);
            FDatabase.ExecuteNonQuery("CREATE TABLE [" + FTableName + "] (" + string.Join(", ", Cols.ToArray()) + ")");
        }

        /// <summary>Starts a new row (all values null).</summary>
        public void Append() { FCurrent = new object[FFields.Count]; }

        public void set_FieldsValues(int Index, object Value) { FCurrent[Index] = Value; }

        /// <summary>Keeps the row started by Append.</summary>
        public void Post()
        {
            if (FCurrent != null) FRows.Add(FCurrent);
            FCurrent = null;
        }

        /// <summary>Writes the kept rows into the database table and empties the buffer.</summary>
        public void ExportToTable()
        {
            if (FRows.Count == 0) return;
            List<string> Names = new List<string>(), Params = new List<string>();
            for (int i = 0; i < FFields.Count; i++) { Names.Add("[" + FFields[i].Name + "]"); Params.Add("@p" + i); }
            string Sql = "INSERT INTO [" + FTableName + "] (" + string.Join(", ", Names.ToArray()) + ") VALUES (" + string.Join(", ", Params.ToArray()) + ")";
            foreach (object[] Row in FRows)
                using (DbCommand Cmd = FDatabase.CreateCommand(Sql))
                {
                    for (int i = 0; i < FFields.Count; i++)
                    {
                        DbParameter P = Cmd.CreateParameter();
                        P.ParameterName = "@p" + i;
                        P.Value = Row[i] ?? System.DBNull.Value;
                        Cmd.Parameters.Add(P);
                    }
                    Cmd.ExecuteNonQuery();
                }
            FRows.Clear();
        }

        public void Free()
        {
            FRows.Clear();
            FFields.Clear();
        }
    }
}
