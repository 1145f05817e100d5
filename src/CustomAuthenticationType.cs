/// <summary>
/// Options for authentication modes. Also see: CustomAuthenticationValues.
/// </summary>
public enum CustomAuthenticationType : byte
{
    /// <summary>
    /// Use a custom authentification service.
    /// </summary>
    Custom = 0,

    /// <summary>
    /// Do not use any authentification service. No parameter values are needed for this option (empty string).
    /// </summary>
    None = byte.MaxValue
}
