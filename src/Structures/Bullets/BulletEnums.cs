/*
 * Bullet colours, draw-order choices and owner side; None, Default and Player are each their
 * enum's zero value.
 */
namespace DALBEREN.Call.Structures.Bullets
{
    public enum BulletColor
    {
        None, Default, Black, Grey, White, Red, Orange, Yellow, Green, Cyan, Blue, Indigo, Purple, Magenta,
        Brown, Gold, Lilac, BlackRed, BlackBlue,
        CHearts, CClubs, CDiamonds, CSpades
    }

    public enum BulletDrawOrder
    {
        Default, First, Last
    }

    public enum BulletOwner
    {
        Player, Enemy
    }
}
