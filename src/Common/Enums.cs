namespace IXRIRIX.Common
{
    /// <summary>
    /// Capabilities of the telephone system. A value above zero starts ready; the write-ready
    /// capability starts not ready until the system reports it.
    /// </summary>
    public enum AppCap
    {
        UC_AppCap_DataFabric_FabricChannelWriteReady = 0,
        CallbackEmail = 1,
    }

    public enum PresenceSortBy
    {
        AZ,
        Name,
        Status,
        Telephone,
    }

    public enum PresenceGroupBy
    {
        Domain,
        Status,
    }

    public enum CallState
    {
        Ringing,
        CallConnected,
        OnHold,
    }

    public enum CallDirection
    {
        Incoming,
        Outgoing,
    }

    public enum AgentState
    {
        Unknown,
    }

    public enum ViewCreationMethod
    {
        AutoDetect,
    }
}
