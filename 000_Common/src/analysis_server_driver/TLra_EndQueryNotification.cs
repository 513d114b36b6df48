namespace analysis_server_driver
{
    /// <summary>Told when a query ends, with whether it succeeded.</summary>
    public delegate void TLra_EndQueryNotification(bool Succeeded);
}
