/// <summary>
/// Which rigidbody velocities a PhotonView sends.
/// </summary>
public enum OnSerializeRigidBody
{
    OnlyVelocity = 0,
    OnlyAngularVelocity = 1,
    All = 2,
}

/// <summary>
/// Which parts of the transform a PhotonView sends.
/// </summary>
public enum OnSerializeTransform
{
    OnlyPosition,
    OnlyRotation,
    OnlyScale,
    PositionAndRotation,
    All
}

public enum ViewSynchronization
{
    Off, ReliableDeltaCompressed, Unreliable
}
