/*
 * Polls the keyboard and the first gamepad once per frame and turns raw up/down state into per-key
 * and per-button frame counters. The frame counters answer "held", "just pressed" and
 * "auto-repeat" queries. UpdateInputState must run once per frame before any query, because every
 * query reads the counters it leaves behind. While a replay is playing and EnableReplay is set,
 * the replay's recorded presses overwrite the bound gameplay slots after the hardware poll and
 * before counting. As a result, triggered and repeat logic behave the same for live and replayed
 * input. The GameKeys enum is resolved to physical keys through GameData.Instance.dataSettings for
 * gameplay actions and through fixed keys for menu actions.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

using System.Collections.Generic;

using DALBEREN.Call.Core;
using DALBEREN.Call.Structures;

namespace DALBEREN.Call.Core
{

    /// <summary>
    /// Owns all input state; a GameReplay is linked back to it through SetInput so the replay can
    /// read and feed this instance.
    /// </summary>
    public class InputHelper
    {

        /// <summary>
        /// Frames between auto-repeats once KeyRepeated has passed its initial delay.
        /// </summary>
        private const int KEY_PAUSE_INTERVAL = 5;
        /// <summary>
        /// Hold length in frames after which KeyRepeated starts repeating.
        /// </summary>
        private const int KEY_REPEAT_TIME = 20;
        /// <summary>
        /// Number of GamePadButtonsEnum values, taken as 0 to 21, that the button dictionaries are
        /// filled with and that the update loops walk.
        /// </summary>
        private const int BUTTON_COUNT = 22;

        /// <summary>
        /// Indexed by the integer value of Keys; true while that key is down this frame, after any
        /// replay override.
        /// </summary>
        protected bool[] keysPressed;
        /// <summary>
        /// Consecutive frames each key has been held: 0 when up, 1 on the first held frame, and
        /// counting up until release.
        /// </summary>
        protected int[] keysFrameCounts;

        /// <summary>
        /// Per-button equivalents of keysPressed and keysFrameCounts, keyed by enum value rather
        /// than array index.
        /// </summary>
        protected Dictionary<GamePadButtonsEnum, bool> buttonPressed;
        protected Dictionary<GamePadButtonsEnum, int> buttonFrameCounts;

        /// <summary>
        /// Display text for a key; only letters, digits and Subtract get an entry, so other keys
        /// have none.
        /// </summary>
        public Dictionary<Keys, string> keyNames;
        protected Dictionary<GamePadButtonsEnum, string> buttonNames;

        /// <summary>
        /// Off by default; when off, replays are neither updated nor allowed to override live
        /// input.
        /// </summary>
        public bool EnableReplay { get; set; }
        public GameReplay Replay { get; private set; }

        /// <summary>
        /// Reads only the keyboard array, after resolving the action to its bound key; gamepad
        /// state is not consulted here.
        /// </summary>
        public bool KeyPressed(GameKeys k)
        {
            return keysPressed[(int)GameKeyToKey(k)];
        }

        /// <summary>
        /// True only on the first frame of a hold, because the counter is 1 only then; a key held
        /// from frame to frame reads false from its second frame on.
        /// </summary>
        public bool KeyTriggered(Keys k)
        {
            return keysFrameCounts[(int)k] == 1;
        }

        /// <summary>
        /// Same first-frame rule as KeyTriggered, but for a gamepad button; looking up a value that
        /// was never added to the dictionary throws.
        /// </summary>
        public bool ButtonTriggered(GamePadButtonsEnum b)
        {
            return buttonFrameCounts[b] == 1;
        }

        public bool KeyTriggered(GameKeys k)
        {
            return keysFrameCounts[(int)GameKeyToKey(k)] == 1;
        }

        /// <summary>
        /// Scans key codes from 0 upward and returns the lowest-numbered key pressed this frame, or
        /// Keys.None if no key was just pressed.
        /// </summary>
        public Keys GetCurrentTriggeredKey()
        {

            for (int i = 0; i < keysFrameCounts.Length; i++)
            {
                if (KeyTriggered((Keys)i))
                {
                    return (Keys)i;
                }
            }

            return Keys.None;
        }

        /// <summary>
        /// Returns the first just-pressed button in the dictionary's enumeration order, or None
        /// when no button was just pressed.
        /// </summary>
        public GamePadButtonsEnum GetCurrentTriggeredButton()
        {

            foreach (GamePadButtonsEnum x in buttonFrameCounts.Keys)
            {
                if (ButtonTriggered(x))
                {
                    return x;
                }
            }

            return GamePadButtonsEnum.None;
        }

        /// <summary>
        /// Fires on the first held frame, stays silent until the counter reaches KEY_REPEAT_TIME,
        /// then fires every KEY_PAUSE_INTERVAL frames. Trace: count 1 fires; counts 2 to 19 do not;
        /// count 20 gives (20-20)%5 = 0, so no; count 21 gives 1, so it fires, then again at 26,
        /// 31, and so on.
        /// </summary>
        public bool KeyRepeated(GameKeys k)
        {

            Keys c = GameKeyToKey(k);

            // The first press must fire at once; without this check the count of 1 would fall into
            // the "below repeat time" branch and be lost.
            if (keysFrameCounts[(int)c] == 1)
                return true;
            if (keysFrameCounts[(int)c] < KEY_REPEAT_TIME)
                return false;

            return (keysFrameCounts[(int)c] - KEY_REPEAT_TIME) % KEY_PAUSE_INTERVAL == 1;

        }

        /// <summary>
        /// Single per-frame entry point. Keyboard and gamepad state are refreshed first, so the
        /// replay update that follows sees this frame's counters.
        /// </summary>
        public void UpdateInputState()
        {
            // Update All The Key States
            UpdateKeyboardState();
            UpdateGamepadState();
            if (EnableReplay)
            {
                // Passes true when no replay is playing and false while one plays, letting
                // GameReplay tell the two modes apart.
                Replay.Update(!GameData.Instance.IsPlayingReplay);
            }
        }

        /// <summary>
        /// Same three-phase update as the keyboard: poll hardware, optionally overwrite with replay
        /// data, then advance or reset the counters.
        /// </summary>
        private void UpdateGamepadState()
        {
            GamePadState state = GamePad.GetState(PlayerIndex.One);

            for (int i = 0; i < BUTTON_COUNT; i++)
            {
                GamePadButtonsEnum button = (GamePadButtonsEnum)i;
                // None is skipped because GamePadButtonEnumToButton has no case for it and would
                // throw.
                if (button == GamePadButtonsEnum.None) continue;
                buttonPressed[button] = state.IsButtonDown(GamePadButtonEnumToButton(button));
            }

            // The same setting values used as keyboard indices are cast to button enum values
            // here, so each bound action drives one slot in each table.
            if (GameData.Instance.IsPlayingReplay && EnableReplay)
            {
                buttonPressed[(GamePadButtonsEnum)GameData.Instance.dataSettings.keyUp] = Replay.KeyPressed(GameKeys.Up);
                buttonPressed[(GamePadButtonsEnum)GameData.Instance.dataSettings.keyDown] = Replay.KeyPressed(GameKeys.Down);
                buttonPressed[(GamePadButtonsEnum)GameData.Instance.dataSettings.keyLeft] = Replay.KeyPressed(GameKeys.Left);
                buttonPressed[(GamePadButtonsEnum)GameData.Instance.dataSettings.keyRight] = Replay.KeyPressed(GameKeys.Right);

                buttonPressed[(GamePadButtonsEnum)GameData.Instance.dataSettings.keyFire] = Replay.KeyPressed(GameKeys.Fire);
                buttonPressed[(GamePadButtonsEnum)GameData.Instance.dataSettings.keyFocus] = Replay.KeyPressed(GameKeys.Focus);
                buttonPressed[(GamePadButtonsEnum)GameData.Instance.dataSettings.keyWipe] = Replay.KeyPressed(GameKeys.Wipe);
                buttonPressed[(GamePadButtonsEnum)GameData.Instance.dataSettings.keySwitch] = Replay.KeyPressed(GameKeys.Switch);
                buttonPressed[(GamePadButtonsEnum)GameData.Instance.dataSettings.keySkipDialogue] = Replay.KeyPressed(GameKeys.SkipDialogue);
            }

            // Counting runs after the replay overwrite so replayed presses produce triggers and
            // repeats just as live presses do; None is included and stays at 0 unless a replay
            // sets it.
            for (int i = 0; i < BUTTON_COUNT; i++)
            {

                GamePadButtonsEnum button = (GamePadButtonsEnum)i;
                if (buttonPressed[button])
                    ++buttonFrameCounts[button];
                else
                    buttonFrameCounts[button] = 0;
            }
        }

        /// <summary>
        /// Polls all 256 key codes, so keysPressed mirrors the whole keyboard rather than only
        /// bound keys.
        /// </summary>
        private void UpdateKeyboardState()
        {
            KeyboardState state = Keyboard.GetState();
            for (int i = 0; i < keysPressed.Length; i++)
            {
                keysPressed[i] = state.IsKeyDown((Keys)i);
            }

            // Only the nine bound gameplay actions are replaced; menu, pause and screenshot keys
            // keep their live hardware state during playback.
            if (GameData.Instance.IsPlayingReplay && EnableReplay)
            {
                keysPressed[GameData.Instance.dataSettings.keyUp] = Replay.KeyPressed(GameKeys.Up);
                keysPressed[GameData.Instance.dataSettings.keyDown] = Replay.KeyPressed(GameKeys.Down);
                keysPressed[GameData.Instance.dataSettings.keyLeft] = Replay.KeyPressed(GameKeys.Left);
                keysPressed[GameData.Instance.dataSettings.keyRight] = Replay.KeyPressed(GameKeys.Right);

                keysPressed[GameData.Instance.dataSettings.keyFire] = Replay.KeyPressed(GameKeys.Fire);
                keysPressed[GameData.Instance.dataSettings.keyFocus] = Replay.KeyPressed(GameKeys.Focus);
                keysPressed[GameData.Instance.dataSettings.keyWipe] = Replay.KeyPressed(GameKeys.Wipe);
                keysPressed[GameData.Instance.dataSettings.keySwitch] = Replay.KeyPressed(GameKeys.Switch);
                keysPressed[GameData.Instance.dataSettings.keySkipDialogue] = Replay.KeyPressed(GameKeys.SkipDialogue);
            }

            // A released key resets to 0 rather than counting down, so a new press always starts
            // again at 1 and is seen as triggered.
            for (int i = 0; i < keysPressed.Length; i++)
            {
                if (keysPressed[i])
                    ++keysFrameCounts[i];
                else
                    keysFrameCounts[i] = 0;
            }
        }

        /// <summary>
        /// Maps the game's own button enum to the framework's Buttons flags for IsButtonDown; any
        /// value without a case, including None, throws.
        /// </summary>
        private Buttons GamePadButtonEnumToButton(GamePadButtonsEnum b)
        {
            switch (b)
            {
                case GamePadButtonsEnum.A:
                    return Buttons.A;
                case GamePadButtonsEnum.B:
                    return Buttons.B;
                case GamePadButtonsEnum.X:
                    return Buttons.X;
                case GamePadButtonsEnum.Y:
                    return Buttons.Y;
                case GamePadButtonsEnum.LShoulder:
                    return Buttons.LeftShoulder;
                case GamePadButtonsEnum.RShoulder:
                    return Buttons.RightShoulder;
                case GamePadButtonsEnum.LTrigger:
                    return Buttons.LeftTrigger;
                case GamePadButtonsEnum.RTrigger:
                    return Buttons.RightTrigger;
                case GamePadButtonsEnum.Up:
                    return Buttons.DPadUp;
                case GamePadButtonsEnum.Down:
                    return Buttons.DPadDown;
                case GamePadButtonsEnum.Left:
                    return Buttons.DPadLeft;
                case GamePadButtonsEnum.Right:
                    return Buttons.DPadRight;
                case GamePadButtonsEnum.ALUp:
                    return Buttons.LeftThumbstickUp;
                case GamePadButtonsEnum.ALDown:
                    return Buttons.LeftThumbstickDown;
                case GamePadButtonsEnum.ALLeft:
                    return Buttons.LeftThumbstickLeft;
                case GamePadButtonsEnum.ALRight:
                    return Buttons.LeftThumbstickRight;
                case GamePadButtonsEnum.ARUp:
                    return Buttons.RightThumbstickUp;
                case GamePadButtonsEnum.ARDown:
                    return Buttons.RightThumbstickDown;
                case GamePadButtonsEnum.ARLeft:
                    return Buttons.RightThumbstickLeft;
                case GamePadButtonsEnum.ARRight:
                    return Buttons.RightThumbstickRight;
                case GamePadButtonsEnum.Start:
                    return Buttons.Start;
                default:
                    throw new Exception("GamePadButtonEnumToButton: Unknown GamePadButton");
            }
        }

        /// <summary>
        /// Reverse of GamePadButtonEnumToButton; unknown framework buttons map to None instead of
        /// throwing.
        /// </summary>
        private GamePadButtonsEnum ButtonToGamePadButton(Buttons b)
        {
            switch (b)
            {
                case Buttons.A:
                    return GamePadButtonsEnum.A;
                case Buttons.B:
                    return GamePadButtonsEnum.B;
                case Buttons.X:
                    return GamePadButtonsEnum.X;
                case Buttons.Y:
                    return GamePadButtonsEnum.Y;
                case Buttons.LeftShoulder:
                    return GamePadButtonsEnum.LShoulder;
                case Buttons.RightShoulder:
                    return GamePadButtonsEnum.RShoulder;
                case Buttons.LeftTrigger:
                    return GamePadButtonsEnum.LTrigger;
                case Buttons.RightTrigger:
                    return GamePadButtonsEnum.RTrigger;
                case Buttons.DPadUp:
                    return GamePadButtonsEnum.Up;
                case Buttons.DPadDown:
                    return GamePadButtonsEnum.Down;
                case Buttons.DPadLeft:
                    return GamePadButtonsEnum.Left;
                case Buttons.DPadRight:
                    return GamePadButtonsEnum.Right;
                case Buttons.LeftThumbstickUp:
                    return GamePadButtonsEnum.ALUp;
                case Buttons.LeftThumbstickDown:
                    return GamePadButtonsEnum.ALDown;
                case Buttons.LeftThumbstickLeft:
                    return GamePadButtonsEnum.ALLeft;
                case Buttons.LeftThumbstickRight:
                    return GamePadButtonsEnum.ALRight;
                case Buttons.RightThumbstickUp:
                    return GamePadButtonsEnum.ARUp;
                case Buttons.RightThumbstickDown:
                    return GamePadButtonsEnum.ARDown;
                case Buttons.RightThumbstickLeft:
                    return GamePadButtonsEnum.ARLeft;
                case Buttons.RightThumbstickRight:
                    return GamePadButtonsEnum.ARRight;
                case Buttons.Start:
                    return GamePadButtonsEnum.Start;
                default:
                    return GamePadButtonsEnum.None;
            }
        }

        /// <summary>
        /// Gamepad counterpart of GameKeyToKey. Gameplay actions come from the same settings
        /// fields; menu actions use fixed buttons: D-pad to navigate, A to confirm, B to cancel,
        /// Start to escape, Y to pause. Screenshot has no button.
        /// </summary>
        private GamePadButtonsEnum GameKeyToButtonsEnum(GameKeys k)
        {

            switch (k)
            {
                case GameKeys.Up:
                    return (GamePadButtonsEnum)GameData.Instance.dataSettings.keyUp;
                case GameKeys.Down:
                    return (GamePadButtonsEnum)GameData.Instance.dataSettings.keyDown;
                case GameKeys.Left:
                    return (GamePadButtonsEnum)GameData.Instance.dataSettings.keyLeft;
                case GameKeys.Right:
                    return (GamePadButtonsEnum)GameData.Instance.dataSettings.keyRight;
                case GameKeys.Fire:
                    return (GamePadButtonsEnum)GameData.Instance.dataSettings.keyFire;
                case GameKeys.Focus:
                    return (GamePadButtonsEnum)GameData.Instance.dataSettings.keyFocus;
                case GameKeys.Switch:
                    return (GamePadButtonsEnum)GameData.Instance.dataSettings.keySwitch;
                case GameKeys.Wipe:
                    return (GamePadButtonsEnum)GameData.Instance.dataSettings.keyWipe;
                case GameKeys.Screenshot:
                    return GamePadButtonsEnum.None;
                case GameKeys.SkipDialogue:
                    return (GamePadButtonsEnum)GameData.Instance.dataSettings.keySkipDialogue;
                case GameKeys.Pause:
                    return GamePadButtonsEnum.Y;
                case GameKeys.MenuUp:
                    return GamePadButtonsEnum.Up;
                case GameKeys.MenuDown:
                    return GamePadButtonsEnum.Down;
                case GameKeys.MenuLeft:
                    return GamePadButtonsEnum.Left;
                case GameKeys.MenuRight:
                    return GamePadButtonsEnum.Right;
                case GameKeys.MenuConfirm:
                    return GamePadButtonsEnum.A;
                case GameKeys.MenuCancel:
                    return GamePadButtonsEnum.B;
                case GameKeys.MenuEscape:
                    return GamePadButtonsEnum.Start;
                default:
                    return GamePadButtonsEnum.None;
            }

        }

        /// <summary>
        /// Gameplay actions read their key from the current settings on every call, so rebinding
        /// takes effect on the next query. Menu, pause and screenshot actions are fixed: arrows, Z,
        /// X, Escape, LeftAlt and Home. Unlisted actions give Keys.None.
        /// </summary>
        private Keys GameKeyToKey(GameKeys k)
        {

            switch (k)
            {
                case GameKeys.Up:
                    return (Keys)GameData.Instance.dataSettings.keyUp;
                case GameKeys.Down:
                    return (Keys)GameData.Instance.dataSettings.keyDown;
                case GameKeys.Left:
                    return (Keys)GameData.Instance.dataSettings.keyLeft;
                case GameKeys.Right:
                    return (Keys)GameData.Instance.dataSettings.keyRight;
                case GameKeys.Fire:
                    return (Keys)GameData.Instance.dataSettings.keyFire;
                case GameKeys.Focus:
                    return (Keys)GameData.Instance.dataSettings.keyFocus;
                case GameKeys.Switch:
                    return (Keys)GameData.Instance.dataSettings.keySwitch;
                case GameKeys.Wipe:
                    return (Keys)GameData.Instance.dataSettings.keyWipe;
                case GameKeys.Screenshot:
                    return Keys.Home;
                case GameKeys.SkipDialogue:
                    return (Keys)GameData.Instance.dataSettings.keySkipDialogue;
                case GameKeys.Pause:
                    return Keys.LeftAlt;
                case GameKeys.MenuUp:
                    return Keys.Up;
                case GameKeys.MenuDown:
                    return Keys.Down;
                case GameKeys.MenuLeft:
                    return Keys.Left;
                case GameKeys.MenuRight:
                    return Keys.Right;
                case GameKeys.MenuConfirm:
                    return Keys.Z;
                case GameKeys.MenuCancel:
                    return Keys.X;
                case GameKeys.MenuEscape:
                    return Keys.Escape;
                default:
                    return Keys.None;
            }

        }

        /// <summary>
        /// A default GameReplay is created and linked right away so Replay is never null, even
        /// while replay is disabled.
        /// </summary>
        public InputHelper()
        {

            EnableReplay = false;
            Replay = new GameReplay();
            // The replay needs a back-reference to this helper; any replay assigned later must be
            // linked the same way, which SetReplay does.
            Replay.SetInput(this);

            // Must run before the first UpdateInputState, since the arrays and dictionaries it
            // allocates are read there without checks.
            SetupKeyStructures();
        }

        /// <summary>
        /// Replaces the replay object and relinks it; EnableReplay is left unchanged.
        /// </summary>
        public void SetReplay(GameReplay replay)
        {
            Replay = replay;
            Replay.SetInput(this);
        }

        protected void SetupKeyStructures()
        {

            // 256 slots cover every code of the byte-sized Keys enum, so (Keys)i casts in the
            // update loops stay in range.
            keysPressed = new bool[256];
            keysFrameCounts = new int[256];

            buttonPressed = new Dictionary<GamePadButtonsEnum, bool>();
            buttonFrameCounts = new Dictionary<GamePadButtonsEnum, int>();

            // Every button value 0 to 21 gets an entry, None included, so the update loops can
            // read and increment without missing-key exceptions.
            for (int i = 0; i < BUTTON_COUNT; i++)
            {
                buttonPressed[(GamePadButtonsEnum)i] = false;
                buttonFrameCounts[(GamePadButtonsEnum)i] = 0;
            }

            keyNames = new Dictionary<Keys, string>();

            keyNames[Keys.A] = "A";
            keyNames[Keys.B] = "B";
            keyNames[Keys.C] = "C";
            keyNames[Keys.D] = "D";
            keyNames[Keys.E] = "E";
            keyNames[Keys.F] = "F";
            keyNames[Keys.G] = "G";
            keyNames[Keys.H] = "H";
            keyNames[Keys.I] = "I";
            keyNames[Keys.J] = "J";
            keyNames[Keys.K] = "K";
            keyNames[Keys.L] = "L";
            keyNames[Keys.M] = "M";
            keyNames[Keys.N] = "N";
            keyNames[Keys.O] = "O";
            keyNames[Keys.P] = "P";
            keyNames[Keys.Q] = "Q";
            keyNames[Keys.R] = "R";
            keyNames[Keys.S] = "S";
            keyNames[Keys.T] = "T";
            keyNames[Keys.U] = "U";
            keyNames[Keys.V] = "V";
            keyNames[Keys.W] = "W";
            keyNames[Keys.X] = "X";
            keyNames[Keys.Y] = "Y";
            keyNames[Keys.Z] = "Z";

            keyNames[Keys.D0] = "0";
            keyNames[Keys.D1] = "1";
            keyNames[Keys.D2] = "2";
            keyNames[Keys.D3] = "3";
            keyNames[Keys.D4] = "4";
            keyNames[Keys.D5] = "5";
            keyNames[Keys.D6] = "6";
            keyNames[Keys.D7] = "7";
            keyNames[Keys.D8] = "8";
            keyNames[Keys.D9] = "9";

            keyNames[Keys.Subtract] = "-";

            // No name is set for Start or None.
            buttonNames = new Dictionary<GamePadButtonsEnum, string>();
            buttonNames[GamePadButtonsEnum.A] = "A";
            buttonNames[GamePadButtonsEnum.B] = "B";
            buttonNames[GamePadButtonsEnum.X] = "X";
            buttonNames[GamePadButtonsEnum.Y] = "Y";
            buttonNames[GamePadButtonsEnum.Up] = "D-Pad Up";
            buttonNames[GamePadButtonsEnum.Down] = "D-Pad Down";
            buttonNames[GamePadButtonsEnum.Right] = "D-Pad Right";
            buttonNames[GamePadButtonsEnum.Left] = "D-Pad Left";
            buttonNames[GamePadButtonsEnum.ALUp] = "Left Thumb Up";
            buttonNames[GamePadButtonsEnum.ALDown] = "Left Thumb Down";
            buttonNames[GamePadButtonsEnum.ALRight] = "Left Thumb Right";
            buttonNames[GamePadButtonsEnum.ALLeft] = "Left Thumb Left";
            buttonNames[GamePadButtonsEnum.ARUp] = "Right Thumb Up";
            buttonNames[GamePadButtonsEnum.ARDown] = "Right Thumb Down";
            buttonNames[GamePadButtonsEnum.ARRight] = "Right Thumb Right";
            buttonNames[GamePadButtonsEnum.ARLeft] = "Right Thumb Left";
            buttonNames[GamePadButtonsEnum.LShoulder] = "Left Shoulder";
            buttonNames[GamePadButtonsEnum.RShoulder] = "Right Shoulder";
            buttonNames[GamePadButtonsEnum.LTrigger] = "Left Trigger";
            buttonNames[GamePadButtonsEnum.RTrigger] = "Right Trigger";

        }

        /// <summary>
        /// Releases nothing; no unmanaged resources are held.
        /// </summary>
        public void Dispose()
        {
        }

    }

}
