/*
 * Shows a short blast sprite, tinted to match a bullet colour, that first grows and then fades
 * until it disposes itself. Each constructor except the empty one passes its arguments to
 * Initialize. Initialize picks a texture from the colour and sets the starting position, scale,
 * opacity and angle. Update then runs once per frame, first growing the sprite and then lowering
 * its opacity.
 */
using System;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Core;

namespace DALBEREN.Call.Structures.Entities
{
    public class EntityColourFire : GameEntity
    {
        /// <summary>
        /// Counts frames left in the growth phase. It is set to 10 by Initialize and goes down by
        /// one on each Update.
        /// </summary>
        protected int lifeTimer;

        /// <summary>
        /// When true, opacity drops by 15 per frame instead of 6.
        /// </summary>
        protected bool fastFade;

        public EntityColourFire(GraphicsHelper graphics, SoundHelper sound, float x, float y, BulletColor color, EntityDrawPriority priority, bool fastFade)
        {
            Initialize(graphics, sound, x, y, color, priority, fastFade);
        }

        public EntityColourFire(GraphicsHelper graphics, SoundHelper sound, float x, float y, BulletColor color, bool fastFade)
        {
            Initialize(graphics, sound, x, y, color, EntityDrawPriority.AfterBullets, fastFade);
        }

        public EntityColourFire(GraphicsHelper graphics, SoundHelper sound, float x, float y, BulletColor color)
        {
            Initialize(graphics, sound, x, y, color, EntityDrawPriority.AfterBullets, false);
        }

        /// <summary>
        /// Takes its position and colour from the given bullet.
        /// </summary>
        public EntityColourFire(GraphicsHelper graphics, SoundHelper sound, Bullet b, bool FastFade)
        {
            Initialize(graphics, sound, b.X, b.Y, b.BulletColor, EntityDrawPriority.AfterBullets, FastFade);
        }

        public EntityColourFire(GraphicsHelper graphics, SoundHelper sound, Bullet b)
        {
            Initialize(graphics, sound, b.X, b.Y, b.BulletColor, EntityDrawPriority.AfterBullets, false);
        }

        /// <summary>
        /// Leaves the entity without a texture or position until a subclass calls the protected
        /// Initialize.
        /// </summary>
        public EntityColourFire()
        {

        }

        protected void Initialize(GraphicsHelper graphics, SoundHelper sound, float x, float y, BulletColor color, EntityDrawPriority priority, bool fastFade)
        {
            // Runs the base setup with the graphics and sound helpers before any sprite fields are
            // set.
            Initialize(graphics, sound);

            X = x;
            Y = y;

            this.fastFade = fastFade;

            // Any colour not listed below keeps "Red". Black, Grey and White all share the white
            // texture, and Lilac uses the purple one.
            String texName = "Red";
            switch (color)
            {
                case BulletColor.Black:
                    texName = "White";
                    break;
                case BulletColor.Grey:
                    texName = "White";
                    break;
                case BulletColor.White:
                    texName = "White";
                    break;
                case BulletColor.Red:
                    texName = "Red";
                    break;
                case BulletColor.Orange:
                    texName = "Orange";
                    break;
                case BulletColor.Yellow:
                    texName = "Yellow";
                    break;
                case BulletColor.Green:
                    texName = "Green";
                    break;
                case BulletColor.Cyan:
                    texName = "Cyan";
                    break;
                case BulletColor.Blue:
                    texName = "Blue";
                    break;
                case BulletColor.Indigo:
                    texName = "Indigo";
                    break;
                case BulletColor.Purple:
                    texName = "Purple";
                    break;
                case BulletColor.Lilac:
                    texName = "Purple";
                    break;
                case BulletColor.Magenta:
                    texName = "Magenta";
                    break;
                case BulletColor.Brown:
                    texName = "Brown";
                    break;
                case BulletColor.Gold:
                    texName = "Gold";
                    break;
            }

            TextureName = "Entities/Anim_Blast_" + texName + ".png";
            // Sets the origin to 16,16, the centre of the 32 by 32 frame, so the sprite scales and
            // spins around its middle.
            Ox = 32 / 2;
            Oy = 32 / 2;
            SetAnimation(32, 32, 1, 1, 1, 0, LoopTypes.NoLoop);
            X_Scale = 0.25f;
            Y_Scale = 0.25f;
            Opacity = 255;

            SpriteBlendType = BlendTypes.Add;

            // Gives each blast a random starting angle between 0 and 358.
            Angle = GameData.Instance.Random.Next(0, 359);

            DrawPriority = priority;

            lifeTimer = 10;
        }

        public override void Update()
        {
            base.Update();

            Angle += 0.01f;

            // The timer is decremented before the check, so the sprite grows on 9 updates. Scale
            // goes from 0.25 to 0.25 + 9 × 0.12 = 1.33.
            lifeTimer--;

            if (lifeTimer > 0)
            {
                X_Scale += 0.12f;
                Y_Scale += 0.12f;
            }
            else
            {
                if (fastFade)
                {
                    // Starting from 255, steps of 15 reach exactly 0 after 17 frames.
                    Opacity -= 15;
                }else
                {
                    Opacity -= 6;
                }
                // The entity is disposed only when Opacity equals 0 exactly.
                if (Opacity == 0) Dispose();
            }
        }
    }
}
