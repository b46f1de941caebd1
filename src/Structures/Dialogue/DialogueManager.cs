/*
 * Plays a scripted dialogue one step per frame. The caller passes a list of DialogueCommand steps.
 * Each Update call first advances the fades and slides of the portraits, box and name, then holds
 * on a pending Wait or on displayed text, and otherwise runs commands until one blocks. Commands
 * only set the shown and active flags, the text and the portrait textures; Update_Sprites then
 * eases the sprites toward the state those flags describe. Draw renders that state with
 * word-wrapped text. Update is expected before Draw each frame, and Dispose releases the six
 * sprites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALBEREN.Call.Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DALBEREN.Call.Structures.Dialogue
{
    public class DialogueManager
    {
        #region Definitions and Emums

        /// <summary>
        /// One script step. Each constructor fills only the fields its command reads and leaves the
        /// rest at their defaults: portraitNum L1, portrait None, name None, and null strings.
        /// </summary>
        public class DialogueCommand
        {
            /// <summary>
            /// In Update's loop, ShowText with non-empty text and Wait are the commands that stop
            /// execution for the frame; all others run back to back in the same frame.
            /// </summary>
            public enum Commands
            {
                SetPortrait,
                ShowPortrait,
                HidePortrait,
                ActivatePortrait,
                SwitchPortrait,
                Wait,
                ShowBox,
                ShowName,
                ShowText,
                FadeMusic,
                StartMusic
            };
            /// <summary>
            /// Screen slots, two on the left and two on the right; Update_Sprites gives each slot
            /// its own hide, show and active X positions.
            /// </summary>
            public enum PortraitNum
            {
                L1, L2, R1, R2
            }

            public Commands command;
            public PortraitNum portraitNum;
            public Portraits portrait;
            public DialogueNames name;
            public string text;
            public string musicName;

            /// <summary>
            /// Used for the slot-only commands ShowPortrait, HidePortrait, ActivatePortrait and
            /// SwitchPortrait.
            /// </summary>
            public DialogueCommand(Commands command, PortraitNum portraitNum)
            {
                this.command = command;
                this.portraitNum = portraitNum;
            }

            public DialogueCommand(PortraitNum portraitNum, Portraits portrait)
            {
                this.command = Commands.SetPortrait;
                this.portraitNum = portraitNum;
                this.portrait = portrait;
            }

            public DialogueCommand(string text)
            {
                this.command = Commands.ShowText;
                this.text = text;
            }

            public DialogueCommand(DialogueNames name)
            {
                this.command = Commands.ShowName;
                this.name = name;
            }

            /// <summary>
            /// Used for commands without arguments, such as Wait, ShowBox and FadeMusic;
            /// portraitNum stays at its default, L1.
            /// </summary>
            public DialogueCommand(Commands command)
            {
                this.command = command;
            }

            /// <summary>
            /// Used for StartMusic, whose musicName is passed to SoundHelper.PlayMusic.
            /// </summary>
            public DialogueCommand(Commands command, string musicName)
            {
                this.command = command;
                this.musicName = musicName;
            }
        }

        /// <summary>
        /// The enum name becomes the texture file name in SetPortrait ("Portraits/" + name +
        /// ".png"). SetPortrait has no case for None, so None keeps the previous source rectangle
        /// and origin.
        /// </summary>
        public enum Portraits 
        { 
            None, Garrick, Sinu, Maurice, Wendy, Melanie, Wilson, Lin, Charon,
            Garrick_R, Maurice_R, Melanie_R, Lin_R, Alexander, Natasha, Sarosh,
            Enma, Romulus, Remus, Lila, Edgar, Herelia
        };
        /// <summary>
        /// The numeric value picks a 26-pixel row in the name strip: row = value - 1, so Garrick
        /// (1) is row 0, and None (0) gives a Y offset of -26.
        /// </summary>
        public enum DialogueNames 
        { 
            None, Garrick, Maurice, Melanie, Lin, Alexander, 
            Natasha, Sarosh, Enma, Romulus, Lila, Edgar, Herelia
        };
        #endregion

        private GraphicsHelper graphics;
        private SoundHelper sound;
        private InputHelper input;
        private TextHelper text;

        /// <summary>
        /// The slot is tied to the field, not to the character: SwitchPortrait swaps these
        /// references, so a field always sits at its slot's positions whatever image it holds.
        /// </summary>
        private BaseSprite sprite_portL1;
        private BaseSprite sprite_portL2;
        private BaseSprite sprite_portR1;
        private BaseSprite sprite_portR2;
        private BaseSprite sprite_box;
        private BaseSprite sprite_name;

        /// <summary>
        /// ActivatePortrait clears all four flags before setting one, so it leaves exactly one slot
        /// active; the end of the script clears them all.
        /// </summary>
        private bool active_L1;
        private bool active_L2;
        private bool active_R1;
        private bool active_R2;

        /// <summary>
        /// Shown but inactive slots settle at opacity 128 and their show position. A slot that is
        /// neither shown nor active fades to 0 and slides to its hide position.
        /// </summary>
        private bool shown_L1;
        private bool shown_L2;
        private bool shown_R1;
        private bool shown_R2;
        private bool shown_textBox;
        private bool shown_name;

        /// <summary>
        /// Alpha passed to DrawText, kept in 0..255. It rises only after the box has reached full
        /// opacity.
        /// </summary>
        private int text_opacity;
        /// <summary>
        /// Set by a Wait command or at the end of the script. While set, Update does nothing past
        /// the sprite step until every transition has settled or skip is pressed.
        /// </summary>
        private bool isWaiting;

        /// <summary>
        /// An empty string means "no text". Non-empty text blocks the command loop until Fire or
        /// SkipDialogue clears it.
        /// </summary>
        private string currentText;

        /// <summary>
        /// This is the caller's list itself, not a copy, so the Wait appended by the constructor is
        /// added to that list.
        /// </summary>
        private List<DialogueCommand> commandList;
        private int commandListIndex;

        /// <summary>
        /// Becomes true on the first Update after the script has run out and the closing wait has
        /// settled.
        /// </summary>
        public bool IsFinished { get; set; }

        public DialogueManager(GraphicsHelper graphics, SoundHelper sound, InputHelper input, TextHelper text, List<DialogueCommand> commandList)
        {
            this.graphics = graphics;
            this.sound = sound;
            this.input = input;
            this.text = text;

            commandListIndex = 0;
            this.commandList = commandList;
            // The trailing Wait is what triggers the end-of-script reset inside the loop. Running
            // it makes commandListIndex equal Count, which hides everything and sets isWaiting.
            // The fade-outs therefore play before Update reaches the IsFinished branch.
            this.commandList.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
            text_opacity = 0;
            currentText = string.Empty;
            isWaiting = false;
            IsFinished = false;

            active_L1 = false;
            active_L2 = false;
            active_R1 = false;
            active_R2 = false;
            shown_L1 = false;
            shown_L2 = false;
            shown_R1 = false;
            shown_R2 = false;
            shown_textBox = false;
            shown_name = false;
            

            // Portraits start invisible with no texture; SetPortrait must assign one. Some start X
            // values differ from their hide positions (for example L1 starts at 0 but hides at
            // -50), so the first frames slide them into place and report transitioning.
            sprite_portL1 = new BaseSprite(graphics);
            sprite_portL1.X = 0;
            sprite_portL1.Y = 192;
            sprite_portL1.Opacity = 0;
            sprite_portL2 = new BaseSprite(graphics);
            sprite_portL2.X = -50;
            sprite_portL2.Y = 192;
            sprite_portL2.Opacity = 0;
            sprite_portR1 = new BaseSprite(graphics);
            sprite_portR1.X = 475;
            sprite_portR1.Y = 192;
            sprite_portR1.Opacity = 0;
            sprite_portR2 = new BaseSprite(graphics);
            sprite_portR2.X = 525;
            sprite_portR2.Y = 192;
            sprite_portR2.Opacity = 0;

            sprite_box = new BaseSprite(graphics);
            sprite_box.TextureName = "UI/dialogue_box.png";
            sprite_box.SourceRectangle = new Rectangle(0, 0, 304, 68);
            sprite_box.X_Scale = 1.15f;
            sprite_box.Y_Scale = 1.1f;
            sprite_box.X = 48;
            sprite_box.Y = 350;
            sprite_box.Opacity = 0;

            sprite_name = new BaseSprite(graphics);
            // The name texture is a vertical strip of 26-pixel-high rows, one per DialogueNames
            // value; SetName selects the row.
            sprite_name.TextureName = "UI/dialogue_names.png";
            sprite_name.X = 0;
            sprite_name.Y = 330;
            sprite_name.Opacity = 0;
        }

        /// <summary>
        /// Per-frame order: animate the sprites, honour a pending wait, hold displayed text, then
        /// stop if the script has ended, or run commands until one blocks.
        /// </summary>
        public void Update()
        {
            // update the sprites
            bool isTransitioning = Update_Sprites();

            // waits until transitioning finishes or the player skips
            if (isWaiting)
            {
                // The wait holds only while some sprite is still changing. Pressing SkipDialogue
                // ends it at once, even mid-fade.
                if (isTransitioning && !input.KeyPressed(GameKeys.SkipDialogue))
                    return;
                else
                    isWaiting = false; 
            }

            // sets the game's load protection signal
            GameData.Instance.IsDialogueShowing = true;

            // keeps the current text until the player continues
            if (currentText != string.Empty)
            {
                // The method returns even when the text is cleared, so the next command runs on
                // the following frame; meanwhile Update_Sprites fades the old text out.
                if (input.KeyTriggered(GameKeys.Fire) || input.KeyPressed(GameKeys.SkipDialogue))
                    currentText = string.Empty;
                return;
            }

            // check if we went through the end of the dialogue
            if (commandListIndex >= commandList.Count)
            {
                // Reached only after the end-of-script reset and its wait have finished. The
                // IsDialogueShowing flag was set true again just above, so it is cleared here once
                // more.
                GameData.Instance.IsDialogueShowing = false;
                IsFinished = true;
                return;
            }

            // runs through all DialogueCommands until one cannot be completed.
            // this could either be an empty currentText string or isWaiting becomming true.
            while (commandListIndex < commandList.Count && currentText == string.Empty && !isWaiting)
            {
                DialogueCommand currentCommand = commandList[commandListIndex];

                BaseSprite temp;
                switch (currentCommand.command)
                {
                    // Activating a slot also shows it. Clearing the other three active flags makes
                    // them dim to 128 instead of staying at full opacity.
                    case DialogueCommand.Commands.ActivatePortrait:
                        active_L1 = false;
                        active_L2 = false;
                        active_R1 = false;
                        active_R2 = false;
                        switch (currentCommand.portraitNum)
                        {
                            case DialogueCommand.PortraitNum.L1:
                            active_L1 = true;
                            shown_L1 = true;
                            break;
                        case DialogueCommand.PortraitNum.L2:
                            active_L2 = true;
                            shown_L2 = true;
                            break;
                        case DialogueCommand.PortraitNum.R1:
                            active_R1 = true;
                            shown_R1 = true;
                            break;
                        case DialogueCommand.PortraitNum.R2:
                            active_R2 = true;
                            shown_R2 = true;
                            break;
                        }
                        break;

                    // Hiding leaves the active flag alone. Update_Portrait checks active before
                    // shown, so an active slot stays bright and in place until a later
                    // ActivatePortrait clears it.
                    case DialogueCommand.Commands.HidePortrait:
                        switch (currentCommand.portraitNum)
                        {
                            case DialogueCommand.PortraitNum.L1:
                                shown_L1 = false;
                                break;
                            case DialogueCommand.PortraitNum.L2:
                                shown_L2 = false;
                                break;
                            case DialogueCommand.PortraitNum.R1:
                                shown_R1 = false;
                                break;
                            case DialogueCommand.PortraitNum.R2:
                                shown_R2 = false;
                                break;
                        }
                        break;

                    // Only changes the texture and origin; visibility still depends on
                    // ShowPortrait or ActivatePortrait.
                    case DialogueCommand.Commands.SetPortrait:
                        SetPortrait(currentCommand.portraitNum, currentCommand.portrait);
                        break;

                    case DialogueCommand.Commands.ShowName:
                        SetName(currentCommand.name);
                        shown_name = true;
                        break;

                    case DialogueCommand.Commands.ShowPortrait:
                        switch (currentCommand.portraitNum)
                        {
                            case DialogueCommand.PortraitNum.L1:
                                shown_L1 = true;
                                break;
                            case DialogueCommand.PortraitNum.L2:
                                shown_L2 = true;
                                break;
                            case DialogueCommand.PortraitNum.R1:
                                shown_R1 = true;
                                break;
                            case DialogueCommand.PortraitNum.R2:
                                shown_R2 = true;
                                break;
                        }
                        break;

                    // Resetting text_opacity to 0 makes each new line fade in from nothing. If
                    // text is the empty string, the loop condition still holds, so this step
                    // passes straight on to the next command.
                    case DialogueCommand.Commands.ShowText:
                        shown_textBox = true;
                        text_opacity = 0;
                        currentText = currentCommand.text;
                        break;

                    case DialogueCommand.Commands.ShowBox:
                        shown_textBox = true;
                        break;

                    // L1 and L2 both swap the left pair, and R1 and R2 both swap the right pair.
                    // The flags stay with the slots, so the two images exchange places and then
                    // slide toward their new slot's positions.
                    case DialogueCommand.Commands.SwitchPortrait:
                        switch (currentCommand.portraitNum)
                        {
                            case DialogueCommand.PortraitNum.L1:
                            case DialogueCommand.PortraitNum.L2:
                                temp = sprite_portL1;
                                sprite_portL1 = sprite_portL2;
                                sprite_portL2 = temp;
                                break;
                            case DialogueCommand.PortraitNum.R1:
                            case DialogueCommand.PortraitNum.R2:
                                temp = sprite_portR1;
                                sprite_portR1 = sprite_portR2;
                                sprite_portR2 = temp;
                                break;
                        }
                        break;

                    case DialogueCommand.Commands.FadeMusic:
                        sound.FadeMusic(2);
                        break;

                    case DialogueCommand.Commands.StartMusic:
                        sound.PlayMusic(currentCommand.musicName);
                        break;

                    // Stops the loop. Update then returns early on later frames until the current
                    // transitions finish.
                    case DialogueCommand.Commands.Wait:
                        isWaiting = true;
                        break;
                }

                commandListIndex++;

                // The script has run out: clear the text and every flag so everything fades and
                // slides away.
                if (commandListIndex == commandList.Count)
                {
                    currentText = string.Empty;

                    shown_textBox = false;
                    shown_name = false;
                    shown_L1 = false;
                    shown_L2 = false;
                    shown_R1 = false;
                    shown_R2 = false;
                    active_L1 = false;
                    active_L2 = false;
                    active_R1 = false;
                    active_R2 = false;
                    // Setting isWaiting lets those fade-outs play before the finish branch runs,
                    // since that branch is only reached once the wait is released.
                    isWaiting = true;

                    GameData.Instance.IsDialogueShowing = false;
                }
            }
        }

        /// <summary>
        /// Selects the slot's current sprite (L1 if no case matches), sets the texture from the
        /// enum name, then applies the per-character source rectangle and origin.
        /// </summary>
        private void SetPortrait(DialogueCommand.PortraitNum portraitNum, Portraits portrait)
        {
            BaseSprite sprite = sprite_portL1;
            switch (portraitNum)
            {
                case DialogueCommand.PortraitNum.L1:
                    sprite = sprite_portL1;
                    break;
                case DialogueCommand.PortraitNum.L2:
                    sprite = sprite_portL2;
                    break;
                case DialogueCommand.PortraitNum.R1:
                    sprite = sprite_portR1;
                    break;
                case DialogueCommand.PortraitNum.R2:
                    sprite = sprite_portR2;
                    break;
            }

            sprite.TextureName = "Portraits/" + portrait.ToString() + ".png";

            // we think of Xorigin Yorigin as the position of the camera's focus. it's like an untransformed position
            // we're setting those points here but hardcoding it every time is a pain so we're doing it once and setting all the values
            switch (portrait)
            {
                case Portraits.Garrick:
                    sprite.SourceRectangle = new Rectangle(0, 0, 167, 535);
                    sprite.Ox = 68;
                    sprite.Oy = 55;
                    break;
                // Mirrored variants share the base rectangle but use a different Ox, e.g. Garrick
                // 68 against Garrick_R 85.
                case Portraits.Garrick_R:
                    sprite.SourceRectangle = new Rectangle(0, 0, 167, 535);
                    sprite.Ox = 85;
                    sprite.Oy = 55;
                    break;
                case Portraits.Sinu:
                    sprite.SourceRectangle = new Rectangle(0, 0, 180, 512);
                    sprite.Ox = 96;
                    sprite.Oy = 44;
                    break;
                case Portraits.Lin:
                    sprite.SourceRectangle = new Rectangle(0, 0, 208, 482);
                    sprite.Ox = 96;
                    sprite.Oy = 41;
                    break;
                case Portraits.Lin_R:
                    sprite.SourceRectangle = new Rectangle(0, 0, 208, 482);
                    sprite.Ox = 104;
                    sprite.Oy = 41;
                    break;
                case Portraits.Charon:
                    sprite.SourceRectangle = new Rectangle(0, 0, 326, 512);
                    sprite.Ox = 194;
                    sprite.Oy = 55;
                    break;
                case Portraits.Maurice:
                    sprite.SourceRectangle = new Rectangle(0, 0, 202, 544);
                    sprite.Ox = 139;
                    sprite.Oy = 39;
                    break;
                case Portraits.Maurice_R:
                    sprite.SourceRectangle = new Rectangle(0, 0, 202, 544);
                    sprite.Ox = 75;
                    sprite.Oy = 39;
                    break;
                case Portraits.Wendy:
                    sprite.SourceRectangle = new Rectangle(0, 0, 134, 541);
                    sprite.Ox = 59;
                    sprite.Oy = 35;
                    break;
                case Portraits.Melanie:
                    sprite.SourceRectangle = new Rectangle(0, 0, 230, 512);
                    sprite.Ox = 105;
                    sprite.Oy = 33;
                    break;
                case Portraits.Melanie_R:
                    sprite.SourceRectangle = new Rectangle(0, 0, 230, 512);
                    sprite.Ox = 127;
                    sprite.Oy = 33;
                    break;
                case Portraits.Wilson:
                    sprite.SourceRectangle = new Rectangle(0, 0, 133, 512);
                    sprite.Ox = 60;
                    sprite.Oy = 28;
                    break;
                case Portraits.Alexander:
                    sprite.SourceRectangle = new Rectangle(0, 0, 199, 552);
                    sprite.Ox = 65;
                    sprite.Oy = 54;
                    break;
                case Portraits.Natasha:
                    sprite.SourceRectangle = new Rectangle(0, 0, 225, 560);
                    sprite.Ox = 114;
                    sprite.Oy = 66;
                    break;
                case Portraits.Sarosh:
                    sprite.SourceRectangle = new Rectangle(0, 0, 256, 512);
                    sprite.Ox = 116;
                    sprite.Oy = 51;
                    break;
                case Portraits.Enma:
                    sprite.SourceRectangle = new Rectangle(0, 0, 128, 512);
                    sprite.Ox = 66;
                    sprite.Oy = 33;
                    break;
                // Romulus and Remus share one rectangle and origin; only their texture files
                // differ.
                case Portraits.Romulus:
                case Portraits.Remus:
                    sprite.SourceRectangle = new Rectangle(0, 0, 256, 512);
                    sprite.Ox = 70;
                    sprite.Oy = 38;
                    break;
                case Portraits.Lila:
                    sprite.SourceRectangle = new Rectangle(0, 0, 256, 512);
                    sprite.Ox = 70;
                    sprite.Oy = 33;
                    break;
                case Portraits.Edgar:
                    sprite.SourceRectangle = new Rectangle(0, 0, 256, 1024);
                    sprite.Ox = 98;
                    sprite.Oy = 62;
                    break;
                case Portraits.Herelia:
                    sprite.SourceRectangle = new Rectangle(0, 0, 512, 1024);
                    sprite.Ox = 155;
                    sprite.Oy = 54;
                    break;
            }
        }

        /// <summary>
        /// Picks row (name - 1) from the strip and right-aligns the 179-pixel plate at X 375.
        /// Example: Maurice (2) gives source Y 26 and X 375 - 179 = 196.
        /// </summary>
        private void SetName(DialogueNames name)
        {
            sprite_name.SourceRectangle = new Rectangle(0, 26 * ((int)name - 1), 179, 26);
            sprite_name.X = 375 - sprite_name.SourceRectangle.Width;
        }

        /// <summary>
        /// Moves opacity one step toward 255 or 0 and returns true while a step was taken. There is
        /// no clamp here: a 10-step fade-out from 255 goes 255, 245, ..., 5, -5 and stops there.
        /// Fading in by 15 from 0 lands exactly on 255 after 17 steps.
        /// </summary>
        private bool Update_Sprite_Opacity(bool isFadingIn, int inAmount, int outAmount, ref int opacity)
        {
            if (isFadingIn)
            {
                if (opacity < 255)
                {
                    opacity += inAmount;
                    return true;
                }
            }
            else
            {
                if (opacity > 0)
                {
                    opacity -= outAmount;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Eases a portrait 5 opacity units and 5 pixels per frame toward targets picked in
        /// priority order: active means 255 at activePosition, shown means 128 at showPosition,
        /// otherwise 0 at hidePosition. It returns true if anything changed this frame. Example: L1
        /// moving from -50 to its show position 85 takes 27 frames.
        /// </summary>
        private bool Update_Portrait(BaseSprite sprite, bool isActive, bool isShown, float hidePosition, float showPosition, float activePosition)
        {
            bool isTransitioning = false;

            if (isActive)
            {
                if (sprite.Opacity < 255)
                {
                    sprite.Opacity += 5;
                    isTransitioning = true;
                }
            }
            else
            {
                if (isShown)
                {
                    int unactive_opacity = 128;
                    if (sprite.Opacity > unactive_opacity)
                    {
                        // Math.Max and Math.Min make the dim step land exactly on 128 whether it
                        // comes from above or below, so the check does not flip back and forth
                        // around it.
                        sprite.Opacity = Math.Max(unactive_opacity, sprite.Opacity - 5);
                        isTransitioning = true;
                    }
                    else if (sprite.Opacity < unactive_opacity)
                    {
                        sprite.Opacity = Math.Min(unactive_opacity, sprite.Opacity + 5);
                        isTransitioning = true;
                    }
                }
                else
                {
                    if (sprite.Opacity > 0)
                    {
                        sprite.Opacity -= 5;
                        isTransitioning = true;
                    }
                }
            }

            int speed = 5;
            if (isActive)
            {
                if (sprite.X > activePosition)
                {
                    // The clamps make X land exactly on its target, so a slide that is not a
                    // multiple of 5 still ends and stops reporting transitioning.
                    sprite.X = Math.Max(activePosition, sprite.X - speed);
                    isTransitioning = true;
                }
                else if (sprite.X < activePosition)
                {
                    sprite.X = Math.Min(activePosition, sprite.X + speed);
                    isTransitioning = true;
                }
            }
            else if (isShown)
            {
                if (sprite.X > showPosition)
                {
                    sprite.X = Math.Max(showPosition, sprite.X - speed);
                    isTransitioning = true;
                }
                else if (sprite.X < showPosition)
                {
                    sprite.X = Math.Min(showPosition, sprite.X + speed);
                    isTransitioning = true;
                }
            }
            else
            {
                if (sprite.X > hidePosition)
                {
                    sprite.X = Math.Max(hidePosition, sprite.X - speed);
                    isTransitioning = true;
                }
                else if (sprite.X < hidePosition)
                {
                    sprite.X = Math.Min(hidePosition, sprite.X + speed);
                    isTransitioning = true;
                }
            }

            return isTransitioning;
        }

        /// <summary>
        /// Advances the text, box, name and four portraits by one frame and returns true if any of
        /// them changed; Update uses this to decide whether a Wait may end.
        /// </summary>
        private bool Update_Sprites()
        {
            bool isTransitioning = false;

            // use |= so every sprite gets updated
            if (currentText != string.Empty)
            {
                // The text fades in only once the box is at exactly 255, which happens after 17
                // steps of 15 from 0.
                if (text_opacity < 255 && sprite_box.Opacity == 255)
                {
                    text_opacity += 10;
                    isTransitioning = true;
                }
            }
            else
            {
                if (text_opacity > 0)
                {
                    text_opacity -= 10;
                    isTransitioning = true;
                }
            }
            // Steps of 10 overshoot: 250 + 10 = 260 is clamped to 255, and 5 - 10 would be clamped
            // to 0.
            text_opacity = Math.Max(0, Math.Min(255, text_opacity));


            // Opacity is a property, so it is copied to a local to pass by ref and written back
            // afterwards.
            int temp_opacity = sprite_box.Opacity;
            isTransitioning |= Update_Sprite_Opacity(shown_textBox, 15, 10, ref temp_opacity);
            sprite_box.Opacity = temp_opacity;

            temp_opacity = sprite_name.Opacity;
            isTransitioning |= Update_Sprite_Opacity(shown_name, 5, 5, ref temp_opacity);
            sprite_name.Opacity = temp_opacity;

            // Arguments are hide, show and active X. Active positions sit 30 pixels toward the
            // centre of the show positions (85 to 115 on L1, 330 to 300 on R1). Back slots L2 and
            // R2 sit 30 pixels further out than the front slots.
            isTransitioning |= Update_Portrait(sprite_portL1, active_L1, shown_L1, -50, 85, 115);
            isTransitioning |= Update_Portrait(sprite_portL2, active_L2, shown_L2, -80, 55, 85);
            isTransitioning |= Update_Portrait(sprite_portR1, active_R1, shown_R1, 475, 330, 300);
            isTransitioning |= Update_Portrait(sprite_portR2, active_R2, shown_R2, 505, 360, 330);

            return isTransitioning;
        }

        /// <summary>
        /// The back slots draw before the front slots so the front ones overlap them; the box, name
        /// and text draw last, on top.
        /// </summary>
        public void Draw()
        {
            graphics.Sprite.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

            sprite_portL2.Draw();
            sprite_portL1.Draw();
            sprite_portR2.Draw();
            sprite_portR1.Draw();
            sprite_box.Draw();
            sprite_name.Draw();

            if (currentText != string.Empty)
            {
                // Greedy wrap. Once a segment has grown past 35 characters, it is cut at its last
                // space, or hard-cut if it has none. Each line is drawn 19 pixels below the
                // previous one, starting at Y 348.
                int charCountPerLine = 35;
                int i = 0;
                int segmentStartIndex = 0;
                int lineNum = 0;
                int lastSpace = 0;

                while (i < currentText.Length)
                {
                    if (currentText[i] == ' ')
                        lastSpace = i;
                    //no matter what, wait to split until it's a reasonable length
                    if (i - segmentStartIndex > charCountPerLine)
                    {
                        // A space counts only if it lies after the segment start. Example: with
                        // the segment at 0 and the last space at 30, the check fires at i = 36,
                        // characters 0..29 are drawn, and the next segment starts at 31.
                        bool hasSpace = lastSpace > segmentStartIndex;
                        string textString = currentText.Substring(segmentStartIndex, (hasSpace ? lastSpace : i) - segmentStartIndex);
                        text.DrawText(GameFonts.Mono16_White, textString, 55, (348 + lineNum * 19), text_opacity);
                        // With no space, the line is cut at i, 36 characters, and the character at
                        // i starts the next segment.
                        if (hasSpace) i = lastSpace + 1;
                        segmentStartIndex = i;
                        lineNum++;
                    }
                    i++;
                }
                // Whatever is left after the last cut is drawn as the final line.
                string finalString = currentText.Substring(segmentStartIndex);
                text.DrawText(GameFonts.Mono16_White, finalString, 55, (348 + lineNum * 19), text_opacity);
            }

            graphics.Sprite.End();
        }

        /// <summary>
        /// Releases the six sprites. The manager should not be updated or drawn afterwards.
        /// </summary>
        public void Dispose()
        {
            sprite_portL2.Dispose();
            sprite_portL1.Dispose();
            sprite_portR2.Dispose();
            sprite_portR1.Dispose();
            sprite_box.Dispose();
            sprite_name.Dispose();
        }
    }
}
