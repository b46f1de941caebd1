/*
 * Additive charge particle that starts invisible at (x, y) with a random rotation and for 15
 * frames moves 10 px per frame. Meanwhile its opacity climbs by 20 and stops at 180, reached on
 * the ninth frame. From frame 16 it fades by 40 per frame (140, 100, 60, 20, -20) and disposes
 * itself on frame 20, having moved 150 px.
 */
using System;
using Microsoft.Xna.Framework;

using DALBEREN.Call.Core;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Entities
{
    public class EntityEnemyChargeParticle : GameEntity
    {
        private int moveTimer;
        private float moveAngle;

        public EntityEnemyChargeParticle(GraphicsHelper graphics, SoundHelper sound, float x, float y, float angle)
        {
            Initialize(graphics, sound);
            
            X = x;
            Y = y;
            TextureName = "Entities/Anim_ChargeParticle.png";
            SetAnimation(64, 64, 1, 1, 1, 0, LoopTypes.NoLoop);
            Ox = 32;
            Oy = 32;
            SpriteBlendType = BlendTypes.Add;
            Opacity = 0;
            moveTimer = 0;
            Angle = Tools.DegToRad(GameData.Instance.Random.Next(360));
            moveAngle = angle;

            DrawPriority = EntityDrawPriority.AfterPlayer;
        }

        public override void Update()
        {
            base.Update();

            moveTimer++;
            if (moveTimer > 15)
            {
                Opacity -= 40;
                if (Opacity <= 0)
                {
                    Dispose();
                    return;
                }
            }
            else
            {
                float displaceAmount = 10;
                // Since sin(pi - a) = sin a and cos(pi - a) = -cos a, X grows by 10 sin a and Y
                // shrinks by 10 cos a, so an angle of 0 moves straight up.
                X += displaceAmount * (float)Math.Sin((float)Math.PI - moveAngle);
                Y += displaceAmount * (float)Math.Cos((float)Math.PI - moveAngle);

                if (Opacity < 180)
                {
                    Opacity += 20;
                }
            }
        }
    }
}
