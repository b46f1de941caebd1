using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DALBEREN.Call;
using DALBEREN.Call.Game;
using DALBEREN.Call.Structures;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Call.Tests
{
    /// <summary>
    /// Starts the game as Program does, in a fresh working folder, and runs it frame by frame
    /// with the keys that a test holds down (MonoGame's keyboard list, which SDL's key events fill).
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        /// <summary>
        /// Static because Keyboard's private key list is replaced with this very list. Frame
        /// changes it in place, and the game sees the change without the field being set again.
        /// </summary>
        private static readonly List<Keys> heldKeys = new List<Keys>();
        /// <summary>
        /// Captured at construction so Dispose can return to it.
        /// </summary>
        private readonly string oldFolder = Directory.GetCurrentDirectory();

        public GameMain Game { get; private set; }
        public string Folder { get; private set; }
        public bool Exited { get; private set; }
        /// <summary>Draws one frame in this many (software OpenGL is slow); every frame updates.</summary>
        public int DrawEvery { get; set; }
        private int frameCount;

        private bool ownsFolder;

        public GameDriver() : this(NewFolder())
        {
            // Only a folder this driver created is deleted. A folder passed in survives, so a
            // later driver can load what an earlier one saved.
            ownsFolder = true;
        }

        public GameDriver(string folder)
        {
            Folder = folder;
            // The game reads and writes relative paths such as error.log, so each driver works in
            // its own folder.
            Directory.SetCurrentDirectory(folder);
            heldKeys.Clear();
            // A fresh GameData, as in a new process
            typeof(GameData).GetField("gameDataObject", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // A game's Dispose closes OpenAL, which MonoGame opens once a process: open it again
            typeof(SoundEffect).GetMethod("PlatformInitialize", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Game = new GameMain();
            // Installed before the first frame runs, so every frame reads heldKeys.
            typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, heldKeys);
            // With a variable time step, each RunOneFrame performs its update without waiting for
            // a fixed interval.
            Game.IsFixedTimeStep = false;
            Game.Exiting += (s, e) => Exited = true;
            // One frame runs here, so the state machine is live before the test acts.
            Game.RunOneFrame();
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "call-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public IGameState State
        {
            // Read fresh on each access, so it follows state changes made by the game.
            get { return ((GameStates)typeof(GameMain).GetField("gameStates", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game)).CurrentState; }
        }

        public static T Field<T>(object owner, string name)
        {
            // GetField with these flags finds only fields declared on the object's runtime type,
            // not private fields of its base classes. A missing name fails with a null reference.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void SetField(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>The gameplay's phase (StateGameplay.GamePhases) by name, or "" outside play.</summary>
        public string Phase
        {
            get { return State is StateGameplay ? Field<object>(State, "currentPhase").ToString() : ""; }
        }

        /// <summary>The main menu's screen (StateMainMenu.Screens) by name, or "" elsewhere.</summary>
        public string Screen
        {
            get { return State is StateMainMenu ? Field<object>(State, "screen").ToString() : ""; }
        }

        /// <summary>Initializes a state with the game's own helpers, as another state would.</summary>
        public void Initialize(IGameState state)
        {
            state.Initialize(Field<DALBEREN.Call.Core.GraphicsHelper>(Game, "graphics"), Field<DALBEREN.Call.Core.InputHelper>(Game, "input"),
                Field<DALBEREN.Call.Core.TextHelper>(Game, "text"), Field<DALBEREN.Call.Core.SoundHelper>(Game, "sound"));
        }

        /// <summary>Puts a state in the state machine, as another state's Update would return it.</summary>
        public void Start(IGameState state)
        {
            var states = (GameStates)typeof(GameMain).GetField("gameStates", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
            // Replaces the current state directly without any transition. The state should already
            // have gone through Initialize.
            SetField(states, "currentState", state);
        }

        /// <summary>Runs one frame with these keys held.</summary>
        public void Frame(params Keys[] keys)
        {
            heldKeys.Clear();
            heldKeys.AddRange(keys);
            // frameCount advances only when DrawEvery > 1. With DrawEvery 10, frames 0, 10, 20 …
            // are drawn; with 0 or 1, every frame is drawn.
            if (DrawEvery > 1 && frameCount++ % DrawEvery != 0)
                Game.SuppressDraw();
            Game.RunOneFrame();
        }

        /// <summary>Runs frames with these keys held.</summary>
        public void Hold(int frames, params Keys[] keys)
        {
            // Stops early once the game has exited.
            for (int i = 0; i < frames && !Exited; i++)
                Frame(keys);
        }

        /// <summary>Presses and releases each key in turn.</summary>
        public void Press(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                // Each key is held for one frame, then released for one frame, so repeating a key
                // such as Z, Z, Z counts as separate presses.
                Frame(key);
                Frame();
            }
        }

        /// <summary>Runs frames with no key held until the condition holds; fails past the limit.</summary>
        public void RunUntil(Func<bool> condition, int limit, params Keys[] keys)
        {
            // The condition is checked before each frame and once more after the limit, and the
            // given keys are held on every frame.
            for (int i = 0; i < limit; i++)
            {
                if (condition())
                    return;
                Frame(keys);
            }
            Assert.True(condition(), "condition not reached in " + limit + " frames; state " + State);
        }

        public string ErrorLog
        {
            get { return File.Exists("error.log") ? File.ReadAllText("error.log") : ""; }
        }

        public void Dispose()
        {
            // The working folder is left before it is deleted, and the key list is emptied for the
            // next driver.
            heldKeys.Clear();
            Game.Dispose();
            Directory.SetCurrentDirectory(oldFolder);
            if (ownsFolder)
                Directory.Delete(Folder, true);
        }
    }
}
