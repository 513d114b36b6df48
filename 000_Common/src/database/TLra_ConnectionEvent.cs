using System.Data.Common;

namespace database
{
    /// <summary>Told when the session database connection opens or closes.</summary>
    public delegate void TLra_ConnectionEvent(TLra_AdoNet_DatabaseDataModule Sender, DbConnection aConnection);
}
