namespace DALBEREN.Call.Structures.Geom
{
    /// <summary>
    /// Represents a result of a collision scenario.
    /// </summary>
    /// <category>Geometry</category>
    public enum CollisionResult
    {
        /// <summary>
        /// There is no collision.
        /// </summary>
        None,
        /// <summary>
        /// The objects have collided, and required handling.
        /// </summary>
        Hit,
        /// <summary>
        /// The objects are near, and are worth a graze.
        /// </summary>
        Graze,
        /// <summary>
        /// The objects have collided, but a graze has already occurred.
        /// </summary>
        GrazeAgain
    }
}
