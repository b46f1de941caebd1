/*
 * Holds the position, scale, rotation, origin, opacity and texture of a 2D sprite and draws it
 * with the SpriteBatch exposed by GraphicsHelper. Initialize must run before a texture is set,
 * since it stores the GraphicsHelper that both texture loading and drawing use. Assigning
 * TextureName fetches the texture through GraphicsHelper.GetTexture, and Draw combines the
 * sprite's fields with the global size scale from the GameData settings. Update does nothing at
 * this level, and Dispose only sets the Disposed flag.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

using DALBEREN;

using DALBEREN.Call.Core;
using DALBEREN.Call.Utilities;
using DALBEREN.Call.Structures;



namespace DALBEREN.Call.Core
{
    public class BaseSprite
    {
        #region Variables

        private bool bVisible = false;
        private bool bUseTransparency = false;

        private float angle = 0;

        private float x_scale = 1.0f;
        private float y_scale = 1.0f;

        private float x = 0;
        private float y = 0;

        private float ox = 0;
        private float oy = 0;

        /// <summary>
        /// Fixed offset added to X and Y before the global scale is applied in Draw; GameSprite
        /// sets it to (30, 20).
        /// </summary>
        private int coordOriginX = 0;
        private int coordOriginY = 0;

        private Color clColor = Color.White;

        private string textureName = string.Empty;

        /// <summary>
        /// Stays null until a non-empty TextureName is assigned, and Draw skips the sprite while it
        /// is null.
        /// </summary>
        protected Microsoft.Xna.Framework.Graphics.Texture2D tex = null;

        private Rectangle sourceRect = Rectangle.Empty;

        protected GraphicsHelper graphics = null;

        #endregion
        #region Properties

        public BlendTypes SpriteBlendType
        {
            get;
            set;
        }

        public bool Disposed
        {
            get;
            protected set;
        }

        public virtual float Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        /// <summary>
        /// Gets or sets the source rectangle.
        /// </summary>
        /// <value>The source rectangle.</value>
        public Rectangle SourceRectangle
        {
            get { return sourceRect; }
            set { sourceRect = value; }
        }

        public virtual float X
        {
            get { return x; }
            set { x = value; }
        }

        public virtual float Y
        {
            get { return y; }
            set { y = value; }
        }

        public virtual float X_Scale
        {
            get { return x_scale; }
            set { x_scale = value; }
        }

        public virtual float Y_Scale
        {
            get { return y_scale; }
            set { y_scale = value; }
        }

        public virtual float Ox
        {
            get { return ox; }
            set { ox = value; }
        }

        public virtual float Oy
        {
            get { return oy; }
            set { oy = value; }
        }

        public virtual int CoordOriginX
        {
            get { return coordOriginX; }
            set { coordOriginX = value; }
        }

        public virtual int CoordOriginY
        {
            get { return coordOriginY; }
            set { coordOriginY = value; }
        }

        public virtual bool Visible
        {
            get { return bVisible; }
            set { bVisible = value; }
        }

        public bool UseTransparency
        {
            get { return bUseTransparency; }
            set { bUseTransparency = value; }
        }

        public virtual int Opacity
        {
            get { return clColor.A; }
            // Clamps to 0..255 before narrowing to byte, so 300 becomes 255 and -5 becomes 0
            // instead of wrapping.
            set { clColor.A = (byte)Math.Min(Math.Max(0, value), 255); }
        }

        public string TextureName
        {
            get { return textureName; }
            set
            {
                // Assigning the same name again does nothing, so a texture is fetched only when
                // the name changes.
                if (textureName != value)
                {
                    textureName = value;
                    UpdateTexture(true);
                }
            }
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D SourceTexture
        {
            get { return tex; }
            private set { tex = value; }
        }

        public Color ColorToUse
        {
            get { return clColor; }
            set { clColor = value; }
        }

        #endregion
        #region Methods

        protected BaseSprite()
        {
        }

        public BaseSprite(GraphicsHelper graphics)
        {
            Initialize(graphics);
        }

        public virtual void Initialize(GraphicsHelper graphics)
        {
            this.bVisible = true;
            this.bUseTransparency = true;
            this.clColor = Color.White;

            this.graphics = graphics;

            x = 0;
            y = 0;
            ox = 0;
            oy = 0;
            x_scale = 1.0f;
            y_scale = 1.0f;
        }

        /// <summary>
        /// Needs graphics from Initialize. With recreateTexture false a texture is fetched only
        /// when none is loaded; the caller here passes true.
        /// </summary>
        private void UpdateTexture(bool recreateTexture)
        {
            if (textureName == "")
            {
                return;
            }

            if (tex == null || recreateTexture)
                tex = graphics.GetTexture(textureName);

            // The whole texture becomes the source only when no rectangle was set, so frame
            // rectangles chosen earlier, as AnimSprite does, survive a texture change.
            if (sourceRect.IsEmpty)
                sourceRect = new Rectangle(0, 0, tex.Width, tex.Height);
        }

        #region Update & Draw

        public virtual void Update()
        {
        }

        public virtual void Draw()
        {
            if (!bVisible)
                return;

            if (tex == null)
                return;

            try
            {
                // Example: a scale factor of 2 with x = 100 and CoordOriginX = 30 places the
                // sprite at 260 and doubles its size, while the origin stays in source-texture
                // pixels.
                float scale = DALBEREN.Call.Structures.GameData.Instance.dataSettings.SizeScaleFactor;

                // Only the alpha of clColor reaches the draw call: every channel of white is
                // multiplied by A/255, so Opacity 200 gives about 0.78 in each.
                Color clToUse = (Color.White * (((float)clColor.A) / 255.0f));
                graphics.Sprite.Draw(tex, new Vector2(scale * (x + coordOriginX), scale * (y + coordOriginY)), sourceRect, clToUse, Angle, new Vector2(ox, oy), new Vector2(scale * x_scale, scale * y_scale), Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 0);
            }
            catch (Exception e)
            {
                // A failed draw is logged with the texture and the stack trace instead of
                // propagating to the caller.
                Tools.WriteErrorReport("Error loading texture: " + tex.ToString());
                Tools.WriteErrorReport(e.StackTrace);
            }
        }

        #endregion

        public virtual void Dispose()
        {
            // Only marks the sprite; no texture or other resource is released here.
            Disposed = true;
        }

        #endregion
    }
}
