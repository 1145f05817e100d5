/// <summary>
/// Determines how players are ordered in a room (when they get "actorNumbers") and who will be next Master Client.
/// </summary>
public enum MatchmakingMode : byte
{
    /// <summary>
    /// Fills up rooms (oldest first) to get players together as fast as possible. Default.
    /// Makes most sense with MaxPlayers > 0 and games that can only start with more players.
    /// </summary>
    /// <remarks>
    /// When players are aware of the matchmaking order, this can be used for "Ranked Games".
    /// </remarks>
    FillRoom = 0,

    /// <summary>
    /// Distributes players across available rooms sequentially but takes filter into account. Without filter, rooms get players evenly distributed.
    /// </summary>
    SerialMatching = 1,

    /// <summary>Joins a (fully) random room. Expected properties must match but aside from this, any available room might be selected.</summary>
    /// <remarks>
    /// When players don't know the matchmaking order room, use this to get "Normal Games" with random members early on.
    /// </remarks>
    RandomMatching = 2
}
