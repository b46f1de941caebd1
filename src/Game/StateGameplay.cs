/*
 * Runs one play session of a vertical shooter as a game state: Update advances one frame and
 * returns either this object or the next IGameState, and Draw paints the frame. Each Update first
 * handles the escape menu, pause, player death and game-over timers, then moves the player,
 * enemies, backgrounds, bullets and entities, resolves collisions, and finally steps a phase
 * machine (currentPhase) through stage intro, dialogue, enemy entry, attacks, stage bonus and
 * ending. The `wait` counter delays only the phase step, so the world keeps moving while a phase
 * waits. Player and enemies add bullets and effects through the RegisterBullet and RegisterEntity
 * callbacks into lists this class owns, updates and disposes. Initialize must run before Update or
 * Draw, and StartAttackTest, when used, right after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Structures.Geom;
using DALBEREN.Call.Structures.Enemies;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Structures.Dialogue;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Game
{
	public class StateGameplay : IGameState
	{
		/// <summary>
		/// Gets or sets a value indicating whether to show the darkened background when loading a game state.
		/// </summary>
		public bool ShowBlackScreen { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether to show the darkened game behing the pause overlay.
		/// </summary>
		public bool ShowBlackGame { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether to show the Pause overlay.
		/// </summary>
		public bool ShowPauseOverlay { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether to show the Escape overlay.
		/// </summary>
		public bool ShowEscapeOverlay { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether to show the Gameover overlay.
		/// </summary>
		public bool ShowGameoverOverlay { get; set; }

		#region Sprites and Graphics
		/// <summary>
		/// Frame pieces around the playfield: the left strip covers x 0–30, top and bottom bars x
		/// 30–410 at y 0 and 460, and the right panel x 410–640, which leaves a 380×440 playfield
		/// at screen offset (30, 20). Overlays below use that same rectangle, and enemy markers add
		/// 30 to an enemy's X to reach screen space.
		/// </summary>
		BaseSprite spriteUITop;
		BaseSprite spriteUILeft;
		BaseSprite spriteUIRight;
		BaseSprite spriteUIBottom;
		BaseSprite spriteDifficulty;
		BaseSprite spriteLife;
		/// <summary>
		/// Marker drawn in the bottom bar at the X of each hittable enemy; its origin is set to the
		/// middle of its 32-pixel width.
		/// </summary>
		BaseSprite spriteEnemyPos;

		/// <summary>
		/// One sheet with three regions: the bar frame at row 0, the fill at row 8, and three 32×32
		/// charge indicators at row 16 chosen by DrawWipeBar.
		/// </summary>
		BaseSprite spriteWipeBar;

		/// <summary>
		/// Full-screen and playfield overlays whose opacity Update_Graphics_UI moves toward shown
		/// or hidden each frame from the public Show* flags.
		/// </summary>
		BaseSprite spriteBlackScreen;
		BaseSprite spriteBlackGame;
		BaseSprite spritePauseGame;
		BaseSprite spriteEscapeGame;
		BaseSprite spriteGameOver;

		/// <summary>
		/// Boss status and spell-card graphics drawn by DrawSpellStatus and
		/// DrawStartSpellAnimation.
		/// </summary>
		BaseSprite spriteAttackHP;
		BaseSprite spriteAttackLeft;
		BaseSprite spriteAttackNameBar;
		BaseSprite spriteAttackNameBG;
		BaseSprite spriteSpellPortrait;
		BaseSprite spriteSpellVBar;
		BaseSprite spriteSpellHBar;
		BaseSprite spriteTimeBonus;

		BaseSprite spriteStageName;
		BaseSprite spriteStageClear;

		/// <summary>
		/// Each list holds three entries from the same sheet: x 101 is the normal look and x 221
		/// the highlighted look of the same row. The main list uses rows 0, 40 and 80; the confirm
		/// list uses rows 120, 160 and 200, where entry 0 is a wider heading and entries 1 and 2
		/// are the two choices.
		/// </summary>
		List<BaseSprite> spriteEscapeMenuList;
		List<BaseSprite> spriteEscapeMenuConfirmList;
		BaseSprite spriteEscapeMenuBack;

		/// <summary>
		/// curSpellBgOpacity is a 0–1 factor applied to spell backgrounds; curHPSpritePercentage is
		/// the displayed HP fraction, which climbs slowly toward the real value but drops to it at
		/// once; spellBonusToDisplay holds the last spell's bonus, 0 when none was earned.
		/// </summary>
		float curSpellBgOpacity;
		float curHPSpritePercentage;
		int spellBonusToDisplay;

		/// <summary>
		/// Frame countdowns decremented in Update_Graphics_Game; they keep going below zero and are
		/// only ever tested for being positive or against thresholds.
		/// </summary>
		int timerStageNameDisplay;
		int timerSpellAnimation;
		int timerSpellBonusDisplay;
		/// <summary>
		/// Initializes all graphical elements used by this state.
		/// </summary>
		public void Initialize_Graphics()
		{
			// Called from Initialize after InitializeObjects, so `graphics` and the replay state
			// are already set; resetting these values starts the HP bar and spell background from
			// empty.
			curHPSpritePercentage = 0.0f;
			curSpellBgOpacity = 0.0f;

			timerStageNameDisplay = 0;
			timerSpellAnimation = 0;

			spriteUILeft = new BaseSprite(graphics);
			spriteUILeft.TextureName = "UI/ui_left.png";
			spriteUILeft.SourceRectangle = new Rectangle(0, 0, 30, 480);
			spriteUILeft.X = 0;
			spriteUILeft.Y = 0;

			spriteUITop = new BaseSprite(graphics);
			spriteUITop.TextureName = "UI/ui_top.png";
			spriteUITop.SourceRectangle = new Rectangle(0, 0, 380, 20);
			spriteUITop.X = 30;
			spriteUITop.Y = 0;

			spriteUIBottom = new BaseSprite(graphics);
			spriteUIBottom.TextureName = "UI/ui_bottom.png";
			spriteUIBottom.SourceRectangle = new Rectangle(0, 0, 380, 20);
			spriteUIBottom.X = 30;
			spriteUIBottom.Y = 460;

			spriteUIRight = new BaseSprite(graphics);
			spriteUIRight.TextureName = "UI/ui_right.png";
			spriteUIRight.SourceRectangle = new Rectangle(0, 0, 230, 480);
			spriteUIRight.X = 410;
			spriteUIRight.Y = 0;

			spriteBlackScreen = new BaseSprite(graphics);
			spriteBlackScreen.TextureName = "UI/black_full.jpg";
			spriteBlackScreen.SourceRectangle = new Rectangle(0, 0, 640, 480);
			// Starts fully black while ShowBlackScreen is false, so at −5 per frame the playfield
			// fades in over 51 frames after the state is created.
			spriteBlackScreen.Opacity = 255;

			// The five overlays cover the playfield rectangle and start invisible, except the
			// full-screen black above.
			spriteBlackGame = new BaseSprite(graphics);
			spriteBlackGame.TextureName = "UI/black_full.jpg";
			spriteBlackGame.SourceRectangle = new Rectangle(0, 0, 380, 440);
			spriteBlackGame.X = 30;
			spriteBlackGame.Y = 20;
			spriteBlackGame.Opacity = 0;

			spritePauseGame = new BaseSprite(graphics);
			spritePauseGame.TextureName = "UI/pause_game.png";
			spritePauseGame.SourceRectangle = new Rectangle(0, 0, 380, 440);
			spritePauseGame.X = 30;
			spritePauseGame.Y = 20;
			spritePauseGame.Opacity = 0;

			spriteGameOver = new BaseSprite(graphics);
			spriteGameOver.TextureName = "UI/gameover.jpg";
			spriteGameOver.SourceRectangle = new Rectangle(0, 0, 380, 440);
			spriteGameOver.X = 30;
			spriteGameOver.Y = 20;
			spriteGameOver.Opacity = 0;

			spriteEscapeGame = new BaseSprite(graphics);
			spriteEscapeGame.TextureName = "UI/pause_game2.png";
			spriteEscapeGame.SourceRectangle = new Rectangle(0, 0, 380, 440);
			spriteEscapeGame.X = 30;
			spriteEscapeGame.Y = 20;
			spriteEscapeGame.Opacity = 0;

			// Only the four listed difficulties pick a texture; any other value leaves TextureName
			// unset.
			spriteDifficulty = new BaseSprite(graphics);
			switch (GameData.Instance.DifficultySetting)
			{
				case GameData.Difficulty.Easy:
					spriteDifficulty.TextureName = "UI/text_diff_easy.png";
					break;
				case GameData.Difficulty.Normal:
					spriteDifficulty.TextureName = "UI/text_diff_normal.png";
					break;
				case GameData.Difficulty.Hard:
					spriteDifficulty.TextureName = "UI/text_diff_hard.png";
					break;
				case GameData.Difficulty.Extra:
					spriteDifficulty.TextureName = "UI/text_diff_extra.png";
					break;
			}
			spriteDifficulty.SourceRectangle = new Rectangle(0, 0, 108, 35);
			spriteDifficulty.X = 474;
			spriteDifficulty.Y = 10;

			spriteLife = new BaseSprite(graphics);
			spriteLife.TextureName = "UI/icon_life.png";
			spriteLife.SourceRectangle = new Rectangle(0, 0, 16, 16);

			spriteEnemyPos = new BaseSprite(graphics);
			spriteEnemyPos.TextureName = "UI/icon_enemypos.png";
			spriteEnemyPos.SourceRectangle = new Rectangle(0, 0, 32, 18);
			// The 16-pixel origin centers the 32-pixel icon on the X assigned in Draw.
			spriteEnemyPos.Ox = 16;
			spriteEnemyPos.Y = 462;

			// Created as a GameSprite though stored in a BaseSprite field; DrawWipeBar changes its
			// source rectangle and position several times per frame.
			spriteWipeBar = new GameSprite(graphics);
			spriteWipeBar.TextureName = "UI/bar_wipe.png";

			// No source rectangle is set here; DrawSpellStatus scales this sprite by the texture's
			// own width so the bar spans 340 pixels at full HP.
			spriteAttackHP = new BaseSprite(graphics);
			spriteAttackHP.TextureName = "UI/bar_spellhp.png";
			spriteAttackHP.X = 35;
			spriteAttackHP.Y = 27;

			spriteAttackLeft = new BaseSprite(graphics);
			spriteAttackLeft.TextureName = "UI/icon_spellsleft.png";
			spriteAttackLeft.SourceRectangle = new Rectangle(0, 0, 11, 11);

			spriteAttackNameBar = new BaseSprite(graphics);
			spriteAttackNameBar.TextureName = "UI/ui_spell_bar.png";

			spriteAttackNameBG = new BaseSprite(graphics);
			spriteAttackNameBG.TextureName = "UI/ui_spell_bg.png";
			spriteAttackNameBG.SourceRectangle = new Rectangle(0, 0, 115, 98);

			// Texture, source rectangle and origin are assigned per spell in Update_StartAttack;
			// only the 1.25 scale is fixed.
			spriteSpellPortrait = new BaseSprite(graphics);

			spriteSpellPortrait.X_Scale = 1.25f;
			spriteSpellPortrait.Y_Scale = 1.25f;

			spriteSpellVBar = new BaseSprite(graphics);
			spriteSpellVBar.TextureName = "UI/ui_spell_vbar.png";
			spriteSpellVBar.SourceRectangle = new Rectangle(0, 0, 120, 440);

			spriteSpellHBar = new BaseSprite(graphics);
			spriteSpellHBar.TextureName = "UI/ui_spell_hbar.png";
			spriteSpellHBar.SourceRectangle = new Rectangle(0, 0, 234, 24);

			spriteTimeBonus = new BaseSprite(graphics);
			spriteTimeBonus.TextureName = "UI/text_timebonus.png";
			spriteTimeBonus.X = 164;
			spriteTimeBonus.Y = 48;
			spriteTimeBonus.Opacity = 0;

			// Texture and placement are chosen per stage in Update_StartStage; starts transparent
			// so DrawStageName can fade it in.
			spriteStageName = new GameSprite(graphics);
			spriteStageName.Opacity = 0;

			spriteStageClear = new GameSprite(graphics);
			spriteStageClear.TextureName = "UI/stageclear.jpg";
			spriteStageClear.SourceRectangle = new Rectangle(0, 0, 380, 440);
			spriteStageClear.Opacity = 0;

			// Backing panel for the escape menu, faded with the entries in Update_Graphics_UI.
			spriteEscapeMenuBack = new BaseSprite(graphics);
			spriteEscapeMenuBack.TextureName = "UI/escape_sprites.png";
			spriteEscapeMenuBack.SourceRectangle = new Rectangle(0, 0, 100, 144);
			spriteEscapeMenuBack.Opacity = 0;
			spriteEscapeMenuBack.X = 44;
			spriteEscapeMenuBack.Y = 294;

			spriteEscapeMenuList = new List<BaseSprite>();
			// Entries step right by 10 and down by 36, so the three rows sit at (68,321), (78,357)
			// and (88,393), each using the row i*40 of the sheet.
			for (int i = 0; i < 3; i++)
			{
				spriteEscapeMenuList.Add(new BaseSprite(graphics));
				spriteEscapeMenuList[i].TextureName = "UI/escape_sprites.png";
				spriteEscapeMenuList[i].SourceRectangle = new Rectangle(101, i * 40, 120, 40);
				spriteEscapeMenuList[i].Opacity = 0;
				spriteEscapeMenuList[i].X = 68 + i * 10;
				spriteEscapeMenuList[i].Y = 321 + i * 36;
			}

			spriteEscapeMenuConfirmList = new List<BaseSprite>();
			for (int i = 0; i < 3; i++)
			{
				spriteEscapeMenuConfirmList.Add(new BaseSprite(graphics));
				spriteEscapeMenuConfirmList[i].TextureName = "UI/escape_sprites.png";
				// The confirm list shares positions with the main list so the two lists cross-fade
				// in place; the heading entry is 180 pixels wide, the two choices 120.
				spriteEscapeMenuConfirmList[i].SourceRectangle = new Rectangle(101, 120 + i * 40, (i == 0 ? 180 : 120), 40);
				spriteEscapeMenuConfirmList[i].Opacity = 0;
				spriteEscapeMenuConfirmList[i].X = 68 + i * 10;
				spriteEscapeMenuConfirmList[i].Y = 321 + i * 36;
			}
		}
		/// <summary>
		/// Updates all graphical elements used by this state.
		/// </summary>
		public void Update_Graphics_UI()
		{
			// Runs every frame, even while paused or in the escape menu, because Update calls it
			// before any early return; the ±5 step makes a full fade take 51 frames.
			if (ShowBlackScreen)
				spriteBlackScreen.Opacity += 5;
			else
				spriteBlackScreen.Opacity -= 5;

			if (ShowBlackGame)
				spriteBlackGame.Opacity += 5;
			else
				spriteBlackGame.Opacity -= 5;

			// Pause fades in at +5 and the game-over image at only +2, so game over needs 128
			// frames to reach full opacity.
			if (ShowPauseOverlay)
				spritePauseGame.Opacity = Math.Min(spritePauseGame.Opacity + 5, 255);
			else
				spritePauseGame.Opacity -= 5;
			if (ShowGameoverOverlay)
				spriteGameOver.Opacity = Math.Min(spriteGameOver.Opacity + 2, 255);
			else
				spriteGameOver.Opacity -= 5;


			// The escape overlay rises by 10 per frame; the menu entries only start fading once it
			// passes 128, which takes 13 frames, and the two lists cross-fade at 15 per frame
			// depending on escapeMenuConfirmShowing.
			if (ShowEscapeOverlay)
			{
				spriteEscapeGame.Opacity = Math.Min(spriteEscapeGame.Opacity + 10, 255);
				if (spriteEscapeGame.Opacity > 128)
				{
					if (escapeMenuConfirmShowing)
					{
						foreach (BaseSprite sprite in spriteEscapeMenuList)
							sprite.Opacity -= 15;
						for (int i = 0; i < spriteEscapeMenuConfirmList.Count; i++)
							spriteEscapeMenuConfirmList[i].Opacity += 15;
						spriteEscapeMenuBack.Opacity += 15;
					}
					else
					{
						foreach (BaseSprite sprite in spriteEscapeMenuConfirmList)
							sprite.Opacity -= 15;
						// During replay playback entry 1 is held at 128 at most, the dimmed look
						// for the choice Update_EscapeMenu refuses in replays.
						for (int i = 0; i < spriteEscapeMenuList.Count; i++)
							if (i == 1 &&
								GameData.Instance.IsPlayingReplay)
								spriteEscapeMenuList[i].Opacity = Math.Min(128, spriteEscapeMenuList[1].Opacity + 15);
							else
								spriteEscapeMenuList[i].Opacity += 15;
						spriteEscapeMenuBack.Opacity += 15;
					}
				}
			}
			else
			{
				// When the menu closes the overlay fades at 5 per frame while the entries fade
				// three times faster.
				spriteEscapeGame.Opacity -= 5;

				foreach (BaseSprite sprite in spriteEscapeMenuList)
					sprite.Opacity -= 15;
				foreach (BaseSprite sprite in spriteEscapeMenuConfirmList)
					sprite.Opacity -= 15;
				spriteEscapeMenuBack.Opacity -= 15;
			}
		}
		/// <summary>
		/// _wipeCharge backs WipeCharge (0–1); `wait` is the number of frames Update still skips
		/// the phase step.
		/// </summary>
		float _wipeCharge;
		int wait;
		/// <summary>
		/// Updates all gameplay-specific graphical elements used by this state.
		/// </summary>
		public void Update_Graphics_Game()
		{
			// Spell backgrounds fade in at 0.01 per frame, 100 frames to full, and the factor
			// snaps back to 0 as soon as the list is empty so the next spell fades in again.
			if (spellBackgroundList.Count > 0)
			{
				if (curSpellBgOpacity < 1)
					curSpellBgOpacity = Math.Min(curSpellBgOpacity + .01f, 1);
			}
			else
				curSpellBgOpacity = 0;

			// These counters run every frame, including during `wait`; that is what lets the spell
			// animation play out while the attack phase waits.
			timerStageNameDisplay--;

			timerSpellAnimation--;
			timerSpellBonusDisplay--;

			// Only the attack phase reads enemyList[0]; a fresh enemy at HpPerc 1.0 makes the bar
			// fill from 0 over 100 frames, while damage lowers it immediately.
			if (currentPhase == GamePhases.Attack)
			{
				float hpPerc = enemyList[0].HpPerc;
				if (curHPSpritePercentage < hpPerc)
					curHPSpritePercentage = Math.Min(hpPerc, curHPSpritePercentage + 0.01f);
				else if (curHPSpritePercentage > hpPerc)
					curHPSpritePercentage = hpPerc;
			}

		}
		/// <summary>
		/// Draws all gameplay-specific graphical elements.
		/// </summary>
		public void Draw()
		{
			#region Background 
			// Back-to-front drawing; every group opens its own SpriteBatch Begin/End because the
			// blend state differs between groups and layers.
			foreach (BackgroundLayer layer in backgroundList)
			{
				if (layer.SpriteBlendType == BlendTypes.Add)
					graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.Additive);
				else
					graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
				layer.Draw();
				graphics.Sprite.End();
			}
			// Spell layers are drawn with their opacity scaled by curSpellBgOpacity and then
			// restored, so the stored value is never changed; a layer at 200 with a factor of 0.5
			// draws at 100.
			foreach (BackgroundLayer layer in spellBackgroundList)
			{
				if (layer.SpriteBlendType == BlendTypes.Add)
					graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.Additive);
				else
					graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
				int oldOpacity = layer.Opacity;
				layer.Opacity = (int)(layer.Opacity * curSpellBgOpacity);
				layer.Draw();
				layer.Opacity = oldOpacity;
				graphics.Sprite.End();
			}
			#endregion
			#region Pre-Player Entities
			// Entities are drawn in three priority bands: before the player, after the player, and
			// after all bullets.
			DrawEntities(EntityDrawPriority.BeforePlayer);
			#endregion
			#region Enemy Sprites
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
			foreach (Enemy enemy in enemyList)
				enemy.Draw();
			graphics.Sprite.End();
			#endregion
			#region Player Bullets
			// Player bullets are split into an alpha-blended pass and an additive pass, and both
			// sit under the player sprite.
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
			foreach (Bullet bullet in bulletList)
				if (bullet.Owner == BulletOwner.Player && bullet.SpriteBlendType == BlendTypes.Default)
					bullet.Draw();
			graphics.Sprite.End();
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.Additive);
			foreach (Bullet bullet in bulletList)
				if (bullet.Owner == BulletOwner.Player && bullet.SpriteBlendType == BlendTypes.Add)
					bullet.Draw();
			graphics.Sprite.End();
			#endregion
			#region Player Sprite
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
			player.Draw();
			graphics.Sprite.End();
			#endregion
			#region Post-Player Entities
			DrawEntities(EntityDrawPriority.AfterPlayer);
			#endregion
			#region Enemy Bullets
			// Enemy bullets go additive first, then alpha-blended in three DrawOrder passes so
			// First bullets end up beneath Default ones and Last bullets on top.
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.Additive);
			foreach (Bullet bullet in bulletList)
				if (bullet.Owner == BulletOwner.Enemy && bullet.SpriteBlendType == BlendTypes.Add)
					bullet.Draw();
			graphics.Sprite.End();
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
			foreach (Bullet bullet in bulletList)
				if (bullet.Owner == BulletOwner.Enemy && bullet.SpriteBlendType == BlendTypes.Default && bullet.DrawOrder == BulletDrawOrder.First)
					bullet.Draw();
			foreach (Bullet bullet in bulletList)
				if (bullet.Owner == BulletOwner.Enemy && bullet.SpriteBlendType == BlendTypes.Default && bullet.DrawOrder == BulletDrawOrder.Default)
					bullet.Draw();
			foreach (Bullet bullet in bulletList)
				if (bullet.Owner == BulletOwner.Enemy && bullet.SpriteBlendType == BlendTypes.Default && bullet.DrawOrder == BulletDrawOrder.Last)
					bullet.Draw();
			graphics.Sprite.End();
			#endregion
			#region Post-Bullet Entities
			DrawEntities(EntityDrawPriority.AfterBullets);
			#endregion
			#region Player Hitbox
			// The hitbox is drawn after every bullet and entity so it stays visible over dense
			// patterns.
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
			hitBox.Draw();
			graphics.Sprite.End();
			#endregion
			#region Overlay
			// Spell intro, stage name, wipe bar and stage-clear panel share one alpha-blended
			// batch; DrawSpellStatus and the dialogue manager are called outside it.
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
			DrawStartSpellAnimation();
			DrawStageName();
			DrawWipeBar();
			DrawBonus();
			graphics.Sprite.End();
			// The status line shows during the start, middle and end of an attack; DrawSpellStatus
			// then applies its own checks.
			if (currentPhase == GamePhases.Attack || currentPhase == GamePhases.EndAttack || currentPhase == GamePhases.StartAttack)
				DrawSpellStatus();
			if (dialogueManager != null)
				dialogueManager.Draw();
			#endregion
			#region UI
			// The frame is drawn opaque after the playfield content, so anything drawn beyond the
			// playfield edges is covered.
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.Opaque);
			spriteUIBottom.Draw();
			spriteUITop.Draw();
			spriteUILeft.Draw();
			spriteUIRight.Draw();
			graphics.Sprite.End();
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
			// Markers appear only for enemies that can be hit and whose X lies strictly inside
			// 0–380; adding 30 moves the playfield X to screen space.
			foreach (Enemy enemy in enemyList)
				if (enemy.CanHit)
					if (enemy.X > 0 && enemy.X < 380)
					{
						spriteEnemyPos.X = enemy.X + 30;
						spriteEnemyPos.Draw();
					}
			graphics.Sprite.End();
			DrawUIText();
			#endregion
			#region Debug
			// Per-pixel hit map drawn only when debug_showhit is set.
			if (debug_showhit)
				Draw_DebugShowHit();
			#endregion
			#region Menus and Overlays
			// Pause and escape images are added on top; game over is alpha-blended in its own
			// batch.
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.Additive);
			spritePauseGame.Draw();
			spriteEscapeGame.Draw();
			graphics.Sprite.End();
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
			spriteGameOver.Draw();
			graphics.Sprite.End();

			// This batch stays open across the region end so the two black fades are drawn last,
			// the full-screen one above everything.
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
			spriteEscapeMenuBack.Draw();
			foreach (BaseSprite sprite in spriteEscapeMenuList)
				sprite.Draw();
			foreach (BaseSprite sprite in spriteEscapeMenuConfirmList)
				sprite.Draw();
			#endregion
			spriteBlackGame.Draw();
			spriteBlackScreen.Draw();
			graphics.Sprite.End();
		}

		/// <summary>
		/// Two passes per band: every non-additive entity first, then additive ones, so glows land
		/// on top within that band.
		/// </summary>
		private void DrawEntities(EntityDrawPriority priority)
		{
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
			foreach (GameEntity entity in entityList)
				if (entity.DrawPriority == priority && entity.SpriteBlendType != BlendTypes.Add)
					entity.Draw();
			graphics.Sprite.End();
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.Additive);
			foreach (GameEntity entity in entityList)
				if (entity.DrawPriority == priority && entity.SpriteBlendType == BlendTypes.Add)
					entity.Draw();
			graphics.Sprite.End();
		}

		/// <summary>
		/// Picks the graphic row for the time-bonus caption: the row at y 25 when no bonus was
		/// earned, the row at y 0 otherwise; called once per finished spell.
		/// </summary>
		private void ShowTimeBonus()
		{
			if (spellBonusToDisplay == 0)
				spriteTimeBonus.SourceRectangle = new Rectangle(0, 25, 116, 25);
			else
				spriteTimeBonus.SourceRectangle = new Rectangle(0, 0, 116, 25);
		}
		/// <summary>
		/// Draws the right-hand panel: difficulty label, hiscore, score, graze count, lives and the
		/// fading spell-bonus readout.
		/// </summary>
		void DrawUIText()
		{
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
			spriteDifficulty.Draw();
			// The shown hiscore is the larger of the stored top entry and the current score, so it
			// follows the score once the score passes it.
			long hiscoreToShow = Math.Max(Score, hiscore);
			// Each number is drawn twice at the same right-aligned position: a faint nine-digit
			// zero-padded copy at opacity 96 under the real digits at 255, so 12345 appears as dim
			// 0000 in front of a bright 12345.
			text.DrawText(GameFonts.Mono28, hiscoreToShow.ToString("000000000"), 629, 56, TextAlign.Right, 96, true);
			text.DrawText(GameFonts.Mono28, hiscoreToShow.ToString(), 629, 56, TextAlign.Right, 255, true);
			text.DrawText(GameFonts.Mono28, Score.ToString("000000000"), 629, 88, TextAlign.Right, 96, true);
			text.DrawText(GameFonts.Mono28, Score.ToString(), 629, 88, TextAlign.Right, 255, true);

			text.DrawText(GameFonts.Mono28, scoreGraze.ToString(), 501, 195, TextAlign.Left, 255, true);

			// One icon per spare life, 16 pixels apart from x 504; with 8 lives the row reaches x
			// 632.
			for (int i = 0; i < lives; i++)
			{
				spriteLife.X = 504 + i * 16;
				spriteLife.Y = 148;
				spriteLife.Draw();
			}

			// Opacity is 25 × timer capped at 255: from 120 down to 11 it stays fully opaque, then
			// fades over the last 10 frames; the number is shown only when a bonus was earned.
			if (timerSpellBonusDisplay > 0)
			{
				int oNo = Math.Min(255, 25 * timerSpellBonusDisplay);
				spriteTimeBonus.Opacity = oNo;
				spriteTimeBonus.Draw();
				if (spellBonusToDisplay != 0)
					text.DrawText(GameFonts.Mono28, spellBonusToDisplay.ToString(), 220, 70, TextAlign.Center, oNo);
			}
			graphics.Sprite.End();
		}

		private void DrawWipeBar()
		{
			// The bar and its label dim to 0x60 while the player is at X < 110 and Y > 410, the
			// bottom-left area the bar occupies.
			if (player.X < 110 && player.Y > 410)
				spriteWipeBar.Opacity = 0x60;
			else
				spriteWipeBar.Opacity = 0xff;
			// The 88×8 frame is drawn first, then the fill over it, then the indicator riding the
			// fill's end, all with the same sprite.
			float yOffset = -10f;
			spriteWipeBar.SourceRectangle = new Rectangle(0, 0, 88, 8);
			spriteWipeBar.X = 4;
			spriteWipeBar.Y = 427f + yOffset;
			spriteWipeBar.Draw();
			// Fill width is 6 + charge × 80 pixels: 6 at empty, 46 at 0.5, 86 at full, inside the
			// 88-pixel frame.
			int barWidth = 6 + (int)(WipeCharge * 80);
			spriteWipeBar.SourceRectangle = new Rectangle(0, 8, barWidth, 8);
			spriteWipeBar.Draw();
			// Indicator frame: x 0 below 0.6, x 32 from 0.6 (small wipe ready), x 64 at exactly 1
			// (large wipe ready); it is placed 15 pixels left of the fill's end.
			int charWidth = WipeCharge == 1 ? 64 : WipeCharge >= 0.6 ? 32 : 0;
			spriteWipeBar.SourceRectangle = new Rectangle(charWidth, 16, 32, 32);
			spriteWipeBar.X = 4 + barWidth - 15;
			spriteWipeBar.Y = 409f + yOffset;
			spriteWipeBar.Draw();
			// The label shows what the next item would be worth, since GetBonusItemScore takes the
			// count of items collected this stage.
			text.DrawText(GameFonts.Tiny_Orange, "Bonus Value: " + GameData.Instance.GetBonusItemScore(scoreBonusItems), 34, 445, spriteWipeBar.Opacity);
		}


		/// <summary>
		/// Draws the boss status line, HP bar and timer, and for spells the sliding spell-name
		/// banner with time bonus and capture history; everything reads enemyList[0].
		/// </summary>
		public void DrawSpellStatus()
		{
			// Nothing to show once the enemy list has been cleared, and none after the final
			// attack ends.
			if (enemyList.Count == 0)
				return;
			if (currentPhase == GamePhases.EndAttack && !enemyList[0].HasMoreAttacks())
				return;
			// No status while an enemy is being prepared without an attack.
			if (currentPhase == GamePhases.StartAttack)
				if (enemyList[0].CurrentAttack == GameData.EnemyAtks.None)
					return;


			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
			Enemy enemy = enemyList[0];


			GameData.AttackProps props = GameData.Instance.GetProperties(enemy.CurrentAttack);


			// The banner offset is 285 while timerSpellAnimation > 30, then 9 × timer, sliding up
			// to 0; at timer 20 it sits 180 pixels below its final spot.
			if (currentPhase == GamePhases.Attack && props.isSpell())
			{
				float oNoFactor = 0;
				if (timerSpellAnimation > 30)
					oNoFactor = 285;
				else if (timerSpellAnimation > 0)
					oNoFactor =  9 * timerSpellAnimation;

				// The name background and the bonus and history lines appear only after the slide
				// has finished.
				if (timerSpellAnimation <= 0)
				{
					spriteAttackNameBG.X = 285;
					spriteAttackNameBG.Y = 19 + oNoFactor;
					spriteAttackNameBG.Draw();
				}

				spriteAttackNameBar.X = 142;
				spriteAttackNameBar.Y = 69 + oNoFactor;
				spriteAttackNameBar.Draw();

				text.DrawText(GameFonts.Mono16_Purple, props.Name, 397, 45 + oNoFactor, TextAlign.Right);

	
				if (timerSpellAnimation <= 0)
				{
					text.DrawText(GameFonts.Tiny_Purple, "Time Bonus", 354, 70, TextAlign.Right);
					text.DrawText(GameFonts.Tiny_White, enemy.TimeBonus.ToString(), 392, 70, TextAlign.Right);
					// Both counters are indexed by attack and difficulty; seen is raised in
					// Update_StartAttack and capped in Update_Attack, neither of them during
					// replays.
					int timesSeen =
						GameData.Instance.dataScore.spellTimesSeen[enemy.CurrentAttack]
							[(int)GameData.Instance.DifficultySetting];
					int timesCapped =
						GameData.Instance.dataScore.spellTimesCapped[enemy.CurrentAttack]
							[(int)GameData.Instance.DifficultySetting];
					// The captures figure is capped at 99 for display; the seen figure is not, so
					// 5 captures over 12 tries shows 5/12.
					timesCapped = Math.Min(timesCapped, 99);

					string history = timesCapped + "/" + timesSeen;
					text.DrawText(GameFonts.Tiny_Purple, "History", 354, 80, TextAlign.Right);
					text.DrawText(GameFonts.Tiny_White, history, 392, 80, TextAlign.Right);
				}
			}
			// Status line at top of the screen during boss phases
			text.DrawText(GameFonts.Tiny_Cyan, enemy.Name, 32, 35);
			// One pip per remaining attack, 9 pixels apart from x 34.
			for (int i = 0; i < enemy.AttacksLeft; i++)
			{
				spriteAttackLeft.X = 34 + i * 9;
				spriteAttackLeft.Y = 48;
				spriteAttackLeft.Draw();
			}
			// Scaling by the texture width makes the bar 340 pixels long at full HP whatever the
			// texture size; at 0.5 HP it is 170 pixels.
			spriteAttackHP.X_Scale = curHPSpritePercentage * 340 / spriteAttackHP.SourceRectangle.Width;
			spriteAttackHP.Draw();
			GameFonts timerFont = GameFonts.Tiny_White;
			// The timer turns red at 10 seconds or less after rounding and is shown as two digits,
			// never below 00.
			if (Math.Round(enemy.TimeLeft) <= 10)
				timerFont = GameFonts.Tiny_Red;
			
			text.DrawText(timerFont, Math.Round(Math.Max(enemy.TimeLeft,0)).ToString("00"), 377, 20);
			graphics.Sprite.End();
		}

		/// <summary>
		/// Plays while timerSpellAnimation counts down from 180, set in Update_StartAttack; every
		/// position below is a function of the timer, so the bars scroll and the portrait slides as
		/// it falls.
		/// </summary>
		private void DrawStartSpellAnimation()
		{
			if (timerSpellAnimation > 0)
			{
				#region VBar (horizontal)
				// The vertical strip fades up to at most 60 while the timer is above 40, then
				// loses 1 per frame.
				if (timerSpellAnimation > 40)
					spriteSpellVBar.Opacity = Math.Min(spriteSpellVBar.Opacity + 5, 60);
				else
					spriteSpellVBar.Opacity -= 1;
				spriteSpellVBar.X = 300;
				// Y = −2 × timer moves the strip downward as the timer falls. It is drawn once at
				// that Y, whole tiles that end above y 20 are skipped, then further tiles are
				// drawn while they fit inside 460. At timer 180 that gives Y = −360, then 80.
				spriteSpellVBar.Y = -2 * timerSpellAnimation;
				spriteSpellVBar.Draw();
				while (spriteSpellVBar.Y + spriteSpellVBar.SourceRectangle.Height <= 20)
					spriteSpellVBar.Y += spriteSpellVBar.SourceRectangle.Height;
				while (spriteSpellVBar.Y + spriteSpellVBar.SourceRectangle.Height <= 460)
				{
					spriteSpellVBar.Y += spriteSpellVBar.SourceRectangle.Height;
					spriteSpellVBar.Draw();
				}
				#endregion
				#region Portrait
				// The portrait fades in by 4 up to 240 while the timer is above 60, then fades out
				// by 4 per frame.
				if (timerSpellAnimation > 60)
					spriteSpellPortrait.Opacity = Math.Min(spriteSpellPortrait.Opacity + 4, 240);
				else
					spriteSpellPortrait.Opacity -= 4;
				spriteSpellPortrait.X = 295;
				// Y = 2 × timer − 60 slides the portrait upward: 300 at timer 180, 60 at timer 60.
				spriteSpellPortrait.Y = 20 + 2 * timerSpellAnimation - 80;
				spriteSpellPortrait.Draw();
				#endregion
				#region HBars (vertical)
				// dist = 1.5 × timer, 270 pixels at timer 180, shrinking to 0.
				float dist = 1.5f * (float)timerSpellAnimation;

				if (timerSpellAnimation > 40)
					spriteSpellHBar.Opacity = Math.Min(spriteSpellVBar.Opacity + 10, 255);
				else
					spriteSpellHBar.Opacity -= 6;
				spriteSpellHBar.Y = 355;
				// Three rows at Y 355, 380 and 405. The middle row is offset by +dist and the
				// others by −dist from −500; whole tiles ending left of 30 are skipped, then tiles
				// are drawn rightward until they pass 410.
				for (int i = 0; i < 3; i++)
				{
					// Horizontal "parallax" factor; inner bar stays together, outer bars come together.
					spriteSpellHBar.X = -500 + ((i == 1) ? dist : -dist);
					while (spriteSpellHBar.X + spriteSpellHBar.SourceRectangle.Width < 30)
						spriteSpellHBar.X += spriteSpellHBar.SourceRectangle.Width;
					spriteSpellHBar.Draw();
					while (spriteSpellHBar.X + spriteSpellHBar.SourceRectangle.Width <= 410)
					{
						spriteSpellHBar.X += spriteSpellHBar.SourceRectangle.Width;
						spriteSpellHBar.Draw();
					}
					spriteSpellHBar.Y += 25;
				}
				#endregion
			}
		}

		/// <summary>
		/// timerStageNameDisplay starts at 240: the title fades in by 4 during the first 60 frames,
		/// holds, then fades out by 5 during the last 60.
		/// </summary>
		private void DrawStageName()
		{
			if (timerStageNameDisplay > 0)
			{
				if (timerStageNameDisplay > 180)
					spriteStageName.Opacity += 4;
				else if (timerStageNameDisplay < 60)
					spriteStageName.Opacity -= 5;
				spriteStageName.Draw();
			}
		}
		/// <summary>
		/// Outside the bonus phase the stage-clear panel only fades out if still visible; in the
		/// bonus phase it fades in by 5 and the figures appear only once it is fully opaque.
		/// </summary>
		private void DrawBonus()
		{
			if (currentPhase != GamePhases.EndStageBonus)
			{
				if (spriteStageClear.Opacity > 0)
				{
					spriteStageClear.Opacity -= 5;
					spriteStageClear.Draw();
				}
				return;
			}
			spriteStageClear.Opacity += 5;
			spriteStageClear.Draw();
			if (spriteStageClear.Opacity < 255)
				return;

			// Rows are 24 pixels apart, with extra gaps of 15 before the difficulty row and 30
			// before the total; labels start at x 80 and values are right-aligned at x 330.
			int x0 = 80;
			int y0 = 150;
			int gap = 24;
			int width = 250;

			text.DrawText(GameFonts.Mono22_Yellow, "Clear Bonus:", x0, y0);
			text.DrawText(GameFonts.Mono22_Yellow, "Life Bonus :", x0, y0 + gap);
			text.DrawText(GameFonts.Mono22_Yellow, "Graze Bonus:", x0, y0 + gap * 2);
			string difficultyName = "";
			switch (GameData.Instance.DifficultySetting)
			{
				case GameData.Difficulty.Easy: difficultyName = "Easy"; break;
				case GameData.Difficulty.Normal: difficultyName = "Normal"; break;
				case GameData.Difficulty.Hard: difficultyName = "Hard"; break;
				case GameData.Difficulty.Extra: difficultyName = "Extra"; break;
			}
			text.DrawText(GameFonts.Mono22_Yellow, difficultyName + " Diff.:", x0, y0 + 15 + gap * 3);
			text.DrawText(GameFonts.Mono22_Yellow, "Total Bonus:", x0, y0 + 30 + gap * 4);
			// The "0,0" format with invariant culture groups thousands with commas (12345 →
			// "12,345") but turns 0 into "00", which is why the lives and graze values check for
			// 0.
			string bonusClearSt = bonusClear.ToString("0,0", System.Globalization.CultureInfo.InvariantCulture);
			string bonusLivesSt = (bonusLives == 0) ? "0" : bonusLives.ToString("0,0", System.Globalization.CultureInfo.InvariantCulture);
			string bonusGrazeSt = (bonusGraze == 0) ? "0" : bonusGraze.ToString("0,0", System.Globalization.CultureInfo.InvariantCulture);
			string bonusTotalSt = bonusTotal.ToString("0,0", System.Globalization.CultureInfo.InvariantCulture);

			text.DrawText(GameFonts.Mono22_White, bonusClearSt, x0 + width, y0, TextAlign.Right);
			text.DrawText(GameFonts.Mono22_White, bonusLivesSt, x0 + width, y0 + gap, TextAlign.Right);
			text.DrawText(GameFonts.Mono22_White, bonusGrazeSt, x0 + width, y0 + gap * 2, TextAlign.Right);

			// The multiplier is shown with one decimal, e.g. "x1.5" on Hard.
			text.DrawText(GameFonts.Mono22_White, "x" + bonusFactor.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture), x0 + width, y0 + gap * 3 + 15, TextAlign.Right);
			text.DrawText(GameFonts.Mono22_White, bonusTotalSt, x0 + width, y0 + gap * 4 + 30, TextAlign.Right);

		}

		/// <summary>
		/// Debug view: every playfield pixel is tested as a radius-1 circle against every enemy
		/// bullet and painted with one of three 1-pixel texels: column 0 for a hit, 1 for a graze,
		/// 2 for neither. That is 167,200 tests per bullet per frame.
		/// </summary>
		private void Draw_DebugShowHit()
		{
			GameSprite spr = new GameSprite(graphics);
			spr.TextureName = "UI/debug_hit.png";
			spr.Opacity = 128;
			graphics.Sprite.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
			for (int i = 0; i < 380; i++)
				for (int j = 0; j < 440; j++)
				{
					spr.X = i;
					spr.Y = j;
					// The circle sits at the pixel's center; a Hit from any bullet outranks a
					// Graze or GrazeAgain from another.
					CollCircle c = new CollCircle(i + .5f, j + .5f, 1);
					CollisionResult result = CollisionResult.None;
					for (int k = 0; k < bulletList.Count; k++)
					{
						Bullet bullet = bulletList[k];
						if (bullet.Owner == BulletOwner.Enemy)
						{
							CollisionResult res = bullet.CheckCollision(c);
							if (res == CollisionResult.Hit)
								result = CollisionResult.Hit;
							else if (res == CollisionResult.Graze || res == CollisionResult.GrazeAgain)
								if (result != CollisionResult.Hit)
									result = CollisionResult.Graze;
						}
					}
					if (result == CollisionResult.Hit)
					{
						spr.SourceRectangle = new Rectangle(0, 0, 1, 1);
						spr.Draw();
					}
					else if (result == CollisionResult.Graze)
					{
						spr.SourceRectangle = new Rectangle(1, 0, 1, 1);
						spr.Draw();
					}
					else
					{
						spr.SourceRectangle = new Rectangle(2, 0, 1, 1);
						spr.Draw();
					}
				}
			graphics.Sprite.End();
		}

		/// <summary>
		/// Fetches, and discards, the bullet sheets plus the spell backgrounds and portraits for
		/// the current stage, or for the Extra fights, before they are needed; stages outside 1–10
		/// only get the bullet sheets.
		/// </summary>
		private void PreloadStageGraphics()
		{
			graphics.GetTexture("Bullet/bullets.png");
			graphics.GetTexture("Bullet/bullet_big.png");

			if (GameData.Instance.DifficultySetting == GameData.Difficulty.Extra)
			{
				graphics.GetTexture("Background/rage_enma1.jpg");
				graphics.GetTexture("Background/rage_enma2.png");
				graphics.GetTexture("Background/rage_herelia.jpg");
				graphics.GetTexture("Portraits/Enma.png");
				graphics.GetTexture("Portraits/Herelia.png");
			}
			else
				switch (GameData.Instance.CurrentStage)
				{
					case 1:
					case 2:
					case 3:
						graphics.GetTexture("Background/rage_charon1.jpg");
						graphics.GetTexture("Background/rage_charon2.png");
						graphics.GetTexture("Background/rage_gar1.jpg");
						graphics.GetTexture("Background/rage_gar2.png");
						graphics.GetTexture("Background/rage_lin1.jpg");
						graphics.GetTexture("Background/rage_lin2.jpg");
						graphics.GetTexture("Background/rage_maurice1.jpg");
						graphics.GetTexture("Background/rage_maurice2.png");
						graphics.GetTexture("Background/rage_melanie1.jpg");
						graphics.GetTexture("Background/rage_melanie2.png");
						graphics.GetTexture("Background/rage_sinu1.jpg");
						graphics.GetTexture("Background/rage_sinu2.png");
						graphics.GetTexture("Background/rage_wendy1.jpg");
						graphics.GetTexture("Background/rage_wendy2.png");
						graphics.GetTexture("Background/rage_wilson.jpg");
						graphics.GetTexture("Portraits/Garrick_R.png");
						graphics.GetTexture("Portraits/Maurice_R.png");
						graphics.GetTexture("Portraits/Melanie_R.png");
						graphics.GetTexture("Portraits/Lin_R.png");
						break;
					case 4:
						graphics.GetTexture("Background/rage_alexander1.jpg");
						graphics.GetTexture("Background/rage_alexander2.png");
						graphics.GetTexture("Portraits/Alexander.png");
						break;
					case 5:
						graphics.GetTexture("Background/rage_natasha1.jpg");
						graphics.GetTexture("Background/rage_natasha2.png");
						graphics.GetTexture("Portraits/Natasha.png");
						break;
					case 6:
						graphics.GetTexture("Background/rage_sarosh1.jpg");
						graphics.GetTexture("Background/rage_sarosh2.jpg");
						graphics.GetTexture("Background/rage_sarosh3.png");
						graphics.GetTexture("Background/rage_sarosh4.png");
						graphics.GetTexture("Portraits/Sarosh.png");
						break;
					case 7:
						graphics.GetTexture("Background/rage_enma1.jpg");
						graphics.GetTexture("Background/rage_enma2.png");
						graphics.GetTexture("Portraits/Enma.png");
						break;
					case 8:
						graphics.GetTexture("Background/rage_romulus1.jpg");
						graphics.GetTexture("Background/rage_romulus2.jpg");
						graphics.GetTexture("Portraits/Romulus.png");
						graphics.GetTexture("Portraits/Remus.png");
						break;
					case 9:
						graphics.GetTexture("Background/rage_lila1.jpg");
						graphics.GetTexture("Background/rage_lila2.jpg");
						graphics.GetTexture("Portraits/Lila.png");
						break;
					case 10:
						graphics.GetTexture("Background/rage_edgar1.jpg");
						graphics.GetTexture("Portraits/Edgar.png");
						break;
				}
		}
		/// <summary>
		/// Releases everything this state created: dialogue, all list members, player, hitbox and
		/// every UI sprite.
		/// </summary>
		public void Dispose()
		{
			if (dialogueManager != null)
				dialogueManager.Dispose();
			foreach (Bullet bullet in bulletList)
				bullet.Dispose();
			foreach (Enemy enemy in enemyList)
				enemy.Dispose();
			foreach (GameEntity entity in entityList)
				entity.Dispose();
			foreach (BackgroundLayer bg in backgroundList)
				bg.Dispose();
			foreach (BackgroundLayer bg in spellBackgroundList)
				bg.Dispose();

			player.Dispose();
			hitBox.Dispose();

			spriteUIBottom.Dispose();
			spriteUITop.Dispose();
			spriteUILeft.Dispose();
			spriteUIRight.Dispose();
			spriteBlackScreen.Dispose();
			spriteBlackGame.Dispose();
			spritePauseGame.Dispose();
			spriteEscapeGame.Dispose();
			spriteGameOver.Dispose();
			spriteDifficulty.Dispose();
			spriteLife.Dispose();
			spriteAttackHP.Dispose();
			spriteAttackLeft.Dispose();
			spriteAttackNameBar.Dispose();
			spriteAttackNameBG.Dispose();
			spriteSpellPortrait.Dispose();
			spriteSpellVBar.Dispose();
			spriteSpellHBar.Dispose();
			spriteStageName.Dispose();
			spriteWipeBar.Dispose();
			spriteStageClear.Dispose();
			spriteEnemyPos.Dispose();
			spriteEscapeMenuBack.Dispose();
			foreach (BaseSprite sprite in spriteEscapeMenuList)
				sprite.Dispose();
			foreach (BaseSprite sprite in spriteEscapeMenuConfirmList)
				sprite.Dispose();
		}

		/// <summary>
		/// Backing field for Score; InitializeObjects and replay restore write it directly, which
		/// skips the extra-life check in the setter.
		/// </summary>
		long _score;
		private long Score
		{
			get { return _score; }
			set
			{
				// An extra life is checked only when the score rises, through
				// GameData.CheckExtraLife with the old and new totals; lives never exceed 8, but
				// the sound still plays at the cap.
				if (value > _score && GameData.CheckExtraLife(_score, value))
				{
					sound.PlaySound("sfx-extralife.wav", 0f, 1.5f);
					lives = Math.Min(lives+1,8);
				}
				_score = value;
			}
		}

		/// <summary>
		/// hiscore is read once at start from the top scoreboard entry for this difficulty.
		/// </summary>
		long hiscore;
		int scoreGraze;
		/// <summary>
		/// Items collected this stage; reset when the next stage starts, and passed to
		/// GetBonusItemScore so each item's value depends on how many came before it.
		/// </summary>
		int scoreBonusItems;
		int lives;
		/// <summary>
		/// Spells finished with a time bonus during this run; stored with the scoreboard entry.
		/// </summary>
		int spellsCapped;

		/// <summary>
		/// Score breakdown accumulators: added to during play and zeroed when the stage bonus is
		/// accepted.
		/// </summary>
		float test_scoreSpellBonus;
		float test_scoreItemBonus;
		float test_scoreDamage;
		float test_scoreGraze;

		/// <summary>
		/// The attack under test; HandleGameOver and the restart path treat any value other than
		/// None as attack-test mode.
		/// </summary>
		GameData.EnemyAtks testAttack;

		/// <summary>
		/// Charge for the wipe, capped at 1 with no lower clamp. A sound plays when a rise crosses
		/// 0.6 or reaches 1; if one step crosses both, only the full-charge sound plays, e.g. 0.55
		/// → 1.0.
		/// </summary>
		private float WipeCharge
		{
			get { return _wipeCharge; }
			set
			{
				float oldCharge = _wipeCharge;
				_wipeCharge = (float)Math.Min(1.0, value);

				if (oldCharge < 1.0 && _wipeCharge == 1.0)
					sound.PlaySound("sfx-wipe_100.wav", -0.75f);
				else if (oldCharge < 0.6 && _wipeCharge >= 0.6)
					sound.PlaySound("sfx-wipe_60.wav", -0.75f);
			}
		}

		/// <summary>
		/// Engine helpers handed in by Initialize and passed on to every object this state creates.
		/// </summary>
		GraphicsHelper graphics;
		InputHelper input;
		SoundHelper sound;
		TextHelper text;

		/// <summary>
		/// Null whenever no dialogue is running; Update_Dialogue treats null as "dialogue done".
		/// </summary>
		private DialogueManager dialogueManager;

		/// <summary>
		/// Player is created with RegisterBullet and RegisterEntity as callbacks, which is how its
		/// shots and effects reach the lists below.
		/// </summary>
		Player player;
		/// <summary>
		/// Positioned every frame by player.UpdateHitbox, even during the stage-end phases.
		/// </summary>
		GameSprite hitBox;
		/// <summary>
		/// enemyList[0] is the enemy that drives HP, timer, attack order and the status line; a
		/// second enemy (stage 8) only follows it through Prepare/Start/StopAttack.
		/// </summary>
		List<Enemy> enemyList;
		List<Bullet> bulletList;
		List<GameEntity> entityList;
		/// <summary>
		/// The most recent wipe; UpdateCollisions uses it while it is not disposed to convert
		/// bullets and to stop charge gains.
		/// </summary>
		GameEntity wipeEntity;

		/// <summary>
		/// Stage layers are rebuilt by CreateStageBackground; spell layers come from the enemy per
		/// spell and are dropped when a non-spell attack follows.
		/// </summary>
		List<BackgroundLayer> backgroundList;
		List<BackgroundLayer> spellBackgroundList;

		#endregion

		/// <summary>
		/// preDialoguePhase records which phase opened the dialogue so Update_Dialogue knows where
		/// to continue.
		/// </summary>
		GamePhases currentPhase;
		GamePhases preDialoguePhase;
		long frame;

		/// <summary>
		/// escapeMenuIndex: 0 resume, 1 restart, 2 quit. escapeMenuConfirmIndex: 0 confirm, 1 back,
		/// drawn by confirm entries 1 and 2.
		/// </summary>
		int escapeMenuIndex;
		int escapeMenuConfirmIndex;
		bool escapeMenuConfirmShowing;

		// Various bools
		bool isPaused;
		/// <summary>
		/// While true, Update hands the whole frame to Update_EscapeMenu and the game does not
		/// advance.
		/// </summary>
		bool isEscaped;

		/// <summary>
		/// Stages 1–3 and Extra have two fights: false means the next fight is the midboss, true
		/// the boss. Cleared when a new stage starts.
		/// </summary>
		bool foughtMidboss;

		// Debug internals
		Fps fps;
		/// <summary>
		/// debug_showhit enables the per-pixel hit map in Draw; debug_invincible ignores bullet
		/// hits on the player.
		/// </summary>
		bool debug_showhit;
		bool debug_invincible;

		/// <summary>
		/// Typical order: StartStage → Dialogue → EnemyApproach → Dialogue → StartAttack → Attack →
		/// EndAttack, looping back to StartAttack per attack, to EnemyApproach for a second fight,
		/// or through Dialogue to EndStage → EndStageBonus → next StartStage or BeforeEnding.
		/// </summary>
		private enum GamePhases
		{
			StartStage, // displays start of stage animation
			EnemyApproach, // shows enemy and lets it approach player
			Dialogue, // shows dialogue
			StartAttack, // prepares the next attack, shows start of attack animation, then moves to attack phase
			Attack, // allows enemies to attack at their own times and finishes up enemies when the attack is done
			EndAttack, // moves on to the next attack, the next enemy or the end of the stage
			EndStage, // removes the enemies and calculates the stage bonus
			EndStageBonus, // shows the bonus score, then moves to next stage or state.
			EndAttackTest, // after attack test
			BeforeEnding, // called right before ending
		}



		/// <summary>
		/// pauseTimer holds play for 20 frames after resuming; playerDeathTimer runs 60 frames from
		/// a hit to respawn; afterDeathTimer runs the 40-frame bullet clear; timerEnemyHitSound
		/// limits the hit sound; gameoverTimer runs 240 frames before leaving.
		/// </summary>
		int pauseTimer;
		int playerDeathTimer;
		int afterDeathTimer;
		int timerEnemyHitSound;
		int gameoverTimer;
		public void Initialize(GraphicsHelper Graphics, InputHelper Input, TextHelper Text, SoundHelper Sound)
		{
			graphics = Graphics;
			input = Input;
			sound = Sound;
			text = Text;
			// Order matters: InitializeObjects needs the helpers just assigned, and the sprites
			// are built afterward.
			InitializeObjects();
			Initialize_Graphics();
		}

		private void InitializeObjects()
		{
			// Builds the lists, sets starting score and lives, sets up replay playback or
			// recording, and creates the player and hitbox before the first stage's background,
			// music and textures.
			fps = new Fps();
			bulletList = new List<Bullet>();
			entityList = new List<GameEntity>();
			enemyList = new List<Enemy>();

			backgroundList = new List<BackgroundLayer>();
			spellBackgroundList = new List<BackgroundLayer>();

			Score = 0;
			scoreGraze = 0;
			spellsCapped = 0;
			// Practice runs start with 8 spare lives, normal runs with 3.
			lives = GameData.Instance.IsPractice ? 8 : 3;

			// Goes through the setter, but from 0 to 0 no threshold is crossed, so no sound plays.
			WipeCharge = 0;

			test_scoreSpellBonus = 0;
			test_scoreItemBonus = 0;
			test_scoreDamage = 0;
			test_scoreGraze = 0;

			// Playback restores the stage's recorded starting state straight into the fields and
			// reseeds the game random number generator with the recorded seed, so the run repeats
			// the recorded one.
			if (GameData.Instance.IsPlayingReplay)
			{
				GameData.PlayerChars ch;
				input.Replay.GetStageInitialState(GameData.Instance.CurrentStage, out ch, out _score, out scoreGraze, out scoreBonusItems, out lives,out _wipeCharge);
				GameData.Instance.CurrentCharacter = ch;

				GameData.Instance.ResetGameRandom(input.Replay.RandomSeed);
				input.EnableReplay = true;
			}
			else
			{
				// A normal run starts a fresh recording; StartNewStageReplay stores the starting
				// values and a new seed for this stage.
				input.SetReplay(new GameReplay());
				StartNewStageReplay();
			}
			player = new Player(graphics, sound, RegisterBullet, RegisterEntity);
			player.X = 190;
			player.Y = 400;
			player.Input = input;
			player.ResetCharacter();
			hitBox = new GameSprite(graphics);
			hitBox.TextureName = "Player/Hitbox.png";
			hitBox.Ox = 4;
			hitBox.Oy = 4;
			// Scoreboard entries are kept in descending order by StoreScoreInScoreboard, so entry
			// 0 is the best score for this difficulty.
			hiscore = GameData.Instance.dataScore.scoreboards[(int)GameData.Instance.DifficultySetting].Entries[0].Score;
			currentPhase = GamePhases.StartStage;
			ShowBlackScreen = false;
			CreateStageBackground(GameData.Instance.CurrentStage);
			StartAmbientMusic(GameData.Instance.CurrentStage);
			PreloadStageGraphics();
			// 100 frames of world updates pass before Update_StartStage runs, covering the
			// 51-frame fade in from black.
			wait = 100;
		}

		/// <summary>
		/// Extra always uses one track; otherwise stages up to 3, 4, 5–6, 7–9 and 10 or above each
		/// have their own.
		/// </summary>
		private void StartAmbientMusic(int stage)
		{
			if (GameData.Instance.DifficultySetting == GameData.Difficulty.Extra)
				sound.PlayMusic("amb-underworld-c.mp3");
			else
			{
				if (stage <= 3)
					sound.PlayMusic("amb-wind-c.mp3");
				else if (stage <= 4)
					sound.PlayMusic("amb-lab-c.mp3");
				else if (stage <= 6)
					sound.PlayMusic("amb-forest-c.mp3");
				else if (stage <= 9)
					sound.PlayMusic("amb-underworld-novoice-c.mp3");
				else
					sound.PlayMusic("amb-underworld-c.mp3");
			}
		}

		/// <summary>
		/// The old stage layers are disposed before the list is rebuilt; a stage number with no
		/// case leaves the background empty.
		/// </summary>
		private void CreateStageBackground(int stage)
		{
			foreach (BackgroundLayer bg in backgroundList)
				bg.Dispose();
			backgroundList.Clear();

			BackgroundLayer layer;
			// Extra uses its own two layers whatever the stage number and returns before the
			// switch.
			if (GameData.Instance.DifficultySetting == GameData.Difficulty.Extra)
			{
				layer = new BackgroundLayer(graphics);
				layer.TextureName = "Background/bg_stagee_1.jpg";
				layer.SourceRectangle = new Rectangle(0, 0, 380, 715);
				layer.SpeedY = 2;
				layer.MovetypeY = BGMoveTypes.Wrap;
				backgroundList.Add(layer);

				layer = new BackgroundLayer(graphics);
				layer.TextureName = "Background/bg_stagee_2.png";
				layer.SourceRectangle = new Rectangle(0, 0, 380, 715);
				layer.SpeedY = 3;
				layer.MovetypeY = BGMoveTypes.Wrap;
				backgroundList.Add(layer);
				return;
			}

			switch (stage)
			{
				// Stage −1 (attack test) shares the layers of stages 1–3.
				case -1:
				case 1:
				case 2:
				case 3:
					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage1_1.jpg";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 800);
					layer.SpeedY = 4;
					layer.MovetypeY = BGMoveTypes.Wrap;
					backgroundList.Add(layer);

					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage1_2.png";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 800);
					layer.Opacity = 160;
					layer.SpeedY = 7;
					layer.MovetypeY = BGMoveTypes.Wrap;
					backgroundList.Add(layer);

					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage1_3.png";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 800);
					layer.Opacity = 160;
					layer.SpeedY = 9;
					layer.MovetypeY = BGMoveTypes.Wrap;
					backgroundList.Add(layer);
					break;
				case 4:
					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage2_1.jpg";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 440);
					backgroundList.Add(layer);

					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage2_2.png";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 440);
					layer.SetBaseOpacity(96);
					layer.SpeedOpacity = 300;
					layer.ExtentOpacity = 96;
					backgroundList.Add(layer);
					break;
				case 5:
					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage5_1.jpg";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 800);
					layer.SpeedY = 4;
					layer.MovetypeY = BGMoveTypes.Wrap;
					backgroundList.Add(layer);
					break;
				case 6:
					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage5_1.jpg";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 800);
					layer.SpeedY = 4;
					layer.MovetypeY = BGMoveTypes.Wrap;
					backgroundList.Add(layer);

					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage1_2.png";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 800);
					layer.SpeedY = 7;
					layer.Opacity = 160;
					layer.MovetypeY = BGMoveTypes.Wrap;
					backgroundList.Add(layer);

					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage1_3.png";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 800);
					layer.SpeedY = 9;
					layer.Opacity = 160;
					layer.MovetypeY = BGMoveTypes.Wrap;
					backgroundList.Add(layer);
					break;
				case 7:
					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage7_1.jpg";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 799);
					layer.SpeedY = 2;
					layer.MovetypeY = BGMoveTypes.Wrap;
					backgroundList.Add(layer);

					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage7_2.png";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 800);
					layer.SpeedY = 4;
					layer.Opacity = 96;
					layer.MovetypeY = BGMoveTypes.Wrap;
					backgroundList.Add(layer);

					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage7_3.png";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 800);
					layer.SpeedY = 3;
					layer.Opacity = 128;
					layer.MovetypeY = BGMoveTypes.Wrap;
					backgroundList.Add(layer);
					break;
				case 8:
					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage8_1.jpg";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 440);
					backgroundList.Add(layer);
					break;
				case 9:
					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage9_1.jpg";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 599);
					layer.SpeedY = 1.25f;
					layer.MovetypeY = BGMoveTypes.Wrap;
					backgroundList.Add(layer);

					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage9_2.png";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 440);
					layer.SpriteBlendType = BlendTypes.Add;
					backgroundList.Add(layer);
					break;
				case 10:
					layer = new BackgroundLayer(graphics);
					layer.TextureName = "Background/bg_stage10.jpg";
					layer.SourceRectangle = new Rectangle(0, 0, 380, 750);
					layer.MovetypeY = BGMoveTypes.Wrap;
					// Stage 10's layer starts 310 pixels up with MaxMoveY set to 310 and scrolls
					// at 0.5.
					layer.Y = -310;
					layer.MaxMoveY = -layer.Y;
					layer.SpeedY = 0.5f;
					backgroundList.Add(layer);
					break;
			}
		}

		/// <summary>
		/// Turns a freshly initialized state into a single-attack test. It must run after
		/// Initialize: it overrides the stage to −1, skips the stage intro by jumping to
		/// EnemyApproach with no wait, and gives 8 lives and a full wipe.
		/// </summary>
		public void StartAttackTest(GameData.EnemyAtks attack)
		{
			GameData.Instance.CurrentStage = -1;
			currentPhase = GamePhases.EnemyApproach;
			wait = 0;
			testAttack = attack;
			lives = 8;
			WipeCharge = 1;
			int backgroundStage;
			// The attack enum is ordered by enemy, so comparing against the first attack of each
			// group finds the background stage; an attack between Nat1 and Sar1 gets stage 5, and
			// Extra attacks fall back to 1.
			if (testAttack < GameData.EnemyAtks.Ale1) backgroundStage = 1;
			else if (testAttack < GameData.EnemyAtks.Nat1) backgroundStage = 4;
			else if (testAttack < GameData.EnemyAtks.Sar1) backgroundStage = 5;
			else if (testAttack < GameData.EnemyAtks.EnmS1) backgroundStage = 6;
			else if (testAttack < GameData.EnemyAtks.Rom1) backgroundStage = 7;
			else if (testAttack < GameData.EnemyAtks.Lil1) backgroundStage = 8;
			else if (testAttack < GameData.EnemyAtks.Edg1) backgroundStage = 9;
			else if (testAttack < GameData.EnemyAtks.Enx1) backgroundStage = 10;
			else backgroundStage = 1;
			CreateStageBackground(backgroundStage);

			sound.PlayMusic("01-midboss-c.mp3");
		}

		/// <summary>
		/// Both are passed to the player and enemies as callbacks; appends made during the update
		/// loops in Update are reached in the same frame because those loops re-read Count.
		/// </summary>
		public void RegisterBullet(Bullet b)
		{
			bulletList.Add(b);
		}
		public void RegisterEntity(GameEntity e)
		{
			entityList.Add(e);
		}

		/// <summary>
		/// Frame order: overlay fades, escape menu, pause and resume, death and game-over timers,
		/// world update, collisions, UI timers, then the phase step unless `wait` is still running.
		/// </summary>
		public IGameState Update()
		{
			Update_Graphics_UI();
			if (isEscaped)
				return Update_EscapeMenu();
			// The escaped case returned above, so this toggle only opens the menu; it is blocked
			// while paused or during game over.
			if (input.KeyTriggered(GameKeys.MenuEscape) && !isPaused && gameoverTimer <= 0)
			{
				isEscaped = !isEscaped;
				ShowEscapeOverlay = isEscaped;
				sound.PlaySound("sfx-pause.wav");
				if (isEscaped)
				{
					escapeMenuIndex = 0;
					// Opening always starts on entry 0, shown highlighted.
					spriteEscapeMenuList[0].SourceRectangle = new Rectangle(221, 0, 120, 40);
					// Replay input stops while the menu is up, and the replay is asked to cancel
					// the last frame, passing whether this run is being recorded.
					if (input.EnableReplay)
					{
						input.EnableReplay = false;
						input.Replay.CancelLastFrame(!GameData.Instance.IsPlayingReplay);
					}
				}
				else
					pauseTimer = 20;
			}

			// Pause is unavailable on the stage-bonus screen and during game over, and it suspends
			// replay input the same way.
			if (input.KeyTriggered(GameKeys.Pause) && currentPhase != GamePhases.EndStageBonus && gameoverTimer <= 0)
			{
				isPaused = !isPaused;
				ShowPauseOverlay = isPaused;
				sound.PlaySound("sfx-pause.wav");
				if (isPaused)
				{
					if (input.EnableReplay)
					{
						input.EnableReplay = false;
						input.Replay.CancelLastFrame(!GameData.Instance.IsPlayingReplay);
					}
				}
				else
					pauseTimer = 20;
			}
			// After a resume sets pauseTimer to 20, frames at 19 down to 1 are skipped; at exactly
			// 0 replay input is turned back on and that frame is skipped too. After that the timer
			// stays negative. It starts at 0, so the first frame goes to −1 and skips nothing.
			pauseTimer--;
			if (isPaused || isEscaped || pauseTimer > 0)
				return this;
			// During EndStage, replay input stays off because Update_EndStage turned it off.
			if (pauseTimer == 0 && currentPhase != GamePhases.EndStage)
			{
				input.EnableReplay = true;
				return this;
			}

			// 60 frames after a hit the player either respawns or, with no spare lives left, the
			// game-over sequence starts; with 3 spare lives the fourth hit ends the game.
			if (playerDeathTimer > 0)
			{
				playerDeathTimer--;
				if (playerDeathTimer == 0)
				{
					if (lives > 0)
					{
						lives--;
						player.Visible = true;
						player.isDead = false;
						player.InvincibilityTimer = 120;
						player.X = 190;
						// Respawn starts below the playfield and moves up to y 340, with 120
						// frames of invincibility and a 40-frame bullet clear.
						player.Y = 480;
						player.MoveTo(190, 340, 10);
						afterDeathTimer = 40;
						// A death leaves at least enough charge for a small wipe.
						if (WipeCharge < 0.6f)
							WipeCharge = 0.6f;
					}
					else
					{
						ShowGameoverOverlay = true;
						gameoverTimer = 240;
					}
				}
			}
			// Clears enemy bullets in a circle around (190, 380) whose radius grows as 800 × (40 −
			// timer) / 40: 20 pixels on the first frame, 800 on the last. Unwipable bullets and
			// player bullets stay; each removed bullet leaves a white fire effect.
			if (afterDeathTimer > 0)
			{
				afterDeathTimer--;
				for (int i = 0; i < bulletList.Count; i++)
				{
					Bullet bullet = bulletList[i];
					if (!bullet.Unwipable && bullet.Owner != BulletOwner.Player)
					{
						float dist = Tools.GetDistance(bullet.X, bullet.Y, 190, 380);
						if (dist < 800 * ((40 - afterDeathTimer) / 40f))
						{
							RegisterEntity(new EntityColourFire(graphics, sound, bullet.X, bullet.Y, BulletColor.White, true));
							bullet.Dispose();
							bulletList.RemoveAt(i);
							i--;
						}
					}
				}
			}
			
			// During game over nothing else updates. The black fade starts at 80 frames left and,
			// at 5 per frame, is complete about 29 frames before HandleGameOver leaves the state.
			if (gameoverTimer > 0)
			{
				gameoverTimer--;
				if (gameoverTimer == 0)
					return HandleGameOver();
				if (gameoverTimer == 80)
					ShowBlackScreen = true;

				return this;
			}

			// On the stage-end screens the player gets no input and does not move, while enemies,
			// backgrounds and effects keep updating.
			if (currentPhase != GamePhases.EndStage && currentPhase != GamePhases.EndStageBonus)
			{
				UpdateInput();
				player.Update(enemyList);
			}
			// The hitbox must follow the player before UpdateCollisions tests hits against the
			// player.
			player.UpdateHitbox(hitBox);
			foreach (Enemy enemy in enemyList)
				enemy.Update();
			foreach (BackgroundLayer bg in backgroundList)
				bg.Update();
			foreach (BackgroundLayer bg in spellBackgroundList)
				bg.Update();

			#region Destroy And Update Bullets And Entities
			// Disposed bullets are removed with i-- so the element shifted into slot i is not
			// skipped; this also removes bullets disposed earlier in the frame by attack ends or
			// wipes.
			for (int i = 0; i < bulletList.Count; i++)
			{
				Bullet b = bulletList[i];
				if (b != null && !b.Disposed)
					b.Update();
				if (b.Disposed)
				{
					bulletList.RemoveAt(i);
					i--;
				}
			}

			for (int i = 0; i < entityList.Count; i++)
			{
				GameEntity e = entityList[i];
				e.Update();
				// Only objects whose exact type is BonusItem are collected, within 20 pixels of
				// the player. The item is disposed here and then removed by the check below in the
				// same pass.
				if ((e.GetType() == typeof(BonusItem)) && Tools.GetDistance(e.X, e.Y, player.X, player.Y) < 20)
				{
					sound.PlaySound("sfx-item.wav", Tools.GetPanValue(player.X));
					e.Dispose();
					scoreBonusItems++;
					// The count rises before the value is looked up, so the first item of a stage
					// is priced at count 1.
					Score += GameData.Instance.GetBonusItemScore(scoreBonusItems);
					test_scoreItemBonus += GameData.Instance.GetBonusItemScore(scoreBonusItems);
					// Some items also charge the wipe, scaled by the character's ChargeFactor: at
					// factor 1, 0.0005 each, so 1200 such items reach the 0.6 threshold.
					if (((BonusItem)e).IncreasesWipe)
						WipeCharge += 0.0005f * GameData.Instance.GetProperties(GameData.Instance.CurrentCharacter).ChargeFactor;
				}
				if (e.Disposed)
				{
					entityList.RemoveAt(i);
					i--;
				}
			}
			#endregion

			// Collisions run after every object has moved this frame.
			UpdateCollisions();

			Update_Graphics_Game();

			// The world keeps running, but the phase logic waits; phase methods set `wait` to
			// space out animations and transitions.
			if (wait > 0)
			{
				wait--;
				return this;
			}
			switch (currentPhase)
			{
				case GamePhases.StartStage:
					Update_StartStage();
					break;
				case GamePhases.EnemyApproach:
					Update_EnemyApproach();
					break;
				case GamePhases.Dialogue:
					Update_Dialogue();
					break;
				case GamePhases.StartAttack:
					Update_StartAttack();
					break;
				case GamePhases.Attack:
					Update_Attack();
					break;
				case GamePhases.EndAttack:
					Update_EndAttack();
					break;
				case GamePhases.EndStage:
					Update_EndStage();
					break;
				case GamePhases.EndStageBonus:
					return Update_EndStageBonus();
				case GamePhases.BeforeEnding:
					return Update_BeforeEnding();
				// The test ended by defeat or from the menu; control returns to the main menu's
				// spell results for the current difficulty.
				case GamePhases.EndAttackTest:
					StateMainMenu menu = new StateMainMenu();
					menu.Initialize(graphics, input, text, sound);
					menu.GoToSpellResults((int)GameData.Instance.DifficultySetting);
					return menu;
			}

			return this;
		}

		/// <summary>
		/// Picks the screen to go to after game over and records the result: the attack test goes
		/// back to spell results, playback returns to the replay list, and a real run stores its
		/// score.
		/// </summary>
		IGameState HandleGameOver()
		{
			StateMainMenu menu = new StateMainMenu();
			menu.Initialize(graphics, input, text, sound);
			if (testAttack != GameData.EnemyAtks.None)
			{
				menu.GoToSpellResults((int)GameData.Instance.DifficultySetting);
				return menu;
			}
			if (GameData.Instance.IsPlayingReplay)
			{
				GameData.Instance.IsPlayingReplay = false;
				menu.GoToReplays();
			}
			else
			{
				// The final score goes into the replay before any menu shows it.
				input.Replay.finalScore = Score;

				// Practice keeps a best score per lead character, stage and difficulty instead of
				// using the scoreboard, and the replay screen gets rank −1.
				if (GameData.Instance.IsPractice)
				{
					GameData.PlayerChars ch = GameData.Instance.GetLeadCharacter();
					if (Score > GameData.Instance.dataScore.practiceHighscore[ch]
						[GameData.Instance.CurrentStage]
							[(int)GameData.Instance.DifficultySetting])
					{
						GameData.Instance.dataScore.practiceHighscore[ch]
						[GameData.Instance.CurrentStage]
							[(int)GameData.Instance.DifficultySetting]
								= Score;
					}
					menu.GoToReplays((int)GameData.Instance.DifficultySetting, -1);
				}
				else
				{
					int entryRank = StoreScoreInScoreboard(false);
					menu.GoToReplays((int)GameData.Instance.DifficultySetting, entryRank);
				}
			}
			return menu;
		}

		/// <summary>
		/// Inserts the current score into the descending board for this difficulty. It takes the
		/// first entry strictly lower, shifts the rest down and drops the last. Ties go below the
		/// existing equal score, e.g. [900, 500, 100] with 500 becomes [900, 500, 500]. Returns the
		/// slot, or −1 when the score does not place.
		/// </summary>
		int StoreScoreInScoreboard(bool completedGame)
		{
			DataScore.ScoreBoard board = GameData.Instance.dataScore.scoreboards[(int)GameData.Instance.DifficultySetting];
			for (int i = 0; i < board.Entries.Length; i++)
			{
				if (board.Entries[i].Score < Score)
				{
					for (int j = board.Entries.Length - 1; j > i; j--)
						board.Entries[j] = board.Entries[j - 1];
					board.Entries[i] = new DataScore.ScoreEntry();
					board.Entries[i].Score = Score;
					board.Entries[i].Character = GameData.Instance.GetLeadCharacter();
					// "C" marks a completed run; otherwise the stage reached is stored as text.
					if (completedGame)
						board.Entries[i].Result = "C";
					else
						board.Entries[i].Result = (GameData.Instance.CurrentStage).ToString();
					board.Entries[i].Name = GameData.Instance.dataScore.lastUsedName;
					board.Entries[i].Date = DateTime.Now;
					board.Entries[i].SpellsCapped = spellsCapped;
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Two levels: the main list (resume, restart, quit) and a yes/back confirmation for
		/// restart and quit. Highlights are shown by swapping each entry's source between x 101 and
		/// x 221 on the same row.
		/// </summary>
		private IGameState Update_EscapeMenu()
		{
			// In the confirmation, choice k is drawn by confirm entry k + 1, at row 160 + k × 40.
			if (escapeMenuConfirmShowing)
			{
				if (input.KeyRepeated(GameKeys.MenuDown))
				{
					sound.PlaySound("sfx-menu_cursor.wav");
					// Moving between the two choices wraps with modulo 2; the old choice is
					// un-highlighted before the index changes.
					spriteEscapeMenuConfirmList[escapeMenuConfirmIndex + 1].SourceRectangle = new Rectangle(101, 160 + escapeMenuConfirmIndex * 40, 120, 40);
					escapeMenuConfirmIndex = (escapeMenuConfirmIndex + 1) % 2;
					spriteEscapeMenuConfirmList[escapeMenuConfirmIndex+1].SourceRectangle = new Rectangle(221, 160 + escapeMenuConfirmIndex * 40, 120, 40);
				}
				else if (input.KeyRepeated(GameKeys.MenuUp))
				{
					sound.PlaySound("sfx-menu_cursor.wav");
					spriteEscapeMenuConfirmList[escapeMenuConfirmIndex + 1].SourceRectangle = new Rectangle(101, 160 + escapeMenuConfirmIndex * 40, 120, 40);
					escapeMenuConfirmIndex = (escapeMenuConfirmIndex - 1 + 2) % 2;
					spriteEscapeMenuConfirmList[escapeMenuConfirmIndex + 1].SourceRectangle = new Rectangle(221, 160 + escapeMenuConfirmIndex * 40, 120, 40);
				}
				else if (input.KeyTriggered(GameKeys.MenuCancel))
				{
					// Back out to the main list and re-highlight the entry that opened the
					// confirmation.
					sound.PlaySound("sfx-menu_return.wav");
					escapeMenuConfirmShowing = false;
					spriteEscapeMenuList[escapeMenuIndex].SourceRectangle = new Rectangle(221, 0+escapeMenuIndex * 40, 120, 40);
				}
				else if (input.KeyTriggered(GameKeys.MenuConfirm))
				{
					spriteEscapeMenuList[escapeMenuIndex].SourceRectangle = new Rectangle(101, 0 + escapeMenuIndex * 40, 120, 40);
					// Choice 1 is "back" and behaves like cancel.
					if (escapeMenuConfirmIndex == 1)
					{
						sound.PlaySound("sfx-menu_return.wav");
						escapeMenuConfirmShowing = false;
						spriteEscapeMenuList[escapeMenuIndex].SourceRectangle = new Rectangle(221, 0 + escapeMenuIndex * 40, 120, 40);
					}
					else if (escapeMenuConfirmIndex == 0)
					{
						// Confirmed restart; never taken during playback.
						if (escapeMenuIndex == 1)
						{
							if (!GameData.Instance.IsPlayingReplay)
							{
								sound.PlaySound("sfx-menu_accept.wav");
								// A non-practice restart counts a try for this lead character and
								// difficulty, unless this is an attack test, and restarts from
								// stage 1; practice restarts the same stage.
								if (!GameData.Instance.IsPractice)
								{
									if (testAttack == GameData.EnemyAtks.None)
										GameData.Instance.dataScore.diffTried[GameData.Instance.GetLeadCharacter()][(int)GameData.Instance.DifficultySetting]++;
									GameData.Instance.CurrentStage = 1;
								}

								// A whole new gameplay state replaces this one; for an attack
								// test, StartAttackTest is called again so the same attack is
								// rebuilt.
								StateGameplay state = new StateGameplay();
								state.Initialize(graphics, input, text, sound);
								if (testAttack != GameData.EnemyAtks.None)
									state.StartAttackTest(testAttack);
								return state;

							}
						}
						// Confirmed quit: playback is ended, scores are saved and the main menu
						// takes over.
						if (escapeMenuIndex == 2)
						{
							sound.PlaySound("sfx-menu_accept.wav");
							GameData.Instance.IsPlayingReplay = false;
							GameData.Instance.SaveScore(null);
							StateMainMenu menu = new StateMainMenu();
							menu.Initialize(graphics, input, text, sound);
							return menu;

						}
					}
				}
			}
			else
			{
				// The main list wraps with modulo 3.
				if (input.KeyRepeated(GameKeys.MenuDown))
				{
					sound.PlaySound("sfx-menu_cursor.wav");
					spriteEscapeMenuList[escapeMenuIndex].SourceRectangle = new Rectangle(101, 0 + escapeMenuIndex * 40, 120, 40);
					escapeMenuIndex = (escapeMenuIndex + 1) % 3;
					spriteEscapeMenuList[escapeMenuIndex].SourceRectangle = new Rectangle(221, 0 + escapeMenuIndex * 40, 120, 40);
				}
				else if (input.KeyRepeated(GameKeys.MenuUp))
				{
					sound.PlaySound("sfx-menu_cursor.wav");
					spriteEscapeMenuList[escapeMenuIndex].SourceRectangle = new Rectangle(101, 0 + escapeMenuIndex * 40, 120, 40);
					escapeMenuIndex = (escapeMenuIndex-1+3) % 3;
					spriteEscapeMenuList[escapeMenuIndex].SourceRectangle = new Rectangle(221, 0 + escapeMenuIndex * 40, 120, 40);
				}
				else if (input.KeyTriggered(GameKeys.MenuCancel))
				{
					sound.PlaySound("sfx-menu_return.wav");
					isEscaped = false;
				}
				else if (input.KeyTriggered(GameKeys.MenuConfirm))
				{
					spriteEscapeMenuList[escapeMenuIndex].SourceRectangle = new Rectangle(101, 0 + escapeMenuIndex * 40, 120, 40);
					// Resume closes the menu; the shared closing code below then adds the 20-frame
					// resume delay.
					if (escapeMenuIndex == 0)
					{
						sound.PlaySound("sfx-menu_return.wav");
						isEscaped = false;
					}

					// Restart cannot be chosen in playback: an error sound plays and the entry
					// stays highlighted.
					if (escapeMenuIndex == 1)
					{
						if (GameData.Instance.IsPlayingReplay)
						{
							sound.PlaySound("sfx-menu_error.wav");
							spriteEscapeMenuList[escapeMenuIndex].SourceRectangle = new Rectangle(221, 0 + escapeMenuIndex * 40, 120, 40);
						}
						else
						{
							sound.PlaySound("sfx-menu_accept.wav");
							escapeMenuConfirmShowing = true;
							// The confirmation opens with "back" (choice 1) highlighted.
							escapeMenuConfirmIndex = 1;
							spriteEscapeMenuConfirmList[1].SourceRectangle = new Rectangle(101, 120 + 1 * 40, 120, 40);
							spriteEscapeMenuConfirmList[2].SourceRectangle = new Rectangle(221, 0 + 5 * 40, 120, 40);
						}
					}
					if (escapeMenuIndex == 2)
					{
						sound.PlaySound("sfx-menu_accept.wav");
						// In an attack test quitting needs no confirmation: the phase jumps to
						// EndAttackTest, which the next phase step turns into the results screen
						// once play resumes.
						if (GameData.Instance.CurrentStage == -1)
						{
							currentPhase = GamePhases.EndAttackTest;
							isEscaped = false;
						}
						else
						{
							sound.PlaySound("sfx-menu_accept.wav");
							escapeMenuConfirmShowing = true;
							escapeMenuConfirmIndex = 1;
							spriteEscapeMenuConfirmList[1].SourceRectangle = new Rectangle(101, 120 + 1 * 40, 120, 40);
							spriteEscapeMenuConfirmList[2].SourceRectangle = new Rectangle(221, 0 + 5 * 40, 120, 40);
						}
					}
				}



				// Whenever this frame closed the menu, the overlay hides, all entries return to
				// their normal look and the 20-frame resume delay starts.
				if (!isEscaped)
				{
					ShowEscapeOverlay = false;
					for (int i = 0; i < 3; i++)
						spriteEscapeMenuList[i].SourceRectangle = new Rectangle(101, 0 + i * 40, 120, 40);
					pauseTimer = 20;
				}
			}
			return this;
		}
		/// <summary>
		/// A wipe needs at least 0.6 charge, a living player and no dialogue on screen. A full
		/// charge gives the large wipe and 120 frames of invincibility; otherwise the small wipe
		/// and 60 frames.
		/// </summary>
		void UpdateInput()
		{
			if (input.KeyTriggered(GameKeys.Wipe) && playerDeathTimer <= 0 && !GameData.Instance.IsDialogueShowing && WipeCharge >= 0.6f)
			{
				if (WipeCharge >= 1)
				{
					sound.PlaySound("sfx-wipe_long.wav", Tools.GetPanValue(player.X));
					player.InvincibilityTimer = 120;
					wipeEntity = new EntityWipeLarge(graphics, sound, RegisterEntity, player.X, player.Y);
				}
				else
				{
					sound.PlaySound("sfx-wipe_short.wav", Tools.GetPanValue(player.X));
					player.InvincibilityTimer = 60;
					wipeEntity = new EntityWipeSmall(graphics, sound, RegisterEntity, player.X, player.Y);
				}
				// Spending resets the charge to 0; a falling value plays no sound.
				WipeCharge = 0;
				RegisterEntity(wipeEntity);
				// Using a wipe sets NoBonus on every current enemy, as a death does.
				foreach (Enemy enemy in enemyList)
					enemy.NoBonus = true;
			}
		}

		/// <summary>
		/// Starts a recording segment for the current stage with a new seed and the running score,
		/// grazes, items, lives and charge, so playback can begin at this stage with identical
		/// state.
		/// </summary>
		private void StartNewStageReplay()
		{
			input.EnableReplay = true;
			int seed = GameData.Instance.ResetGameRandom();
			input.Replay.StartStage(GameData.Instance.CurrentStage, GameData.Instance.CurrentCharacter, Score, scoreGraze, scoreBonusItems, lives, WipeCharge, seed);
		}

		/// <summary>
		/// Records progress, shows the stage title for 240 frames and, for stages 1, 4 and 8
		/// outside Extra, loads the opening dialogue for the lead character; then hands over to the
		/// Dialogue phase.
		/// </summary>
		private void Update_StartStage()
		{
			// highestReachedStage only ever grows, and playback does not change it.
			if (!GameData.Instance.IsPlayingReplay)
				GameData.Instance.dataScore.highestReachedStage[GameData.Instance.GetLeadCharacter()][(int)GameData.Instance.DifficultySetting] = Math.Max(GameData.Instance.dataScore.highestReachedStage[GameData.Instance.GetLeadCharacter()][(int)GameData.Instance.DifficultySetting], GameData.Instance.CurrentStage);
			// Title textures are named by stage number; Extra uses its own.
			if (GameData.Instance.DifficultySetting == GameData.Difficulty.Extra)
				spriteStageName.TextureName = "UI/stagee.png";
			else
				spriteStageName.TextureName = "UI/stage" + GameData.Instance.CurrentStage.ToString() + ".png";
			spriteStageName.SourceRectangle = new Rectangle(0, 0, 512, 128);
			spriteStageName.Ox = 256;
			spriteStageName.Oy = 64;
			spriteStageName.X = 190;
			spriteStageName.Y = 150;
			// The 512×128 title is centered at (190, 150) by its origin of (256, 64).
			timerStageNameDisplay = 240;

			// Each dialogue starts from a default value, which remains if the lead character
			// matches none of the four cases.
			if (GameData.Instance.DifficultySetting != GameData.Difficulty.Extra)
				if (GameData.Instance.CurrentStage == 1)
				{
					DialogueSetup.Dialogues dial = DialogueSetup.Dialogues.Stage1StartGar;
					switch (GameData.Instance.GetLeadCharacter())
					{
						case GameData.PlayerChars.Garrick:
							dial = DialogueSetup.Dialogues.Stage1StartGar;
							break;
						case GameData.PlayerChars.Maurice:
							dial = DialogueSetup.Dialogues.Stage1StartMau;
							break;
						case GameData.PlayerChars.Melanie:
							dial = DialogueSetup.Dialogues.Stage1StartMel;
							break;
						case GameData.PlayerChars.Lin:
							dial = DialogueSetup.Dialogues.Stage1StartLin;
							break;
					}
					dialogueManager = new DialogueManager(graphics, sound, input, text, DialogueSetup.GetDialogue(dial));
				}
				else if (GameData.Instance.CurrentStage == 4)
				{
					DialogueSetup.Dialogues dial = DialogueSetup.Dialogues.Stage1StartGar;
					switch (GameData.Instance.GetLeadCharacter())
					{
						case GameData.PlayerChars.Garrick:
							dial = DialogueSetup.Dialogues.Stage4StartGar;
							break;
						case GameData.PlayerChars.Maurice:
							dial = DialogueSetup.Dialogues.Stage4StartMau;
							break;
						case GameData.PlayerChars.Melanie:
							dial = DialogueSetup.Dialogues.Stage4StartMel;
							break;
						case GameData.PlayerChars.Lin:
							dial = DialogueSetup.Dialogues.Stage4StartLin;
							break;
					}
					dialogueManager = new DialogueManager(graphics, sound, input, text, DialogueSetup.GetDialogue(dial));
				}
				else if (GameData.Instance.CurrentStage == 8)
				{
					DialogueSetup.Dialogues dial = DialogueSetup.Dialogues.Stage1StartGar;
					switch (GameData.Instance.GetLeadCharacter())
					{
						case GameData.PlayerChars.Garrick:
							dial = DialogueSetup.Dialogues.Stage8StartGar;
							break;
						case GameData.PlayerChars.Maurice:
							dial = DialogueSetup.Dialogues.Stage8StartMau;
							break;
						case GameData.PlayerChars.Melanie:
							dial = DialogueSetup.Dialogues.Stage8StartMel;
							break;
						case GameData.PlayerChars.Lin:
							dial = DialogueSetup.Dialogues.Stage8StartLin;
							break;
					}
					dialogueManager = new DialogueManager(graphics, sound, input, text, DialogueSetup.GetDialogue(dial));
				}
			// Other stages leave dialogueManager null, so Update_Dialogue moves straight on to
			// EnemyApproach once the 240-frame wait ends.
			currentPhase = GamePhases.Dialogue;
			preDialoguePhase = GamePhases.StartStage;
			wait = 240;
		}
		/// <summary>
		/// Creates the next enemy for the stage, lead character and midboss flag, moves it in from
		/// above, and loads a pre-fight dialogue for boss fights; then enters the Dialogue phase.
		/// </summary>
		private void Update_EnemyApproach()
		{

			Enemy newEnemy = null;
			Remus remusEnemy = null;
			// Extra is played as stage 1 with its own midboss and boss.
			switch (GameData.Instance.CurrentStage)
			{
				case 1:
					if (GameData.Instance.DifficultySetting == GameData.Difficulty.Extra)
					{
						if (!foughtMidboss)
							newEnemy = new EnmaEx(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
						else
							newEnemy = new Herelia(graphics, sound, player, GameData.Instance.GetCurrentAttacks(true), RegisterBullet, RegisterEntity);
					}
					else
					{
						// In stages 1–3 the midboss and boss come as four fixed pairs; each lead
						// character meets three of them, one per stage, and never the pair whose
						// boss class shares the character's name.
						switch (GameData.Instance.GetLeadCharacter())
						{
							case GameData.PlayerChars.Garrick:
								if (!foughtMidboss)
									newEnemy = new Charon(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
								else
									newEnemy = new Lin(graphics, sound, player, GameData.Instance.GetCurrentAttacks(true), RegisterBullet, RegisterEntity);
								break;
							case GameData.PlayerChars.Maurice:
								if (!foughtMidboss)
									newEnemy = new Wilson(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
								else
									newEnemy = new Melanie(graphics, sound, player, GameData.Instance.GetCurrentAttacks(true), RegisterBullet, RegisterEntity);
								break;
							case GameData.PlayerChars.Melanie:
								if (!foughtMidboss)
									newEnemy = new Sinu(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
								else
									newEnemy = new Garrick(graphics, sound, player, GameData.Instance.GetCurrentAttacks(true), RegisterBullet, RegisterEntity);
								break;
							case GameData.PlayerChars.Lin:
								if (!foughtMidboss)
									newEnemy = new Wendy(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
								else
									newEnemy = new Maurice(graphics, sound, player, GameData.Instance.GetCurrentAttacks(true), RegisterBullet, RegisterEntity);
								break;
						}
					}
					break;
				case 2:
					switch (GameData.Instance.GetLeadCharacter())
					{
						case GameData.PlayerChars.Garrick:
							if (!foughtMidboss)
								newEnemy = new Wendy(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
							else
								newEnemy = new Maurice(graphics, sound, player, GameData.Instance.GetCurrentAttacks(true), RegisterBullet, RegisterEntity);
							break;
						case GameData.PlayerChars.Maurice:
							if (!foughtMidboss)
								newEnemy = new Sinu(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
							else
								newEnemy = new Garrick(graphics, sound, player, GameData.Instance.GetCurrentAttacks(true), RegisterBullet, RegisterEntity);
							break;
						case GameData.PlayerChars.Melanie:
							if (!foughtMidboss)
								newEnemy = new Charon(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
							else
								newEnemy = new Lin(graphics, sound, player, GameData.Instance.GetCurrentAttacks(true), RegisterBullet, RegisterEntity);
							break;
						case GameData.PlayerChars.Lin:
							if (!foughtMidboss)
								newEnemy = new Wilson(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
							else
								newEnemy = new Melanie(graphics, sound, player, GameData.Instance.GetCurrentAttacks(true), RegisterBullet, RegisterEntity);
							break;
					}
					break;
				case 3:
					switch (GameData.Instance.GetLeadCharacter())
					{
						case GameData.PlayerChars.Garrick:
							if (!foughtMidboss)
								newEnemy = new Wilson(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
							else
								newEnemy = new Melanie(graphics, sound, player, GameData.Instance.GetCurrentAttacks(true), RegisterBullet, RegisterEntity);
							break;
						case GameData.PlayerChars.Maurice:
							if (!foughtMidboss)
								newEnemy = new Charon(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
							else
								newEnemy = new Lin(graphics, sound, player, GameData.Instance.GetCurrentAttacks(true), RegisterBullet, RegisterEntity);
							break;
						case GameData.PlayerChars.Melanie:
							if (!foughtMidboss)
								newEnemy = new Wendy(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
							else
								newEnemy = new Maurice(graphics, sound, player, GameData.Instance.GetCurrentAttacks(true), RegisterBullet, RegisterEntity);
							break;
						case GameData.PlayerChars.Lin:
							if (!foughtMidboss)
								newEnemy = new Sinu(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
							else
								newEnemy = new Garrick(graphics, sound, player, GameData.Instance.GetCurrentAttacks(true), RegisterBullet, RegisterEntity);
							break;
					}
					break;
				case 4:
					newEnemy = new Alexander(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
					break;
				case 5:
					newEnemy = new Natasha(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
					break;
				case 6:
					newEnemy = new Sarosh(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
					break;
				case 7:
					newEnemy = new Enma(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
					break;
				case 8:
					// Stage 8 has two enemies; the one constructed with the other becomes the
					// primary in enemyList[0].
					remusEnemy = new Remus(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
					newEnemy = new Romulus(graphics, sound, player, remusEnemy, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
					break;
				case 9:
					newEnemy = new Lila(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
					break;
				case 10:
					newEnemy = new Edgar(graphics, sound, player, GameData.Instance.GetCurrentAttacks(false), RegisterBullet, RegisterEntity);
					break;
				// The attack test picks the enemy class from the attack's enum range and gives it
				// a one-attack list.
				case -1:
					List<GameData.EnemyAtks> attack = new List<GameData.EnemyAtks>();
					attack.Add(testAttack);
					if (testAttack == GameData.EnemyAtks.Test)
						newEnemy = new Charon(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.Gar1) newEnemy = new Sinu(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.Wen1) newEnemy = new Garrick(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.Mau1) newEnemy = new Wendy(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.Wil1) newEnemy = new Maurice(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.Mel1) newEnemy = new Wilson(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.Cha1) newEnemy = new Melanie(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.Lin1) newEnemy = new Charon(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.Ale1) newEnemy = new Lin(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.Nat1) newEnemy = new Alexander(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.Sar1) newEnemy = new Natasha(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.EnmS1) newEnemy = new Sarosh(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.Rom1) newEnemy = new Enma(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.Lil1) { remusEnemy = new Remus(graphics, sound, player, attack, RegisterBullet, RegisterEntity); newEnemy = new Romulus(graphics, sound, player, remusEnemy, attack, RegisterBullet, RegisterEntity); }
					else if (testAttack < GameData.EnemyAtks.Edg1) newEnemy = new Lila(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.Enx1) newEnemy = new Edgar(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else if (testAttack < GameData.EnemyAtks.Her1) newEnemy = new EnmaEx(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					else newEnemy = new Herelia(graphics, sound, player, attack, RegisterBullet, RegisterEntity);
					break;
			}
			// Enemies enter from y −64 and stop at y 100; MoveTo's return value is used as the
			// wait, plus 60 frames outside tests, and tests move at speed 50 instead of 4.
			newEnemy.X = 190;
			newEnemy.Y = -64;
			enemyList.Add(newEnemy);
			// With two enemies the pair is placed at x 115 and 265.
			if (remusEnemy != null)
			{
				newEnemy.X = 115;
				remusEnemy.X = 265;
				remusEnemy.Y = -64;
				enemyList.Add(remusEnemy);
				if (GameData.Instance.CurrentStage == -1)
					remusEnemy.MoveTo(remusEnemy.X, 100, 50);
				else
					remusEnemy.MoveTo(remusEnemy.X, 100, 4);
			}
			
			if (GameData.Instance.CurrentStage == -1)
				wait = newEnemy.MoveTo(newEnemy.X, 100, 50);
			else
				wait = 60 + newEnemy.MoveTo(newEnemy.X, 100, 4);
			// Pre-fight dialogue is only for boss fights: the second fight of stages 1–3, every
			// fight from stage 4 on, and both Extra fights; the CurrentStage check leaves out
			// attack tests.
			if (foughtMidboss ||
				GameData.Instance.CurrentStage > 3 ||
				GameData.Instance.DifficultySetting == GameData.Difficulty.Extra)
			{
				if (GameData.Instance.CurrentStage >= 0)
				{
					DialogueSetup.Dialogues samplePost = DialogueSetup.Dialogues.Stage1StartGar;
					if (GameData.Instance.DifficultySetting == GameData.Difficulty.Extra)
					{
						if (!foughtMidboss)
						{
							switch (GameData.Instance.GetLeadCharacter())
							{
								case GameData.PlayerChars.Garrick:
									samplePost = DialogueSetup.Dialogues.ExtraMidGar;
									break;
								case GameData.PlayerChars.Maurice:
									samplePost = DialogueSetup.Dialogues.ExtraMidMau;
									break;
								case GameData.PlayerChars.Melanie:
									samplePost = DialogueSetup.Dialogues.ExtraMidMel;
									break;
								case GameData.PlayerChars.Lin:
									samplePost = DialogueSetup.Dialogues.ExtraMidLin;
									break;
							}
						}
						else
						{
							switch (GameData.Instance.GetLeadCharacter())
							{
								case GameData.PlayerChars.Garrick:
									samplePost = DialogueSetup.Dialogues.ExtraBossGar;
									break;
								case GameData.PlayerChars.Maurice:
									samplePost = DialogueSetup.Dialogues.ExtraBossMau;
									break;
								case GameData.PlayerChars.Melanie:
									samplePost = DialogueSetup.Dialogues.ExtraBossMel;
									break;
								case GameData.PlayerChars.Lin:
									samplePost = DialogueSetup.Dialogues.ExtraBossLin;
									break;
							}
						}
					}
					else
						switch (GameData.Instance.CurrentStage)
						{
							case 1:
								switch (GameData.Instance.GetLeadCharacter())
								{
									case GameData.PlayerChars.Garrick:
										samplePost = DialogueSetup.Dialogues.Stage1BossGar;
										break;
									case GameData.PlayerChars.Maurice:
										samplePost = DialogueSetup.Dialogues.Stage1BossMau;
										break;
									case GameData.PlayerChars.Melanie:
										samplePost = DialogueSetup.Dialogues.Stage1BossMel;
										break;
									case GameData.PlayerChars.Lin:
										samplePost = DialogueSetup.Dialogues.Stage1BossLin;
										break;
								}
								break;
							case 2:
								switch (GameData.Instance.GetLeadCharacter())
								{
									case GameData.PlayerChars.Garrick:
										samplePost = DialogueSetup.Dialogues.Stage2BossGar;
										break;
									case GameData.PlayerChars.Maurice:
										samplePost = DialogueSetup.Dialogues.Stage2BossMau;
										break;
									case GameData.PlayerChars.Melanie:
										samplePost = DialogueSetup.Dialogues.Stage2BossMel;
										break;
									case GameData.PlayerChars.Lin:
										samplePost = DialogueSetup.Dialogues.Stage2BossLin;
										break;
								}
								break;
							case 3:
								switch (GameData.Instance.GetLeadCharacter())
								{
									case GameData.PlayerChars.Garrick:
										samplePost = DialogueSetup.Dialogues.Stage3BossGar;
										break;
									case GameData.PlayerChars.Maurice:
										samplePost = DialogueSetup.Dialogues.Stage3BossMau;
										break;
									case GameData.PlayerChars.Melanie:
										samplePost = DialogueSetup.Dialogues.Stage3BossMel;
										break;
									case GameData.PlayerChars.Lin:
										samplePost = DialogueSetup.Dialogues.Stage3BossLin;
										break;
								}
								break;
							case 4:
								switch (GameData.Instance.GetLeadCharacter())
								{
									case GameData.PlayerChars.Garrick:
										samplePost = DialogueSetup.Dialogues.Stage4BossGar;
										break;
									case GameData.PlayerChars.Maurice:
										samplePost = DialogueSetup.Dialogues.Stage4BossMau;
										break;
									case GameData.PlayerChars.Melanie:
										samplePost = DialogueSetup.Dialogues.Stage4BossMel;
										break;
									case GameData.PlayerChars.Lin:
										samplePost = DialogueSetup.Dialogues.Stage4BossLin;
										break;
								}
								break;
							case 5:
								switch (GameData.Instance.GetLeadCharacter())
								{
									case GameData.PlayerChars.Garrick:
										samplePost = DialogueSetup.Dialogues.Stage5BossGar;
										break;
									case GameData.PlayerChars.Maurice:
										samplePost = DialogueSetup.Dialogues.Stage5BossMau;
										break;
									case GameData.PlayerChars.Melanie:
										samplePost = DialogueSetup.Dialogues.Stage5BossMel;
										break;
									case GameData.PlayerChars.Lin:
										samplePost = DialogueSetup.Dialogues.Stage5BossLin;
										break;
								}
								break;
							case 6:
								switch (GameData.Instance.GetLeadCharacter())
								{
									case GameData.PlayerChars.Garrick:
										samplePost = DialogueSetup.Dialogues.Stage6BossGar;
										break;
									case GameData.PlayerChars.Maurice:
										samplePost = DialogueSetup.Dialogues.Stage6BossMau;
										break;
									case GameData.PlayerChars.Melanie:
										samplePost = DialogueSetup.Dialogues.Stage6BossMel;
										break;
									case GameData.PlayerChars.Lin:
										samplePost = DialogueSetup.Dialogues.Stage6BossLin;
										break;
								}
								break;
							case 7:
								switch (GameData.Instance.GetLeadCharacter())
								{
									case GameData.PlayerChars.Garrick:
										samplePost = DialogueSetup.Dialogues.Stage7BossGar;
										break;
									case GameData.PlayerChars.Maurice:
										samplePost = DialogueSetup.Dialogues.Stage7BossMau;
										break;
									case GameData.PlayerChars.Melanie:
										samplePost = DialogueSetup.Dialogues.Stage7BossMel;
										break;
									case GameData.PlayerChars.Lin:
										samplePost = DialogueSetup.Dialogues.Stage7BossLin;
										break;
								}
								break;
							case 8:
								switch (GameData.Instance.GetLeadCharacter())
								{
									case GameData.PlayerChars.Garrick:
										samplePost = DialogueSetup.Dialogues.Stage8BossGar;
										break;
									case GameData.PlayerChars.Maurice:
										samplePost = DialogueSetup.Dialogues.Stage8BossMau;
										break;
									case GameData.PlayerChars.Melanie:
										samplePost = DialogueSetup.Dialogues.Stage8BossMel;
										break;
									case GameData.PlayerChars.Lin:
										samplePost = DialogueSetup.Dialogues.Stage8BossLin;
										break;
								}
								break;
							case 9:
								switch (GameData.Instance.GetLeadCharacter())
								{
									case GameData.PlayerChars.Garrick:
										samplePost = DialogueSetup.Dialogues.Stage9BossGar;
										break;
									case GameData.PlayerChars.Maurice:
										samplePost = DialogueSetup.Dialogues.Stage9BossMau;
										break;
									case GameData.PlayerChars.Melanie:
										samplePost = DialogueSetup.Dialogues.Stage9BossMel;
										break;
									case GameData.PlayerChars.Lin:
										samplePost = DialogueSetup.Dialogues.Stage9BossLin;
										break;
								}
								break;
							case 10:
								switch (GameData.Instance.GetLeadCharacter())
								{
									case GameData.PlayerChars.Garrick:
										samplePost = DialogueSetup.Dialogues.Stage10BossGar;
										break;
									case GameData.PlayerChars.Maurice:
										samplePost = DialogueSetup.Dialogues.Stage10BossMau;
										break;
									case GameData.PlayerChars.Melanie:
										samplePost = DialogueSetup.Dialogues.Stage10BossMel;
										break;
									case GameData.PlayerChars.Lin:
										samplePost = DialogueSetup.Dialogues.Stage10BossLin;
										break;
								}
								break;
						}
					dialogueManager = new DialogueManager(graphics, sound, input, text, DialogueSetup.GetDialogue(samplePost));
				}
			}

			// Only a stage 1–3 midboss switches to the midboss track here.
			if (GameData.Instance.CurrentStage <= 3 && GameData.Instance.DifficultySetting != GameData.Difficulty.Extra && !foughtMidboss)
				sound.PlayMusic("01-midboss-c.mp3");
			currentPhase = GamePhases.Dialogue;
			preDialoguePhase = GamePhases.EnemyApproach;
		}
		/// <summary>
		/// Disposes a finished dialogue and, once none remains, continues from the phase stored in
		/// preDialoguePhase; a null manager passes straight through.
		/// </summary>
		private void Update_Dialogue()
		{
			if (dialogueManager != null && dialogueManager.IsFinished)
			{
				dialogueManager.Dispose();
				dialogueManager = null;
			}
			if (dialogueManager == null)
			{
				GameData.Instance.IsDialogueShowing = false;
				if (preDialoguePhase == GamePhases.EnemyApproach)
				{
					currentPhase = GamePhases.StartAttack;
					return;
				}
				if (preDialoguePhase == GamePhases.StartStage)
				{
					currentPhase = GamePhases.EnemyApproach;
					return;
				}
				// After an end-of-fight dialogue the stage ends if the boss has been fought or the
				// stage is 4 or later; otherwise the next enemy enters.
				if (preDialoguePhase == GamePhases.EndAttack)
				{
					if (foughtMidboss || GameData.Instance.CurrentStage >= 4)
					{
						currentPhase = GamePhases.EndStage;
						return;
					}
					currentPhase = GamePhases.EnemyApproach;
				}
			}
			else
				dialogueManager.Update();
		}
		/// <summary>
		/// Prepares every enemy's next attack and, when it is a spell, counts it as seen, sets up
		/// its backgrounds and starts the 180-frame intro with a 140-frame wait; a normal attack
		/// waits 60 frames.
		/// </summary>
		private void Update_StartAttack()
		{
			foreach (Enemy enemy in enemyList)
				enemy.PrepareNextAttack();

			if (GameData.Instance.GetProperties(enemyList[0].CurrentAttack).isSpell())
			{
				if (!GameData.Instance.IsPlayingReplay)
					GameData.Instance.dataScore.spellTimesSeen[enemyList[0].CurrentAttack]
						[(int)GameData.Instance.DifficultySetting]++;
				// Backgrounds are only fetched when none are active; a spell that follows a spell
				// keeps the previous ones, and their fade-in does not restart.
				if (spellBackgroundList.Count == 0)
					spellBackgroundList = enemyList[0].GetAttackBackgrounds();
				int portraitOx;
				string portraitName = enemyList[0].GetSpellPortrait(out portraitOx);

				// The phase switches to Attack right away, so the status banner is drawn during
				// the wait; the intro timer is at 40 when the wait ends and the spell name slides
				// in over the next 30 frames.
				timerSpellAnimation = 180;
				spriteSpellPortrait.TextureName = portraitName;
				spriteSpellPortrait.SourceRectangle = new Rectangle(0, 0, 512, 512);
				spriteSpellPortrait.Ox = portraitOx;
				spriteSpellPortrait.Opacity = 0;
				spriteSpellVBar.Opacity = 0;
				spriteSpellHBar.Opacity = 0;

				sound.PlaySound("sfx-spellattack.wav");
				wait = 140;
			}
			else
			{
				// A non-spell attack drops any spell backgrounds.
				if (spellBackgroundList.Count > 0)
				{
					foreach (BackgroundLayer bg in spellBackgroundList)
						bg.Dispose();
					spellBackgroundList = new List<BackgroundLayer>();
				}
				wait = 60;
			}
			currentPhase = GamePhases.Attack;
		}
		/// <summary>
		/// Starts prepared attacks and, when the primary enemy's HP or time runs out, pays the
		/// spell bonus, clears enemy bullets, and goes to EndAttack with or without the final
		/// explosion.
		/// </summary>
		private void Update_Attack()
		{
			// The primary enemy's state decides when every enemy starts its attack.
			if (enemyList[0].CurrentState == EnemyStates.PreparingAttack)
			{
				foreach (Enemy enemy in enemyList)
					enemy.StartAttack();
			}
			// Both ways out count as the attack's end; the bonus is paid only if TimeBonus is
			// still above 0.
			if (enemyList[0].HpPerc <= 0 || enemyList[0].TimeLeft <= 0)
			{
				if (GameData.Instance.GetProperties(enemyList[0].CurrentAttack).isSpell())
				{
					int playerBonus;
					if (enemyList[0].TimeBonus > 0)
					{
						if (!GameData.Instance.IsPlayingReplay)
							GameData.Instance.dataScore.spellTimesCapped[enemyList[0].CurrentAttack]
								[(int)GameData.Instance.DifficultySetting]++;
						spellsCapped++;
						playerBonus = enemyList[0].TimeBonus;
						Score += playerBonus;
						test_scoreSpellBonus += playerBonus;
					}
					else
						playerBonus = 0;
					// Shown for 120 frames, with 0 selecting the no-bonus caption.
					spellBonusToDisplay = playerBonus;
					timerSpellBonusDisplay = 120;
					ShowTimeBonus();
				}
				foreach (Enemy enemy in enemyList)
					enemy.StopAttack();
				// Short-circuit: NextAttack is read only when more attacks exist; the spell
				// backgrounds survive only into another spell.
				if (!enemyList[0].HasMoreAttacks() || !GameData.Instance.GetProperties(enemyList[0].NextAttack).isSpell())
				{
					foreach (BackgroundLayer bg in spellBackgroundList)
						bg.Dispose();
					spellBackgroundList.Clear();
				}
				// Every enemy bullet is disposed, and those flagged SpawnsBonusItem leave an item;
				// the list itself is pruned on the next Update.
				foreach (Bullet bullet in bulletList)
					if (bullet.Owner == BulletOwner.Enemy)
					{
						if (bullet.SpawnsBonusItem)
						{
							BonusItem item = new BonusItem(graphics, sound, player, true);
							item.X = bullet.X;
							item.Y = bullet.Y;
							RegisterEntity(item);
						}
						bullet.Dispose();
					}
				// More attacks left: a small explosion per enemy. Last attack: final explosions,
				// enemies stop moving, music fades for boss fights, and 60 more frames pass.
				if (enemyList[0].HasMoreAttacks())
				{
					sound.PlaySound("sfx-attackdeath.wav");
					currentPhase = GamePhases.EndAttack;
					foreach (Enemy enemy in enemyList)
						RegisterEntity(new EntityEnemyExplosion(graphics, sound, enemy.X, enemy.Y));
				}
				else
				{
					if (GameData.Instance.CurrentStage > 3 || foughtMidboss)
						sound.FadeMusic(1);
					sound.PlaySound("sfx-attackdeath.wav");
					currentPhase = GamePhases.EndAttack;
					foreach (Enemy enemy in enemyList)
					{
						RegisterEntity(new EntityFinalExplosion(graphics, sound, RegisterEntity, enemy.X, enemy.Y));
						enemy.StopMoving();
					}
					wait = 60;
				}
			}
		}
		/// <summary>
		/// Moves to the next attack after 120 frames, or removes the enemies and chooses between
		/// ending the test, bringing in the boss, or the end-of-stage dialogue.
		/// </summary>
		public void Update_EndAttack()
		{
			if (enemyList[0].HasMoreAttacks())
			{
				currentPhase = GamePhases.StartAttack;
				wait = 120;
			}
			else
			{
				foreach (Enemy enemy in enemyList)
					enemy.Dispose();
				enemyList.Clear();

				if (GameData.Instance.CurrentStage == -1)
				{
					currentPhase = GamePhases.EndAttackTest;
				}
				else
				{
					// After a stage 1–3 midboss, including Extra, the boss enters 180 frames later
					// with ambient music playing again.
					if (GameData.Instance.CurrentStage <= 3 && !foughtMidboss)
					{
						foughtMidboss = true;
						sound.FadeMusic(0);
						StartAmbientMusic(GameData.Instance.CurrentStage);
						currentPhase = GamePhases.EnemyApproach;
						wait = 180;
					}
					else
					{
						// The end dialogue is picked by stage, or for Extra, by lead character;
						// afterward Update_Dialogue moves on to EndStage.
						DialogueSetup.Dialogues samplePost = DialogueSetup.Dialogues.Stage1StartGar;
						if (GameData.Instance.DifficultySetting == GameData.Difficulty.Extra)
						{
							switch (GameData.Instance.GetLeadCharacter())
							{
								case GameData.PlayerChars.Garrick:
									samplePost = DialogueSetup.Dialogues.ExtraEndGar;
									break;
								case GameData.PlayerChars.Maurice:
									samplePost = DialogueSetup.Dialogues.ExtraEndMau;
									break;
								case GameData.PlayerChars.Melanie:
									samplePost = DialogueSetup.Dialogues.ExtraEndMel;
									break;
								case GameData.PlayerChars.Lin:
									samplePost = DialogueSetup.Dialogues.ExtraEndLin;
									break;
							}
						}
						else
							switch (GameData.Instance.CurrentStage)
							{
								case 1:
									switch (GameData.Instance.GetLeadCharacter())
									{
										case GameData.PlayerChars.Garrick:
											samplePost = DialogueSetup.Dialogues.Stage1EndGar;
											break;
										case GameData.PlayerChars.Maurice:
											samplePost = DialogueSetup.Dialogues.Stage1EndMau;
											break;
										case GameData.PlayerChars.Melanie:
											samplePost = DialogueSetup.Dialogues.Stage1EndMel;
											break;
										case GameData.PlayerChars.Lin:
											samplePost = DialogueSetup.Dialogues.Stage1EndLin;
											break;
									}
									break;
								case 2:
									switch (GameData.Instance.GetLeadCharacter())
									{
										case GameData.PlayerChars.Garrick:
											samplePost = DialogueSetup.Dialogues.Stage2EndGar;
											break;
										case GameData.PlayerChars.Maurice:
											samplePost = DialogueSetup.Dialogues.Stage2EndMau;
											break;
										case GameData.PlayerChars.Melanie:
											samplePost = DialogueSetup.Dialogues.Stage2EndMel;
											break;
										case GameData.PlayerChars.Lin:
											samplePost = DialogueSetup.Dialogues.Stage2EndLin;
											break;
									}
									break;
								case 3:
									switch (GameData.Instance.GetLeadCharacter())
									{
										case GameData.PlayerChars.Garrick:
											samplePost = DialogueSetup.Dialogues.Stage3EndGar;
											break;
										case GameData.PlayerChars.Maurice:
											samplePost = DialogueSetup.Dialogues.Stage3EndMau;
											break;
										case GameData.PlayerChars.Melanie:
											samplePost = DialogueSetup.Dialogues.Stage3EndMel;
											break;
										case GameData.PlayerChars.Lin:
											samplePost = DialogueSetup.Dialogues.Stage3EndLin;
											break;
									}
									break;
								case 4:
									switch (GameData.Instance.GetLeadCharacter())
									{
										case GameData.PlayerChars.Garrick:
											samplePost = DialogueSetup.Dialogues.Stage4EndGar;
											break;
										case GameData.PlayerChars.Maurice:
											samplePost = DialogueSetup.Dialogues.Stage4EndMau;
											break;
										case GameData.PlayerChars.Melanie:
											samplePost = DialogueSetup.Dialogues.Stage4EndMel;
											break;
										case GameData.PlayerChars.Lin:
											samplePost = DialogueSetup.Dialogues.Stage4EndLin;
											break;
									}
									break;
								case 5:
									switch (GameData.Instance.GetLeadCharacter())
									{
										case GameData.PlayerChars.Garrick:
											samplePost = DialogueSetup.Dialogues.Stage5EndGar;
											break;
										case GameData.PlayerChars.Maurice:
											samplePost = DialogueSetup.Dialogues.Stage5EndMau;
											break;
										case GameData.PlayerChars.Melanie:
											samplePost = DialogueSetup.Dialogues.Stage5EndMel;
											break;
										case GameData.PlayerChars.Lin:
											samplePost = DialogueSetup.Dialogues.Stage5EndLin;
											break;
									}
									break;
								case 6:
									switch (GameData.Instance.GetLeadCharacter())
									{
										case GameData.PlayerChars.Garrick:
											samplePost = DialogueSetup.Dialogues.Stage6EndGar;
											break;
										case GameData.PlayerChars.Maurice:
											samplePost = DialogueSetup.Dialogues.Stage6EndMau;
											break;
										case GameData.PlayerChars.Melanie:
											samplePost = DialogueSetup.Dialogues.Stage6EndMel;
											break;
										case GameData.PlayerChars.Lin:
											samplePost = DialogueSetup.Dialogues.Stage6EndLin;
											break;
									}
									break;
								case 7:
									switch (GameData.Instance.GetLeadCharacter())
									{
										case GameData.PlayerChars.Garrick:
											samplePost = DialogueSetup.Dialogues.Stage7EndGar;
											break;
										case GameData.PlayerChars.Maurice:
											samplePost = DialogueSetup.Dialogues.Stage7EndMau;
											break;
										case GameData.PlayerChars.Melanie:
											samplePost = DialogueSetup.Dialogues.Stage7EndMel;
											break;
										case GameData.PlayerChars.Lin:
											samplePost = DialogueSetup.Dialogues.Stage7EndLin;
											break;
									}
									break;
								case 8:
									switch (GameData.Instance.GetLeadCharacter())
									{
										case GameData.PlayerChars.Garrick:
											samplePost = DialogueSetup.Dialogues.Stage8EndGar;
											break;
										case GameData.PlayerChars.Maurice:
											samplePost = DialogueSetup.Dialogues.Stage8EndMau;
											break;
										case GameData.PlayerChars.Melanie:
											samplePost = DialogueSetup.Dialogues.Stage8EndMel;
											break;
										case GameData.PlayerChars.Lin:
											samplePost = DialogueSetup.Dialogues.Stage8EndLin;
											break;
									}
									break;
								case 9:
									switch (GameData.Instance.GetLeadCharacter())
									{
										case GameData.PlayerChars.Garrick:
											samplePost = DialogueSetup.Dialogues.Stage9EndGar;
											break;
										case GameData.PlayerChars.Maurice:
											samplePost = DialogueSetup.Dialogues.Stage9EndMau;
											break;
										case GameData.PlayerChars.Melanie:
											samplePost = DialogueSetup.Dialogues.Stage9EndMel;
											break;
										case GameData.PlayerChars.Lin:
											samplePost = DialogueSetup.Dialogues.Stage9EndLin;
											break;
									}
									break;
								case 10:
									switch (GameData.Instance.GetLeadCharacter())
									{
										case GameData.PlayerChars.Garrick:
											samplePost = DialogueSetup.Dialogues.Stage10EndGar;
											break;
										case GameData.PlayerChars.Maurice:
											samplePost = DialogueSetup.Dialogues.Stage10EndMau;
											break;
										case GameData.PlayerChars.Melanie:
											samplePost = DialogueSetup.Dialogues.Stage10EndMel;
											break;
										case GameData.PlayerChars.Lin:
											samplePost = DialogueSetup.Dialogues.Stage10EndLin;
											break;
									}
									break;
							}
						dialogueManager = new DialogueManager(graphics, sound, input, text, DialogueSetup.GetDialogue(samplePost));
						sound.FadeMusic(0);
						StartAmbientMusic(GameData.Instance.CurrentStage);
						currentPhase = GamePhases.Dialogue;
						preDialoguePhase = GamePhases.EndAttack;
						wait = 120;
					}
				}
			}
		}
		/// <summary>
		/// Computes the stage bonus and enters the bonus screen 100 frames later. Replay input
		/// stops here, so accepting the bonus is not part of the recording.
		/// </summary>
		public void Update_EndStage()
		{
			foreach (Enemy enemy in enemyList)
				enemy.Dispose();
			sound.FadeMusic(1);
			input.EnableReplay = false;
			bonusClear = GameData.Instance.GetBonusClear();
			// Lives counts spare lives left, and grazes are the run's running total.
			bonusLives = lives * GameData.Instance.GetBonusLives();
			bonusGraze = scoreGraze * GameData.Instance.GetBonusGraze();
			// The sum of clear, lives and graze bonuses is multiplied by 0.5 on Easy, 1.0 on
			// Normal and Extra, 1.5 on Hard, and truncated. For example, with a clear bonus of
			// 100000, lives giving 100000 and grazes giving 30000, Hard yields 345000.
			bonusFactor =
				GameData.Instance.DifficultySetting == GameData.Difficulty.Easy ? 0.5f :
				GameData.Instance.DifficultySetting == GameData.Difficulty.Normal ? 1.0f :
				GameData.Instance.DifficultySetting == GameData.Difficulty.Hard ? 1.5f :
				GameData.Instance.DifficultySetting == GameData.Difficulty.Extra ? 1.0f :
				0f;
			bonusTotal = (int)((bonusClear + bonusLives + bonusGraze) * bonusFactor);
			currentPhase = GamePhases.EndStageBonus;
			wait = 100;
		}
		/// <summary>
		/// Reached 180 frames after the last bonus is accepted, behind the black fade. Playback
		/// returns to the replay list; a real run marks the replay complete, counts the clear and
		/// stores the score with the "C" result.
		/// </summary>
		private IGameState Update_BeforeEnding()
		{
			if (GameData.Instance.IsPlayingReplay)
			{
				StateMainMenu menu = new StateMainMenu();
				menu.Initialize(graphics, input, text, sound);
				GameData.Instance.IsPlayingReplay = false;
				menu.GoToReplays();
				return menu;
			}
			input.Replay.finalScore = Score;
			input.Replay.isCompleted = true;

			GameData.Instance.dataScore.diffBeaten[GameData.Instance.GetLeadCharacter()][(int)GameData.Instance.DifficultySetting]++;

			int rank = StoreScoreInScoreboard(true);


			// Extra goes to the replay list with the board rank; the other difficulties go to the
			// ending, which receives the rank.
			if (GameData.Instance.DifficultySetting == GameData.Difficulty.Extra)
			{
				StateMainMenu menu = new StateMainMenu();
				menu.Initialize(graphics, input, text, sound);
				menu.GoToReplays((int)GameData.Instance.DifficultySetting, rank);
				return menu;
			}
			else
			{
				StateEnding state = new StateEnding(rank);
				state.Initialize(graphics, input, text, sound);
				return state;
			}
		}
		/// <summary>
		/// Filled by Update_EndStage, shown by DrawBonus and added to the score by
		/// Update_EndStageBonus.
		/// </summary>
		private int bonusClear;
		private int bonusLives;
		private int bonusGraze;
		private float bonusFactor;
		private int bonusTotal;

		/// <summary>
		/// Waits for Fire on the bonus screen, then adds the bonus and either ends the run or sets
		/// up and starts the next stage.
		/// </summary>
		private IGameState Update_EndStageBonus()
		{
			if (input.KeyTriggered(GameKeys.Fire))
			{
				// Adding through the setter can grant an extra life.
				Score += bonusTotal;

				GameData.PlayerChars ch = GameData.Instance.GetLeadCharacter();
				int dif = (int)GameData.Instance.DifficultySetting;

				test_scoreSpellBonus = 0;
				test_scoreItemBonus = 0;
				test_scoreDamage = 0;
				test_scoreGraze = 0;

				// Practice is a single stage: its best score is kept and the run ends at the
				// replay list.
				if (GameData.Instance.IsPractice)
				{
					if (Score > GameData.Instance.dataScore.practiceHighscore[ch][GameData.Instance.CurrentStage][dif])
						GameData.Instance.dataScore.practiceHighscore[ch]
						[GameData.Instance.CurrentStage]
							[dif]
								= Score;

					input.Replay.finalScore = Score;
					GameData.Instance.IsPlayingReplay = false;
					StateMainMenu menu = new StateMainMenu();
					menu.Initialize(graphics, input, text, sound);
					menu.GoToReplays((int)GameData.Instance.DifficultySetting, -1);
					return menu;
				}
				else
				{
					if (!GameData.Instance.IsPlayingReplay)
					{
						if (GameData.Instance.CurrentStage >
							GameData.Instance.dataScore.highestReachedStage[ch]
								[dif])
						{
							GameData.Instance.dataScore.highestReachedStage[ch]
								[dif]
									= GameData.Instance.CurrentStage;
						}
					
						if (GameData.Instance.IsPractice)
							GameData.Instance.dataScore.practiceHighscore[ch]
								[GameData.Instance.CurrentStage]
									[dif]
										= Score;
					}
				}
				// Stage 10 or the Extra fight ends the game.
				if (GameData.Instance.CurrentStage == 10 ||
					GameData.Instance.DifficultySetting == GameData.Difficulty.Extra)
				{
					currentPhase = GamePhases.BeforeEnding;
					wait = 180;
					ShowBlackScreen = true;
					return this;
				}
				else
					GameData.Instance.CurrentStage++;

				// Score, lives, grazes and charge carry over; position, midboss flag, item count
				// (and so item value), background, music and character state reset.
				currentPhase = GamePhases.StartStage;
				player.X = 190;
				player.Y = 400;
				foughtMidboss = false;
				scoreBonusItems = 0;
				CreateStageBackground(GameData.Instance.CurrentStage);
				StartAmbientMusic(GameData.Instance.CurrentStage);
				PreloadStageGraphics();
				wait = 100;
				player.ResetCharacter();
				// Playback jumps to the next stage's recorded segment and seed; recording opens a
				// new segment from the current totals.
				if (GameData.Instance.IsPlayingReplay)
				{
					input.Replay.SetPlaybackStage(GameData.Instance.CurrentStage);
					GameData.Instance.ResetGameRandom(input.Replay.RandomSeed);
					input.EnableReplay = true;
				}
				else
					StartNewStageReplay();
			}
			return this;
		}

		/// <summary>
		/// Checks enemy bullets against the wipe circle and the player, then player bullets against
		/// enemies, and applies score, charge, death and sounds.
		/// </summary>
		public void UpdateCollisions()
		{
			bool enemyGrazed = false;

			// The player's collision circle has radius 2. The wipe circle's radius is X_Scale ×
			// 256 × 0.8 / 2, 102.4 pixels at scale 1, and it exists only while the wipe entity is
			// alive.
			CollCircle playerColl = new CollCircle(player.X, player.Y, 2);
			CollCircle wipeColl = null;
			if (wipeEntity != null && !wipeEntity.Disposed)
				wipeColl = new CollCircle(wipeEntity.X, wipeEntity.Y, wipeEntity.X_Scale * 256 * .8f / 2);



			#region Bullet Coll
			for (int i = 0; i < bulletList.Count; i++)
			{
				Bullet bullet = bulletList[i];
				if (bullet.Owner == BulletOwner.Enemy)
				{
					// Only enemy bullets with SpawnsBonusItem take part, both for the wipe and for
					// the player.
					if (bullet.SpawnsBonusItem)
					{
						// A wipable bullet inside the wipe becomes an item and is removed at once.
						if (wipeColl != null && !bullet.Unwipable)
						{
							CollisionResult wipeRes = bullet.CheckCollision(wipeColl);
							if (wipeRes == CollisionResult.Hit)
							{
								BonusItem item = new BonusItem(graphics, sound, player, false);
								item.X = bullet.X;
								item.Y = bullet.Y;
								RegisterEntity(item);
								bullet.Dispose();
								bulletList.RemoveAt(i);
								i--;
								continue;
							}
						}
						// No tests while invincible or already dead.
						if (player.InvincibilityTimer <= 0 && !player.isDead)
						{
							CollisionResult res = bullet.CheckCollision(playerColl);
							if (res == CollisionResult.Hit && !debug_invincible)
							{
								sound.PlaySound("sfx-playerdeath.wav", Tools.GetPanValue(player.X));
								RegisterEntity(new EntityEnemyExplosion(graphics, sound, player.X, player.Y));
								player.isDead = true;
								player.Visible = false;
								playerDeathTimer = 60;
								foreach (Enemy enemy in enemyList)
									enemy.NoBonus = true;
								// A hit starts the 60-frame death timer and returns at once, so
								// remaining bullets and all player shots skip collision this
								// frame.
								return;
							}
							else if (res == CollisionResult.Graze)
							{
								// Each graze adds 1 graze, 10 points and, when no wipe is active,
								// 0.002 × ChargeFactor of charge: 300 grazes at factor 1 reach
								// 0.6. Only a result of exactly Graze counts here.
								scoreGraze++;
								Score += 10;
								test_scoreGraze += 10;
								if (wipeEntity == null || wipeEntity.Disposed)
									WipeCharge += 0.002f * GameData.Instance.GetProperties(GameData.Instance.CurrentCharacter).ChargeFactor;
								enemyGrazed = true;
							}
						}
					}
				}
			}
			#endregion
			// One graze sound per frame however many bullets grazed.
			if (enemyGrazed)
				sound.PlaySound("sfx-graze.wav", Tools.GetPanValue(player.X));


			#region Enemy Bullet Coll
			{
				// Each player bullet is tested against enemies in list order and stops at the
				// first hit.
				bool hitAnyEnemy = false;
				bool hitAnyEnemyAfterKO = false;
				for (int i = 0; i < bulletList.Count; i++)
				{
					Bullet bullet = bulletList[i];
					if (bullet.Owner == BulletOwner.Player)
					{
						foreach (Enemy enemy in enemyList)
						{
							if (enemy.CheckCollision(bullet) == CollisionResult.Hit)
							{
								hitAnyEnemy = true;
								// A hit on an enemy at 10% HP or less picks the lower hit sound.
								if (enemy.HpPerc <= 0.1)
									hitAnyEnemyAfterKO = true;
								// For this bullet type the hit effect is drawn no lower than 50
								// pixels below the enemy.
								if (bullet.GetType() == typeof(Bullet_Mau_P))
									RegisterEntity(new EntityEnemyHit(graphics, sound, bullet.X, Math.Min(bullet.Y, enemy.Y + 50)));
								else
									RegisterEntity(new EntityEnemyHit(graphics, sound, bullet.X, bullet.Y));
								// A hit scores 3 per damage point and, without an active wipe,
								// adds 0.0002 × damage × ChargeFactor of charge.
								Score += bullet.Damage * 3;
								test_scoreDamage += bullet.Damage;
								if (wipeEntity == null || wipeEntity.Disposed)
									WipeCharge += bullet.Damage * 0.0002f * GameData.Instance.GetProperties(GameData.Instance.CurrentCharacter).ChargeFactor;
								// Unwipable player bullets stay in the list and can hit again on
								// later frames.
								if (bullet.Unwipable)
									break; //safety
								bullet.Dispose();
								bulletList.RemoveAt(i);
								i--;
								break;
							}
						}
					}
				}
				// Once played, the hit sound needs 3 more frames before it can play again: the
				// timer set to 3 reaches 0 on the third frame after.
				timerEnemyHitSound--;
				if (hitAnyEnemy && timerEnemyHitSound <= 0)
				{
					if (hitAnyEnemyAfterKO)
						sound.PlaySound("sfx-enemyhit_low.wav", 0f, 0.85f);
					else
						sound.PlaySound("sfx-enemyhit.wav", 0f, 0.6f);
					timerEnemyHitSound = 3;
				}
			}
			#endregion
		}
	}
}
