/// <summary>
/// Internal enumeration of three join kinds, usable only inside this assembly.
/// </summary>
internal enum JoinType
{
    CreateGame,
    JoinGame,
    JoinRandomGame,
}
