/*
 * Animates and draws one scrolling or oscillating background image. X, Y and angle each have a
 * move type. Sine swings the value around a stored base value, and Wrap adds a per-frame speed
 * modulo the image size or a full turn. Opacity and scale swing whenever their speed is non-zero.
 * Update advances a shared frame counter and writes positions through the base setters, so the
 * stored base values stay fixed. Draw then repeats the image one tile away on each wrapping axis
 * to cover the seam.
 */
using System;
using Microsoft.Xna.Framework;
using DALBEREN.Call.Structures;
using DALBEREN.Call.Utilities;
using Microsoft.Xna.Framework.Graphics;
using DALBEREN.Call.Core;

namespace DALBEREN.Call.Structures
{
    /// <summary>
    /// The background layer to draw between layers of background-drawn entities.
    /// </summary>
    public class BackgroundLayer : GameSprite
    {
        /// <summary>
        /// Anchor values that Sine motion swings around. They are written by the public X, Y and
        /// Angle setters, SetBaseOpacity and Scale, while Update writes only through base so they
        /// stay put.
        /// </summary>
        float baseX = 0;
        float baseY = 0;
        float baseAngle = 0;
        int baseOpacity = 0;
        float baseScale = 0;
        /// <summary>
        /// Frame counter used by every Sine calculation, incremented once per Update.
        /// </summary>
        int bgTimer = 0;
        /// <summary>
        /// Signed running total of SpeedY applied while wrapping vertically, compared against
        /// MaxMoveY.
        /// </summary>
        float amountMovedY = 0;

        public override float X { get { return base.X; } set { base.X = value; baseX = value; } }
        public override float Y { get { return base.Y; } set { base.Y = value; baseY = value; } }
        public override float Angle { get { return base.Angle; } set { base.Angle = value; baseAngle = value; } }
        /// <summary>
        /// Unlike the other setters, this leaves baseOpacity alone, so an active opacity animation
        /// overwrites the value on the next Update; SetBaseOpacity moves the centre.
        /// </summary>
        public override int Opacity { get { return base.Opacity; } set { base.Opacity = value; } }

        public void SetBaseOpacity(int value)
        {
            base.Opacity = value;
            baseOpacity = value;
        }

        /// <summary>
        /// Also sets baseScale, the centre of the scale animation, which Initialize does not reset.
        /// </summary>
        public float Scale { get { return X_Scale; } set { X_Scale = value; Y_Scale = value; baseScale = value; } }
        public BGMoveTypes MovetypeX { get; set; }
        public BGMoveTypes MovetypeY { get; set; }
        public BGMoveTypes MovetypeAngle { get; set; }

        public float SpeedX { get; set; }
        public float SpeedY { get; set; }
        public float SpeedAngle { get; set; }
        public float SpeedOpacity { get; set; }
        public float SpeedScale { get; set; }

        public float ExtentX { get; set; }
        public float ExtentY { get; set; }
        public float ExtentAngle { get; set; }
        public float ExtentOpacity { get; set; }
        public float ExtentScale { get; set; }

        public float FrameOffsetX { get; set; }
        public float FrameOffsetY { get; set; }
        public float FrameOffsetAngle { get; set; }
        public float FrameOffsetOpacity { get; set; }
        public float FrameOffsetScale { get; set; }

        /// <summary>
        /// Limit on total vertical wrap travel; zero means no limit.
        /// </summary>
        public float MaxMoveY { get; set; }

        public BackgroundLayer(GraphicsHelper graphics)
        {
            Initialize(graphics);
        }

        /// <summary>
        /// Overridden to set specific BG methods initialization.
        /// </summary>
        public override void Initialize(GraphicsHelper graphics)
        {
            base.Initialize(graphics);
            baseX = X;
            baseY = Y;
            baseAngle = Angle;
            baseOpacity = Opacity;
            SpeedX = 0;
            SpeedY = 0;
            SpeedAngle = 0;
            SpeedOpacity = 0;
            SpeedScale = 0;
            MovetypeX = BGMoveTypes.None;
            MovetypeY = BGMoveTypes.None;
            MovetypeAngle = BGMoveTypes.Wrap;
            ExtentX = 0;
            ExtentY = 0;
            ExtentAngle = 0;
            ExtentOpacity = 0;
            ExtentScale = 0;
            FrameOffsetX = 0;
            FrameOffsetY = 0;
            FrameOffsetAngle = 0;
            FrameOffsetOpacity = 0;
            FrameOffsetScale = 0;
            MaxMoveY = 0;
            amountMovedY = 0;
            bgTimer = 0;
        }

        public override void Update()
        {
            base.Update();
            bgTimer++;
            if (MovetypeX == BGMoveTypes.Sine)
            {
                base.X = getValueSine(baseX, ExtentX, SpeedX, FrameOffsetX);
            }
            else if (MovetypeX == BGMoveTypes.Wrap)
            {
                // C# % keeps the sign of the dividend, so a positive speed keeps X in [0, width)
                // and a negative speed keeps it in (-width, 0]. For example, width 256, X 250 and
                // SpeedX 10 give 260 % 256 = 4.
                base.X = (X + SpeedX) % SourceRectangle.Width;
            }

            if (MovetypeY == BGMoveTypes.Sine)
            {
                base.Y = getValueSine(baseY, ExtentY, SpeedY, FrameOffsetY);
            }
            else if (MovetypeY == BGMoveTypes.Wrap)
            {
                // Movement stops once the running total reaches MaxMoveY. A negative SpeedY lowers
                // the total, so it never reaches a positive limit.
                if (MaxMoveY == 0 || amountMovedY < MaxMoveY)
                {
                    base.Y = (Y + SpeedY) % SourceRectangle.Height;
                    amountMovedY += SpeedY;
                }
            }

            if (MovetypeAngle == BGMoveTypes.Sine)
            {
                base.Angle = getValueSine(baseAngle, ExtentAngle, SpeedAngle, FrameOffsetAngle);
            }
            else if (MovetypeAngle == BGMoveTypes.Wrap)
            {
                base.Angle = (Angle + SpeedAngle) % (2.0f * (float)Math.PI);
            }

            // Opacity and scale have no move type; a non-zero speed alone turns on their Sine
            // animation. The check also keeps getValueSine from dividing by zero.
            if (this.SpeedOpacity != 0f)
                base.Opacity = (int)getValueSine(baseOpacity, ExtentOpacity, SpeedOpacity, FrameOffsetOpacity);

            if (this.SpeedScale != 0f)
                X_Scale = Y_Scale = getValueSine(baseScale, ExtentScale, SpeedScale, FrameOffsetScale);
        }

        private float getValueSine(float baseValue, float extent, float speed, float frameOffset)
        {
            // Speed is the period in frames. With speed 120, extent 10 and offset 0, frame 30
            // takes the sine of π/2 and gives base + 10, and frame 60 returns to base. frameOffset
            // shifts the phase by that many frames.
            return baseValue + extent * (float)Math.Sin((bgTimer + frameOffset) / speed * 2 * MathHelper.Pi);
        }

        public override void Draw()
        {
            var tempX = X;
            var tempY = Y;
            base.Draw();

            // The extra copy sits one width behind the direction of travel, filling the gap the
            // wrap opens. These shifts go through the X and Y setters and so also change baseX and
            // baseY, which only Sine mode reads, and Sine mode never reaches this branch.
            if (MovetypeX == BGMoveTypes.Wrap)
            {
                if (SpeedX > 0)
                    X = X - SourceRectangle.Width;
                else
                    X = X + SourceRectangle.Width;
                base.Draw();

                // With both axes wrapping, this third copy is shifted diagonally. Together with
                // the vertical copy below, the four draws cover a two-by-two block of tiles.
                if (MovetypeY == BGMoveTypes.Wrap)
                {
                    if (SpeedY > 0)
                        Y = Y - SourceRectangle.Height;
                    else
                        Y = Y + SourceRectangle.Height;
                    base.Draw();
                }
            }
            // Restored through base so the stored base values are not touched. The vertical copy
            // below then starts from the unshifted X.
            base.X = tempX;
            base.Y = tempY;

            if (MovetypeY == BGMoveTypes.Wrap)
            {
                if (SpeedY > 0)
                    Y = Y - SourceRectangle.Height;
                else
                    Y = Y + SourceRectangle.Height;
                base.Draw();
            }
            base.X = tempX;
            base.Y = tempY;
        }
    }
}
