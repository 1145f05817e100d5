/// <summary>
/// The values are explicit and not in declaration order, because they are sent as numbers; keep
/// them unchanged when adding targets or reordering. Others is 1 and MasterClient is 2.
/// </summary>
public enum PhotonTargets
{
    /// <summary>This will raise an event for all clients in the room, including this one (by default). Source client is available as PhotonEventCallback.Sender.</summary>
    /// <remarks>
    /// If the event can change the game state of the receiver(s), it makes more sense to send it to others and make the change to the local game state at once.
    /// </remarks>
    All = 0,

    /// <summary>This will cache the event, not raise it on this client, and send it to others. Events are cached (on the server) for players joining later on.</summary>
    /// <remarks>
    /// Caching an event will also raise it for others but only once (unless removed from the cache).
    /// The caller has to be in a room.
    /// </remarks>
    AllBuffered = 3,

    /// <summary>This will raise the event only on the MasterClient. Source client is available as PhotonEventCallback.Sender.</summary>
    /// <remarks>
    /// Useful to have the master make descisions that all clients adhere to.
    /// </remarks>
    MasterClient = 2,

    /// <summary>This will raise the event only for players in the room, except this one (not raise event locally). Source client is available as PhotonEventCallback.Sender.</summary>
    Others = 1,

    /// <summary>This will cache the event, not raise it on this client, but send it to all other clients. Events are cached (on the server) for players joining later on.</summary>
    /// <remarks>
    /// Caching an event will also raise it for others but only once (unless removed from the cache).
    /// The caller has to be in a room.
    /// </remarks>
    OthersBuffered = 4
};
