namespace NorviVan.Communication
{
    /// <summary>
    /// State of a service connection, and of all of them together, as the window and the tray
    /// icon show it.
    /// </summary>
    public enum EServiceStatus
    {
        SERVICE_STATUS_DISCONNECTED = 0,
        SERVICE_STATUS_ALMOST_CONNECTED = 1,
        SERVICE_STATUS_CONNECTED = 2
    }
}
