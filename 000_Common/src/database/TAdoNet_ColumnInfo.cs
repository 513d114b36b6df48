using System;

namespace database
{
    /// <summary>One column of a session database table, as GetTableColumns reports it.</summary>
    public class TAdoNet_ColumnInfo
    {
        public string ColumnName;
        public string TypeName;
        public Type DataType;
        public int Size;

        public TAdoNet_ColumnInfo(string ColumnName, string TypeName, Type DataType, int Size)
        {
            this.ColumnName = ColumnName;
            this.TypeName = TypeName;
            this.DataType = DataType;
            this.Size = Size;
        }
    }
}
