/*
 * Maps each GameFonts value to a loaded GameFont and passes text drawing calls to the matching
 * font. The constructor only stores the graphics and resource helpers. CreateFonts must run before
 * any DrawText or Dispose call, because the dictionary exists only after it runs. The DrawText
 * overloads chain toward the seven-argument version, each one filling in a single default, and
 * that version hands the call to the chosen GameFont.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using DALBEREN.Call.Structures;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Core
{
    public class TextHelper
    {
        private GraphicsHelper graphics;
        private ResourceLoader resource;
        /// <summary>
        /// Stays null until CreateFonts runs. Because it is keyed by the font enum, assigning a key
        /// again replaces its entry rather than adding a second one.
        /// </summary>
        private Dictionary<GameFonts, GameFont> fontList;

        public TextHelper(GraphicsHelper graphics, ResourceLoader resLoader)
        {
            this.graphics = graphics;
            this.resource = resLoader;
        }

        #region Creating fonts

        /// <summary>
        /// Allocates a fresh dictionary, then loads each font from its image paths using the
        /// helpers given to the constructor.
        /// </summary>
        public void CreateFonts()
        {
            fontList = new Dictionary<GameFonts, GameFont>();
            
            // The four 16-point colours share one set of numeric arguments and one shadow image,
            // so only the colour texture differs between them.
            fontList[GameFonts.Mono16_White] = new GameFont(graphics, resource, 
                "Font/font_16p_white.png", 14, 32, 9, 18, 32, 5, 8, 
                "Font/font_16p_shadow.png");
            fontList[GameFonts.Mono16_Purple] = new GameFont(graphics, resource, 
                "Font/font_16p_purple.png", 14, 32, 9, 18, 32, 5, 8, 
                "Font/font_16p_shadow.png");
            fontList[GameFonts.Mono16_Red] = new GameFont(graphics, resource, 
                "Font/font_16p_red.png", 14, 32, 9, 18, 32, 5, 8, 
                "Font/font_16p_shadow.png");
            fontList[GameFonts.Mono16_Yellow] = new GameFont(graphics, resource, 
                "Font/font_16p_yellow.png", 14, 32, 9, 18, 32, 5, 8, 
                "Font/font_16p_shadow.png");

            fontList[GameFonts.Mono22_White] = new GameFont(graphics, resource, 
                "Font/font_22p_white.png", 13, 32, 11, 19, 30, 9, 4, 
                "Font/font_22p_shadow.png");
            fontList[GameFonts.Mono22_Red] = new GameFont(graphics, resource, 
                "Font/font_22p_red.png", 13, 32, 11, 19, 30, 9, 4, 
                "Font/font_22p_shadow.png");
            fontList[GameFonts.Mono22_Yellow] = new GameFont(graphics, resource, 
                "Font/font_22p_yellow.png", 13, 32, 11, 19, 30, 9, 4, 
                "Font/font_22p_shadow.png");

            // Both score fonts are built without the trailing shadow path argument, unlike the
            // other groups.
            fontList[GameFonts.Mono28] = new GameFont(graphics, resource,
                "Font/font_score.png", 7, 32, 13, 18, 30, 9, 6);
            fontList[GameFonts.Mono28_Red] = new GameFont(graphics, resource,
                "Font/font_score_red.png", 7, 32, 13, 18, 30, 9, 6);

            // Every tiny font uses the cyan shadow image, including the white, purple, orange and
            // red ones.
            fontList[GameFonts.Tiny_Cyan] = new GameFont(graphics, resource,
                "Font/font_tiny_cyan.png", 18, 32, 5, 14, 14, 6, 3,
                "Font/font_tiny_cyan_shadow.png");
            fontList[GameFonts.Tiny_White] = new GameFont(graphics, resource,
                "Font/font_tiny_white.png", 18, 32, 5, 14, 14, 6, 3,
                "Font/font_tiny_cyan_shadow.png");
            fontList[GameFonts.Tiny_Purple] = new GameFont(graphics, resource,
                "Font/font_tiny_purple.png", 18, 32, 5, 14, 14, 6, 3,
                "Font/font_tiny_cyan_shadow.png");
            fontList[GameFonts.Tiny_Orange] = new GameFont(graphics, resource,
                "Font/font_tiny_orange.png", 18, 32, 5, 14, 14, 6, 3,
                "Font/font_tiny_cyan_shadow.png");
            fontList[GameFonts.Tiny_Red] = new GameFont(graphics, resource,
                "Font/font_tiny_red.png", 18, 32, 5, 14, 14, 6, 3,
                "Font/font_tiny_cyan_shadow.png");
        }

        /// <summary>
        /// Disposes every font in the dictionary. It reads fontList directly, so it depends on
        /// CreateFonts having run first.
        /// </summary>
        public void Dispose()
        {
            foreach (var font in fontList.Values)
            {
                font.Dispose();
            }
        }

        #endregion

        #region Drawing Text

        /// <summary>
        /// A GameFonts value that CreateFonts never added makes the Dictionary indexer throw
        /// KeyNotFoundException before the null check is reached. A null entry is skipped without
        /// drawing.
        /// </summary>
        public void DrawText(GameFonts font, string str, float x, float y, TextAlign align, int opacity, bool separateThousands)
        {
            if (fontList[font] == null) return;
            fontList[font].DrawText(str, x, y, align, opacity, separateThousands);
        }

        /// <summary>
        /// Forwards with separateThousands set to false.
        /// </summary>
        public void DrawText(GameFonts font, string str, float x, float y, TextAlign align, int opacity)
        {
            DrawText(font, str, x, y, align, opacity, false);
        }

        /// <summary>
        /// Forwards with full opacity, 255.
        /// </summary>
        public void DrawText(GameFonts font, string str, float x, float y, TextAlign align)
        {
            DrawText(font, str, x, y, align, 255);
        }

        /// <summary>
        /// Forwards with Left alignment.
        /// </summary>
        public void DrawText(GameFonts font, string str, float x, float y, int opacity)
        {
            DrawText(font, str, x, y, TextAlign.Left, opacity);
        }

        /// <summary>
        /// For example, DrawText(font, "12", 5, 7) passes through the overloads and draws with Left
        /// alignment, opacity 255 and no thousands separation.
        /// </summary>
        public void DrawText(GameFonts font, string str, float x, float y)
        {
            DrawText(font, str, x, y, TextAlign.Left);
        }

        #endregion
    }
}
