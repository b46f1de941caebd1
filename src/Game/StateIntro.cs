/*
 * Runs the intro screen as a small state machine: the background fades in, a pause follows, then
 * the text fades in and the screen waits. A confirm or cancel key press in any phase other than
 * FadingOut starts a fade-out of both sprites and the music. Update returns this while the intro
 * continues, and once the fade-out ends it builds a StateGameplay with the same helpers and
 * returns it. Initialize must run before Update or Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using DALBEREN.Call.Core;

namespace DALBEREN.Call.Game
{
	class StateIntro : IGameState
	{
		BaseSprite spriteBackground;
		BaseSprite spriteText;

		private enum Phases
		{
			FadeBackground,
			WaitBeforeText,
			FadeText,
			WaitForInput,
			FadingOut
		}
		Phases currentPhase;

		/// <summary>
		/// Counts updates spent in WaitBeforeText only.
		/// </summary>
		int timer;

		GraphicsHelper graphics;
		InputHelper input;
		TextHelper text;
		SoundHelper sound;

		public void Initialize(GraphicsHelper Graphics, InputHelper Input, TextHelper text, SoundHelper Sound)
		{
			graphics = Graphics;
			sound = Sound;
			input = Input;
			this.text = text;

			timer = 0;
			currentPhase = Phases.FadeBackground;

			spriteBackground = new BaseSprite(graphics);
			spriteBackground.TextureName = "UI/intro.jpg";
			spriteBackground.SourceRectangle = new Rectangle(0, 0, 640, 480);
			spriteBackground.Opacity = 0;
			spriteBackground.X = 0;
			spriteBackground.Y = 0;

			spriteText = new BaseSprite(graphics);
			spriteText.TextureName = "UI/intro_text.png";
			spriteText.SourceRectangle = new Rectangle(0, 0, 640, 480);
			spriteText.Opacity = 0;
			spriteText.X = 93;
			spriteText.Y = 50;

			sound.PlayMusic("amb-underworld-novoice-c.mp3");
		}

		public IGameState Update()
		{
			// Skipped while FadingOut so a further key press does not call FadeMusic again.
			if (currentPhase != Phases.FadingOut)
			{
				if (input.KeyTriggered(GameKeys.MenuConfirm) || input.KeyTriggered(GameKeys.MenuCancel))
				{
					currentPhase = Phases.FadingOut;
					sound.FadeMusic(2);
				}
			}

			switch (currentPhase)
			{
				case Phases.FadeBackground:
					// From 0 at 3 per update, full opacity takes 85 updates.
					spriteBackground.Opacity += 3;
					if (spriteBackground.Opacity >= 255)
					{
						currentPhase = Phases.WaitBeforeText;
					}
					break;
				case Phases.WaitBeforeText:
					timer++;
					// Above 60 means 61 updates in this phase.
					if (timer > 60)
					{
						currentPhase = Phases.FadeText;
					}
					break;
				case Phases.FadeText:
					// At 1 per update the text needs 255 updates.
					spriteText.Opacity += 1;
					if (spriteText.Opacity >= 255)
					{
						currentPhase = Phases.WaitForInput;
					}
					break;
				case Phases.FadingOut:
					spriteBackground.Opacity -= 4;
					spriteText.Opacity -= 4;
					// Only the background is tested; both sprites drop at the same rate.
					if (spriteBackground.Opacity <= 0)
					{
						IGameState state;
						state = new StateGameplay();
						state.Initialize(graphics, input, text, sound);
						return state;
					}					
					break;
			}

			return this;
		}
		public void Draw()
		{
			// Background is drawn first, so the text appears over it.
			graphics.Sprite.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
			spriteBackground.Draw();
			spriteText.Draw();
			graphics.Sprite.End();
		}

		public void Dispose()
		{
			spriteBackground.Dispose();
			spriteText.Dispose();
		}
	}
}
