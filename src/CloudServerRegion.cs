/// <summary>
/// Enumerates four cloud server regions, numbered from zero in declaration order.
/// </summary>
public enum CloudServerRegion
{
    EU,
    US,
    Asia,
    Japan
}
