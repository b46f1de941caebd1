/*
 * A game state that tears down the shared helpers it was given. Initialize stores them, and Update
 * disposes the graphics device, sprite, input, sound and text helpers, then returns null in place
 * of a next state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using DALBEREN.Call.Core;

namespace DALBEREN.Call.Game
{
    /// <summary>
    /// This game implementation shuts down the program.
    /// </summary>
    class StateShutdown : IGameState
    {
        private GraphicsHelper graphics;
        private InputHelper input;
        private SoundHelper sound;
        private TextHelper text;

        public StateShutdown() { }

        /// <summary>
        /// Only Device and Sprite are null-checked, so Initialize must have supplied non-null
        /// helpers before the first Update.
        /// </summary>
        public IGameState Update()
        {
            if (graphics.Device != null)
                graphics.Device.Dispose();

            if (graphics.Sprite != null)
                graphics.Sprite.Dispose();

            input.Dispose();
            sound.Dispose();
            text.Dispose();

            return null;
        }

        public void Initialize(GraphicsHelper Graphics, InputHelper Input, TextHelper Text, SoundHelper Sound)
        {
            graphics = Graphics;
            input = Input;
            sound = Sound;
            text = Text;
        }

        public void Draw() { }
        /// <summary>
        /// Left empty because the helpers are released in Update.
        /// </summary>
        public void Dispose() { }
    }
}
