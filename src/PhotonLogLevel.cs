/// <summary>
/// An enum to define the current logging level for PUN
/// </summary>
public enum PhotonLogLevel
{
    /// <summary>Errors only.</summary>
    ErrorsOnly,
    /// <summary>Informational - a lot of logging, use this only for debugging.</summary>
    Informational,

    /// <summary>
    /// Most detailed level, more verbose than Informational.
    /// </summary>
    Full
}
