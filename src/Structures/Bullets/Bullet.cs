/*
 * Enemy and player bullet sprite with per-frame motion, appearance chosen by type and color, and
 * collision tests. Update applies speed and turn accelerations with optional caps, moves the
 * bullet along BulletAngle, and calls HandleOutOfBounds once it leaves the 380 by 440 field plus a
 * margin. UpdateType maps the type and color pair to a texture, source rectangle, origin and local
 * collision shapes; the BulletType and BulletColor setters and SetType each run it. CheckCollision
 * rotates the player's circle into the bullet's unrotated frame to report a hit or a graze, and
 * CheckCollisionEnemy tests player-owned shots. Bullet_Bounce reflects its angle at the field
 * edges a limited number of times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Geom;

namespace DALBEREN.Call.Structures.Bullets
{
    public class Bullet : GameSprite
    {
        /// <summary>
        /// Direction of travel in radians, used as Sin(Pi - a) for X and Cos(Pi - a) for Y. So 0
        /// moves toward smaller Y, and Pi/2 moves toward larger X.
        /// </summary>
        public float BulletAngle { get; set; }
        public float Speed { get; set; }
        public float SpeedChange { get; set; }
        /// <summary>
        /// A negative value turns the cap off; Initialize sets -1.
        /// </summary>
        public float SpeedLimit { get; set; }
        public float AngleChange { get; set; }
        /// <summary>
        /// Cap on the total absolute turning that AngleChange may add; zero or less means no cap.
        /// </summary>
        public float AngleRotLimit { get; set; }
        /// <summary>
        /// Running sum of Math.Abs(AngleChange) already applied, compared against AngleRotLimit.
        /// </summary>
        protected float angleChanged;
        public float AngleChangeChange { get; set; }
        public float AngleChangeLimit { get; set; }
        /// <summary>
        /// Running sum of Math.Abs(AngleChangeChange), compared against AngleChangeLimit.
        /// </summary>
        protected float angleChangeChanged;
        /// <summary>
        /// Extra distance beyond the field and sprite size that the bullet may travel before
        /// HandleOutOfBounds runs.
        /// </summary>
        public float OutOfBoundsMargin { get; set; }
        public int Damage { get; set; }
        /// <summary>
        /// Set by the first graze; every later graze of the same bullet reports GrazeAgain instead
        /// of Graze.
        /// </summary>
        public bool IsGrazed { get; set; }
        public bool Unwipable { get; set; }
        public bool CanHit { get; set; }
        public bool SpawnsBonusItem { get; set; }
        public BulletDrawOrder DrawOrder { get; set; }

        public BulletOwner Owner { get; set; }

        /// <summary>
        /// Setting the color re-runs UpdateType, so the source rectangle and shapes follow the new
        /// color right away.
        /// </summary>
        public BulletColor BulletColor
        {
            get { return bulletColor; }
            set
            {
                bulletColor = value;
                UpdateType();
            }
        }
        public BulletTypes BulletType
        {
            get { return bulletType; }
            set
            {
                bulletType = value;
                UpdateType();
            }
        }

        protected bool UseBoundingBox { get; set; }
        /// <summary>
        /// Shapes in bullet-local coordinates, with the origin at X, Y and no rotation. UpdateType
        /// replaces the whole list on each type change.
        /// </summary>
        protected List<IGeometry> collisionGeometry;
        /// <summary>
        /// When true, Update copies BulletAngle into the sprite's Angle each frame. UpdateType sets
        /// it for the rotating shapes, and Initialize clears it.
        /// </summary>
        protected bool Face_Move_Dir { get; set; }

        BulletColor bulletColor;
        BulletTypes bulletType;

        /// <summary>
        /// Lets subclasses such as Bullet_Bounce call the base sprite constructor and then run
        /// Initialize themselves.
        /// </summary>
        protected Bullet()
            : base()
        { }
        public Bullet(GraphicsHelper graphics)
        {
            Initialize(graphics);
        }

        /// <summary>
        /// Resets every motion, collision and drawing setting to its default. The list is created
        /// before BulletType is assigned because that setter runs UpdateType. UpdateType then runs
        /// twice: first with the type set and the color still at its old value, then again after
        /// BulletColor is set. The second run fixes the final appearance: a Round bullet in the
        /// Default color.
        /// </summary>
        override public void Initialize(GraphicsHelper graphics)
        {
            base.Initialize(graphics);

            collisionGeometry = new List<IGeometry>();
            
            Speed = 0;
            BulletAngle = 0;
            X = 0;
            Y = 0;
            SpeedChange = 0;
            SpeedLimit = -1;
            AngleChange = 0;
            AngleRotLimit = 0;
            angleChanged = 0;
            AngleChangeChange = 0;
            AngleChangeLimit = 0;
            angleChangeChanged = 0;
            OutOfBoundsMargin = 0;
            Angle = 0;
            SpriteBlendType = BlendTypes.Default;
            Face_Move_Dir = false;

            Visible = true;
            UseTransparency = true;
            UseBoundingBox = true;
            Owner = BulletOwner.Enemy;
            Damage = 1;
            IsGrazed = false;
            Unwipable = false;
            CanHit = true;
            SpawnsBonusItem = true;
            BulletType = BulletTypes.Round;
            BulletColor = BulletColor.Default;
            DrawOrder = BulletDrawOrder.Default;
        }

        /// <summary>
        /// Each frame applies speed change, then turning, then the change in turning, and only then
        /// moves. This means a new AngleChange first affects BulletAngle on the next frame.
        /// </summary>
        override public void Update()
        {
            base.Update();

            if (SpeedChange != 0)
            {
                Speed += SpeedChange;
                // The clamp follows the sign of SpeedChange. For example, Speed 3 with SpeedChange
                // -0.1 and SpeedLimit 1 falls for about 20 frames, then holds at 1.
                if (SpeedLimit >= 0)
                {
                    if (SpeedChange > 0)
                        Speed = Math.Min(Speed, SpeedLimit);
                    else
                        Speed = Math.Max(Speed, SpeedLimit);
                }
            }
            if (AngleChange != 0)
            {
                // The cap is checked before the step is added, so the total turn can pass the cap
                // by up to one step. With AngleChange 0.03 and AngleRotLimit 0.1, steps happen at
                // sums 0, 0.03, 0.06 and 0.09, ending at 0.12.
                if(AngleRotLimit <= 0 || angleChanged < AngleRotLimit)
                {
                    angleChanged += Math.Abs(AngleChange);
                    BulletAngle += AngleChange;
                }
            }
            if (AngleChangeChange != 0)
            {
                if (AngleChangeLimit <= 0 || angleChangeChanged < AngleChangeLimit)
                {
                    angleChangeChanged += Math.Abs(AngleChangeChange);
                    AngleChange += AngleChangeChange;
                }
            }

            // Same direction formula as Displace. At angle Pi/2, X grows by Speed and Y stays the
            // same.
            X += Speed * (float)Math.Sin(MathHelper.Pi - BulletAngle);
            Y += Speed * (float)Math.Cos(MathHelper.Pi - BulletAngle);

            if (Face_Move_Dir)
                Angle = BulletAngle;
         
            // The field spans 0 to 380 on X and 0 to 440 on Y, padded by the scaled sprite size
            // and the margin. An 18 pixel Round bullet at scale 1 with margin 0 leaves when X <
            // -18 or X > 398.
            if (X < (-SourceRectangle.Width * X_Scale) - OutOfBoundsMargin ||
                Y < (-SourceRectangle.Height * Y_Scale) - OutOfBoundsMargin ||
                X > 380f + (SourceRectangle.Width * X_Scale) + OutOfBoundsMargin ||
                Y > 440f + (SourceRectangle.Height * Y_Scale) + OutOfBoundsMargin)
            {
                HandleOutOfBounds();
            }
        }

        /// <summary>
        /// Virtual so that subclasses can react differently to leaving the field; here the bullet
        /// is simply disposed.
        /// </summary>
        public virtual void HandleOutOfBounds()
        {
            Dispose();
        }

        /// <summary>
        /// Sets both fields before one UpdateType call. This avoids the extra pass, with the new
        /// type and old color, that the two property setters would run.
        /// </summary>
        public void SetType(BulletTypes type, BulletColor color)
        {
            bulletColor = color;
            bulletType = type;
            UpdateType();
        }

        /// <summary>
        /// Only bullets owned by the player, able to hit, and whose first shape is exactly a
        /// CollRectangle are tested; only that first shape counts. Every other case reports None.
        /// </summary>
        public virtual CollisionResult CheckCollisionEnemy(CollRectangle enemyHit)
        {
            if (Owner != BulletOwner.Player)
                return CollisionResult.None;

            if (!CanHit)
                return CollisionResult.None;

            if (collisionGeometry.Count == 0)
                return CollisionResult.None;

            if (collisionGeometry[0].GetType() != typeof(CollRectangle))
                return CollisionResult.None;
            return ((CollRectangle)collisionGeometry[0]).CheckIntersect(enemyHit);
        }
        /// <summary>
        /// Returns Hit, Graze, GrazeAgain or None for the player's circle. Owner is not checked
        /// here, and CanHit false always gives None.
        /// </summary>
        public virtual CollisionResult CheckCollision(CollCircle playerHit)
        {
            if (!CanHit)
                return CollisionResult.None;

            //player hit box 
            float playerHitRadPlus = playerHit.Radius + 15.0f;
            // Cheap reject using the drawn sprite rectangle, from X - Ox*X_Scale to that point
            // plus the scaled width, against the player's circle padded by radius + 15. A gap on
            // any side returns None before any trigonometry.
            if (UseBoundingBox)
            {
                if (X - (Ox * X_Scale) + (SourceRectangle.Width * X_Scale) < playerHit.X - playerHitRadPlus)
                    return CollisionResult.None;
                if (Y - (Oy * Y_Scale) + (SourceRectangle.Height * Y_Scale) < playerHit.Y - playerHitRadPlus)
                    return CollisionResult.None;

                if (X - (Ox * X_Scale) > playerHit.X + playerHitRadPlus)
                    return CollisionResult.None;
                if (Y - (Oy * Y_Scale) > playerHit.Y + playerHitRadPlus)
                    return CollisionResult.None;
            }

            //Create transformation matrix
            float hitX = playerHit.X - X;
            // Moves the player's centre into the bullet's frame. The next lines rotate it by
            // -BulletAngle, so the shapes can stay defined with no rotation.
            float hitY = playerHit.Y - Y;
            CollCircle HitTransformed = new CollCircle(
                (float)(Math.Cos(BulletAngle) * hitX + Math.Sin(BulletAngle) * hitY),
                (float)(-Math.Sin(BulletAngle) * hitX + Math.Cos(BulletAngle) * hitY),
                playerHit.Radius);

            //Check for collision
            CollisionResult grazeResult = CollisionResult.None;
            foreach (IGeometry colBox in collisionGeometry)
            {
                // 15.0f is the same padding that the bounding-box test adds to the player radius.
                CollisionResult checkResult = colBox.CheckIntersect(HitTransformed, 15.0f, X_Scale, Y_Scale);
                // A hit on any shape wins at once; a graze is only remembered, so a later shape
                // can still turn it into a hit.
                if (checkResult == CollisionResult.Hit)
                    return CollisionResult.Hit;
                else if (checkResult == CollisionResult.Graze)
                    grazeResult = CollisionResult.Graze;
            }

            // Only the first graze returns Graze and marks the bullet; each later graze returns
            // GrazeAgain.
            if (grazeResult == CollisionResult.Graze)
            {
                if (IsGrazed)
                    return CollisionResult.GrazeAgain;
                else
                    IsGrazed = true;
            }
            return grazeResult;
        }

        override public void Draw()
        {
            base.Draw();
        }

        override public void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Picks the texture, source rectangle, origin Ox/Oy and collision shapes for the current
        /// type and color. Most enemy rows on bullets.png are indexed by color in 33 pixel columns
        /// counted from Red: Red gives offset 0, and the color two places after Red gives 66. Each
        /// case builds a new shape list. Settings that a case does not touch, such as the blend
        /// type, keep their earlier values.
        /// </summary>
        void UpdateType()
        {
            int colorOffset = 33 * ((int)bulletColor - (int)BulletColor.Red); //for the most regular of bullets
            switch (BulletType)
            {
                #region BulletTypesUpdate

                case BulletTypes.Pellet:
                    TextureName = "Bullet/bullets.png";
                    Ox = 4.5f;
                    Oy = 4.5f;
                    SourceRectangle = new Rectangle(0 + colorOffset, 0, 10, 10);
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollCircle(0, 0, 3));
                    break;

                case BulletTypes.Oval:
                    TextureName = "Bullet/bullets.png";
                    Ox = 8.5f;
                    Oy = 8.5f;
                    // Oval uses its own column positions for the two black colors instead of the
                    // 33 pixel step.
                    if (bulletColor == BulletColor.BlackRed)
                        colorOffset = 16;
                    else if (bulletColor == BulletColor.BlackBlue)
                        colorOffset = 49;
                    SourceRectangle = new Rectangle(0 + colorOffset, 10, 16, 16);
                    Face_Move_Dir = true;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollEllipse(0, 0, 2.25f, 4.25f));
                    break;

                case BulletTypes.Shard:
                    TextureName = "Bullet/bullets.png";
                    Ox = 5.0f;
                    Oy = 9.5f;
                    SourceRectangle = new Rectangle(0 + colorOffset, 226, 9, 18);
                    Face_Move_Dir = true;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollEllipse(0, 0, 1.25f, 4));
                    break;

                case BulletTypes.Round:
                    TextureName = "Bullet/bullets.png";
                    Ox = 9;
                    Oy = 9;
                    SourceRectangle = new Rectangle(0 + colorOffset, 26, 18, 18);
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollCircle(0,0,5));
                    break;

                case BulletTypes.Round2:
                    TextureName = "Bullet/bullets.png";
                    Ox = 10.5f;
                    Oy = 10;
                    SourceRectangle = new Rectangle(0 + colorOffset, 245, 22, 22);
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollCircle(0,0,3.5f));
                    break;

                case BulletTypes.RoundBlend:
                    TextureName = "Bullet/bullets.png";
                    Ox = 10.5f;
                    Oy = 10;
                    SourceRectangle = new Rectangle(0 + colorOffset, 45, 22, 22);
                    SpriteBlendType = BlendTypes.Add;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollCircle(0,0,3.5f));
                    break;

                case BulletTypes.Card:
                    TextureName = "Bullet/bullets.png";
                    Ox = 10.5f;
                    Oy = 10.5f;
                    // Card colors from CHearts onward use a separate row at Y 204 with 21 pixel
                    // columns. CHearts gives X 0, and the next one gives 21.
                    if(BulletColor >= BulletColor.CHearts)
                        SourceRectangle = new Rectangle(0 + 21 * ((int)BulletColor - (int)BulletColor.CHearts),204, 21, 21);
                    else
                        SourceRectangle = new Rectangle(0 + colorOffset, 66, 21, 21);
                    Face_Move_Dir = true;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollRectangle(-3, -5, 3, 5));
                    break;

                case BulletTypes.Arrow:
                    TextureName = "Bullet/bullets.png";
                    Ox = 11.5f;
                    Oy = 11.5f;
                    SourceRectangle = new Rectangle(0 + colorOffset, 87, 22, 22);
                    Face_Move_Dir = true;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollEllipse( 0,-1.5f,2.5f, 3));
                    collisionGeometry.Add(new CollEllipse( 0, 2, 4, 3));
                    break;

                case BulletTypes.RoundLarge:
                    TextureName = "Bullet/bullets.png";
                    Ox = 15.5f;
                    Oy = 15.5f;
                    SourceRectangle = new Rectangle(0 + colorOffset, 109, 31, 31);
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollCircle(0,0,10));
                    break;

                case BulletTypes.RoundLarge2:
                    TextureName = "Bullet/bullets.png";
                    Ox = 15.5f;
                    Oy = 16;
                    SourceRectangle = new Rectangle(0 + colorOffset, 140, 31, 31);
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollCircle(0,0,10));
                    break;

                case BulletTypes.Square:
                    TextureName = "Bullet/bullets.png";
                    Ox = 15.5f;
                    Oy = 15.5f;
                    SourceRectangle = new Rectangle(0 + colorOffset, 171, 33, 33);
                    Face_Move_Dir = true;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollRectangle(-8.5f,-8.5f,8.5f,8.5f));
                    break;

                case BulletTypes.Huge:
                    TextureName = "Bullet/bullet_big.png";
                    Ox = 32.5f;
                    Oy = 32.5f;
                    // Huge sprites sit in 64 pixel cells on bullet_big.png, in two rows of four.
                    // Blue and Indigo share a cell. A color not listed leaves SourceRectangle as
                    // it was.
                    switch (bulletColor)
                    {
                        case BulletColor.Red:
                            SourceRectangle = new Rectangle(0, 0, 64, 64);
                            break;
                        case BulletColor.Blue:
                        case BulletColor.Indigo:
                            SourceRectangle = new Rectangle(0+ 64, 0, 64, 64);
                            break;
                        case BulletColor.Green:
                            SourceRectangle = new Rectangle(0, 0 + 64, 64, 64);
                            break;
                        case BulletColor.Yellow:
                            SourceRectangle = new Rectangle(0 + 64, 0 + 64, 64, 64);
                            break;
                        case BulletColor.Purple:
                            SourceRectangle = new Rectangle(0 + 128, 0, 64, 64);
                            break;
                        case BulletColor.Gold:
                            SourceRectangle = new Rectangle(0 + 192, 0, 64, 64);
                            break;
                        case BulletColor.Cyan:
                            SourceRectangle = new Rectangle(0 + 128, 0 + 64, 64, 64);
                            break;
                        case BulletColor.White:
                            SourceRectangle = new Rectangle(0 + 192, 0 + 64, 64, 64);
                            break;
                    }
                    SpriteBlendType = BlendTypes.Add;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollCircle(0,0,19));
                    break;

                #endregion
                case BulletTypes.P_Sinu:
                    TextureName = "Bullet/player.png";
                    Ox = 5;
                    Oy = 5;
                    SourceRectangle = new Rectangle(0, 0, 11, 36);
                    Face_Move_Dir = true;
                    collisionGeometry = new List<IGeometry>();
                    // The rectangle covers the whole source frame relative to the origin. For
                    // P_Sinu that is (-5, -5) to (6, 31).
                    collisionGeometry.Add(new CollRectangle(-Ox,-Oy, SourceRectangle.Width - Ox , SourceRectangle.Height - Oy ));
                    break;
                case BulletTypes.P_Garrick:
                    TextureName = "Bullet/player.png";
                    Ox = 6;
                    Oy = 5;
                    SourceRectangle = new Rectangle(11, 0, 13, 36);
                    Face_Move_Dir = true;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollRectangle(-5, -5, 5, 25));
                    break;
                case BulletTypes.P_Melanie_Main:
                    TextureName = "Bullet/player.png";
                    Ox = 14.5f;
                    Oy = 10;
                    SourceRectangle = new Rectangle(24, 0, 28, 25);
                    Face_Move_Dir = true;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollRectangle(-Ox,-Oy, SourceRectangle.Width - Ox , SourceRectangle.Height - Oy ));
                    break;
                case BulletTypes.P_Melanie_Side:
                    TextureName = "Bullet/player.png";
                    Ox = 5.5f;
                    Oy = 6;
                    SourceRectangle = new Rectangle(52, 0, 10, 21);
                    Face_Move_Dir = true;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollRectangle(-Ox,-Oy, SourceRectangle.Width - Ox , SourceRectangle.Height - Oy ));
                    break;
                case BulletTypes.P_Wilson:
                    TextureName = "Bullet/player.png";
                    Ox = 2.5f;
                    Oy = 5;
                    SourceRectangle = new Rectangle(0, 36, 6, 28);
                    Face_Move_Dir = true;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollRectangle(-Ox, -Oy, SourceRectangle.Width - Ox, SourceRectangle.Height - Oy));
                    break;
                case BulletTypes.P_Lin_Homing:
                    TextureName = "Bullet/player.png";
                    Ox = 13.5f;
                    Oy = 14.5f;
                    SourceRectangle = new Rectangle(6, 36, 28, 28);
                    Face_Move_Dir = false;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollRectangle(-Ox, -Oy, SourceRectangle.Width - Ox, SourceRectangle.Height - Oy));
                    break;
                case BulletTypes.P_Lin_Normal:
                    TextureName = "Bullet/player.png";
                    Ox = 4;
                    Oy = 5;
                    SourceRectangle = new Rectangle(24, 25, 9, 11);
                    Face_Move_Dir = true;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollRectangle(-Ox, -Oy, SourceRectangle.Width - Ox, SourceRectangle.Height - Oy));
                    break;
                case BulletTypes.P_Charon:
                    TextureName = "Bullet/player.png";
                    Ox = 5;
                    Oy = 15;
                    SourceRectangle = new Rectangle(52, 21, 10, 23);
                    Face_Move_Dir = true;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollRectangle(-Ox, -Oy, SourceRectangle.Width - Ox, SourceRectangle.Height - Oy));
                    break;
                case BulletTypes.P_Wendy:
                    TextureName = "Bullet/player.png";
                    Ox = 8;
                    Oy = 8;
                    SourceRectangle = new Rectangle(34, 25, 15, 15);
                    Face_Move_Dir = true;
                    collisionGeometry = new List<IGeometry>();
                    collisionGeometry.Add(new CollRectangle(-Ox, -Oy, SourceRectangle.Width - Ox, SourceRectangle.Height - Oy));
                    break;
                case BulletTypes.P_Maurice:
                    // This case sets no Face_Move_Dir, so the flag keeps whatever value it had
                    // before.
                    TextureName = "Bullet/player_maurice.png";
                    collisionGeometry = new List<IGeometry>();
                    Ox = 18;
                    Oy = 45;
                    SourceRectangle = new Rectangle(0, 0, 37, 64);
                    // Unlike the other player shots, this rectangle spans from 0 to -1000 along
                    // the local Y axis, not the sprite frame.
                    collisionGeometry.Add(new CollRectangle(-4, 0, 4, -1000));
                    break;
            }
        }

        /// <summary>
        /// Displaces this bullet by its angle
        /// </summary>
        /// <param name="distance"></param>
        public void Displace(float distance)
        {
            // Uses the current travel direction; speed and the angle settings are unchanged.
            Displace(distance, BulletAngle);
        }
        /// <summary>
        /// Displaces this bullet by distance, using angle as the angle to move
        /// </summary>
        /// <param name="distance"></param>
        public void Displace(float distance, float angle)
        {
            // A one-off move using the same direction formula as Update. Distance 10 at angle 0
            // lowers Y by 10.
            X += distance * (float)Math.Sin(MathHelper.Pi - angle);
            Y += distance * (float)Math.Cos(MathHelper.Pi - angle);
        }
    }
    /// <summary>
    /// Bullet that, while NumBounces is above zero, reflects off the field edges instead of flying
    /// straight out.
    /// </summary>
    class Bullet_Bounce : Bullet
    {
        public int NumBounces { get; set; }
        /// <summary>
        /// Uses the protected base constructor, then runs Initialize, so the setup happens once,
        /// through this class.
        /// </summary>
        public Bullet_Bounce(GraphicsHelper graphics)
            : base()
        {
            Initialize(graphics);
        }

        /// <summary>
        /// Moves first through base.Update, then tests the edges at the new position.
        /// </summary>
        public override void Update()
        {
            base.Update();
            float rad;
            // The wall distance is the radius of the first shape when it is a circle, otherwise 0.
            // A Round bullet uses 5, so it turns when X < 5 or X > 375.
            if (collisionGeometry[0].GetType() == typeof(CollCircle))
                rad = ((CollCircle)collisionGeometry[0]).Radius;
            else
                rad = 0;
            // Each edge crossed costs one bounce. A corner crossing both axes in the same frame
            // uses two.
            if (NumBounces > 0)
            {
                //Some nice bouncing.
                if (X < rad || X > 380f - rad)
                {
                    //left/right hit "side wall": Reflect on Y axis
                    BulletAngle = MathHelper.TwoPi - BulletAngle;
                    // TwoPi - a flips the X part of the motion and keeps Y. A bullet at Pi/4
                    // hitting the right edge continues at 7Pi/4.
                    --NumBounces;
                }
                if (Y < rad || Y > 440f - rad)
                {
                    //up/down hit "side wall": Reflect on X axis
                    BulletAngle = MathHelper.Pi - BulletAngle;
                    // Pi - a flips the Y part of the motion and keeps X. A bullet at 0 moving
                    // toward smaller Y turns to Pi.
                    --NumBounces;
                }
            }
        }
    }
}
