/*
 * Plays a scripted ending cutscene and then hands control to the credits state. Initialize sets up
 * the helpers, sprites and music, and GetEnding fills a command list chosen by the lead character.
 * Update is called each frame: it first fades the background in, then runs the command at
 * commandIndex until that command's fade or input condition is met. At that point
 * ProcessNextCommand advances the index and prepares the next command. Draw renders the
 * background, the current picture and two text blocks whose opacities are kept separately. Once
 * the index passes the end of the list, the background fades out and Update returns a freshly
 * initialized StateCredits.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures;

namespace DALBEREN.Call.Game
{
    /// <summary>
    /// The state of the ending cutscene.
    /// </summary>
    internal class StateEnding : IGameState
    {
        /// <summary>
        /// The four helpers arrive through Initialize and are passed on unchanged to StateCredits
        /// when the cutscene ends, so this state only borrows them and Dispose leaves them alone.
        /// </summary>
        private GraphicsHelper graphics;        // helper class for graphics
        private InputHelper input;              // helper class for input
        private TextHelper text;                // helper class for text
        private SoundHelper sound;              // helper class for sound
        /// <summary>
        /// Starts fully transparent; its opacity drives both the opening fade-in while commandIndex
        /// is -1 and the closing fade-out once every command has run.
        /// </summary>
        private BaseSprite spriteBackground;    // background sprite
        /// <summary>
        /// Shows whichever texture the last ShowPicture command named; ProcessNextCommand swaps the
        /// texture and resets the opacity, so each picture fades in from zero.
        /// </summary>
        private BaseSprite spritePicture;       // picture sprite

        /// <summary>
        /// Built by GetEnding and read strictly in order; an empty list makes the cutscene go
        /// straight from background fade-in to fade-out.
        /// </summary>
        private List<Command> endingCommands;   // all commands for the ending cutscene
        /// <summary>
        /// A value of -1 means the background is still fading in; a value equal to the list count
        /// means every command has run.
        /// </summary>
        private int commandIndex;               // index of the currently processed command
        /// <summary>
        /// Holds the lines of ShowText commands the player has already confirmed; it is drawn at
        /// textOpacity and emptied by a Cleartext command.
        /// </summary>
        private string currentText;             // text of dialogue
        /// <summary>
        /// Holds the text of the ShowText command in progress; it is drawn below currentText at
        /// newTextOpacity while it fades in.
        /// </summary>
        private string newText;                 // text that needs to be displayed next
        private int textOpacity;                // opcacity of dialogue's text
        /// <summary>
        /// Kept apart from textOpacity so the newest line can fade in while the earlier lines stay
        /// fully visible.
        /// </summary>
        private int newTextOpacity;             // opcacity of next text to display when we need to fade

        /// <summary>
        /// Not read by this state except to be passed to StateCredits.
        /// </summary>
        private int highscoreIndex;             // index of played game

        private bool fadingMusic;               // if the music is fading 

        /// <summary>
        /// Only stores the index; all other setup waits for Initialize, which must run before
        /// Update or Draw.
        /// </summary>
        public StateEnding(int highscoreIndex)
        {
            this.highscoreIndex = highscoreIndex;
        }

        /// <summary>
        /// Initialize this state with the given helper classes.
        /// </summary>
        public void Initialize(GraphicsHelper Graphics, InputHelper Input, TextHelper text, SoundHelper Sound)
        {
            this.graphics = Graphics;
            this.sound = Sound;
            this.input = Input;
            this.text = text;

            // set texts
            this.newTextOpacity = 0;
            // Confirmed lines start at full opacity; only a Cleartext command lowers this, and it
            // is set back to 255 once the clear finishes.
            this.textOpacity = 255;
            // Empty strings draw nothing, because DrawText skips blank lines.
            this.currentText = "";
            this.newText = "";

            // initialize background sprite (to fade in at the beginning)
            this.spriteBackground = new BaseSprite(this.graphics);
            this.spriteBackground.TextureName = "Ending/background.jpg";
            // The sprite covers 640×480 from the top-left corner; opacity 0 means the first Update
            // frames fade it in from nothing.
            this.spriteBackground.SourceRectangle = new Rectangle(0, 0, 640, 480);
            this.spriteBackground.Opacity = 0;
            this.spriteBackground.X = 0;
            this.spriteBackground.Y = 0;

            // start ending events
            this.commandIndex = -1;

            // initialize picture sprite
            this.spritePicture = new BaseSprite(this.graphics);
            // The picture area is 475×290 at (74, 22), so its bottom edge at y 312 sits above the
            // text, which starts at y 328.
            this.spritePicture.SourceRectangle = new Rectangle(0, 0, 475, 290);
            // Each ShowPicture command resets this to 0, so this value matters only before the
            // first picture is chosen.
            this.spritePicture.Opacity = 255;
            this.spritePicture.X = 74;
            this.spritePicture.Y = 22;

            // play music
            this.sound.PlayMusic("13-credits-c.mp3");

            // get ending for chosen char
            GetEnding();
        }

        /// <summary>
        /// Replaces the command list with the script for the current lead character. Each scene
        /// follows one pattern: show a picture, add text lines, clear the text, then fade the
        /// picture out. The fade-out comes before the next picture because ShowPicture sets opacity
        /// to 0 at once and would otherwise cut the old picture off.
        /// </summary>
        private void GetEnding()
        {
            // A fresh list on every call, so calling GetEnding again does not append a second
            // script.
            this.endingCommands = new List<Command>();

            // Only four characters have cases; any other value leaves the switch with no commands
            // added.
            switch (GameData.Instance.GetLeadCharacter())
            {
                // Garrick ending
                case GameData.PlayerChars.Garrick:
                    {
                        this.endingCommands.Add(Command.CmdPict("Ending/ending_gs_1.jpg"));
                        this.endingCommands.Add(Command.CmdText("Garrick: \"Well, another problem solved successfully.\""));
                        // Each \n starts a new drawn line. The leading spaces pad the speaker name
                        // so the opening quote lands in column 9, and continuation lines start in
                        // column 10 to align with the text after the quote.
                        this.endingCommands.Add(Command.CmdText("   Sinu: \"And we got a sightseeing trip out of\n          it as well.\"   "));
                        this.endingCommands.Add(Command.CmdText("Garrick: \"Yeah, the underworld seemed like a pretty\n          neat place. I wouldn't mind dying right now.\""));
                        this.endingCommands.Add(Command.CmdText("   Sinu: \"Wait, hold on... \n          What's that on the table...?\""));
                        // A clear runs to completion before the next command starts, so the
                        // picture only begins to fade once the text is gone.
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdFadeoutPicture());

                        this.endingCommands.Add(Command.CmdPict("Ending/ending_gs_2.jpg"));
                        this.endingCommands.Add(Command.CmdText("   Sinu: \"They're... tickets?\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        // The leading blank line is skipped by DrawText and adds no gap; the four
                        // remaining lines are indented by their own spaces.
                        this.endingCommands.Add(Command.CmdText(" \n         A special invitation for my most valued \n         friends. Please come see the first show in \n         the comeback tour of the world's greatest \n         illusionist, Edgar Marigold."));
                        // Clearing straight after a single text gives this invitation the text
                        // area to itself.
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("   Sinu: \"...\""));
                        this.endingCommands.Add(Command.CmdText("Garrick: \"...\""));
                        this.endingCommands.Add(Command.CmdText("   Sinu: \"Did we miss something...?\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdFadeoutPicture());

                        this.endingCommands.Add(Command.CmdPict("Ending/ending_gs_3.jpg"));
                        this.endingCommands.Add(Command.CmdText("  Edgar: \"How wonderful of you to come! The first show\n          is always the most special. Everything's new! \n          Everything's a surprise!\""));
                        this.endingCommands.Add(Command.CmdText("Garrick: \"Forget about the show. Why are you here?\n          I thought we, uh... stopped you.\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("  Edgar: \"See, Lila? The illusion is complete. \n          Everything went just as planned.\""));
                        this.endingCommands.Add(Command.CmdText("   Lila: \"I still can't believe they were stupid enough \n          for your plan to work, dad.\""));
                        this.endingCommands.Add(Command.CmdText("Garrick: \"I certainly feel stupid now, because I have\n          no clue what you're talking about.\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("  Edgar: \"The art of magic is the art of distraction.\n          It's to show the audience a spectacle so they\n          don't see what's actually going on.\""));
                        this.endingCommands.Add(Command.CmdText("   Lila: \"Basically, you just walked out.\""));
                        this.endingCommands.Add(Command.CmdText("  Edgar: \"Lila, my dear. It's bad form to reveal the \n          trick to others.\""));
                        this.endingCommands.Add(Command.CmdText("   Lila: \"It's not a trick. It's just stupid.\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("   Sinu: \"Wait, you... walked out?\""));
                        this.endingCommands.Add(Command.CmdText("   Lila: \"Everyone was distracted by the show he put on.\n          All he did was escape at the end and \n          follow me back to this world.\"   "));
                        this.endingCommands.Add(Command.CmdText("  Edgar: \"That's how magic is. When you know the truth,\n          it's always a disappointment.\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("Garrick: \"But... something's still not right here. Even \n          if you used such a simple trick, why did no \n          one down there stop you while you were causing \n          all this trouble on the surface?\""));
                        this.endingCommands.Add(Command.CmdText("   Lila: \"It's because the caretaker of the underworld \n          isn't doing her job.\""));
                        this.endingCommands.Add(Command.CmdClearText());

                        // Every character's script closes on the same Herelia picture, reached
                        // after the last dialogue block has been cleared and the previous picture
                        // faded out.
                        this.endingCommands.Add(Command.CmdFadeoutPicture());
                        this.endingCommands.Add(Command.CmdPict("Ending/ending_herelia.jpg"));
                        this.endingCommands.Add(Command.CmdText("The person responsible for running the underworld is \nthe angel Herelia, and the only reason this whole \nsituation got out of hand is because she didn't do \nanything to stop it."));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("So why did we have to go solve the underworld's \nproblems in the first place? (and not do a very good \njob at it)"));
                        this.endingCommands.Add(Command.CmdText(" \nIt feels like we still have some unfinished business..."));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdFadeoutPicture());
                        // The final CmdFadeoutPicture leaves the picture at opacity 0, so the
                        // background fade-out in Update starts with only the background visible.
                        break;
                    }
                // Maurice ending
                case GameData.PlayerChars.Maurice:
                    {
                        this.endingCommands.Add(Command.CmdPict("Ending/ending_mau_1.jpg"));
                        // Here the padding follows the colon instead of preceding the name, but
                        // the quote still lands in column 9 and continuation lines start in column
                        // 10.
                        this.endingCommands.Add(Command.CmdText("Wendy:   \"That really was amazing, Sir! I've learned\n          a lot from working with you.\""));
                        this.endingCommands.Add(Command.CmdText("Maurice: \"That's great.\""));
                        this.endingCommands.Add(Command.CmdText("Wendy:   \"I just... hope you can be a little more kind\n          to people next time...\""));
                        this.endingCommands.Add(Command.CmdText("Maurice: \"I hope you stop talking.\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("Wendy:   \"I just think you might not have to fight\n          every single person you encounter if you were\n          just a little nicer to them...\""));
                        this.endingCommands.Add(Command.CmdText("Maurice: \"...\""));
                        this.endingCommands.Add(Command.CmdText("Wendy:   \"Wait... Sir? What are you looking at?\""));
                        this.endingCommands.Add(Command.CmdText("Maurice: \"We're back in the upper world now, so there's\n          no need to hide anymore.\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdFadeoutPicture());

                        this.endingCommands.Add(Command.CmdPict("Ending/ending_mau_2.jpg"));
                        this.endingCommands.Add(Command.CmdText("Edgar:   \"You saw me?\""));
                        this.endingCommands.Add(Command.CmdText("Maurice: \"I already figured this was your plan.\""));
                        this.endingCommands.Add(Command.CmdText("Wendy:   \"Wait! What's going on?\""));
                        this.endingCommands.Add(Command.CmdText("Maurice: \"Create a distraction and then escape when no\n          one is paying attention anymore. Am I right?\""));
                        this.endingCommands.Add(Command.CmdText("Edgar:   \"Haha... You got me.\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("Lila:    \"I told you it was a stupid plan, dad.\""));
                        this.endingCommands.Add(Command.CmdText("Edgar:   \"The secret behind a magic trick is always\n          disappointing when you know it. It's only\n          magical as long as it's a mystery!\""));
                        this.endingCommands.Add(Command.CmdText("Maurice: \"Well, I have to go back. Goodbye.\""));
                        this.endingCommands.Add(Command.CmdText("Wendy:   \"Huh? Weren't we supposed to stop them?\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("Maurice: \"Our mission was to stop the ghost infestation,\n          and we did. I don't care about those two.\""));
                        this.endingCommands.Add(Command.CmdText("Edgar:   \"Well... You have my gratitude, I suppose.\""));
                        this.endingCommands.Add(Command.CmdText("Maurice: \"Besides, we have something more important\n          to deal with. Come, Wendy.\""));
                        this.endingCommands.Add(Command.CmdText("Wendy:   \"Something more important? What's that?\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("Maurice: \"All of this was being caused by a single man.\n          Did you never stop to think why we, from the\n          upper world, had to go down to stop it?\""));
                        this.endingCommands.Add(Command.CmdText("Wendy:   \"You mean... Why did no one in the underworld\n          do anything about it?\""));
                        this.endingCommands.Add(Command.CmdClearText());

                        this.endingCommands.Add(Command.CmdFadeoutPicture());
                        this.endingCommands.Add(Command.CmdPict("Ending/ending_herelia.jpg"));
                        this.endingCommands.Add(Command.CmdText("The person responsible for running the underworld is \nthe angel Herelia, and the only reason this whole \nsituation got out of hand is because she didn't do \nanything to stop it."));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("I reported this to the Order, and as expected, they \ngave me a new assignment: to find Herelia and find out\nwhy this was being allowed to happen..."));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdFadeoutPicture());
                        break;
                    }
                // Melanie ending
                case GameData.PlayerChars.Melanie:
                    {
                        this.endingCommands.Add(Command.CmdPict("Ending/ending_mel_1.jpg"));
                        // This line has no speaker name, only padding, so its quote still starts
                        // in column 9 like the named lines.
                        this.endingCommands.Add(Command.CmdText("         \"Welcome back, Milady. I take it your mission\n          was a success?\"                        "));
                        this.endingCommands.Add(Command.CmdText("Melanie: \"Of course it was!\n          Has anything happened during my absence?\""));
                        this.endingCommands.Add(Command.CmdText("         \"Well, a guest arrived earlier for you.\n          I told him you were absent, but he insisted\n          on waiting.\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("Melanie: \"So this guest is still here?\""));
                        this.endingCommands.Add(Command.CmdText("         \"Yes, Milady. I had him wait in the parlor.\""));
                        this.endingCommands.Add(Command.CmdText("Melanie: \"Come, Wilson. We should welcome him and thank\n          him for his patience.\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdFadeoutPicture());

                        this.endingCommands.Add(Command.CmdPict("Ending/ending_mel_2.jpg"));
                        this.endingCommands.Add(Command.CmdText("Edgar:   \"Ah, back already?\""));
                        this.endingCommands.Add(Command.CmdText("Melanie: \"...Huh?\""));
                        this.endingCommands.Add(Command.CmdText("Wilson:  \"It's the illusionist we just fought, Milady.\""));
                        this.endingCommands.Add(Command.CmdText("Melanie: \"I-I know that! What's he doing here!?\""));
                        this.endingCommands.Add(Command.CmdText("Edgar:   \"Weren't you saying that the wonder of magic \n          was that you never know what to expect?\"           "));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("Melanie: \"Yes, yes, but that aside, how did you get\n          here!?\""));
                        this.endingCommands.Add(Command.CmdText("Edgar:   \"Ahh... It's bad form for a magician to reveal\n          his tricks. Wouldn't that destroy the mystery\n          of it all?\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("Wilson:\t \"Milady, if I may...\""));
                        this.endingCommands.Add(Command.CmdText("Melanie: \"Do you have an idea, Wilson?\""));
                        this.endingCommands.Add(Command.CmdText("Wilson:  \"I believe Mr. Marigold used the show he put\n          on as a distraction and crossed the border\n          while no one was paying attention.\""));
                        this.endingCommands.Add(Command.CmdText("Edgar:   \"Haha... You got me.\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("Edgar:   \"When Lila returned to the upper world, I went\n          along with her. That's how it happened.\""));
                        this.endingCommands.Add(Command.CmdText("Melanie: \"How disappointing... That was the entire \n          trick?\""));
                        this.endingCommands.Add(Command.CmdText("Wilson:  \"It's for that reason a magician should never\n          explain the nature of a trick, Milady.\""));
                        this.endingCommands.Add(Command.CmdText("Melanie: \"I see, I see. That makes sense.\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("Melanie: \"But still... there's one thing that really\n          bothers me...\""));
                        this.endingCommands.Add(Command.CmdText("Wilson:  \"About the trick, Milady?\""));
                        this.endingCommands.Add(Command.CmdText("Melanie: \"No, about the ghost infestation. I don't \n          understand why we had to go down from the \n          surface world ourselves to stop it.\"          "));
                        this.endingCommands.Add(Command.CmdClearText());

                        this.endingCommands.Add(Command.CmdFadeoutPicture());
                        this.endingCommands.Add(Command.CmdPict("Ending/ending_herelia.jpg"));
                        this.endingCommands.Add(Command.CmdText("The caretaker of the underworld is the angel Herelia,\nand this situation would have never gotten out of\nhand if she had done anything to stop it."));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("How negligent. Brave as we are, why did we have to \nsolve the underworld's own problems in the first \nplace? How could they have let it go this far?"));
                        this.endingCommands.Add(Command.CmdText("We must do something about this..."));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdFadeoutPicture());
                        break;
                    }
                // Lin and Charon ending
                case GameData.PlayerChars.Lin:
                    {
                        this.endingCommands.Add(Command.CmdPict("Ending/ending_lin_1.jpg"));
                        // Lin's and Charon's lines use an indent one column shorter: quotes start
                        // in column 8 and continuation lines in column 9.
                        this.endingCommands.Add(Command.CmdText("Lin:    \"What's wrong, Charon? Please sit down and have\n         some tea as well.\""));
                        this.endingCommands.Add(Command.CmdText("Charon: \"I cannot, Lady Lin. Not at this time.\""));
                        this.endingCommands.Add(Command.CmdText("Lin:    \"Your mind is still not completely in balance,\n         Charon. The balance between duty and leisure\n         is important too.\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("Charon: \"I do not believe my duty is over yet, so I\n         cannot relax.\""));
                        this.endingCommands.Add(Command.CmdText("Lin:    \"Charon... The upper world has returned to \n         normal again and the ghosts have vanished. \n         For now, our quest is over.\"          "));
                        this.endingCommands.Add(Command.CmdText("Charon: \"Still, Lady Lin, I do not feel at ease. Allow \n         me to ask you one thing.\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdFadeoutPicture());

                        this.endingCommands.Add(Command.CmdPict("Ending/ending_lin_2.jpg"));
                        this.endingCommands.Add(Command.CmdText("Charon: \"Why is this man here with us!?\""));
                        this.endingCommands.Add(Command.CmdText("Edgar:  \"This is very relaxing. Very nice. After six\n         years of preparing my show, sitting here \n         drinking tea is truly pleasant.\""));
                        this.endingCommands.Add(Command.CmdText("Charon: \"Isn't something wrong here!? Weren't we trying\n         to stop him!?\"         "));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("Edgar:  \"Now, now. Please calm down. You've all been\n         an excellent help.\""));
                        this.endingCommands.Add(Command.CmdText("Lin:    \"Having this man escape the underworld was\n         an unintended consequence, but it's of no great\n         importance in the larger scheme of things.\""));
                        this.endingCommands.Add(Command.CmdText("Charon: \"Are you really all right with this? And how \n         did he escape in the first place!?\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("Lin:    \"I already understand everything, Charon.\""));
                        this.endingCommands.Add(Command.CmdText("Charon: \"...You do?\""));
                        this.endingCommands.Add(Command.CmdText("Lin:    \"That 'show' was nothing but a distraction.\n         His true plan was simply to quietly escape\n         afterwards along with his daughter.\""));
                        this.endingCommands.Add(Command.CmdText("Edgar:  \"The truth behind a magic trick is always\n         disappointing when you know about it.\""));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("Lin:    \"However, what worries me more...\""));
                        this.endingCommands.Add(Command.CmdText("Charon  \"The negligence on part of the underworld \n         administration in stopping him before the\n         situation got out of hand?\""));
                        this.endingCommands.Add(Command.CmdText("Lin:    \"Yes...\""));
                        this.endingCommands.Add(Command.CmdClearText());

                        this.endingCommands.Add(Command.CmdFadeoutPicture());
                        this.endingCommands.Add(Command.CmdPict("Ending/ending_herelia.jpg"));
                        this.endingCommands.Add(Command.CmdText("The person responsible for running the underworld is \nLin's former superior, the angel Herelia. However, \nshe did nothing to stop Edgar. "));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdText("This was a problem the underworld had to solve on its\nown in the first place, and yet we, who were exiled \nfrom the boundary, were forced to come down and end\nit."));
                        this.endingCommands.Add(Command.CmdText("I can't allow this. I must have a word with her..."));
                        this.endingCommands.Add(Command.CmdClearText());
                        this.endingCommands.Add(Command.CmdFadeoutPicture());
                        break;
                    }
            }
        }

        /// <summary>
        /// Process the next command in the command list.
        /// </summary>
        private void ProcessNextCommand()
        {
            // Incrementing first moves the index from -1 to 0 after the fade-in, or past the last
            // command to Count, where it stays. The early return then leaves nothing to prepare,
            // and Update takes its finished branch.
            this.commandIndex++;

            // are we done yet?
            if (this.commandIndex > this.endingCommands.Count - 1)
                return;

            // inspect and process command
            Command cmd = this.endingCommands[this.commandIndex];
            // Only the two commands that show something need setup here; FadeoutPicture and
            // Cleartext work on what is already on screen and are handled entirely in Update.
            switch (cmd.commandType)
            {
                case Command.CommandTypes.ShowText:
                    {
                        // The new line starts invisible and Update raises its opacity each frame;
                        // currentText is not touched until the player confirms.
                        this.newText = cmd.text;
                        this.newTextOpacity = 0;
                        break;
                    }
                case Command.CommandTypes.ShowPicture:
                    {
                        this.spritePicture.TextureName = cmd.pictureName;
                        // Setting opacity to 0 along with the texture change makes every picture
                        // fade in from nothing, whatever the previous picture's opacity was.
                        this.spritePicture.Opacity = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Update this state.
        /// </summary>
        public IGameState Update()
        {
            // KeyPressed is checked rather than KeyTriggered, so holding the skip key speeds every
            // fade below roughly threefold and moves past fully shown text without waiting for a
            // fresh press.
            bool skipKeyPressed = this.input.KeyPressed(GameKeys.SkipDialogue);

            // are we done yet?
            if (this.commandIndex > this.endingCommands.Count - 1)
            {
                // fadeout music once
                if (!this.fadingMusic)
                {
                    this.fadingMusic = true;
                }

                // fade out background
                this.spriteBackground.Opacity -= (skipKeyPressed) ? 6 : 2;
                // At 2 per frame the background needs 128 frames to go from 255 to 0 or below, or
                // 43 with skip held; only then is the next state built.
                if (this.spriteBackground.Opacity <= 0)
                {
                    // ending finished, go on to the credits
                    StateCredits newState = new StateCredits(this.highscoreIndex);
                    // The credits state receives the same helper instances and is fully
                    // initialized before it is returned.
                    newState.Initialize(this.graphics, this.input, this.text, this.sound);
                    return newState;
                }

                // Returning this keeps the cutscene as the active state while the background fades
                // out.
                return this;
            }

            // fade background in before doing anything
            if (this.commandIndex == -1)
            {
                // At 1 per frame the fade-in takes 255 frames, or 85 with skip held; no command
                // runs until it finishes.
                this.spriteBackground.Opacity += (skipKeyPressed) ? 3 : 1;
                if (this.spriteBackground.Opacity >= 255)
                {
                    // Moves commandIndex from -1 to 0 and prepares the first command, which opens
                    // every script with a picture.
                    ProcessNextCommand();
                }

                return this;
            }

            // process current command
            Command cmd = endingCommands[this.commandIndex];
            // Each case calls ProcessNextCommand only when its own end condition holds, so the
            // index moves at most one step per frame.
            switch (cmd.commandType)
            {
                case Command.CommandTypes.ShowText:
                    {
                        // The fade-in takes 32 frames at 8 per step (8 × 32 = 256), or 11 at 25;
                        // the value keeps rising while the game waits for input.
                        this.newTextOpacity += (skipKeyPressed) ? 25 : 8;

                        // if the dialogue is fully visible, wait for input (or don't if holding down the skip button)
                        if (this.newTextOpacity >= 255)
                        {
                            // With skip held, the text moves on as soon as it is fully visible;
                            // otherwise a fresh press of confirm or fire is required.
                            if (skipKeyPressed || input.KeyTriggered(GameKeys.MenuConfirm) || input.KeyTriggered(GameKeys.Fire))
                            {
                                // remove fading text and add it to static text
                                this.currentText += "\n" + this.newText;
                                // Appending with a leading \n puts the line below the earlier
                                // ones. The first append gives currentText a blank first line,
                                // which DrawText skips. From now on the line is drawn at
                                // textOpacity, and emptying newText keeps it from being drawn
                                // twice.
                                this.newText = "";

                                ProcessNextCommand();
                            }
                        }
                        break;
                    }
                case Command.CommandTypes.ShowPicture:
                    {
                        // The picture fade-in takes 128 frames at 2 per step, or 43 at 6.
                        this.spritePicture.Opacity += (skipKeyPressed) ? 6 : 2;
                        if (this.spritePicture.Opacity >= 255)
                        {
                            ProcessNextCommand();
                        }
                        break;
                    }
                case Command.CommandTypes.Cleartext:
                    {
                        // fade out texts
                        this.textOpacity -= (skipKeyPressed) ? 15 : 5;
                        // Both text blocks fade together; textOpacity reaches 0 after 51 frames at
                        // 5 per step, or 17 at 15. newText is normally already empty here, because
                        // the preceding ShowText moved its line into currentText.
                        this.newTextOpacity -= (skipKeyPressed) ? 15 : 5;
                        if (this.textOpacity <= 0)
                        {
                            this.currentText = "";
                            // Emptying the text and restoring full opacity lets the next block
                            // start again at y 328 at full strength. newTextOpacity needs no
                            // reset, because the next ShowText sets it to 0.
                            this.textOpacity = 255;
                            ProcessNextCommand();
                        }
                        break;
                    }
                case Command.CommandTypes.FadeoutPicture:
                    {
                        // The picture fade-out takes 85 frames at 3 per step, or 29 at 9; the
                        // picture then stays invisible until the next ShowPicture swaps its
                        // texture.
                        this.spritePicture.Opacity -= (skipKeyPressed) ? 9 : 3;
                        if (this.spritePicture.Opacity <= 0)
                        {
                            ProcessNextCommand();
                        }
                        break;
                    }
            }

            // While a command is still fading or waiting for input, the cutscene stays the active
            // state.
            return this;
        }

        /// <summary>
        /// Draws each non-blank line of t at x 80, 19 pixels apart from y, and returns the y below
        /// the last drawn line so a second block can continue underneath. For "\nA\nB" at y 328 the
        /// blank first line is skipped, A goes to 328, B to 347, and 366 is returned.
        /// </summary>
        private int DrawText(int y, string t, int opacity)
        {
            string t2 = t;
            string[] splitted = t2.Split('\n');
            foreach (string s in splitted)
            {
                // Lines that are empty or only spaces take no row, so padding lines in the script
                // and the leading \n from appending leave no gaps.
                if (s.Trim() != "")
                {
                    this.text.DrawText(GameFonts.Mono16_White, s, 80, y, opacity);
                    y += 19;
                }
            }
            return y;
        }

        /// <summary>
        /// Draw this state.
        /// </summary>
        public void Draw()
        {
            // draw background in first pass
            this.graphics.Sprite.Begin(SpriteSortMode.Deferred, BlendState.Opaque);
            // The background gets its own batch with BlendState.Opaque, which overwrites the
            // target instead of blending; the second batch can then use alpha blending for the
            // picture and text.
            this.spriteBackground.Draw();
            this.graphics.Sprite.End();

            // draw visible pictures in second pass
            this.graphics.Sprite.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            // The picture is queued first in the deferred batch, so the text drawn after it lies
            // on top.
            this.spritePicture.Draw();
            // Text starts at y 328, just below the picture area, which ends at y 312.
            int y = 328;
            y = DrawText(y, this.currentText, this.textOpacity);
            // newText continues at the y returned for currentText, so the line being faded in sits
            // directly below the confirmed lines.
            DrawText(y, this.newText, this.newTextOpacity);
            this.graphics.Sprite.End();
        }

        /// <summary>
        /// Dispose this state.
        /// </summary>
        public void Dispose()
        {
            // Only the two sprites created in Initialize are released; the helpers came from
            // outside and are handed on to StateCredits.
            this.spriteBackground.Dispose();
            this.spritePicture.Dispose();
        }

        /// <summary>
        /// Class representing a single ending action.
        /// </summary>
        private class Command
        {
            /// <summary>
            /// Selects which branch of ProcessNextCommand and Update handles a command; only
            /// ShowText and ShowPicture carry data.
            /// </summary>
            public enum CommandTypes
            {
                ShowText,
                ShowPicture,
                FadeoutPicture,
                Cleartext
            }

            public CommandTypes commandType;
            /// <summary>
            /// Read only for ShowText commands; it stays empty for the other types.
            /// </summary>
            public string text = string.Empty;
            /// <summary>
            /// Read only for ShowPicture commands, where it becomes the picture sprite's texture
            /// name in the same path form as the background.
            /// </summary>
            public string pictureName = string.Empty;

            /// <summary>
            /// The private constructor leaves the four static factories as the only way to build a
            /// command, and each factory sets the type together with the one field that type reads.
            /// </summary>
            private Command() { }

            public static Command CmdText(string text)
            {
                Command c = new Command();
                c.text = text;
                c.commandType = CommandTypes.ShowText;
                return c;
            }

            public static Command CmdPict(string pictureName)
            {
                Command c = new Command();
                c.pictureName = pictureName;
                c.commandType = CommandTypes.ShowPicture;
                return c;
            }

            /// <summary>
            /// Needs no data, because Update lowers the current picture's opacity until it reaches
            /// zero.
            /// </summary>
            public static Command CmdFadeoutPicture()
            {
                Command c = new Command();
                c.commandType = CommandTypes.FadeoutPicture;
                return c;
            }

            /// <summary>
            /// Needs no data, because Update fades out both text blocks and then empties the
            /// confirmed text.
            /// </summary>
            public static Command CmdClearText()
            {
                Command c = new Command();
                c.commandType = CommandTypes.Cleartext;
                return c;
            }
        }
    }
}
