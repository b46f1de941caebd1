/*
 * Adds straight-line movement toward a target to animated sprites. MoveTo sets a target and splits
 * the distance into a whole number of frames, giving a per-update speed on each axis. Update adds
 * that speed every frame until the target is reached or passed, then snaps onto it, with an
 * optional slowdown near the target. Entities also carry a SoundHelper and a draw priority that
 * defaults to BeforePlayer.
 */
namespace DALBEREN.Call.Structures
{
    #region using

    using System;
    using Microsoft.Xna.Framework;

    using DALBEREN;
    using DALBEREN.Call;

    using DALBEREN.Call.Core;
    using DALBEREN.Call.Utilities;
    using DALBEREN.Call.Structures;
    using DALBEREN.Call.Structures.Bullets;


    #endregion

    public class GameEntity : AnimSprite
    {
        #region Variables

        /// <summary>
        /// Set only by Initialize(graphics, sound); the GameEntity(graphics) constructor leaves it
        /// null.
        /// </summary>
        protected SoundHelper sound;

        #endregion
        #region Properties

        public float TargetX
        {
            get;
            protected set;
        }

        public float TargetY
        {
            get;
            protected set;
        }

        public float SpeedX
        {
            get;
            protected set;
        }

        public float SpeedY
        {
            get;
            protected set;
        }

        private bool Decelerate
        {
            get;
            set;
        }

        /// <summary>
        /// Derived from the speeds, so it becomes false as soon as a move ends or StopMoving runs.
        /// </summary>
        public bool IsMoving
        {
            get { return (SpeedX != 0 || SpeedY != 0); }
        }
        public EntityDrawPriority DrawPriority
        {
            get;
            protected set;
        }


        #endregion

        protected GameEntity()
        {
        }

        public GameEntity(GraphicsHelper graphics)
        {
            this.Initialize(graphics);
        }

        public GameEntity(GraphicsHelper graphics, SoundHelper sound, int frameWidth, int frameHeight, int frameCount, int columnCount, int frameWait, LoopTypes loopType)
        {
            this.Initialize(graphics, sound);
            this.SetAnimation(frameWidth, frameHeight, frameCount, columnCount, frameWait, 0, loopType);
        }

        public GameEntity(GraphicsHelper graphics, SoundHelper sound, int frameWidth, int frameHeight)
        {
            this.Initialize(graphics, sound);
            this.SetAnimation(frameWidth, frameHeight, 1, 1, 1, 0, LoopTypes.Loop);
        }
        public virtual void Initialize(GraphicsHelper graphics, SoundHelper sound)
        {
            base.Initialize(graphics);
            this.sound = sound;

            this.TargetX = 0;
            this.TargetY = 0;
            this.SpeedX = 0;
            this.SpeedY = 0;

            this.DrawPriority = EntityDrawPriority.BeforePlayer;
        }

        #region Update & Draw

        public override void Update()
        {
            base.Update();

            if (SpeedX != 0 || SpeedY != 0)
            {
                this.X += this.SpeedX;
                this.Y += this.SpeedY;

                // Within 50 units of the target, a decelerating move loses 5% of its speed per
                // update. An axis that falls below 0.1 is zeroed, and once both axes are zero the
                // move ends where the entity stands.
                if (Decelerate && Tools.GetDistance(X, Y, TargetX, TargetY) < 50)
                {
                    SpeedX *= 0.95f;
                    SpeedY *= 0.95f;
                    if (Math.Abs(SpeedX) < 0.1) SpeedX = 0;
                    if (Math.Abs(SpeedY) < 0.1) SpeedY = 0;
                }

                // Arrival is tested on X when there is real X motion and on Y otherwise, so purely
                // vertical moves still finish; passing the target on that axis snaps both
                // coordinates onto it.
                if (Math.Abs(SpeedX) > 0.0001f)
                {
                    if ((SpeedX > 0 && X >= TargetX) || (SpeedX < 0 && X <= TargetX))
                    {
                        SpeedX = 0;
                        SpeedY = 0;
                        X = TargetX;
                        Y = TargetY;
                    }
                }
                else
                {
                    if ((SpeedY > 0 && Y >= TargetY) || (SpeedY < 0 && Y <= TargetY))
                    {
                        SpeedX = 0;
                        SpeedY = 0;
                        X = TargetX;
                        Y = TargetY;
                    }
                }
            }
        }
        #endregion

        #region Move functions

        public void StopMoving()
        {
            SpeedX = 0;
            SpeedY = 0;
        }

        /// <summary>
        /// The speed is distance divided by frames, so 100 units over 20 frames gives speed 5.
        /// </summary>
        public int MoveToInFrames(float x, float y, int frames)
        {
            float speed = Tools.GetDistance(X, Y, x, y) / frames;
            return MoveTo(x, y, speed, false);
        }

        public int MoveTo(float x, float y, float speed)
        {
            return MoveTo(x, y, speed, false);
        }

        public int MoveTo(float x, float y, float speed, bool decel)
        {
            this.TargetX = x;
            this.TargetY = y;

            float dX = TargetX - X;
            float dY = TargetY - Y;
            float dTotal = Tools.GetDistance(X, Y, TargetX, TargetY);

            // Already at the target, so there is nothing to move and 0 frames are returned.
            if (dTotal <= 0.0001)
            {
                SpeedX = 0;
                SpeedY = 0;
                return 0;
            }

            // Rounding the frame count up and dividing the exact deltas by it lands the entity on
            // the target in that many updates. From (0, 0) to (30, 40) at speed 6 the distance is
            // 50, giving 9 frames and speeds 3.33 and 4.44.
            int frames = (int)Math.Ceiling(dTotal / speed);

            SpeedX = dX / frames;
            SpeedY = dY / frames;

            // Tiny components are zeroed, so Update treats the move as running purely along the
            // other axis.
            if (Math.Abs(SpeedX) < 0.0001) SpeedX = 0;
            if (Math.Abs(SpeedY) < 0.0001) SpeedY = 0;

            Decelerate = decel;

            return frames;
        }
        #endregion
    }
}
