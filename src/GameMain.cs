/*
 * Hosts the game loop. The constructor builds a shared resource loader and the helpers, and
 * LoadContent finishes their setup and hands them to the state machine. Each frame, input is read
 * before sound and the current state are updated, and the program exits once no state remains.
 * Draw renders only the current state, wrapped in screenshot capture when the screenshot key was
 * triggered that frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using DALBEREN.Call.Core;
using DALBEREN.Call.Game;

namespace DALBEREN.Call
{
    /// <summary>
    /// The XNA game: owns the helpers and runs the state machine once a frame.
    /// </summary>
    public class GameMain : Microsoft.Xna.Framework.Game
    {
        private ResourceLoader resLoader;
        private GraphicsHelper graphics;
        private InputHelper input;
        private SoundHelper sound;
        private TextHelper text;
        private GameStates gameStates;

        public GameMain()
        {
            resLoader = new ResourceLoader();
            // A single loader is shared by graphics, sound and text, so each resource is cached
            // once for all of them.
            graphics = new GraphicsHelper(resLoader, this);
            input = new InputHelper();
            sound = new SoundHelper(resLoader);
            text = new TextHelper(graphics, resLoader);
            gameStates = new GameStates();
        }

        protected override void LoadContent()
        {
            // The sprite, fonts and sound are set up before the states are initialized with them.
            graphics.CreateSprite();
            text.CreateFonts();
            sound.Initialize();
            gameStates.Initialize(graphics, input, text, sound);
        }

        protected override void Update(GameTime gameTime)
        {
            // Input is read first so the state sees this frame's keys.
            input.UpdateInputState();
            sound.Update();
            gameStates.Update();
            // A null current state ends the program.
            if (gameStates.CurrentState == null)
                Exit();
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // After the last state is gone there is nothing to draw.
            if (gameStates.CurrentState == null)
                return;
            // Read once, so StartScreenshot and EndScreenshot bracket the same frame's drawing.
            bool screenshot = input.KeyTriggered(GameKeys.Screenshot);
            if (screenshot)
                graphics.StartScreenshot();
            GraphicsDevice.Clear(Color.Black);
            gameStates.CurrentState.Draw();
            if (screenshot)
                graphics.EndScreenshot();
            base.Draw(gameTime);
        }
    }
}
