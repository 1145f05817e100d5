/// <summary>
/// Names five connection states, numbered zero to four in declaration order.
/// </summary>
public enum ConnectionState
{
    Disconnected,
    Connecting,
    Connected,
    Disconnecting,
    InitializingApplication
}
