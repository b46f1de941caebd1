/*
 * Owns the game's graphics device manager and sprite batch, and captures screenshots. The
 * constructor sets up the device manager with a 960 by 720 back buffer. CreateSprite builds the
 * sprite batch, and GetTexture passes this helper to the resource loader. For a screenshot, call
 * StartScreenshot before drawing a frame, which sends drawing to an off-screen target sized to the
 * viewport. Call EndScreenshot after drawing, which returns drawing to the back buffer and writes
 * that target to the next free numbered PNG in a Screenshots folder. The two calls share the
 * screenshotTarget field.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DALBEREN.Call.Structures;
using DALBEREN.Call.Utilities;
using DALBEREN.Call.Structures.Entities;
using System.IO;
using System.Diagnostics;

namespace DALBEREN.Call.Core
{
    public class GraphicsHelper
    {
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        private ResourceLoader resLoader;
        /// <summary>
        /// Holds the capture target from StartScreenshot until EndScreenshot finishes, and is null
        /// outside that span.
        /// </summary>
        private RenderTarget2D screenshotTarget = null;

        public GraphicsDevice Device { get { return graphics.GraphicsDevice; } }
        public SpriteBatch Sprite { get { return spriteBatch; } }

        public GraphicsHelper(ResourceLoader resLoader, Microsoft.Xna.Framework.Game game)
        {
            this.resLoader = resLoader;
            graphics = new GraphicsDeviceManager(game) { PreferredBackBufferWidth = 960, PreferredBackBufferHeight = 720 };
        }

        public void CheckForFullscreen()
        {
            // True when the current mode disagrees with the settings: full screen while the
            // windowed setting is on, or windowed while it is off. The back buffer is resized
            // before the toggle so the new mode uses the scaled size; for example, a scale factor
            // of 1.5 gives 960 by 720.
            if (graphics.IsFullScreen == GameData.Instance.dataSettings.windowed)
            {
                graphics.PreferredBackBufferWidth = (int)(640 * GameData.Instance.dataSettings.SizeScaleFactor);
                graphics.PreferredBackBufferHeight = (int)(480 * GameData.Instance.dataSettings.SizeScaleFactor);
                graphics.ToggleFullScreen();
            }
        }

        /// <summary>
        /// Sprite stays null until this has run.
        /// </summary>
        public void CreateSprite()
        {
            spriteBatch = new SpriteBatch(graphics.GraphicsDevice);
        }

        public Texture2D GetTexture(string name)
        {
            return resLoader.GetTexture(this, name);
        }

        public void StartScreenshot()
        {
            try
            {
                var viewport = graphics.GraphicsDevice.Viewport;
                // Sized to the viewport so the captured image matches what would otherwise reach
                // the screen.
                screenshotTarget = new RenderTarget2D(graphics.GraphicsDevice, viewport.Width, viewport.Height, 
                    false, SurfaceFormat.Color, DepthFormat.Depth24Stencil8);
                graphics.GraphicsDevice.SetRenderTarget(screenshotTarget);
            }
            catch (Exception e)
            {
                Tools.WriteErrorReport("Error writing screenshot: " + e.StackTrace);
            }
        }

        public void EndScreenshot()
        {
            string folder = Path.Combine(Directory.GetCurrentDirectory(), "Screenshots");
            if (!Directory.Exists(folder))
            {
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch (Exception e)
                {
                    Tools.WriteErrorReport("Error writing screenshot: " + e.StackTrace);
                    // Drawing goes back to the back buffer and the capture is dropped, so later
                    // frames still reach the screen.
                    graphics.GraphicsDevice.SetRenderTarget(null);
                    screenshotTarget = null;
                    return;
                }
            }
            // Finds the lowest unused number starting at 1; with screenshot001.png and
            // screenshot002.png present, index ends at 3. Names must match exactly, so a gap left
            // by a deleted file is filled first. The 000 format pads to three digits and allows
            // more digits past 999.
            int index = 1;
            string[] filenameList = Directory.GetFiles(folder);
            while (true)
            {
                var hasFoundFilename = false;
                for (int i = 0; i < filenameList.Length; i++)
                {
                    string filename = Path.GetFileName(filenameList[i]);
                    if (filename == "screenshot" + index.ToString("000") + ".png")
                    {
                        hasFoundFilename = true;
                        break;
                    }
                }
                if (!hasFoundFilename)
                    break;
                index++;
            }

            try
            {
                // The target is detached before it is read back. The viewport read next then
                // belongs to the back buffer and sets the saved image size.
                graphics.GraphicsDevice.SetRenderTarget(null);
                var viewport = graphics.GraphicsDevice.Viewport;
                using (var screenshot = new FileStream(Path.Combine(folder, "screenshot" + index.ToString("000") + ".png"), FileMode.OpenOrCreate))
                {
                    screenshotTarget.SaveAsPng(screenshot, viewport.Width, viewport.Height);
                    screenshot.Flush();
                }
            }
            catch (Exception e)
            {
                Tools.WriteErrorReport("Error writing screenshot: " + e.StackTrace);
            }            
            finally
            {
                // Cleared whether the save succeeded or failed, so the next capture starts fresh.
                screenshotTarget = null;
            }
        }        
    }
}
