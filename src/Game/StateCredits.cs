/*
 * Runs the credits screen: a background fades in while a column of text sprites scrolls upward,
 * then everything fades out and the main menu opens on its replay view. Update is called once per
 * frame and returns the state to run next, which is this one until the fade finishes. Confirm or
 * cancel, or the last text scrolling off the top, starts the fade-out and the music fade. Holding
 * SkipDialogue triples the scroll speed and the fade speed.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures;

namespace DALBEREN.Call.Game
{
  class StateCredits : IGameState
  {
    private GraphicsHelper graphics;
    private InputHelper input;
    private TextHelper text;
    private SoundHelper sound;
    private BaseSprite spriteBackground;
    private List<BaseSprite> spriteText;
    private bool fadingOut;
    /// <summary>
    /// Passed on with the difficulty to StateMainMenu.GoToReplays when the screen closes.
    /// </summary>
    private int highscoreIndex;

    public StateCredits(int highscoreIndex)
    {
      this.highscoreIndex = highscoreIndex;
    }

    public void Initialize(GraphicsHelper Graphics, InputHelper Input, TextHelper text, SoundHelper Sound)
    {
      this.graphics = Graphics;
      this.sound = Sound;
      this.input = Input;
      this.text = text;

      spriteBackground = new BaseSprite(graphics);
      spriteBackground.TextureName = "UI/credits.jpg";
      spriteBackground.SourceRectangle = new Rectangle(0, 0, 640, 480);
      // Starts invisible and gains 3 opacity per frame while the credits run.
      spriteBackground.Opacity = 0;
      spriteBackground.X = 0;
      spriteBackground.Y = 0;

      // Text begins 200 px below the bottom of the 480 px screen, so scrolling starts off-screen.
      int offsetY = 200;
      spriteText = new List<BaseSprite>();
      BaseSprite sprite = new BaseSprite(graphics);

      sprite = new BaseSprite(graphics);
      sprite.TextureName = "UI/credits_text.png";
      sprite.SourceRectangle = new Rectangle(0, 0, 514, 180);
      sprite.X = 200;
      sprite.Y = 480 + offsetY;
      spriteText.Add(sprite);

      sprite = new BaseSprite(graphics);
      sprite.TextureName = "UI/credits_text.png";
      sprite.SourceRectangle = new Rectangle(0, 1 * 186, 320, 250);
      sprite.X = 200;
      // The start tops are 680, 1160, 1710 and 1960 px, so the blocks enter one after another with
      // gaps between them.
      sprite.Y = 480 + offsetY + 180 + 300;
      spriteText.Add(sprite);

      sprite = new BaseSprite(graphics);
      sprite.TextureName = "UI/credits_text.png";
      sprite.SourceRectangle = new Rectangle(1 * 320, 1 * 186, 320, 250);
      sprite.X = 200;
      sprite.Y = 480 + offsetY + 180 + 250 + 600;
      spriteText.Add(sprite);

      sprite = new BaseSprite(graphics);
      sprite.TextureName = "UI/credits_text.png";
      sprite.SourceRectangle = new Rectangle(2 * 320, 1 * 186, 320, 250);
      sprite.X = 200;
      sprite.Y = 480 + offsetY + 180 + 500 + 600;
      spriteText.Add(sprite);
    }

    public IGameState Update()
    {
      bool fast = input.KeyPressed(GameKeys.SkipDialogue);

      if (!fadingOut)
      {
        if (input.KeyTriggered(GameKeys.MenuConfirm) || input.KeyTriggered(GameKeys.MenuCancel))
        {
          sound.PlaySound("sfx-menu_return.wav");
          sound.FadeMusic(3);
          fadingOut = true;
        }
      }
      // The last sprite decides the automatic exit: its top starts at 1960 and its height is 250,
      // so its bottom passes -100 after about 2311 frames at normal speed, or about 771 when fast.
      if (!fadingOut && spriteText[spriteText.Count - 1].Y + spriteText[spriteText.Count - 1].SourceRectangle.Height < -100)
      {
        sound.FadeMusic(3);
        fadingOut = true;
      }

      if (fadingOut)
      {
        // Fades 4 opacity per frame, or 12 while SkipDialogue is held.
        spriteBackground.Opacity -= (fast ? 12 : 4);
        foreach (BaseSprite sprite in spriteText)
          sprite.Opacity -= (fast ? 12 : 4);

        // Only the background's opacity is checked, so it alone decides when the menu opens.
        if (spriteBackground.Opacity <= 0)
        {
          StateMainMenu state = new StateMainMenu();
          state.Initialize(graphics, input, text, sound);
          // The new menu is set up before it is returned so that it can draw on its first frame.
          state.GoToReplays((int)GameData.Instance.DifficultySetting, highscoreIndex);
          return state;
        }
      }
      else
      {
        // Scrolling stops once the fade-out begins, so the text fades where it is.
        spriteBackground.Opacity += 3;
        foreach (BaseSprite sprite in spriteText)
          sprite.Y -= (fast ? 3 : 1);
      }
      return this;
    }

    public void Draw()
    {
      // The background is drawn first so that the text is layered on top of it.
      graphics.Sprite.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
      spriteBackground.Draw();
      foreach (BaseSprite sprite in spriteText)
        sprite.Draw();
      graphics.Sprite.End();
    }

    public void Dispose()
    {
      spriteBackground.Dispose();
      foreach (BaseSprite sprite in spriteText)
        sprite.Dispose();
    }
  }
}
