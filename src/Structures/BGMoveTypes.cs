/*
 * Movement modes for background layers; Alexander's overlay rotates with Sine.
 */
namespace DALBEREN.Call.Structures
{
    public enum BGMoveTypes { None, Wrap, Sine }
}
