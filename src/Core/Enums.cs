/*
 * Shared enumerations for the core layer: blend modes, font styles by size and colour, logical
 * input keys, gamepad buttons, animation loop behaviour and text alignment. Alexander passes
 * LoopTypes.NoLoop to every animation it sets.
 */
namespace DALBEREN.Call.Core
{
    public enum BlendTypes
    {
        None, Default, Add
    }

    public enum GameFonts
    {
        Mono16_White, Mono16_Purple, Mono16_Yellow, Mono16_Red, 
        Mono22_White, Mono22_Red, Mono22_Yellow,
        Mono28, Mono28_Red,
        Tiny_Cyan, Tiny_White, Tiny_Purple, Tiny_Orange, Tiny_Red
    }

    public enum GameKeys
    {
        Up, Down, Left, Right, Fire, Focus, Wipe, Switch, Pause, Screenshot, SkipDialogue,
        MenuUp, MenuDown, MenuLeft, MenuRight, MenuConfirm, MenuCancel, MenuEscape
    }

    /// <summary>
    /// None is the first member, so it is the default value of any GamePadButtonsEnum field or
    /// variable.
    /// </summary>
    public enum GamePadButtonsEnum
    {
        None, Start,
        Up, Down, Left, Right, ALUp, ALDown, ALLeft, ALRight, ARUp, ARDown, ARLeft, ARRight,
        X, Y, A, B, LShoulder, RShoulder, LTrigger, RTrigger
    }

    public enum LoopTypes
    {
        NoLoop, DestroyAfter, Loop
    }

    public enum TextAlign 
    { 
        Left, Center, Right 
    }
}
