/*
 * Runs a two-part boss: this enemy plus a partner Remus whose position serves as a second bullet
 * source and whose damage is drained from this enemy's hp every frame. Update applies that drain,
 * waits out attackWait, advances the shared timer and dispatches to one Update_* method chosen by
 * CurrentAttack. Each Update_* method is a small state machine on attackPhase and attackCounter
 * that spawns bullets from either twin and switches both twins' sprites. All attacks share the
 * same counter fields, so PrepareNextAttack must reset them and move this enemy into place before
 * each new attack begins.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Utilities;

using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Core;

namespace DALBEREN.Call.Structures.Enemies
{
	public class Romulus : Enemy
	{
		/// <summary>
		/// Frames elapsed in the current attack since attackWait ran out; most patterns fire only
		/// on frames where timer is a multiple of some step.
		/// </summary>
		int timer = 0;

		// attack 1
		int attackCounter = 0;
		/// <summary>
		/// Second counter: Rom1 uses it for Remus's bullet speed and Rom2 for Remus's spiral angle,
		/// so each twin can advance independently.
		/// </summary>
		int attackCounter2 = 0;
		/// <summary>
		/// Index of the step in the current attack's state machine; each Update_* method gives the
		/// values its own meaning.
		/// </summary>
		int attackPhase = 0;
		/// <summary>
		/// Angle offset carried between cycles: RomS1 adds to it in degrees after each burst, and
		/// Rom1 stores a GetAngle aim in it for Rom1_Part2.
		/// </summary>
		float attackAngle = 0;
		/// <summary>
		/// Picks which twin leads in Rom1 and Rom3; PrepareNextAttack sets it to true and those
		/// attacks flip it each cycle.
		/// </summary>
		bool attackSideEven;
		/// <summary>
		/// In Rom2, record that the attack sprite is already set, so it is set once per firing
		/// stretch and not on every volley.
		/// </summary>
		bool romIsAttacking = false;
		bool remIsAttacking = false;

		// attack 3
		bool rom3DoAttack = false;

		// attack 4
		float romS4_y;

		// attack 2
		Laser_RR_Cross firstLaser = null;
		
		/// <summary>
		/// Partner enemy: its damage lowers this enemy's hp and its X and Y are used as the second
		/// emitter in most patterns.
		/// </summary>
		Remus remus;

		/// <summary>
		/// Leaves remus unset, so Initialize must run before Update, which reads remus on every
		/// frame.
		/// </summary>
		public Romulus() { }
		public Romulus(GraphicsHelper graphics, SoundHelper sound, Player player, Remus remus, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity) {
			this.Initialize(graphics, sound, player, remus, attackList, registerBullet, registerEntity);
		}

		/// <summary>
		/// Runs the base setup first, then stores the partner, and finally calls the overridden
		/// SetBasicSprite so that the texture is set before the animation.
		/// </summary>
		public void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, Remus remus, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
		{
			base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
			this.remus = remus;

			Name = "Romulus + Remus";

			SetBasicSprite();
		}

		/// <summary>
		/// Builds two layers: a static 380x440 image, and a 512x512 image drawn additively at
		/// opacity 180 and scaled 1.1. Its origin is (256, 256) and it is placed at (190, 220), the
		/// centre of the first layer, so it turns about the middle of the field by 0.12 degrees per
		/// step.
		/// </summary>
		public override List<BackgroundLayer> GetAttackBackgrounds()
		{
			List<BackgroundLayer> backgrounds = new List<BackgroundLayer>();

			BackgroundLayer bg;

			bg = new BackgroundLayer(graphics);
			bg.TextureName = "Background/rage_romulus1.jpg";
			bg.SourceRectangle = new Rectangle(0, 0, 380, 440);
			backgrounds.Add(bg);


			bg = new BackgroundLayer(graphics);
			bg.TextureName = "Background/rage_romulus2.jpg";
			bg.SourceRectangle = new Rectangle(0, 0, 512, 512);
			bg.Ox = 256;
			bg.Oy = 256;
			bg.X = 190;
			bg.Y = 220;
			bg.MovetypeAngle = BGMoveTypes.Wrap;
			bg.Angle = 0;
			bg.Scale = 1.1f;
			bg.SpeedAngle = Tools.DegToRad(0.12f);
			bg.SpriteBlendType = BlendTypes.Add;
			bg.Opacity = 180;
			backgrounds.Add(bg);


			return backgrounds;
		}

		/// <summary>
		/// Only this method sets the texture; the Left, Right and Attack variants call
		/// base.SetBasicSprite and change the animation arguments, keeping the texture set here.
		/// </summary>
		public override void SetBasicSprite() {
			base.SetBasicSprite();
			TextureName = "Entities/Romulus.png";
			SetAnimation(60, 92, 1, 9, 1, 0, LoopTypes.NoLoop);
		}

		public override void SetSpriteLeft() {
			base.SetBasicSprite();
			SetAnimation(60, 92, 1, 9, 1, 2, LoopTypes.NoLoop);
		}

		public override void SetSpriteRight() {
			base.SetBasicSprite();
			SetAnimation(60, 92, 1, 9, 1, 1, LoopTypes.NoLoop);
		}

		public void SetSpriteAttack() {
			base.SetBasicSprite();
			// Differs from the other sprite calls in its third argument (2 instead of 1) and its
			// sixth (3).
			SetAnimation(60, 92, 2, 9, 1, 3, LoopTypes.NoLoop);
		}

		/// <summary>
		/// Returns the portrait path and passes 105 back through ox.
		/// </summary>
		public override string GetSpellPortrait(out int ox)
		{
			ox = 105;
			return "Portraits/RomulusRemus.png";
		}

		/// <summary>
		/// Health is drained before either early return, so Remus's damage still counts while no
		/// attack is active or while attackWait is running.
		/// </summary>
		public override void Update()
		{
			base.Update();

			// Update health
			hp -= remus.GetCurrentDamage();

			if (attackListIndex == -1) return;
			if (attackWait > 0) return;

			// Incremented only after the wait ends, so timer is 1 on the first active frame and
			// patterns keyed on timer % n start from the first such multiple.
			timer++;

			// Only the DuringAttack state runs a pattern; unknown attacks fall to default and do
			// nothing.
			if(CurrentState == EnemyStates.DuringAttack) {
				switch (CurrentAttack) {
					default: return;
					case GameData.EnemyAtks.Rom1: Update_Rom1(); return;
					case GameData.EnemyAtks.RomS1: Update_RomS1(); return;
					case GameData.EnemyAtks.Rom2: Update_Rom2(); return;
					case GameData.EnemyAtks.RomS2: Update_RomS2(); return;
					case GameData.EnemyAtks.Rom3: Update_Rom3(); return;
					case GameData.EnemyAtks.RomS3: Update_RomS3(); return;
					case GameData.EnemyAtks.Rom4: Update_Rom4(); return;
					case GameData.EnemyAtks.RomS4: Update_RomS4(); return;
					case GameData.EnemyAtks.Rom5: Update_Rom5(); return;
					case GameData.EnemyAtks.RomS5: Update_RomS5(); return;
				}
			}
		}

		/// <summary>
		/// Clears every shared counter and flag so that one pattern's leftover phase or counter
		/// cannot leak into the next. rom3DoAttack is not cleared here, and romS4_y is set by RomS4
		/// itself.
		/// </summary>
		public override void PrepareNextAttack()
		{
			base.PrepareNextAttack();
			timer = 0;
			attackCounter = 0;
			attackPhase = 0;
			attackAngle = 0;
			attackSideEven = true;
			romIsAttacking = false;
			remIsAttacking = false;
			attackCounter2 = 0;

			// attackWait receives the frame count from MoveToInFrames, so Update holds the pattern
			// until the move to the target point finishes in 30; Rom1, RomS1 and Rom2 share the
			// default point (115, 100).
			switch (CurrentAttack)
			{
				case GameData.EnemyAtks.RomS5: attackWait = MoveToInFrames(140, 120, 30); break;
				case GameData.EnemyAtks.Rom5: attackWait = MoveToInFrames(115, 140, 30); break;
				case GameData.EnemyAtks.Rom4: attackWait = MoveToInFrames(160, 100, 30); break;
				case GameData.EnemyAtks.RomS3: attackWait = MoveToInFrames(150, 150, 30); break;
				case GameData.EnemyAtks.Rom3: attackWait = MoveToInFrames(90, 100, 30); break;
				case GameData.EnemyAtks.RomS2: attackWait = MoveToInFrames(190, 120, 30); break;
				default: attackWait = MoveToInFrames(115, 100, 30); break;
			}
		}


		#region Update Functions

		/// <summary>
		/// Alternates two spirals. Romulus fires 41 volleys, one every 5 frames, of six rotating
		/// fans. After a rest, Remus fires 41 volleys, one every 8 frames, of three expanding
		/// rings, then the cycle rests and repeats.
		/// </summary>
		void Update_RomS5()
		{
			if(attackPhase == 0)
			{
				if (attackCounter == 0) SetSpriteAttack();
				attackCounter++;
				// Holds the attack sprite for 5 frames before firing.
				if (attackCounter == 5)
				{
					attackCounter = 0;
					attackPhase++;
				}
			}
			else if(attackPhase == 1)
			{
				if(timer % 5 == 0)
				{
					sound.PlaySound("sfx-attack3.wav");
					for(int k=0; k<6; k++)
					{
						Bullet b = null;
						// Each fan has 3, 4 or 5 arrows by difficulty; only the last arrow of each
						// fan, b, is passed to EntityColourFire.
						for(int c = Tools.SwitchForDifficulty(3, 4, 5), i=0; i<c; i++)
						{
							b = CreateBullet();
							BulletColor col = BulletColor.None;
							switch(k) {
								case 0: col = BulletColor.Blue; break;
								case 1: col = BulletColor.Indigo; break;
								case 2: col = BulletColor.Purple; break;
								case 3: col = BulletColor.Magenta; break;
								case 4: col = BulletColor.Purple; break;
								case 5: col = BulletColor.Indigo; break;
							}
							b.SetType(BulletTypes.Arrow, col);
							b.Speed = 1.5f;
							// A fan covers 120 degrees centred opposite its arm; for k = 0 and c =
							// 4 the arrows point at 120, 150, 180 and 210 degrees.
							b.BulletAngle = Tools.DegToRad(k * 360.0f / 6.0f + 180 - 60 + i * 120.0f / c);
							// The spawn radius grows from 50 at attackCounter 0 to 175 at 40, and
							// the arm rotates 20 degrees per volley, so successive fans trace a
							// spiral.
							b.Displace(50.0f + attackCounter * 125.0f / 40.0f, Tools.DegToRad(k * 360.0f / 6.0f + attackCounter * 20));
						}
						this.RegisterEntity(new EntityColourFire(graphics, sound, b));
					}
					// Counts volleys, not frames, so the phase lasts 41 volleys of 5 frames each.
					attackCounter++;
					if(attackCounter > 40)
					{
						SetBasicSprite();
						attackCounter = 0;
						attackPhase++;
					}
				}
			}
			else if(attackPhase == 2)
			{
				// Remus takes its attack pose 5 frames before its spiral starts at counter 120.
				if (attackCounter == 115) remus.SetSpriteAttack();
				attackCounter++;
				if (attackCounter == 120)
				{
					attackCounter = 0;
					attackPhase++;
				}
			}
			else if(attackPhase == 3)
			{
				if(timer % 8 == 0)
				{
					sound.PlaySound("sfx-attack3.wav");
					for (int k = 0; k < 3; k++)
					{
						Bullet b = null;
						for (int c = Tools.SwitchForDifficulty(10, 12, 14), i = 0; i < c; i++)
						{
							b = CreateBullet();
							BulletColor col = BulletColor.None;
							switch (k)
							{
								case 0: col = BulletColor.Red; break;
								case 1: col = BulletColor.Magenta; break;
								case 2: col = BulletColor.Purple; break;
							}
							b.X = remus.X;
							b.Y = remus.Y;
							b.SetType(BulletTypes.Arrow, col);
							// Integer arithmetic: at attackCounter 3 the offset is 600 / 40 = 15;
							// each of the three arms sweeps 60 degrees over the phase, starting 60
							// degrees apart from -90.
							b.Displace(attackCounter * 200/40, Tools.DegToRad(-90 + 60 * k + attackCounter * 60.0f / 40.0f));
							b.Speed = 1.5f;
							// Adding half of attackCounter to i turns each ring by half a bullet
							// spacing on every volley.
							b.BulletAngle = Tools.DegToRad((i + 0.5f * attackCounter) * 360.0f / c);
						}
						this.RegisterEntity(new EntityColourFire(graphics, sound, b));
					}
					attackCounter++;
					if (attackCounter > 40)
					{
						remus.SetBasicSprite();
						attackCounter = 0;
						attackPhase++;
					}
				}
			}
			else if(attackPhase == 4)
			{
				// Rest of 115 frames before the cycle restarts at phase 0.
				attackCounter++;
				if (attackCounter == 115)
				{
					attackCounter = 0;
					attackPhase = 0;
				}
			}
		}

		/// <summary>
		/// Generic dash-and-trail pattern for any enemy passed as me, with its phase, counter and
		/// move time kept in the caller's ref variables.
		/// </summary>
		void old_DoRomS5(Enemy me, ref int attackPhase, ref int attackCounter, ref int moveTimer, BulletColor color)
		{
			if (attackPhase == 0)
			{
				// Scales the vector toward the player to a length of 275: for Vx = 3 and Vy = 4, m
				// = 4/3, Dx = 275 / (5/3) = 165 and Dy = 220. The sign of Dx is restored from Vx
				// because the square root is always positive.
				float Vx = player.X - me.X;
				float Vy = player.Y - me.Y;
				float m = Vy / Vx;
				float Dx = 275.0f / (float)Math.Sqrt(1 + m * m);
				if (Vx < 0) Dx *= -1;
				float Dy = m * Dx;

				// The frame count returned by MoveTo becomes the length of the firing phase below.
				moveTimer = me.MoveTo(me.X + Dx, me.Y + Dy, 7.0f);

				attackPhase++;
			}
			else if (attackPhase == 1)
			{
				if (timer % 3 == 0)
				{
					sound.PlaySound("sfx-attack3.wav");
					// Heading of the current motion; the arrows are fired behind it.
					float a = Tools.GetAngle(me.X, me.Y, me.X + me.SpeedX, me.Y + me.SpeedY);
					Bullet_Ex b = null;
					for (int i = 0; i < 3; i++)
					{
						b = CreateBullet_Ex();
						b.X = me.X;
						b.Y = me.Y;
						b.SetType(BulletTypes.Arrow, color);
						// The spread widens from 0 to 90 degrees over the move; the three arrows
						// sit at 180 - count/2, 180 and 180 + count/2 degrees from the heading.
						float count = ((float)attackCounter * 90.0f / (float)moveTimer);
						b.BulletAngle = a + Tools.DegToRad(180 - count / 2 + i * count / 2);
						b.Displace(20.0f);
						b.Speed = 0;
						// First prop set holds the arrow still for its timer of 60; the second
						// accelerates it by 0.1 up to 1.5, recolours it purple and plays a sound.
						Bullet_Ex.BulletPropSet bx = new Bullet_Ex.BulletPropSet();
						bx.timer = 60;
						b.AddPropSet(bx);
						bx = new Bullet_Ex.BulletPropSet();
						bx.speedChange = 0.1f;
						bx.speedLimit = 1.5f;
						bx.bulletColor = BulletColor.Purple;
						bx.sound = "sfx-attack4.wav";
						b.AddPropSet(bx);
					}
					this.RegisterEntity(new EntityColourFire(graphics, sound, b));
				}
				attackCounter++;
				if (attackCounter >= moveTimer)
				{
					attackCounter = 0;
					attackPhase++;
					me.SetBasicSprite();
				}
			}
			else if (attackPhase == 2)
			{
				attackCounter++;
				if (attackCounter > 120)
				{
					attackCounter = 0;
					attackPhase = 0;
				}
			}

		}

		/// <summary>
		/// Both twins charge, then volley aimed shots at the player repeatedly; later cycles skip
		/// the charge.
		/// </summary>
		void Update_Rom5()
		{
			if (attackPhase == 0)
			{
				SetSpriteAttack();
				RegisterEntity(new EntityEnemyCharge(graphics, sound, RegisterEntity, X, Y, 50));
				RegisterEntity(new EntityEnemyCharge(graphics, sound, RegisterEntity, remus.X, remus.Y, 50));
				attackPhase++;
				// Phase 1 waits 50 frames to match the charge length given to EntityEnemyCharge.
				this.sound.PlaySound("sfx-charge2.wav.wav");
			}
			else if(attackPhase == 1)
			{
				attackCounter++;
				if(attackCounter >= 50)
				{
					attackCounter = 0;
					attackPhase++;
				}
			}

			// A separate if, not else-if, so the frame that ends phase 1 also runs phase 2.
			if(attackPhase == 2)
			{
				SetSpriteAttack();
				remus.SetSpriteAttack();
				attackPhase++;
			}
			else if(attackPhase == 3)
			{
				attackCounter++;
				if(attackCounter == 5)
				{
					attackCounter = 0;
					attackPhase++;
				}
			}
			else if(attackPhase == 4)
			{
				sound.PlaySound("sfx-attack1.wav");
				// i = 0 fires from Romulus in magenta, and i = 1 from Remus in indigo.
				for(int i=0; i<2; i++)
				{
					BulletColor c = i == 0 ? BulletColor.Magenta : BulletColor.Indigo;
					float x = i == 0 ? X : remus.X;
					float y = i == 0 ? Y : remus.Y;

					Bullet b = CreateBullet();
					b.X = x;
					b.Y = y;
					b.SetType(BulletTypes.Huge, c);
					b.BulletAngle = Tools.GetAngle(x, y, player.X, player.Y);
					// A Huge bullet aimed straight at the player, with speed chosen by difficulty.
					b.Speed = Tools.SwitchForDifficulty(5.50f, 6.25f, 7.00f);
					this.RegisterEntity(new EntityColourFire(graphics, sound, b));

					for (int j = 0; j < 4; j++)
					{
						b = CreateBullet();
						b.X = x;
						b.Y = y;
						b.SetType(BulletTypes.RoundLarge, c);
						b.SpriteBlendType = BlendTypes.Add;
						b.Speed = Tools.SwitchForDifficulty(5.00f, 5.75f, 6.50f);
						// Integer division gives j * 10 / 4 = 0, 2, 5, 7, so the aim offsets are
						// -5, -3, 0 and 2 degrees.
						b.BulletAngle = Tools.GetAngle(x, y, player.X, player.Y) + Tools.DegToRad(-5 + j * 10 / 4);
						// Side offsets of 20 at -90, -45, 0 and 45 degrees (j * 180 / 4).
						b.Displace(20.0f, Tools.DegToRad(-90 + j * 180 / 4));

						// Ten trailing Round2 bullets per large bullet, jittered up to 2.5 either
						// side of its path, with speeds between 20% and 100% of spd so that they
						// string out behind it.
						for (int k = 0; k < 10; k++)
						{
							Bullet b2 = CreateBullet();
							b2.BulletAngle = b.BulletAngle;
							b2.SetType(BulletTypes.Round2, c);
							b2.X = b.X;
							b2.Y = b.Y;
							b2.Displace(Tools.GetRandom(5.0f) - 2.5f, b2.BulletAngle + (float)Math.PI / 2);
							float spd = Tools.SwitchForDifficulty(5f, 5.75f, 6.5f);
							b2.Speed = spd - Tools.GetRandom(0.8f * spd);
						}
						this.RegisterEntity(new EntityColourFire(graphics, sound, b));
					}
				}
				attackPhase++;
				SetBasicSprite();
				remus.SetBasicSprite();
			}
			else if(attackPhase == 5)
			{
				attackCounter++;
				// Rest length shrinks with difficulty (50, 40, 30); the jump to phase 2 skips the
				// charge at phases 0 and 1.
				if(attackCounter == Tools.SwitchForDifficulty(50, 40, 30))
				{
					// restart cycle
					attackCounter = 0;
					attackPhase = 2;
				}
			}
		}

		/// <summary>
		/// Drops 23 columns of frozen bullets across the field and then releases them together,
		/// followed by a long rest before the cycle repeats.
		/// </summary>
		void Update_RomS4()
		{
			if (attackPhase == 0)
			{
				SetSpriteAttack();
				remus.SetSpriteAttack();
				romS4_y = 125;
				attackPhase++;
			}
			else if(attackPhase == 1)
			{
				// Column count: attackCounter runs 0 to 22, and x = attackCounter * 380 / 22 in
				// integers, so column 11 lands at 4180 / 22 = 190.
				int count = 22;
				if (timer % 4 == 0)
				{
					if (timer % 4 == 0) sound.PlaySound("sfx-attack4.wav");
					for (int i = 0, j = Tools.SwitchForDifficulty(16, 22, 27); i < j; i++)
					{
						Bullet_Ex b = CreateBullet_Ex();
						float r = Tools.GetRandom(3);
						// GetRandom(3) picks the type in thirds: red Round2, blue Round or purple
						// Pellet.
						if(r < 0.75f) b.SetType(BulletTypes.Round2, BulletColor.Red);
						else if (r < 1.5f) b.SetType(BulletTypes.Round, BulletColor.Blue);
						else b.SetType(BulletTypes.Pellet, BulletColor.Purple);
						b.X = attackCounter * 380 / count;
						b.Y = romS4_y;
						b.BulletAngle = Tools.DegToRad((i + Tools.GetRandom(1)) * 360 / j);
						b.Displace(Tools.GetRandom(20), Tools.GetRandom(Tools.DegToRad(360)));
						b.Speed = 0;
						Bullet_Ex.BulletPropSet b2 = new Bullet_Ex.BulletPropSet();
						// Column n is fired 4n frames after column 0 and waits 4 * (22 - n) + 90
						// frames, so every column is released 178 frames after the first one
						// fires.
						b2.timer = 4 * (count - attackCounter) + 90;
						b.AddPropSet(b2);
						b2 = new Bullet_Ex.BulletPropSet();
						b2.speedLimit = 0.4f + Tools.GetRandom(0.2f);
						b2.speed = 4;
						// After release a bullet starts at speed 4 and loses 4/90 per step until
						// it reaches its limit of 0.4 to 0.6. It is shown white while frozen and
						// takes back its saved colour when released.
						b2.speedChange = -((float)b2.speed / (float)90);
						b2.bulletColor = b.BulletColor;
						b2.effectColour = b.BulletColor;
						b.BulletColor = BulletColor.White;
						b.AddPropSet(b2);
						this.RegisterEntity(new EntityColourFire(graphics, sound, b));
					}
					float amt = 40.0f;
					// Random walk of up to 20 per column; outside 25 to 175 it moves only back
					// toward that band.
					if (romS4_y < 25) romS4_y += Tools.GetRandom(amt / 2);
					else if (romS4_y > 175) romS4_y -= Tools.GetRandom(amt / 2);
					else romS4_y += Tools.GetRandom(amt) - amt / 2;
					attackCounter++;
					if (attackCounter > count)
					{
						attackCounter = 0;
						attackPhase++;
					}
				}
			}
			else if(attackPhase == 2)
			{
				// Phase 2 counts every frame: charge sound at 0, attack sound at 90 and sprites
				// reset at 140, then it rests until 320, 280 or 240 by difficulty.
				if (attackCounter == 0) sound.PlaySound("sfx-charge1.wav.wav");
				else if (attackCounter == 90) sound.PlaySound("sfx-attack1.wav");
				if (attackCounter == 140)
				{
					SetBasicSprite();
					remus.SetBasicSprite();
				}
				attackCounter++;
				if(attackCounter > Tools.SwitchForDifficulty(320, 280, 240))
				{
					attackCounter = 0;
					attackPhase = 0;
				}
			}
		}

		/// <summary>
		/// Fires forever, once phase 0 has set both attack sprites: every 4 frames a slow indigo
		/// ring and a fast red ring, each rotated a further 14.55 degrees per volley.
		/// </summary>
		void Update_Rom4()
		{
			if (attackPhase == 0)
			{
				SetSpriteAttack();
				remus.SetSpriteAttack();
				attackPhase++;
			}
			// A separate if, so firing starts on the same frame as phase 0 when timer is a
			// multiple of 4.
			if (attackPhase == 1 && (timer % 4) == 0)
			{
				this.sound.PlaySound("sfx-attack3.wav");
				int count = Tools.SwitchForDifficulty(7, 8, 9);
				for (int i = 0; i < 2; i++)
				for(int j=0; j<count; j++)
				{
					Bullet b = CreateBullet();
					float x = 80;
					b.X = 190;
					if (i == 0)
					{
						b.SetType(BulletTypes.Oval, BulletColor.Indigo);
						b.Speed = 0.8f;
					}
					else
					{
						b.SetType(BulletTypes.Oval, BulletColor.Red);
						b.Speed = 1.6f;
					}
					float wid = 75;
					// The red ring (i = 1) is offset by half of wid in the first GetSine argument
					// relative to the indigo ring.
					b.X = Tools.GetSine(this.attackCounter + (i == 0 ? 0 : wid / 2), b.X, x, wid);
					b.Y = Tools.GetSine(b.X, b.Y, x / 2, x * 2);
					b.BulletAngle = Tools.DegToRad(360.0f / count * j + this.attackCounter * 14.55f);
					this.RegisterEntity(new EntityColourFire(graphics, sound, b));
				}
				this.attackCounter++;
			}
		}

		/// <summary>
		/// Cycles a curtain of red lasers from the top edge, re-fired every 180 frames, while a
		/// separate timer fires blue rings from the top edge on every phase.
		/// </summary>
		void Update_RomS3()
		{
			if(attackPhase == 0)
			{
				SetSpriteAttack();
				remus.SetSpriteAttack();
				attackPhase++;
			}
			else if(attackPhase == 1)
			{
				int amt = Tools.SwitchForDifficulty(17, 21, 25);
				sound.PlaySound("sfx-laser1-a1.wav");
				for (int i = 0; i < amt; i++)
				{
					Laser l = new Laser(graphics, BulletColor.Red, true, 0.025f, 1f, 0.15f, 1f, 200, 30, 90);
					// Lasers are spaced evenly from x = 10; with 21 lasers the step is 360 / 21,
					// about 17.1.
					l.X = 10 + i * 360.0f / amt;
					l.Y = 0;
					// Points downward, jittered by up to 5 degrees either way.
					l.BulletAngle = Tools.DegToRad(180 + Tools.GetRandom(10) - 5);
					// Lasers are built directly, not through CreateBullet, so they are passed to
					// RegisterBullet here.
					RegisterBullet(l);
					this.RegisterEntity(new EntityColourFire(graphics, sound, l));
				}
				attackPhase++;
			}
			else if(attackPhase == 2)
			{
				attackCounter++;
				if(attackCounter == 180)
				{
					attackCounter = 0;
					attackPhase = 0;
				}
			}
			// Runs outside the phase chain, so the blue rings continue through every phase at a
			// step of 20, 16 or 12 frames by difficulty.
			if (timer % Tools.SwitchForDifficulty(20, 16, 12) == 0)
			{
				this.sound.PlaySound("sfx-attack2.wav");
				float rot = Tools.GetRandom(360);
				int r = Tools.SwitchForDifficulty(25, 30, 35);
				float x = Tools.GetSine(timer, 190, 165, 173.316f) + Tools.GetRandom(25) - 12.5f;
				for (int i = 0; i < r; i++)
				{
					Bullet b = CreateBullet();
					b.SetType(BulletTypes.Oval, BulletColor.Blue);
					b.X = x;
					b.Y = 0;
					b.BulletAngle = Tools.DegToRad(i * 360.0f / r + rot);
					b.Speed = 4.0f;
					b.SpeedLimit = 0.7f;
					// Slows from 4 to 0.7 over 90 steps: (0.7 - 4) / 90 is about -0.0367 per step.
					b.SpeedChange = (b.SpeedLimit - b.Speed) / 90.0f;
					this.RegisterEntity(new EntityColourFire(graphics, sound, b));
				}
				attackCounter2++;
			}
		}

		/// <summary>
		/// Each twin fires a four-way cross every 13, 11 or 9 frames, rotating 11.473 degrees per
		/// volley, with Romulus turning one way and Remus the other. Each bullet goes through four
		/// prop sets: fly out, stop reversed and darkened, creep back with RomS3Callback setting
		/// its timer, and vanish.
		/// </summary>
		void Update_RomS3_old()
		{
			if(attackPhase == 0)
			{
				SetSpriteAttack();
				remus.SetSpriteAttack();
				attackPhase++;
			}
			
			if(attackPhase == 1 && (timer % Tools.SwitchForDifficulty(13, 11, 9)) == 0)
			{
				sound.PlaySound("sfx-attack3.wav");
				for (int k = 0; k < 2; k++)
				{
					for (int i = 0; i < 4; i++)
					{
						Bullet_Ex b = CreateBullet_Ex();
						if (k == 0)
						{
							b.SetType(BulletTypes.Oval, BulletColor.Indigo);
						}
						else
						{
							b.X = remus.X;
							b.Y = remus.Y;
							b.SetType(BulletTypes.Oval, BulletColor.Red);
						}
						b.BulletAngle = Tools.DegToRad(attackCounter * 11.473f + i * 90) * (k == 0 ? 1 : -1);
						b.Speed = 1;
						Bullet_Ex.BulletPropSet b2 = new Bullet_Ex.BulletPropSet();
						b2.borderToleranceForNext = Tools.GetRandom(30);
						b.AddPropSet(b2);
						b2 = new Bullet_Ex.BulletPropSet();
						if (k == 0) b2.bulletColor = BulletColor.BlackBlue;
						else b2.bulletColor = BulletColor.BlackRed;
						b2.speed = 0;
						b2.bulletAngle = b.BulletAngle + Tools.DegToRad(180);
						b2.effectColour = BulletColor.Black;
						b2.timer = 50;
						b.AddPropSet(b2);
						b2 = new Bullet_Ex.BulletPropSet();
						b2.speed = 0.25f;
						b2.speedChange = 0;
						b2.speedLimit = b2.speed;
						// 300 / 0.25 gives a timer of 1200; RomS3Callback, set just below,
						// overwrites it with a distance-based value.
						b2.timer = (int)(300 / (float)b2.speed);
						b2.sound = "sfx-attack4.wav";
						b2.callBack = RomS3Callback;
						b.AddPropSet(b2);
						b2 = new Bullet_Ex.BulletPropSet();
						b2.vanish = true;
						b.AddPropSet(b2);
					}
				}
				this.RegisterEntity(new EntityColourFire(graphics, sound, X, Y, BulletColor.Indigo));
				this.RegisterEntity(new EntityColourFire(graphics, sound, remus.X, remus.Y, BulletColor.Red));
				attackCounter++;
			}
		}
		/// <summary>
		/// Sets the current prop set's timer to the distance to the bullet's own twin divided by
		/// its speed. BlackBlue bullets measure to Romulus and the rest to Remus; a distance of 100
		/// at speed 0.25 gives 400.
		/// </summary>
		public void RomS3Callback(Bullet_Ex b)
		{
			if (b.BulletColor == BulletColor.BlackBlue) b.CurrentPropSet.timer = (int)(Tools.GetDistance(X, Y, b.X, b.Y) / b.Speed);
			else b.CurrentPropSet.timer = (int)(Tools.GetDistance(remus.X, remus.Y, b.X, b.Y) / b.Speed);
		}

		/// <summary>
		/// Alternates single-twin ring bursts: Romulus first, then Remus. After Remus the twins
		/// swap places and swap back while both fire rings, then the whole cycle repeats.
		/// </summary>
		void Update_Rom3()
		{
			if(attackPhase == 0)
			{
				if (attackSideEven) SetSpriteAttack();
				else remus.SetSpriteAttack();
				attackPhase++;
			}
			else if(attackPhase == 1)
			{
				if (timer % 8 == 0)
				{
					sound.PlaySound("sfx-attack3.wav");
					float rot = Tools.DegToRad(Tools.GetRandom(360));
					int amt = Tools.SwitchForDifficulty(26, 34, 42);
					Bullet b = null;
					for (int i = 0; i < amt; i++)
					{
						b = CreateBullet();
						if(attackSideEven) b.SetType(BulletTypes.Oval, BulletColor.Indigo);
						else
						{
							b.SetType(BulletTypes.Oval, BulletColor.Red);
							b.X = remus.X;
							b.Y = remus.Y;
						}
						b.Speed = 6;
						b.SpeedLimit = 1;
						b.SpeedChange = -(b.Speed - b.SpeedLimit) / 60;
						b.BulletAngle = rot + Tools.DegToRad(i * 360.0f / amt);
					}
					this.RegisterEntity(new EntityColourFire(graphics, sound, b));
					attackCounter++;
					// attackCounter is not reset on leaving phase 1, so phase 2 continues from 13.
					if(attackCounter > 12)
					{
						attackPhase++;
						if (attackSideEven) SetBasicSprite();
						else remus.SetBasicSprite();
					}
				}
			}
			else if(attackPhase == 2)
			{
				attackCounter++;
				// From 13, the rest reaches 20 after 7 frames on Romulus's turn and 60 after 47
				// frames on Remus's turn.
				int more = attackSideEven ? 20 : 60;
				if (attackCounter == more)
				{
					attackCounter = 0;
					// After Romulus's burst the next burst is Remus's; after Remus's, the flag
					// flips back to true and the swap phases run.
					if (attackSideEven) attackPhase = 0;
					else attackPhase++;
					attackSideEven = !attackSideEven;
				}
			}
			else if(attackPhase == 3)
			{
				// Both twins head for each other's position at speed 2 and face opposite ways, and
				// rom3DoAttack turns on the extra rings.
				MoveTo(remus.X, remus.Y, 2, true);
				SetSpriteRight();
				remus.MoveTo(this.X, this.Y, 2, true);
				remus.SetSpriteLeft();
				rom3DoAttack = true;
				attackPhase++;
			}
			else if(attackPhase == 4)
			{
				attackCounter++;
				if(attackCounter == 120)
				{
					attackCounter = 0;
					attackPhase++;
					MoveTo(remus.X, remus.Y, 2, true);
					SetSpriteLeft();
					remus.MoveTo(this.X, this.Y, 2, true);
					remus.SetSpriteRight();
				}
			}
			else if(attackPhase == 5)
			{
				attackCounter++;
				if(attackCounter == 60)
				{
					attackCounter = 0;
					attackPhase++;
					rom3DoAttack = false;
					SetBasicSprite();
					remus.SetBasicSprite();
				}
			}
			else if(attackPhase == 6)
			{
				attackCounter++;
				if(attackCounter == 30)
				{
					attackCounter = 0;
					attackPhase = 0;
				}
			}

			// While the twins trade places, each emits an unrotated ring of 12, 16 or 20 bullets
			// every 12 frames.
			if(rom3DoAttack && (timer % 12) == 0)
			{
				sound.PlaySound("sfx-attack3.wav");
				for (int j = 0; j < 2; j++)
				{
					int amt = Tools.SwitchForDifficulty(12, 16, 20);
					Bullet b = null;
					for (int i = 0; i < amt; i++)
					{
						b = CreateBullet();
						if(j == 0) b.SetType(BulletTypes.Oval, BulletColor.Indigo);
						else
						{
							b.SetType(BulletTypes.Oval, BulletColor.Red);
							b.X = remus.X;
							b.Y = remus.Y;
						}
						b.Speed = 1.5f;
						b.BulletAngle = Tools.DegToRad(i * 360.0f / amt);
					}
					this.RegisterEntity(new EntityColourFire(graphics, sound, b));
				}
			}
		}

		/// <summary>
		/// Places 16 Laser_RR_Cross lasers at Remus once, at angles (i + 0.5) * 22.5 degrees
		/// (11.25, 33.75 and so on), passing true for every odd index. From frame 90 it adds a
		/// random burst every 30 frames.
		/// </summary>
		void Update_RomS2()
		{
			if(attackPhase == 0)
			{
				SetSpriteAttack();
				this.sound.PlaySound("sfx-laser1-a1.wav");
				for (int i = 0; i < 16; i++)
				{
					Laser_RR_Cross l = new Laser_RR_Cross(graphics, remus.X, remus.Y, i % 2 == 1);
					l.BulletAngle = Tools.DegToRad((i + 0.5f) * 360.0f / 16.0f);
					RegisterBullet(l);
					// Keeps the laser with index 1 in firstLaser.
					if (i == 1) firstLaser = l;
				}
				attackPhase++;
			}

			// Timer-based rather than phase-based, so these steps follow the attack's own frame
			// count.
			if (timer == 90)
			{
				remus.SetSpriteAttack();
			}
			
			if (timer > 90 && timer % 30 == 0)
			{
				this.sound.PlaySound("sfx-attack4.wav");
				int amt = Tools.SwitchForDifficulty(12, 17, 22);
				for (int i = 0; i < amt; i++)
				{
					Bullet b = CreateBullet();
					b.SetType(BulletTypes.Round2, BulletColor.Indigo);
					b.Speed = 6;
					b.SpeedLimit = 0.5f + Tools.GetRandom(0.25f);
					// Each bullet starts at 6 and slows over 40 steps to a random limit between
					// 0.5 and 0.75.
					b.SpeedChange = -(b.Speed - b.SpeedLimit) / 40;
					b.BulletAngle = Tools.DegToRad(Tools.GetRandom(360));
				}

				this.RegisterEntity(new EntityColourFire(graphics, sound, remus.X, remus.Y, BulletColor.Red));
			}
		}
		
		/// <summary>
		/// Both twins spin out card spirals every 4 frames and rest in turns, with Romulus turning
		/// clockwise in angle and Remus the opposite way.
		/// </summary>
		void Update_Rom2()
		{
			if(attackPhase == 0)
			{
				attackPhase++;
			}

			if (attackPhase == 1 && timer % 4 == 0)
			{
				bool l = this.attackCounter % 50 > 25;
				sound.PlaySound("sfx-attack3.wav");
				for (int j = 0; j < 2; j++)
				{
					// Rest length per 100-volley cycle, which shrinks with difficulty (45, 28,
					// 17).
					int amt = Tools.SwitchForDifficulty(45, 28, 17);
					l = j == 0;

					// The volley index is (timer / 4) % 100. With amt 28, Romulus rests from 73 to
					// 99 and Remus from 23 to 49, so their rests are half a cycle apart.
					if(l && (timer / 4) % 100 > 100 - amt)
					{
						SetBasicSprite();
						this.romIsAttacking = false;
					}
					else if(!l && (timer / 4) % 100 > 50 - amt && (timer / 4) % 100 < 50)
					{
						remus.SetBasicSprite();
						this.remIsAttacking = false;
					}
					else
					{
						if (l && !romIsAttacking)
						{
							SetSpriteAttack();
							romIsAttacking = true;
						}
						else if(!l && !remIsAttacking)
						{
							remus.SetSpriteAttack();
							remIsAttacking = true;
						}
						int total = 3;
						for (int k = 0; k < total; k++)
						{
							// Three groups per volley, each reading the counter once, so the
							// groups are 8.75 degrees apart and the spiral advances 26.25 degrees
							// per volley.
							int q = l ? this.attackCounter : this.attackCounter2;

							for (int i = 0; i < 3; i++)
							{
								float m = 8.75f;
								Bullet b = CreateBullet();
								BulletColor c = BulletColor.None;
								if (!l)
								{
									b.X = remus.X;
									b.Y = remus.Y;
									switch(i)
									{
										case 0: c = BulletColor.Red; break;
										case 1: c = BulletColor.Magenta; break;
										case 2: c = BulletColor.Purple; break;
									}
								}
								else
								{
									switch (i)
									{
										case 0: c = BulletColor.Blue; break;
										case 1: c = BulletColor.Indigo; break;
										case 2: c = BulletColor.Purple; break;
									}
								}
								b.SetType(BulletTypes.Card, c);
								b.BulletAngle = Tools.DegToRad(q * m * (l ? 1 : -1));
								b.Speed = 0.96f + 0.2f * i;
								// With total = 3 the offset is Speed * (2 - k), so group 0 starts
								// two steps ahead, group 1 one step and group 2 at the source, as
								// if fired on consecutive frames.
								b.Displace(b.Speed * (total - k - 1) * (4.0f / (total + 1.0f)));
								this.RegisterEntity(new EntityColourFire(graphics, sound, b));
							}
							if (l) this.attackCounter++;
							else this.attackCounter2++;
						}
					}

				}
			}
		}

		/// <summary>
		/// One frame of setup, then 91 bursts, one every 2 frames, of bullets placed on spinning
		/// arms that hold still for 120 frames and then fly outward. After a rest the arms are
		/// turned by half a spacing and the cycle repeats.
		/// </summary>
		void Update_RomS1()
		{
			if(attackPhase == 0)
			{
				attackCounter++;
				if(attackCounter > 0)
				{
					attackCounter = 0;
					SetSpriteAttack();
					attackPhase++;
				}
			}
			else if(attackPhase == 1)
			{
				if (timer % 2 == 0)
				{
					this.sound.PlaySound("sfx-attack3.wav");
					int amt = Tools.SwitchForDifficulty(7, 8, 9);
					for (int i = 0; i < amt; i++)
					{
						Bullet_Ex b = CreateBullet_Ex();

						float angle = Tools.DegToRad(attackAngle + i * 360.0f / amt);

						// Placed attackCounter * 8 out along its arm (80 at counter 10) and nudged
						// sideways by GetSine.
						b.Displace(attackCounter * 8, angle);
						b.Displace(Tools.GetSine(attackCounter, 0, attackCounter, 12), angle + (float)Math.PI / 2);

						// Aimed away from Romulus through its own spawn point, so on release it
						// flies outward.
						b.BulletAngle = Tools.GetAngle(X, Y, b.X, b.Y);
						b.SetType(BulletTypes.RoundBlend, BulletColor.Blue);
						Bullet_Ex.BulletPropSet bs = new Bullet_Ex.BulletPropSet();
						bs.timer = 120;
						b.AddPropSet(bs);

						bs = new Bullet_Ex.BulletPropSet();
						bs.speedChange = 0.1f;
						bs.speedLimit = 1.5f;
						bs.sound = "sfx-attack4.wav";
						b.AddPropSet(bs);

						this.RegisterEntity(new EntityColourFire(graphics, sound, b.X, b.Y, b.BulletColor));
					}
					attackCounter++;
					if (attackCounter > 90)
					{
						SetBasicSprite();
						// Integer division: 360 / 7 / 2 = 25, 360 / 8 / 2 = 22 and 360 / 9 / 2 =
						// 20 degrees of turn per cycle.
						attackAngle += 360 / amt / 2;
						attackPhase++;
					}
				}
			}
			else if(attackPhase == 2)
			{
				attackCounter++;
				// attackCounter enters this phase at 91, so the rest lasts 70, 45 or 20 frames by
				// difficulty.
				if(attackCounter > Tools.SwitchForDifficulty(160, 135, 110))
				{
					attackCounter = 0;
					attackPhase = 0;
				}
			}
		}

		/// <summary>
		/// Romulus's half of Rom1: every 4 frames a ring whose speed rises by 0.25 per ring, from
		/// 1.25 to 6.25. After 21 rings it advances attackPhase, which also stops Rom1_Part2.
		/// </summary>
		void Rom1_Part1(float x, float y, BulletColor color)
		{
			if (timer % 4 == 0)
			{
				this.sound.PlaySound("sfx-attack3.wav");
				int amt = Tools.SwitchForDifficulty(15, 22, 26);
				for (int i = 0; i < amt; i++)
				{
					Bullet b = CreateBullet();
					b.X = x;
					b.Y = y;
					b.SetType(BulletTypes.Square, color);
					b.Speed = 1.25f + 0.25f * attackCounter;

					b.BulletAngle = Tools.DegToRad(i * 360.0f / amt);
				}
				this.RegisterEntity(new EntityColourFire(graphics, sound, x, y, color));
				attackCounter++;
				if (attackCounter > 20)
				{
					attackCounter = 0;
					attackPhase++;
				}
			}
		}

		/// <summary>
		/// Remus's half of Rom1: every 2 frames two Huge bullets that rotate in opposite directions
		/// by 18 degrees for each ring Part1 has fired, with speed growing per pair. At
		/// attackCounter2 = 40 on the top difficulty the speed is 0.5 + 0.0625 * 40 * 1.5 = 4.25.
		/// </summary>
		void Rom1_Part2(float x, float y, float a, BulletColor color)
		{
			if (timer % 2 == 0)
			{
				this.sound.PlaySound("sfx-attack3.wav");
				for (int i = 0; i < 2; i++)
				{
					Bullet b = CreateBullet();
					b.X = x;
					b.Y = y;
					b.SetType(BulletTypes.Huge, color);
					b.Speed = 0.5f + 0.0625f * attackCounter2 * Tools.SwitchForDifficulty(1.0f, 1.25f, 1.5f);
					b.BulletAngle = Tools.DegToRad(a + 180 + attackCounter * 360.0f / 20 * (i == 0 ? 1 : -1));
				}
				this.RegisterEntity(new EntityColourFire(graphics, sound, x, y, color));
				attackCounter2++;
			}
		}

		/// <summary>
		/// Both twins fire at once, then swap to random spots on opposite sides and rest; the
		/// leading side alternates each cycle.
		/// </summary>
		public void Update_Rom1()
		{
			if(attackPhase == 0)
			{
				SetSpriteAttack();
				remus.SetSpriteAttack();
				
				// The aim is taken from whichever twin leads this cycle and passed to Rom1_Part2.
				if (!attackSideEven) attackAngle = Tools.GetAngle(remus.X, remus.Y, player.X, player.Y);
				else attackAngle = Tools.GetAngle(X, Y, player.X, player.Y);
				
				attackPhase++;
			}
			else if(attackPhase == 1)
			{
				// Part1 runs first, so Part2 sees attackCounter after Part1's increment on the
				// same frame.
				Rom1_Part1(X, Y, BulletColor.Blue);
				Rom1_Part2(remus.X, remus.Y, attackAngle, BulletColor.Red);
			}
			else if(attackPhase == 2)
			{
				// Rom1_Part1 has reset attackCounter, so this waits 21 frames.
				attackCounter++;
				if(attackCounter > 20)
				{
					if (!attackSideEven)
					{
						// One twin goes to a random point with x from 75 to 125 and the other to x
						// from 255 to 305; both get y from 75 to 120.
						MoveTo(75 + Tools.GetRandom(50), 75 + Tools.GetRandom(45), 4, true);
						remus.MoveTo(380 - Tools.GetRandom(50) - 75, 75 + Tools.GetRandom(45), 4, true);
					}
					else
					{
						remus.MoveTo(75 + Tools.GetRandom(50), 75 + Tools.GetRandom(45), 4, true);
						MoveTo(380 - Tools.GetRandom(50) - 75, 75 + Tools.GetRandom(45), 4, true);
					}

					// Facing is chosen from the sign of SpeedX, read after MoveTo has been called.
					if (SpeedX > 0) SetSpriteRight();
					else SetSpriteLeft();
					if (remus.SpeedX > 0) remus.SetSpriteRight();
					else remus.SetSpriteLeft();

					attackCounter = 0;
					attackPhase++;
				}
			}
			else if(attackPhase == 3)
			{
				attackCounter++;
				// A 61-frame rest, then attackCounter2 is cleared so Part2 speeds start from 0.5
				// again.
				if(attackCounter > 60)
				{
					attackCounter = 0;
					attackCounter2 = 0;
					attackPhase = 0;
					attackSideEven = !attackSideEven;
				}
			}
		}
		#endregion
	}
}
