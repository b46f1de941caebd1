using System;
using DALBEREN.Call.Structures;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DALBEREN.Call.Core
{
    /// <summary>
    /// Bitmap font cut from a grid texture. Character c is cell (c - startChar), counted row by row
    /// with charsPerRow cells per row, each cell charWidth by charHeight pixels.
    /// </summary>
    public class GameFont
    {
        private GraphicsHelper graphics;

        private ResourceLoader resource;

        /// <summary>
        /// A texture containing all (or most) of the characters in a font.
        /// </summary>
        Texture2D tex;
        /// <summary>
        /// A texture the same size as tex, but with shadowing.
        /// </summary>
        Texture2D shadowTex;

        /// <summary>
        /// The ASCII character which is located in the top left of tex.
        /// </summary>
        int startChar;
        /// <summary>
        /// The amount to move horizontally in between each character.
        /// </summary>
        int xSpacing;

        int charWidth, charHeight;

        int charOffsetX, charOffsetY;

        int charsPerRow;

        bool hasShadow;

        /// <summary>
        /// Loads a font from a texture file.
        /// </summary>
        /// <param name="name">Name of the file (e.g. "gameFont.png")</param>
        /// <param name="charsPerRow">Number of characters in the file, per row</param>
        /// <param name="startChar">First character in the file (usually 32 = space)</param>
        /// <param name="xSpacing">Horizontal spacing to put between each character</param>
        /// <param name="charWidth">Width of each individual character in the picture</param>
        /// <param name="charHeight">Height of each individual character in the picture</param>
        /// <param name="charOffsetX">Offset from the left edge, used when drawing each character</param>
        /// <param name="charOffsetY">Offset from the top edge, used when drawing each character</param>
        public GameFont(GraphicsHelper graphics, ResourceLoader resource, string name, int charsPerRow, int startChar, int xSpacing,
            int charWidth, int charHeight, int charOffsetX, int charOffsetY)
        {
            // An empty shadow name means no shadow texture is loaded, and DrawText skips the
            // shadow pass.
            Initialize(graphics, resource, name, charsPerRow, startChar, xSpacing, charWidth, charHeight, charOffsetX, charOffsetY, "");
        }

        /// <summary>
        /// Loads a font from a texture file, including shadowing.
        /// </summary>
        /// <param name="name">Name of the file (e.g. "gameFont.png")</param>
        /// <param name="charsPerRow">Number of characters in the file, per row</param>
        /// <param name="startChar">First character in the file (usually 32 = space)</param>
        /// <param name="xSpacing">Horizontal spacing to put between each character</param>
        /// <param name="charWidth">Width of each individual character in the picture</param>
        /// <param name="charHeight">Height of each individual character in the picture</param>
        /// <param name="charOffsetX">Offset from the left edge, used when drawing each character</param>
        /// <param name="charOffsetY">Offset from the top edge, used when drawing each character</param>
        /// <param name="shadowName">Name of the file containing the shadow (e.g. "gameFont_s.png")</param>
        public GameFont(GraphicsHelper graphics, ResourceLoader resource, string name, int charsPerRow, int startChar, int xSpacing,
            int charWidth, int charHeight, int charOffsetX, int charOffsetY, string shadowName)
        {
            Initialize(graphics, resource, name, charsPerRow, startChar, xSpacing, charWidth, charHeight, charOffsetX, charOffsetY, shadowName);
        }

        private void Initialize(GraphicsHelper graphics, ResourceLoader resource, string name, int charsPerRow, int startChar, int xSpacing,
            int charWidth, int charHeight, int charOffsetX, int charOffsetY, string shadowName)
        {
            this.graphics = graphics;
            this.resource = resource;
            tex = resource.GetTexture(graphics, name);
            // A shadow texture is only loaded when a name for it was given
            if (shadowName != "")
            {
                hasShadow = true;
                shadowTex = resource.GetTexture(graphics, shadowName);
            }
            this.charsPerRow = charsPerRow;
            this.startChar = startChar;
            this.xSpacing = xSpacing;
            this.charWidth = charWidth;
            this.charHeight = charHeight;
            this.charOffsetX = charOffsetX;
            this.charOffsetY = charOffsetY;
        }

        public void DrawText(string str, float x, float y, TextAlign align, int opacity, bool separateThousands)
        {
            // A null string draws nothing. An empty string also draws nothing, and its comma width
            // works out to 0.
            if (str == null) return;

            // When separateThousands, +5 extra for each comma
            int commaNum = 0;
            if (separateThousands)
            {
                // For "1234567", (7 - 1) / 3 gives 2 separators, so commaNum is 10. For an empty
                // string, (-1) / 3 truncates to 0 in C#.
                commaNum += (5 * ((str.Length - 1) / 3));
            }

            float startX = x;
            // Start X location depends on alignment
            if (align == TextAlign.Center)
            {
                // The integer division rounds the half width down when str.Length * xSpacing is
                // odd.
                startX -= (str.Length * xSpacing / 2) + commaNum;// Center
            }
            else if (align == TextAlign.Right)
            {
                startX -= (str.Length * xSpacing) + commaNum; // Right
            }

            // Opacity is clamped to 0..255, then scaled to 0..1 as the tint multiplier for both
            // passes.
            Color col = Color.White * ((float)(Math.Max(Math.Min(opacity, 255), 0)) / 255.0f); // For drawing characters

            int numCharsDone = 0;
            x = startX; // x should be modified, startX shouldn't
            // Draw Shadow...
            if (hasShadow)
            {
                foreach (char c in str)
                {
                    // Characters must lie at or after startChar and inside the grid. With
                    // startChar 32 and 16 per row, 'A' (65) is cell 33, which is column 1, row 2.
                    int offset = c - startChar;
                    int offsetX = offset % charsPerRow;
                    int offsetY = offset / charsPerRow;

                    // Positions are kept in unscaled units. Multiplying both the position and the
                    // sprite scale by the same factor keeps spacing and glyph size in step.
                    var sizeScale = GameData.Instance.dataSettings.SizeScaleFactor;
                    graphics.Sprite.Draw(shadowTex, new Vector2(x * sizeScale, y * sizeScale),
                                         new Rectangle(offsetX * charWidth,
                                                       offsetY * charHeight,
                                                       charWidth,
                                                       charHeight),
                        col, 0.0f, Vector2.Zero, sizeScale, SpriteEffects.None, 0);

                    // Extra space if thousands-separating, and this is the beginning of a group of 3
                    x += xSpacing;
                    // This runs before numCharsDone is incremented, so str.Length - numCharsDone
                    // counts this character and those after it. For "1234567" the gap falls after
                    // '1' and '4', and also after '7', where nothing follows.
                    if (separateThousands && ((str.Length - numCharsDone) % 3) == 1)
                    {
                        x += 5;
                    }
                    ++numCharsDone;
                }
            }
            // Draw Text over shadow...
            numCharsDone = 0;
            x = startX; // x should be modified, startX shouldn't
            // Both counters were reset above, so this pass repeats the shadow layout exactly and
            // each glyph lands on its shadow.
            foreach (char c in str)
            {
                int offset = c - startChar;
                int offsetX = offset % charsPerRow;
                int offsetY = offset / charsPerRow;

                var sizeScale = GameData.Instance.dataSettings.SizeScaleFactor;
                graphics.Sprite.Draw(tex, new Vector2(x * sizeScale, y * sizeScale),
                                       new Rectangle(offsetX * charWidth,
                                                     offsetY * charHeight,
                                                     charWidth,
                                                     charHeight),
                                       col, 0.0f, Vector2.Zero, sizeScale, SpriteEffects.None, 0);

                // Extra space if thousands-separating, and this is the beginning of a group of 3
                x += xSpacing;
                if (separateThousands && ((str.Length - numCharsDone) % 3) == 1)
                {
                    x += 5;
                }
                ++numCharsDone;
            }
        }

        public void Dispose()
        {
            if (tex != null) { tex.Dispose(); }
        }
    }
}
