/*
 * A hidden bullet that works as a fuse and explodes into three volleys of bullets around its own
 * position. Each Update counts explodeTimer down by one. On the frame it reaches exactly zero, it
 * aims relative to the player, fires the three volleys through the RegisterBullet delegate,
 * registers an explosion entity, plays a sound and disposes itself.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Enemies;
using DALBEREN.Call.Utilities;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Structures.Geom;

namespace DALBEREN.Call.Structures.Bullets
{
    class Bullet_HerExplode : Bullet
    {
        SoundHelper sound;

        /// <summary>
        /// Frames left before the burst. The check is for equality with zero after decrementing, so
        /// a starting value of 0 or less counts down past zero and never fires.
        /// </summary>
        int explodeTimer;

        /// <summary>
        /// Position read on the burst frame to aim all three volleys. Only the constructor that
        /// takes a Player sets it.
        /// </summary>
        Player player;

        public Bullet_HerExplode(GraphicsHelper graphics, SoundHelper sound, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity, int explodeTimer, int level)
            : base(graphics)
        {
            this.explodeTimer = explodeTimer;

            this.RegisterBullet = registerBullet;
            this.RegisterEntity = registerEntity;

            // Marked unwipable and kept invisible, so only the volleys it spawns are seen.
            this.Unwipable = true;
            this.Visible = false;

            this.sound = sound;
        }

        public Bullet_HerExplode(GraphicsHelper graphics, SoundHelper sound, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity, int explodeTimer, Player player)
            : this(graphics, sound, registerBullet, registerEntity, explodeTimer, 0)
        {
            this.player = player;
        }

        public override DALBEREN.Call.Structures.Geom.CollisionResult CheckCollision(DALBEREN.Call.Structures.Geom.CollCircle playerHit)
        {
            // Always reports no collision, so the fuse cannot touch the player.
            return DALBEREN.Call.Structures.Geom.CollisionResult.None;
        }

        public override void Update()
        {
            base.Update();

            this.explodeTimer--;
            if (this.explodeTimer == 0)
            {
                int c1 = 20;
                // Every volley below is offset from this angle, so the first pellet of each volley
                // points straight at the player.
                float pAngle = Tools.GetAngle(this.X, this.Y, this.player.X, this.player.Y);

                for (int i = 0; i < c1; i++)
                {
                    Bullet blt = new Bullet(this.graphics);

                    blt.X = this.X;
                    blt.Y = this.Y;

                    // i * 360 / c1 uses integer division. With c1 = 20 the steps are 18 degrees,
                    // giving pellets at offsets 0, 18, …, 342.
                    blt.BulletAngle = pAngle + Tools.DegToRad(i * 360 / c1);
                    blt.Speed = 1.0f;

                    blt.SetType(BulletTypes.Pellet, BulletColor.White);                    

                    this.RegisterBullet(blt);
                }
                // Halved to 10. (i + 0.25f) * 360 / 10 gives offsets 9, 45, 81, …, so this slower
                // orange volley is shifted a quarter of its 36-degree step.
                c1 /= 2;
                for (int i = 0; i < c1; i++)
                {
                    Bullet blt = new Bullet(this.graphics);

                    blt.X = this.X;
                    blt.Y = this.Y;

                    blt.BulletAngle = pAngle + Tools.DegToRad((i + 0.25f) * 360 / c1);
                    blt.Speed = 0.75f;

                    blt.SetType(BulletTypes.Round, BulletColor.Orange);

                    this.RegisterBullet(blt);
                }

                // Five spokes 72 degrees apart, each a column of 6 red ovals. Speeds run from 0.75
                // to 1.5 in steps of 0.15, so each column stretches out along its spoke as it
                // travels.
                c1 = 5;
                for (int i = 0; i < c1; i++)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        Bullet blt = new Bullet(this.graphics);

                        blt.X = this.X;
                        blt.Y = this.Y;

                        blt.BulletAngle = pAngle + Tools.DegToRad(i * 360 / c1);
                        blt.Speed = 0.75f + 0.15f * j;
                        blt.SetType(BulletTypes.Oval, BulletColor.Red);

                        this.RegisterBullet(blt);
                    }
                }

                this.RegisterEntity(new EntityExplosion(this.graphics, this.sound, this.X, this.Y));
                this.sound.PlaySound("sfx-attack1.wav");

                // Disposed right after the burst.
                this.Dispose();
            }
        }
    }
}
