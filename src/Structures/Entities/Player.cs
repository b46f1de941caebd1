/*
 * A player-controlled entity advanced once per frame through Update(enemyList). Each frame it
 * blinks while invincible, moves under keyboard input with a short speed ramp, toggles focus mode
 * and swaps between paired characters. It then spawns the current character's bullet pattern and
 * drags two companion entities and a focus ring along. Bullets and entities reach the host through
 * the RegisterBullet and RegisterEntity delegates, which must be set before Initialize runs. The
 * fire methods share three counters: fireTimer1 runs a 16-update burst, fireTimer2 cycles 0 to 2
 * to vary volleys, and fireSoundTimer throttles the attack sound.
 * GameData.Instance.CurrentCharacter selects speeds, sprites, companions and fire pattern, and
 * every switch goes through ResetCharacter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALBEREN.Call.Core;
using DALBEREN.Call.Utilities;
using DALBEREN.Call.Structures.Bullets;

namespace DALBEREN.Call.Structures
{
    public class Player : GameEntity
    {
        /// <summary>
        /// Companion entities that trail the player; SetupSlaves refills it with exactly two, and
        /// UpdateSlave indexes [0] and [1] directly.
        /// </summary>
        private List<GameEntity> slaveList;
        /// <summary>
        /// Ring shown only while Focus is held; it is registered once in Initialize and spins 0.5
        /// degrees per update around the player.
        /// </summary>
        private GameEntity focusCircle;

        private bool isFocused;

        /// <summary>
        /// Burst countdown: set to 16 when Fire is held and it has run out, then decremented once
        /// per update; most patterns fire only when the decremented value is odd.
        /// </summary>
        private int fireTimer1;
        /// <summary>
        /// Volley counter cycling 0, 1, 2; it is reset to 0 at burst start and advanced before use,
        /// so the first volley of every burst sees 1.
        /// </summary>
        private int fireTimer2;
        /// <summary>
        /// Sound throttle: while Fire is held, the attack sound plays when this is at or below 0
        /// and then waits 5 updates.
        /// </summary>
        private int fireSoundTimer;
        private int invincTimer;
        /// <summary>
        /// Updates of blinking left; while positive, the player alternates between opacity 0 and
        /// 128 instead of 255.
        /// </summary>
        public int InvincibilityTimer { get; set; }

        /// <summary>
        /// Updates since movement started; drives the five-step speed ramp and returns to 0 when no
        /// direction key is held.
        /// </summary>
        private int moveFrameCount;

        /// <summary>
        /// Both Maurice lasers exist together while Fire is held as Maurice and are null otherwise;
        /// only the left one is checked before the pair is created.
        /// </summary>
        private Bullet_Mau_P laserMauriceL;
        private Bullet_Mau_P laserMauriceR;

        /// <summary>
        /// While true, Update skips movement and input and clears the fire timers and lasers every
        /// frame.
        /// </summary>
        public bool isDead { get; set; } 
        /// <summary>
        /// May be null, in which case movement, focus, switching and firing are all skipped.
        /// </summary>
        public InputHelper Input { get; set; }

        public Player(GraphicsHelper graphics, SoundHelper sound, RegisterBulletMethod registerBullet, RegisterEntityMethod registerEntity)
        {
            // The delegates are stored before Initialize because Initialize registers the focus
            // ring and, through ResetCharacter, the companions.
            this.RegisterBullet = registerBullet; this.RegisterEntity = registerEntity;
            Initialize(graphics, sound);
        }
        #region BasicMethods

        public override void Initialize(GraphicsHelper graphics, SoundHelper sound)
        {
            base.Initialize(graphics, sound);
            this.InvincibilityTimer = 0;
            this.isFocused = false;
            this.isDead = false;

            // 64 by 64 with origin 32,32, so the ring centres on the player's position; drawn with
            // additive blending at opacity 100.
            focusCircle =new GameEntity(graphics,sound,64,64);
            focusCircle.TextureName = "Entities/Circle.png";
            focusCircle.Ox = 32; focusCircle.Oy = 32;
            focusCircle.Opacity = 100;
            focusCircle.Visible = false;
            focusCircle.SpriteBlendType = BlendTypes.Add;
            this.RegisterEntity(focusCircle);

            // The list must exist before ResetCharacter, because SetupSlaves iterates it to
            // dispose the old companions.
            slaveList = new List<GameEntity>();
            ResetCharacter();
        }

        /// <summary>
        /// Copies position and visibility into a separate hitbox sprite; the result reflects the
        /// player only as of this call, so calling it before movement leaves the hitbox one frame
        /// behind.
        /// </summary>
        public void UpdateHitbox(BaseSprite hitBox)
        {
            hitBox.X = this.X;
            hitBox.Y = this.Y;
            hitBox.Visible = this.Visible;
        }

        /// <summary>
        /// Puts the current character in a clean state: ends any running burst, rebuilds both
        /// companions with the right texture, restores the upright sprite and retires Maurice's
        /// lasers. fireTimer2 is left alone because each burst start resets it.
        /// </summary>
        public void ResetCharacter()
        {
            this.fireTimer1 = 0;
            this.fireTimer2 = 0;
            SetupSlaves();
            SetSpriteNormal();
            MauriceDestroyLasers();
        }

        /// <summary>
        /// Runs in a fixed order: base update, invincibility blink, movement and input unless dead,
        /// then companions and focus ring, so the latter follow the position reached this frame.
        /// </summary>
        public void Update(List<Enemy> enemyList)
        {
            base.Update();
           
            // Opacity is reset to full each frame, so the blink below is the only thing that
            // lowers it. For example, InvincibilityTimer 3 becomes 2 (opacity 0), then 1 (128),
            // then 0 (0); on the next frame the timer is 0 and opacity stays 255.
            this.invincTimer++; this.Opacity = 255;
            if (this.InvincibilityTimer > 0)
            {
                this.InvincibilityTimer--;
                if (this.InvincibilityTimer % 2 == 0)
                    this.Opacity = 0;
                else
                    this.Opacity = 128;
            }
            // Clearing fireTimer1 cuts any running burst short, so no volleys continue after
            // death.
            if (this.isDead)
            {
                fireSoundTimer = 0;
                fireTimer1 = 0;
                MauriceDestroyLasers();
            }
            else
            {
                // Keyboard movement runs only while SpeedX and SpeedY are both zero; any set
                // velocity blocks input, and moveFrameCount is not reset meanwhile.
                if (SpeedX == 0 && SpeedY == 0)
                    UpdateMove();
                // During dialogue the player can still move, but focus, character switching and
                // firing are suspended and any burst or laser is cancelled.
                if (GameData.Instance.IsDialogueShowing)
                {
                    fireSoundTimer = 0;
                    fireTimer1 = 0;
                    MauriceDestroyLasers();
                }
                else
                {
                    Update_OtherInput(enemyList);
                }
            }

            // Runs even while dead, so companions keep tracking position and copy the player's
            // visibility and blink opacity.
            UpdateSlave();
           
            // At 0.5 degrees per update, the ring makes one full turn every 720 updates.
            focusCircle.Angle += Tools.DegToRad(0.5f);
            focusCircle.X = this.X;  focusCircle.Y = this.Y;
        }

        #endregion
        #region Movement

        /// <summary>
        /// Moves by the character's focused or normal speed from GameData, ramped over the first
        /// five updates of movement and clamped to X 10..370 and Y 25..415.
        /// </summary>
        private void UpdateMove()
        {
            if (this.Input != null)
            {
                float moveSpeed = isFocused 
                    ? GameData.Instance.GetProperties(GameData.Instance.CurrentCharacter).SpeedFocus
                    : GameData.Instance.GetProperties(GameData.Instance.CurrentCharacter).SpeedNormal;

                // Ramp example with speed 4: moveFrameCount 0 to 4 gives 0.8, 1.6, 2.4 and 3.2,
                // then 4 from the fifth update on.
                int moveFrames = 5;
                if (moveFrameCount < moveFrames)
                    moveSpeed *= (float)(moveFrameCount + 1) / (float)moveFrames;
                moveFrameCount++;

                // Vertical and horizontal keys each add the full speed, so diagonal movement is
                // not normalised.
                if (Input.KeyPressed(GameKeys.Up))
                {
                    this.Y -= moveSpeed;
                    this.Y = Math.Max(this.Y, 25);
                }
                if (Input.KeyPressed(GameKeys.Down))
                {
                    this.Y += moveSpeed;
                    this.Y = Math.Min(this.Y, 415);
                }
                // Left wins when Left and Right are both held; the sprite leans only while one of
                // them moves the player and otherwise returns to the upright texture.
                if (Input.KeyPressed(GameKeys.Left))
                {
                    this.X -= moveSpeed;
                    this.X = Math.Max(this.X, 10);
                    SetSpriteLeft();
                }
                else
                    if (Input.KeyPressed(GameKeys.Right))
                {
                    this.X += moveSpeed;
                    this.X = Math.Min(this.X, 370);
                    SetSpriteRight();
                }
                else
                    SetSpriteNormal();

                // The ramp restarts only after every direction key is released, so changing
                // direction while any key stays held keeps full speed.
                if (!Input.KeyPressed(GameKeys.Up) && !Input.KeyPressed(GameKeys.Down) &&
                    !Input.KeyPressed(GameKeys.Left) && !Input.KeyPressed(GameKeys.Right))
                moveFrameCount = 0;
            }
        }

        /// <summary>
        /// Handles focus, character switching and firing; it is reached only while the player is
        /// alive and no dialogue is showing.
        /// </summary>
        private void Update_OtherInput(List<Enemy> enemyList)
        {
            if (this.Input != null)
            {
                // Focus state and ring visibility change only on transitions, so holding the key
                // or keeping it released leaves them untouched.
                if (Input.KeyPressed(GameKeys.Focus))
                {
                    if (!this.isFocused)
                    {
                        this.isFocused = true;
                        focusCircle.Visible = true;
                    }
                }
                else
                    if (this.isFocused)
                    {
                        this.isFocused = false;
                        focusCircle.Visible = false;
                    }

                // KeyTriggered acts once per press. Characters swap within fixed pairs: Garrick
                // and Sinu, Maurice and Wendy, Melanie and Wilson, Lin and Charon. ResetCharacter
                // then rebuilds companions and sprite, and the new character's fire method runs in
                // the same update.
                if (Input.KeyTriggered(GameKeys.Switch))
                {
                    sound.PlaySound("sfx-switch.wav", Tools.GetPanValue(this.X));
                    switch (GameData.Instance.CurrentCharacter)
                    {
                        case GameData.PlayerChars.Garrick:
                            GameData.Instance.CurrentCharacter = GameData.PlayerChars.Sinu;
                            break;
                        case GameData.PlayerChars.Sinu:
                            GameData.Instance.CurrentCharacter = GameData.PlayerChars.Garrick;
                            break;
                        case GameData.PlayerChars.Maurice:
                            GameData.Instance.CurrentCharacter = GameData.PlayerChars.Wendy;
                            break;
                        case GameData.PlayerChars.Wendy:
                            GameData.Instance.CurrentCharacter = GameData.PlayerChars.Maurice;
                            break;
                        case GameData.PlayerChars.Melanie:
                            GameData.Instance.CurrentCharacter = GameData.PlayerChars.Wilson;
                            break;
                        case GameData.PlayerChars.Wilson:
                            GameData.Instance.CurrentCharacter = GameData.PlayerChars.Melanie;
                            break;
                        case GameData.PlayerChars.Lin:
                            GameData.Instance.CurrentCharacter = GameData.PlayerChars.Charon;
                            break;
                        case GameData.PlayerChars.Charon:
                            GameData.Instance.CurrentCharacter = GameData.PlayerChars.Lin;
                            break;
                    }
                    ResetCharacter();
                }

                // Dispatches to the current character's fire method; Wilson and Lin receive the
                // enemy list for aiming.
                switch (GameData.Instance.CurrentCharacter)
                {
                    case GameData.PlayerChars.Garrick:
                        UpdateFire_Garrick();
                        break;
                    case GameData.PlayerChars.Sinu:
                        UpdateFire_Sinu();
                        break;
                    case GameData.PlayerChars.Melanie:
                        UpdateFire_Melanie();
                        break;
                    case GameData.PlayerChars.Wilson:
                        UpdateFire_Wilson(enemyList);
                        break;
                    case GameData.PlayerChars.Lin:
                        UpdateFire_Lin(enemyList);
                        break;
                    case GameData.PlayerChars.Charon:
                        UpdateFire_Charon();
                        break;
                    case GameData.PlayerChars.Wendy:
                        UpdateFire_Wendy();
                        break;
                    case GameData.PlayerChars.Maurice:
                        UpdateFire_Maurice();
                        break;
                }
            }
        }

        private void SetSpriteNormal()
        {
            var s = "Player/" + GameData.Instance.GetProperties(GameData.Instance.CurrentCharacter).Name + ".png";
            // The path is rebuilt from the character's Name on every call, but the animation
            // restarts only when the path changes, so repeated calls while already upright do
            // nothing.
            if (TextureName != s)
            {
                TextureName = s;
                SetAnimation(38,53,1,1,1,0,  LoopTypes.Loop);
            }
        }

        private void SetSpriteLeft()
        {
            var s = "Player/" + GameData.Instance.GetProperties(GameData.Instance.CurrentCharacter).Name + "_l.png";
            // Restarting only on a texture change keeps the non-looping lean animation from
            // starting over every frame while the key is held.
            if (TextureName != s)
            {

                TextureName = s;
                SetAnimation(38, 53, 2,2, 2, 0, LoopTypes.NoLoop);
            }
        }

        private void SetSpriteRight()
        {
            var s = "Player/" + GameData.Instance.GetProperties(GameData.Instance.CurrentCharacter).Name + "_r.png";
            if (TextureName != s)
            {
                TextureName = s;
                SetAnimation(38, 53, 2,2, 2, 0, LoopTypes.NoLoop);
            }
        }
        #endregion

        #region PlayerAttacks

        /// <summary>
        /// Maurice keeps two lasers alive while Fire is held instead of using the burst timer the
        /// other characters share.
        /// </summary>
        private void UpdateFire_Maurice()
        {
            fireSoundTimer--;
            if (Input.KeyPressed(GameKeys.Fire))
            {
                if (fireSoundTimer <= 0)
                {
                    sound.PlaySound("sfx-playerattack.wav", Tools.GetPanValue(this.X), 0.75f);
                    fireSoundTimer = 5;
                }

                // Both lasers are created together at offsets (-8,-20) and (8,-20), matching where
                // UpdateSlave places Maurice's companions, and each receives this player.
                if (laserMauriceL == null)
                {
                    laserMauriceL = new Bullet_Mau_P(graphics, this, -8, -20);
                    laserMauriceL.Owner = BulletOwner.Player;
                    laserMauriceL.BulletType = BulletTypes.P_Maurice;
                    RegisterBullet(laserMauriceL);
                    laserMauriceR = new Bullet_Mau_P(graphics, this, 8, -20);
                    laserMauriceR.Owner = BulletOwner.Player;
                    laserMauriceR.BulletType = BulletTypes.P_Maurice;
                    RegisterBullet(laserMauriceR);

                }
            }
            else
            {
                // Releasing Fire fades the pair out, and the next press creates a new pair.
                MauriceDestroyLasers();
            }
        }

        /// <summary>
        /// Fades each laser, stops it from hitting and drops the reference, so the null check in
        /// UpdateFire_Maurice builds fresh ones later; it does nothing when no lasers exist.
        /// </summary>
        private void MauriceDestroyLasers()
        {
            if (laserMauriceL != null)
            {
                laserMauriceL.FadeOut();
                laserMauriceL.CanHit = false;
                laserMauriceL = null;
            }
            if (laserMauriceR != null)
            {
                laserMauriceR.FadeOut();
                laserMauriceR.CanHit = false;
                laserMauriceR = null;
            }
        }

        /// <summary>
        /// Burst timing shared by most characters: when Fire is held and fireTimer1 has run out, it
        /// is set to 16, and the decrement then yields 15, 13, ... 1 on firing updates, giving 8
        /// volleys one update apart. Releasing Fire does not stop a running burst, so a tap still
        /// fires all 8. Holding Fire restarts at 16 right after the timer reaches 0, which keeps
        /// the spacing at two updates.
        /// </summary>
        private void UpdateFire_Garrick()
        {
            fireSoundTimer--;
            if (Input.KeyPressed(GameKeys.Fire))
            {
                if (fireTimer1 <= 0)
                {
                    fireTimer1 = 16;
                    fireTimer2 = 0;
                }
                if (fireSoundTimer <= 0)
                {
                    sound.PlaySound("sfx-playerattack.wav", Tools.GetPanValue(this.X), 0.75f);
                    fireSoundTimer = 5;
                }
            }
            if (fireTimer1 > 0)
            {
                fireTimer1--;

                // Two straight shots at X+8 and X-8, widened to +16 and -16 when fireTimer1 % 4 ==
                // 1 (at 13, 9, 5 and 1).
                if (fireTimer1 % 2 == 1)
                {
                    var b = CreateBullet_Garrick();
                    b.X += 8;
                    if (fireTimer1 % 4 == 1)
                        b.X += 8;
                    b = CreateBullet_Garrick();
                    b.X -= 8;
                    if (fireTimer1 % 4 == 1)
                        b.X -= 8;

                    // The angled spread cycles 18, 31, 5 degrees because fireTimer2 is 1 on the
                    // first volley. Each side gets three shots at offsets 0, 8 and 16, so a volley
                    // has 8 bullets.
                    fireTimer2 = (fireTimer2 + 1) % 3;
                    float rad = 0;
                    switch (fireTimer2)
                    {
                        case 0: rad = 5; break;
                        case 1: rad = 18; break;
                        case 2: rad = 31; break;
                    }
                    b = CreateBullet_Garrick();
                    b.BulletAngle = Tools.DegToRad(rad);
                    b = CreateBullet_Garrick();
                    b.BulletAngle = Tools.DegToRad(rad);
                    b.X += 8;
                    b = CreateBullet_Garrick();
                    b.BulletAngle = Tools.DegToRad(rad);
                    b.X += 16;

                    b = CreateBullet_Garrick();
                    b.BulletAngle = Tools.DegToRad(-rad);
                    b = CreateBullet_Garrick();
                    b.BulletAngle = Tools.DegToRad(-rad);
                    b.X -= 8;
                    b = CreateBullet_Garrick();
                    b.BulletAngle = Tools.DegToRad(-rad);
                    b.X -= 16;
                }

            }
        }

        /// <summary>
        /// Uses the same burst timing as Garrick, with volleys alternating between two shapes
        /// chosen by fireTimer2.
        /// </summary>
        private void UpdateFire_Sinu()
        {
            fireSoundTimer--;
            if (Input.KeyPressed(GameKeys.Fire))
            {
                if (fireTimer1 <= 0)
                {
                    fireTimer1 = 16;
                    fireTimer2 = 0;
                }
                if (fireSoundTimer <= 0)
                {
                    sound.PlaySound("sfx-playerattack.wav", Tools.GetPanValue(this.X), 0.75f);
                    fireSoundTimer = 5;
                }

            }
            if (fireTimer1 > 0)
            {
                fireTimer1--;
                if (fireTimer1 % 2 == 1)
                {
                    fireTimer2 = (fireTimer2 + 1) % 3;
                    var b = CreateBullet_Sinu();
                    // On fireTimer2 1, shots go to X+15 and X-15, plus two centred shots tilted by
                    // -10 and +10 degrees.
                    if (fireTimer2 == 1)
                    {
                        b.X += 15;
                        b = CreateBullet_Sinu();
                        b.X -= 15;
                        b = CreateBullet_Sinu();
                        b.BulletAngle -= Tools.DegToRad(10);
                        b = CreateBullet_Sinu();
                        b.BulletAngle += Tools.DegToRad(10);
                    }
                    else
                    {
                        // Otherwise, shots go to X+5 and X-5, plus a centre shot moved by one
                        // Speed step (15): Y-15 when fireTimer2 is 2 and Y+15 when it is 0, so
                        // consecutive volleys stagger.
                        b.X += 5;
                        b = CreateBullet_Sinu();
                        b.X -= 5;
                        b = CreateBullet_Sinu();
                        if (fireTimer2 == 2)
                            b.Y -= b.Speed;
                        else
                            b.Y += b.Speed;
                    }
                }
            }

        }

        /// <summary>
        /// Each volley has one main shot with damage 3, dropped to 2 when fireTimer2 is 1, and two
        /// side shots at X+20 and X-20.
        /// </summary>
        private void UpdateFire_Melanie()
        {
            fireSoundTimer--;
            if (Input.KeyPressed(GameKeys.Fire))
            {
                if (fireTimer1 <= 0)
                {
                    fireTimer1 = 16;
                    fireTimer2 = 0;
                }
                if (fireSoundTimer <= 0)
                {
                    sound.PlaySound("sfx-playerattack.wav", Tools.GetPanValue(this.X), 0.75f);
                    fireSoundTimer = 5;
                }

            }
            if (fireTimer1 > 0)
            {
                fireTimer1--;
                if (fireTimer1 % 2 == 1)
                {
                    fireTimer2 = (fireTimer2 + 1) % 3;

                    var b = CreateBullet_Mel_Main();
                    if (fireTimer2 == 1)
                        b.Damage--;

                    b = CreateBullet_Mel_Side();
                    b.X = this.X + 20;
                    // Side-shot angles alternate per volley: on fireTimer1 % 4 == 1 the right shot
                    // gets -14 and the left +12 degrees, otherwise -12 and +14.
                    if (fireTimer1 % 4 == 1)
                        b.BulletAngle = Tools.DegToRad(-14);
                    else
                        b.BulletAngle = Tools.DegToRad(-12);
                    b = CreateBullet_Mel_Side();
                    b.X = this.X - 20;
                    if (fireTimer1 % 4 == 1)
                        b.BulletAngle = Tools.DegToRad(12);
                    else
                        b.BulletAngle = Tools.DegToRad(14);
                }
            }
        }

        /// <summary>
        /// Every volley fires two normal shots at X+20 and X-20, with damage 2 when fireTimer2 is
        /// 1; a single homing shot joins only on the burst's last volley, when fireTimer1 is 1.
        /// </summary>
        private void UpdateFire_Lin(List<Enemy> enemyList)
        {
            fireSoundTimer--;
            if (Input.KeyPressed(GameKeys.Fire))
            {
                if (fireTimer1 <= 0)
                {
                    fireTimer1 = 16;
                    fireTimer2 = 0;
                }
                if (fireSoundTimer <= 0)
                {
                    sound.PlaySound("sfx-playerattack.wav", Tools.GetPanValue(this.X), 0.75f);
                    fireSoundTimer = 5;
                }

            }
            if (fireTimer1 > 0)
            {
                fireTimer1--;
                if (fireTimer1 % 2 == 1)
                {
                    fireTimer2 = (fireTimer2 + 1) % 3;

                    if (fireTimer1 == 1)
                    {
                        // Picks the enemy nearest the player by straight distance, including ones
                        // that cannot be hit, and ties keep the earlier list entry. With an empty
                        // list, closestEnemy stays null and the homing bullet is still created,
                        // without an aimed angle.
                        Enemy closestEnemy = null;
                        float minDist = Single.PositiveInfinity;
                        foreach (var e in enemyList)
                        {
                            float distance = Tools.GetDistance(X, Y, e.X, e.Y);
                            if (distance < minDist)
                            {
                                minDist = distance;
                                closestEnemy = e;
                            }
                        }
                        var b = CreateBullet_Lin_Homing(closestEnemy);
                        if(closestEnemy != null)
                        b.BulletAngle = Tools.GetAngle(X,Y,closestEnemy.X,closestEnemy.Y);
                    }

                    for (int i = 0; i < 2; i++)
                    {
                        var b = CreateBullet_Lin_Normal();
                        b.X += i == 0 ? 20 : -20;
                        if (fireTimer2 == 1)
                            b.Damage = 2;
                    }
                }
            }
        }

        /// <summary>
        /// Aims the volley at the hittable enemy whose direction is closest to angle 0, falling
        /// back to 0 when none is within 30 degrees.
        /// </summary>
        private void UpdateFire_Wilson(List<Enemy> enemyList)
        {
            fireSoundTimer--;
            if (Input.KeyPressed(GameKeys.Fire))
            {
                if (fireTimer1 <= 0)
                {
                    fireTimer1 = 16;
                    fireTimer2 = 0;
                }
                if (fireSoundTimer <= 0)
                {
                    sound.PlaySound("sfx-playerattack.wav", Tools.GetPanValue(this.X), 0.75f);
                    fireSoundTimer = 5;
                }

            }
            if (fireTimer1 > 0)
            {
                fireTimer1--;
                if (fireTimer1 % 2 == 1)
                {
                    fireTimer2 = (fireTimer2 + 1) % 3;

                    float minDeltaAngle = (float)Math.PI;
                    float angle = 0;
                    foreach (var e in enemyList)
                    {
                        if (e.CanHit)
                        {
                            float a = Tools.GetAngle(X, Y, e.X, e.Y);
                            // b becomes the absolute deviation of a from 0: it is wrapped with
                            // Tools.Mod by 2π, and values above π are folded to 2π minus the
                            // value, so 6.08 becomes about 0.2.
                            float b = a;
                            b = Tools.Mod(b,(float)(2 * Math.PI));
                            if (b > Math.PI)
                                b = (float)((2 * Math.PI) - b);
                            if (b < minDeltaAngle)
                            {
                                minDeltaAngle = b;
                                angle = a;
                            }

                        }
                    }
                    // With no hittable enemy, minDeltaAngle stays π, which also exceeds 30
                    // degrees, so the shots go straight at angle 0.
                    if (minDeltaAngle > Tools.DegToRad(30))
                        angle = 0;

                    for (int i = 0; i < 2; i++)
                    {
                        var b = CreateBullet_Wilson();
                        b.BulletAngle = angle;
                        var plus = i == 0 ? 1 : -1;
                        // The outer pair sits 15 units to either side, perpendicular to the aim;
                        // at angle 0, sin(π/2) is 1 and cos(π/2) is 0, so the shots land at X+15
                        // and X-15.
                        b.X += plus * 15 * (float)Math.Sin(b.BulletAngle + Math.PI / 2);
                        b.Y -= plus * 15 * (float)Math.Cos(b.BulletAngle + Math.PI / 2);
                        // The inner pair is skipped when fireTimer2 is 1; it sits 5 units to
                        // either side, is pushed forward by half its speed (10) along the aim and
                        // has damage 2, so a burst's volleys run 2, 4, 4 bullets.
                        if (fireTimer2 != 1)
                        {
                            b = CreateBullet_Wilson();
                            b.BulletAngle = angle;
                            b.X += plus * 5 * (float)Math.Sin(b.BulletAngle + Math.PI / 2);
                            b.Y -= plus * 5 * (float)Math.Cos(b.BulletAngle + Math.PI / 2);
                            b.X += b.Speed / 2 * (float)Math.Sin(b.BulletAngle);
                            b.Y -= b.Speed / 2 * (float)Math.Cos(b.BulletAngle);
                            b.Damage = 2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same burst trigger, but fires only when fireTimer1 % 4 == 1 (13, 9, 5, 1),
        /// giving 4 volleys per 16-update burst.
        /// </summary>
        private void UpdateFire_Charon()
        {
            fireSoundTimer--;
            if (Input.KeyPressed(GameKeys.Fire))
            {

                if (fireTimer1 <= 0)
                {
                    fireTimer1 = 16;
                    fireTimer2 = 0;
                }
                if (fireSoundTimer <= 0)
                {
                    sound.PlaySound("sfx-playerattack.wav", Tools.GetPanValue(this.X), 0.75f);
                    fireSoundTimer = 5;
                }
            }
            if (fireTimer1 > 0)
            {
                fireTimer1--;
                if (fireTimer1 % 4 == 1)
                {
                    fireTimer2 = (fireTimer2 + 1) % 3;

                    // The centre shot's damage is overridden to 3 on fireTimer2 1 and to 2
                    // otherwise; the shots at (+10,-10) and (-10,-10) keep the default 4.
                    var b = CreateBullet_Charon();
                    if (fireTimer2 == 1)
                        b.Damage = 3;
                    else
                        b.Damage = 2;

                    b = CreateBullet_Charon();
                    b.X += 10; b.Y -= 10;
                    b = CreateBullet_Charon();
                    b.X -= 10; b.Y -= 10;
                    // The outer pair at X-20 and X+20 with damage 3 is left out when fireTimer2 is
                    // 2.
                    if (fireTimer2 != 2)
                    {
                        b = CreateBullet_Charon();
                        b.X -= 20;
                        b.Damage = 3;
                        b = CreateBullet_Charon();
                        b.X += 20;
                        b.Damage = 3;
                    }
                }
            }

        }

        /// <summary>
        /// Six shots per volley, each shifted 8 left or right by index parity and 20 up: an outer
        /// pair at ±12 degrees with damage 2, and an inner group of four, two straight and two at
        /// ±5 degrees.
        /// </summary>
        private void UpdateFire_Wendy()
        {
            fireSoundTimer--;
            if (Input.KeyPressed(GameKeys.Fire))
            {

                if (fireTimer1 <= 0)
                {
                    fireTimer1 = 16;
                    fireTimer2 = 0;
                }
                if (fireSoundTimer <= 0)
                {
                    sound.PlaySound("sfx-playerattack.wav", Tools.GetPanValue(this.X), 0.75f);
                    fireSoundTimer = 5;
                }
            }
            if (fireTimer1 > 0)
            {
                fireTimer1--;

                if (fireTimer1 % 2 == 1)
                {
                    fireTimer2 = (fireTimer2 + 1) % 3;

                    for (int j = 0; j < 2; j++)
                    {
                        int maxBullets = j == 0 ? 2 : 4;
                        for (int i = 0; i < maxBullets; i++)
                        {
                            var b = CreateBullet_Wendy();
                            // The inner straight pair (i 0 and 1) gets damage 2 only on fireTimer2
                            // 1; every other inner shot has damage 1.
                            if (j == 0) b.Damage = 2;
                            else
                                if (fireTimer2 == 1 && i < 2)
                                    b.Damage = 2;
                            else b.Damage = 1;

                            // On fireTimer1 % 4 == 1 volleys, speed drops from 25 to 12.5, so
                            // alternate volleys travel at half speed.
                            if (fireTimer1 % 4 == 1)
                                b.Speed -= 12.5f;
                            b.X += i % 2 == 0 ? 8 : -8; b.Y -= 20;
                            if (j == 0)
                                b.BulletAngle = Tools.DegToRad(i % 2 == 0 ? 12 : -12);
                            else if (i < 2) b.BulletAngle = 0;
                            else
                                b.BulletAngle = Tools.DegToRad(i % 2 == 0 ? 5 : -5);

                        }
                    }
                }

            }
        }

        /// <summary>
        /// Updates both companions and copies visibility and opacity so they blink with the player,
        /// then places them by character pair; Melanie/Wilson and Lin/Charon share the same
        /// offsets.
        /// </summary>
        private void UpdateSlave()
        {
            for (int i = 0; i < slaveList.Count; i++)
            {
                slaveList[i].Update();
                slaveList[i].Visible = this.Visible;
                slaveList[i].Opacity = this.Opacity;
            }
            switch (GameData.Instance.CurrentCharacter)
            {
                case GameData.PlayerChars.Garrick:
                case GameData.PlayerChars.Sinu:
                    slaveList[0].X = this.X - 15; slaveList[0].Y = this.Y;
                    slaveList[1].X = this.X + 15; slaveList[1].Y = this.Y;
                    break;
                case GameData.PlayerChars.Melanie:
                case GameData.PlayerChars.Wilson:
                    slaveList[0].X = this.X - 20; slaveList[0].Y = this.Y + 5;
                    slaveList[1].X = this.X + 20; slaveList[1].Y = this.Y + 5;
                    break;
                case GameData.PlayerChars.Lin:
                case GameData.PlayerChars.Charon:
                    slaveList[0].X = this.X - 20; slaveList[0].Y = this.Y + 5;
                    slaveList[1].X = this.X + 20; slaveList[1].Y = this.Y + 5;
                    break;
                case GameData.PlayerChars.Maurice:
                case GameData.PlayerChars.Wendy:
                    slaveList[0].X = this.X - 8; slaveList[0].Y = this.Y - 20;
                    slaveList[1].X = this.X + 8; slaveList[1].Y = this.Y - 20;
                    break;
            }
        }

        /// <summary>
        /// Disposes the old companions before clearing, then creates two new ones registered
        /// through RegisterEntity and textured for the current character.
        /// </summary>
        private void SetupSlaves()
        {
            foreach (var slave in slaveList)
            {
                slave.Dispose();
            }
            slaveList.Clear();
            slaveList.Add(CreateSlave());
            slaveList.Add(CreateSlave());
        }

        private GameEntity CreateSlave()
        {
            string entityName = "";
            // Both characters of a pair map to one companion texture, so switching within a pair
            // rebuilds identical-looking companions.
            switch (GameData.Instance.CurrentCharacter)
            {
                case GameData.PlayerChars.Garrick:
                case GameData.PlayerChars.Sinu:
                    entityName = "Garrick";
                    break;
                case GameData.PlayerChars.Melanie:
                case GameData.PlayerChars.Wilson:
                    entityName = "Melanie";
                    break;
                case GameData.PlayerChars.Lin:
                case GameData.PlayerChars.Charon:
                    entityName = "Lin";
                    break;
                case GameData.PlayerChars.Maurice:
                case GameData.PlayerChars.Wendy:
                    entityName = "Maurice";
                    break;
            }
            var ent = new GameEntity(graphics, sound, 12, 12);
            ent.TextureName = "Entities/Slave_" + entityName + ".png";
            // Origin 6,6 centres the 12 by 12 companion on the position UpdateSlave assigns.
            ent.Ox = 6; ent.Oy = 6;
            this.RegisterEntity(ent);
            return ent;
        }

        /// <summary>
        /// Base shot at the player's position, aimed at 0 degrees, player-owned, with opacity 75
        /// and damage 1. It is registered before being returned, so every later change by a caller
        /// (offset, damage, angle, speed) edits the already registered bullet.
        /// </summary>
        private Bullet CreateBullet()
        {
            var b = new Bullet(graphics);
            b.X = this.X;
            b.Y = this.Y;
            b.BulletAngle = Tools.DegToRad(0);
            b.Owner = BulletOwner.Player;
            b.Opacity = 75;
            b.Damage = 1;
            RegisterBullet(b);
            return b;
        }
        
        private Bullet CreateBullet_Wendy()
        {
            var b = CreateBullet();
            b.BulletType = BulletTypes.P_Wendy;
            b.Speed = 25;
            return b;
        }

        /// <summary>
        /// Starts at speed 0 with a speed change of 0.14 and a limit of 20; its default damage of 4
        /// is overridden for some shots by UpdateFire_Charon.
        /// </summary>
        private Bullet CreateBullet_Charon()
        {
            var b = CreateBullet();
            b.BulletType = BulletTypes.P_Charon;
            b.Speed = 0;
            b.SpeedChange = 0.14f;
            b.SpeedLimit = 20;
            b.Damage = 4;
            return b;
        }

        private Bullet CreateBullet_Lin_Normal()
        {
            var b = CreateBullet();
            b.BulletType = BulletTypes.P_Lin_Normal;
            b.Speed = 23;
            b.Damage = 1;
            return b;
        }
        /// <summary>
        /// Built directly rather than through CreateBullet, so it sets its own defaults and no
        /// BulletAngle; UpdateFire_Lin sets the angle only when a target exists.
        /// </summary>
        private Bullet CreateBullet_Lin_Homing(Enemy e)
        {
            var b = new Bullet_Lin_P(graphics,e);
            b.X = this.X;
            b.Y = this.Y;
            b.Owner = BulletOwner.Player;
            b.Opacity = 75;
            b.BulletType = BulletTypes.P_Lin_Homing;
            b.Speed = 5;
            b.X_Scale = b.Y_Scale = 1.5f;
            b.Damage = 24;
            RegisterBullet(b);
            return b;
        }

        private Bullet CreateBullet_Wilson()
        {
            var b = CreateBullet();
            b.BulletType = BulletTypes.P_Wilson;
            b.Speed = 20;
            return b;
        }

        private Bullet CreateBullet_Mel_Main()
        {
            var b = CreateBullet();
            b.BulletType = BulletTypes.P_Melanie_Main;
            // The main shot starts 15 above the player, while side shots stay level with it.
            b.Y = this.Y - 15;
            b.Speed = 22;
            b.Damage = 3;
            return b;
        }
        
        private Bullet CreateBullet_Mel_Side()
        {
            var b = CreateBullet();
            b.BulletType = BulletTypes.P_Melanie_Side;
            b.Y = this.Y;
            b.Speed = 22;
            b.Damage = 2;
            return b;
        }

        private Bullet CreateBullet_Sinu()
        {
            var b = CreateBullet();
            b.BulletType = BulletTypes.P_Sinu;
            b.Y = this.Y - 15;
            b.Speed = 15;
            b.Damage = 2;
            return b;
        }

        private Bullet CreateBullet_Garrick()
        {
            var b = CreateBullet();
            b.BulletType = BulletTypes.P_Garrick;
            b.Y = this.Y - 15;
            b.Speed = 25;
            return b;
        }
        #endregion

        public override void Draw()
        {
            base.Draw();
        }
    }
}
