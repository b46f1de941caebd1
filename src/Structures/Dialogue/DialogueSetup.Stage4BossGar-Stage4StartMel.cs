/*
 * Builds the stage 4 dialogue scenes as ordered lists of DialogueManager.DialogueCommand objects,
 * one private static method per scene, each creating a fresh list on every call and handing it
 * back without storing anything on the class. Every method follows the same shape: a ShowBox
 * command, assignments of characters to the L1, L2 and sometimes R1 portrait slots, ShowPortrait
 * and ActivatePortrait commands for those slots, a Wait, and then text lines mixed with more
 * ActivatePortrait and SwitchPortrait commands and, in some scenes, speaker-name and music
 * commands. No method reads another's list, so each one repeats its own box and slot setup. The
 * scenes come in parallel sets for different character pairs (Garrick with Sinu, Maurice with
 * Wendy, Wilson with Melanie), and the Boss and End scenes also put Alexander in R1.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using DALBEREN.Call.Structures;

namespace DALBEREN.Call.Structures.Dialogue
{
    public partial class DialogueSetup
    {
        /// <summary>
        /// Builds the Garrick and Sinu boss-encounter scene with Alexander, returning the commands
        /// in exactly the order they are added; nothing here sorts or filters them. Unlike the
        /// other Boss and End methods, it assigns Alexander to R1 up front but reveals him only
        /// after the opening line, and it changes the music partway through.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage4BossGar()
        {
            // A new list on every call, so callers never share or mutate a list returned by an
            // earlier call.
            List<DialogueManager.DialogueCommand> comms = new List<DialogueManager.DialogueCommand>();

            // ShowBox opens every scene in this class, ahead of any slot assignment or text.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // Slot assignments use the (PortraitNum, Portraits) constructor and come before any
            // ShowPortrait or ActivatePortrait that names the same slot. Garrick goes to L1 and
            // Sinu to L2, the same pairing EndGar uses.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            // Alexander is bound to R1 here, but R1 gets no ShowPortrait until after "There we
            // go." is added, so only L1 and L2 are shown for the opening line.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Alexander));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            // The starting speaker is set with ActivatePortrait and followed by Wait before the
            // first text command; the other scenes open with this same Activate-then-Wait pair.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            comms.Add(new DialogueManager.DialogueCommand("There we go."));
            // R1 is revealed, then activated, then followed by a second Wait, mirroring the
            // opening sequence for the newly arrived speaker before his first line.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            comms.Add(new DialogueManager.DialogueCommand("Oh? Are you here because of the advertisement?"));
            // An ActivatePortrait comes before each change of speaker, and consecutive text
            // commands with no ActivatePortrait between them, such as the two Alexander lines
            // further down, belong to the same slot.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("That's right. We're here to help solve the crisis."));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The DialogueNames.Alexander command sits right before the line where he introduces
            // himself by name, after he has already spoken once through R1 with no name command.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Alexander));
            comms.Add(new DialogueManager.DialogueCommand("Excellent. I am Alexander Black, lead scientist on the project."));
            comms.Add(new DialogueManager.DialogueCommand("Please go stand over there and we'll start immediately."));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // In this scene each SwitchPortrait on L1 is followed by text written for the other
            // left-side character. For example, "Start... what exactly?" follows the first switch,
            // and the next switch precedes Garrick's objection about the ghost problem.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("Start... what exactly?"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand("The experiment, of course."));
            comms.Add(new DialogueManager.DialogueCommand("Now if you can give me a minute, I'll wire up the equipment."));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The trailing space is part of the literal, so any code that measures or compares
            // this text sees it.
            comms.Add(new DialogueManager.DialogueCommand("Wait, wait, hold on. How is this experiment going to solve this ghost problem? "));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The ellipsis pause is an ordinary text command; the string constructor is used the
            // same way for spoken lines and for pauses.
            comms.Add(new DialogueManager.DialogueCommand(". . . ."));
            comms.Add(new DialogueManager.DialogueCommand("Ghost problem?"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("Uh..."));
            // The SwitchPortrait falls between two left-side lines with no ActivatePortrait in
            // between, because the speaker stays on L1 and only the character shown there changes.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("Exactly what crisis are you talking about?"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand("The energy crisis, of course!"));
            comms.Add(new DialogueManager.DialogueCommand("If we don't find alternative sources of energy soon, we'll face a dire shortage."));
            comms.Add(new DialogueManager.DialogueCommand("Do you know what the consequences would be? War! Famine! The end of civilization!"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // FadeMusic and the later StartMusic are placed between text commands, so where the
            // music changes depends only on their position in the list. Here a FadeMusic comes on
            // each side of the misunderstanding line.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            comms.Add(new DialogueManager.DialogueCommand("I think there's a bit of a misunderstanding here. That's not what we came for."));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand("Are you turning your backs on humanity? Are you shying away from your responsibilities?"));
            // StartMusic takes the track as a file name string. Here it follows the first line of
            // Alexander's outburst, while BossMau puts the same track before that line.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "06-alexander-c.mp3"));
            comms.Add(new DialogueManager.DialogueCommand("The experiment must go on! Mankind can't afford to wait any longer!"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The line ends in a dash and the next command activates R1, so Alexander's reply
            // follows the cut-off line directly.
            comms.Add(new DialogueManager.DialogueCommand("I'm telling you, we-"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand("Don't worry. I've taken all the proper safety precautions."));
            comms.Add(new DialogueManager.DialogueCommand("If you just stand still, no harm should come to you."));

            // The list is returned as built; an empty list cannot come back because every branch
            // adds at least the ShowBox command.
            return comms;
        }
        /// <summary>
        /// Builds the Garrick and Sinu post-fight scene. Unlike BossGar, it shows all three
        /// portraits at once and gives Alexander's name before any text, because he speaks first.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage4EndGar()
        {
            List<DialogueManager.DialogueCommand> comms = new List<DialogueManager.DialogueCommand>();

            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Alexander));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            // R1 is shown together with L1 and L2 before any text, so no portrait appears partway
            // through this scene.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The speaker-name command is added before the Wait here, while BossGar adds it midway
            // through the conversation. Both placements come before a line spoken from R1.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Alexander));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            comms.Add(new DialogueManager.DialogueCommand("The experiment... was a failure."));
            comms.Add(new DialogueManager.DialogueCommand("Oh well, you survived, so no harm done."));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("Uh, that business aside... this was our only lead. Now we're back to square one."));
            // The switch is followed by "What are we going to do now?", and the next switch, after
            // an R1 line, comes before the remark about ghosts being hard to get through to.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("What are we going to do now? We can't just give up and go home."));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand("If it's such a problem, why not ask these ghosts themselves what's wrong?"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("Have you ever tried talking to ghosts? They can be a little hard to get through to."));
            comms.Add(new DialogueManager.DialogueCommand("Kind of like you, in fact."));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand("Well, I've heard there's a man living in Din Sebor who can talk to spirits."));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("A guy who can talk to spirits? Now you're talking!"));
            // Two switches on L1 are placed one text command apart. The line between them
            // addresses Garrick by name, and the line after the second switch is his answer, so
            // the left side alternates characters across these three lines.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("Sounds worth checking out. Should we try going there, Garrick?"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("Of course! Let's go immediately!"));
            comms.Add(new DialogueManager.DialogueCommand("Thanks for the help, and see ya."));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The closing ". . . ." and the final remark both come after a single ActivatePortrait
            // on R1, so both belong to Alexander.
            comms.Add(new DialogueManager.DialogueCommand(". . . ."));
            comms.Add(new DialogueManager.DialogueCommand("What an odd pair of people."));

            // No closing command follows the last text line; the list ends on text, as every
            // method here does.
            return comms;
        }
        /// <summary>
        /// Builds the short Maurice and Wendy arrival scene. Only L1 and L2 are assigned, because
        /// no third character appears.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage4StartMau()
        {
            List<DialogueManager.DialogueCommand> comms = new List<DialogueManager.DialogueCommand>();

            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // Maurice goes to L1 and Wendy to L2; BossMau and EndMau repeat these same
            // assignments, since each list sets up its own slots.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            comms.Add(new DialogueManager.DialogueCommand("Right, here we are."));
            // A single SwitchPortrait on L1 hands the second line to the other left-side character
            // without touching R1, which this scene never assigns.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("I-Is there anyone here?"));

            return comms;
        }
        /// <summary>
        /// Builds the Maurice and Wendy boss-encounter scene with Alexander. It follows the same
        /// conversation as BossGar but with different lines, shows all three portraits before any
        /// text, and orders SwitchPortrait before ActivatePortrait wherever both appear together.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage4BossMau()
        {
            List<DialogueManager.DialogueCommand> comms = new List<DialogueManager.DialogueCommand>();

            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            // R1 is assigned and, unlike in BossGar, shown immediately, because Alexander's
            // greeting is the first line of this scene.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Alexander));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            comms.Add(new DialogueManager.DialogueCommand("Oh? Are you here because of the advertisement?"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("Yes. I am Maurice Lagrange, a representative of the Order of High Magic."));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand("A mage? Well, not exactly the kind of person I was expecting, but I'll welcome any help."));
            // The name command comes after Alexander's first two lines and right before his
            // self-introduction, matching its position in BossGar.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Alexander));
            comms.Add(new DialogueManager.DialogueCommand("I am Alexander Black, lead scientist on the project."));
            // SwitchPortrait comes before ActivatePortrait here, the reverse of BossGar. Both
            // target L1, and the switch produces the change of character whichever order they
            // arrive in, since nothing between them alters R1.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("It's a problem that affects everyone, so we're happy to help!"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand("I'm glad you understand the severity of the situation."));
            comms.Add(new DialogueManager.DialogueCommand("Please go stand over there and we'll start immediately."));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The trailing space belongs to the literal, like the extra spaces in two later lines
            // of this scene.
            comms.Add(new DialogueManager.DialogueCommand("Hold on... Start what? "));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand("The experiment, of course."));
            comms.Add(new DialogueManager.DialogueCommand("Now if you'll give me a minute, I'll wire up the equipment."));
            // ActivatePortrait with no SwitchPortrait gives the next line back to the character
            // that the previous switch on L1 brought up. It is the second switch in this scene, so
            // this line is Maurice's.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("Stop right there. Before you do anything, what exactly is this experiment for?   "));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand("To prevent the energy crisis, of course!"));
            comms.Add(new DialogueManager.DialogueCommand("If we don't find alternative sources of energy soon, we'll face a dire shortage."));
            comms.Add(new DialogueManager.DialogueCommand("Do you know what the consequences would be? War! Famine! The end of civilization!"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // FadeMusic comes right before the line announcing they are leaving. This scene has
            // only one FadeMusic, where BossGar has two.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            comms.Add(new DialogueManager.DialogueCommand("Right... Let's go, Wendy. We're wasting our time here.   "));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // StartMusic comes before Alexander's outburst here, so the new track starts ahead of
            // its first line rather than after it as in BossGar.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "06-alexander-c.mp3"));
            comms.Add(new DialogueManager.DialogueCommand("Are you turning your backs on humanity? Are you shying away from your responsibilities?"));
            comms.Add(new DialogueManager.DialogueCommand("The experiment must go on! Mankind can't afford to wait any longer!"));
            // This is the third switch on L1 in this scene, so the interrupted "But we're not-"
            // goes to the character the second switch replaced.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("But we're not-"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand("Don't worry. I've taken all the proper safety precautions."));
            // The closing lines match BossGar word for word, so a change to one scene's ending
            // would need to be copied to the other to keep them the same.
            comms.Add(new DialogueManager.DialogueCommand("If you just stand still, no harm should come to you."));

            return comms;
        }
        /// <summary>
        /// Builds the Maurice and Wendy post-fight scene. Its setup is identical to EndGar apart
        /// from the L1 and L2 characters, and only the text and switch positions differ after that.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage4EndMau()
        {
            List<DialogueManager.DialogueCommand> comms = new List<DialogueManager.DialogueCommand>();

            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Alexander));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The name command sits between ActivatePortrait and Wait, in the same position as in
            // EndGar, so Alexander's name is set before the scene's first line.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Alexander));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            comms.Add(new DialogueManager.DialogueCommand("The experiment... was a failure."));
            comms.Add(new DialogueManager.DialogueCommand("Oh well, you survived, so no harm done."));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // ActivatePortrait returns the speaker to L1 without a switch. This list starts its
            // own slot setup and has had no SwitchPortrait yet, so this line is Maurice's.
            comms.Add(new DialogueManager.DialogueCommand("You idiot! Do you have any idea how much time we've wasted because of you!?"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand("Huh...? Is something wrong?"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // First switch in this scene: the misunderstanding and "only lead" lines that follow
            // belong to Wendy.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("T-There's been a big misunderstanding! We came here to solve the ghost problem!"));
            comms.Add(new DialogueManager.DialogueCommand("This was our only lead, too... What are we going to do now?"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand("The ghost problem...? Oh, that."));
            comms.Add(new DialogueManager.DialogueCommand("If it's such a problem, why not ask these ghosts themselves what's wrong?"));
            // The switch is placed before the activation, so "What are you talking about?" belongs
            // to the character shown before the previous switch.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("What are you talking about?"));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            comms.Add(new DialogueManager.DialogueCommand("Well, I've heard there's a man in Din Sebor who can talk to spirits."));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("Hmm, I see. That might actually be useful."));
            // Two text commands under one activation: both the remark and "Come on, Wendy" are
            // spoken by the same L1 character.
            comms.Add(new DialogueManager.DialogueCommand("Come on, Wendy. We're leaving."));
            // The final switch hands the closing thanks to the other left-side character, and the
            // scene ends there with no R1 reply.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("Ah, okay! Thank you for giving us a new lead!"));

            return comms;
        }
        /// <summary>
        /// Builds the Wilson and Melanie arrival scene with the same shape as StartMau: two left
        /// slots, one Wait, two lines, and a single switch.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage4StartMel()
        {
            List<DialogueManager.DialogueCommand> comms = new List<DialogueManager.DialogueCommand>();

            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // Wilson is bound to L1 and Melanie to L2; no R1 character is assigned because nobody
            // speaks from the right.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Wilson));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Melanie));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            comms.Add(new DialogueManager.DialogueCommand("I believe this is the place, Milady."));
            // The switch moves the second line to the L2 character, so the reply to "Milady" comes
            // from the other portrait.
            comms.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            comms.Add(new DialogueManager.DialogueCommand("Excellent. Now where's the gentleman himself?"));

            // Returns the two-line script; like StartMau, it contains no speaker-name or music
            // commands.
            return comms;
        }
    }
}
