/*
 * Enemy attack states and entity draw layers; Alexander attacks only in DuringAttack.
 */
namespace DALBEREN.Call.Structures
{
    public enum EnemyStates
    {
        None, PreparingAttack, DuringAttack
    }

    public enum EntityDrawPriority
    {
        BeforePlayer, AfterPlayer, AfterBullets
    }
}
