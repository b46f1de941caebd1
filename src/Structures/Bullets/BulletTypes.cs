/*
 * Lists the bullet kinds as an enum; None comes first, so it has the underlying value zero and is
 * the default for any unset field.
 */
namespace DALBEREN.Call.Structures.Bullets
{
    /// <summary>
    /// Represents the basic bullet types available.
    /// </summary>
    /// <category>Bullets</category>
    public enum BulletTypes
    {
        None,
        Pellet,
        Oval,
        Round,
        Round2,
        RoundBlend,
        Card,
        Arrow,
        RoundLarge,
        RoundLarge2,
        Square,
        Huge,
        Shard,
        /// <summary>
        /// Values follow declaration order, so inserting a member anywhere above shifts the numeric
        /// value of every later entry.
        /// </summary>
        P_Sinu,
        P_Garrick,
        P_Wendy,
        P_Melanie_Main, P_Melanie_Side,
        P_Wilson,
        P_Lin_Homing, P_Lin_Normal,
        P_Charon,
        P_Maurice,
    }
}
