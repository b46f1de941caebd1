/*
 * Builds the six stage 6 conversations as ordered lists of DialogueManager.DialogueCommand values:
 * a boss lead-in and an ending for each of three left-side pairings, Maurice, Melanie and Lin,
 * each facing Sarosh. Every method creates a new list, appends commands one by one and returns it,
 * so the order of the Add calls is the order of the script. The methods share no state with one
 * another or between calls, and none takes input. Each list starts with ShowBox, binds characters
 * to the L1, L2 and R1 slots, shows portraits, and then alternates ActivatePortrait commands with
 * text. Only the boss lead-ins contain music commands: a FadeMusic and then a StartMusic with a
 * track name.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DALBEREN.Call.Structures.Dialogue
{
    public partial class DialogueSetup
    {
        /// <summary>
        /// Builds the boss lead-in for the Maurice pairing, with Maurice in L1, Wendy in L2 and
        /// Sarosh in R1. A List keeps its items in insertion order, so moving an Add moves that
        /// step in the script. For example, putting a text line above the ActivatePortrait before
        /// it changes which slot was last activated when that text comes up. This script holds two
        /// SwitchPortrait commands, and both come before the music change.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage6BossMau()
        {
            // A new list on every call, so a caller that edits the result cannot affect later
            // calls or the other five scripts.
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();
            // ShowBox is the first command in all six scripts, ahead of every binding, portrait
            // and text command.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // The slot-and-portrait constructor binds a character to a slot. All three bindings
            // come before any ShowPortrait, so each slot already has a character the first time it
            // is named.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Sarosh));
            // Only L1 and L2 are shown here. R1 is already bound, but its ShowPortrait waits until
            // after the first line of text.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));

            //General cute interlude
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The first text is preceded by ActivatePortrait and then Wait. The same Activate,
            // Wait pattern comes back when R1 first appears below.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            // A bare string selects the text overload of the constructor. Each call adds one
            // command, so a speech split over several strings becomes several commands in a row.
            commands.Add(new DialogueManager.DialogueCommand("You must be the Windstalker."));
            // R1 is shown and then activated, in that order, so the slot is visible before it
            // becomes the active one.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            // The DialogueNames.Sarosh command is added once, after R1 is first activated and
            // after Wait, right before Sarosh's first text. The other two boss scripts place it
            // the same way. The ending scripts add it straight after the first ActivatePortrait,
            // ahead of Wait.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Sarosh));
            commands.Add(new DialogueManager.DialogueCommand("Whoa... Who are you? Did Natasha let you through?"));
            // From here on, each turn is an ActivatePortrait naming the speaking side, followed by
            // one or more strings. Strings with no activation between them share the same
            // last-activated slot.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Yes, she did."));
            commands.Add(new DialogueManager.DialogueCommand("This ghost infestation is a serious nuisance. I need you to talk to the spirits."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("What? Talk to them...? Like, ask them what the deal is?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Yes."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // These two Sarosh lines also appear word for word in the Melanie and Lin boss
            // scripts. They are separate literals, so a wording change has to be made in each
            // copy.
            commands.Add(new DialogueManager.DialogueCommand("What a bother... This is why I asked to be left alone."));
            commands.Add(new DialogueManager.DialogueCommand("Fine... Let's see what they have to say to you..."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));

            // SwitchPortrait takes only a slot, here L1, and never a character, unlike the binding
            // commands above. It follows an ActivatePortrait L1 rather than preceding it, and most
            // other switches in these scripts that have an activation next to them keep that
            // Activate-then-Switch order.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Well, at least this person agreed to help us despite your rudeness."));

            // L1 is activated again although it was the last activated slot. The SwitchPortrait
            // after it is the second and last one in this script.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Quiet."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("Ah!"));

            //Freakout
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            // This text falls between the FadeMusic just above and the StartMusic below. The fade
            // is issued while R1 is the last activated slot, as in the other two boss scripts.
            commands.Add(new DialogueManager.DialogueCommand("They're telling me..."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("What?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // StartMusic carries a file name string. All three boss scripts pass the same name and
            // place the command straight after activating R1 and straight before the "to stop
            // you!" line, so the track change lines up with that text.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "08-sarosh-c.mp3"));
            commands.Add(new DialogueManager.DialogueCommand("They're telling me... to stop you!"));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Oh please."));
            // The list ends on a text line with L1 last activated. None of the six scripts adds a
            // command after its final text, so nothing here hides the box or the portraits.
            return commands;
        }

        /// <summary>
        /// Builds the ending for the Maurice pairing. The left slots are bound the other way round
        /// from DiagStage6BossMau: Wendy is in L1 and Maurice in L2. The same slot name therefore
        /// means a different character in each of the two Maurice scripts, and an edit to L1 lines
        /// in one does not map onto the other. This script has four SwitchPortrait commands and no
        /// music commands.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage6EndMau()
        {
            // Fresh list per call, as in every other builder here.
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            // Wendy takes L1 here. The ActivatePortrait and SwitchPortrait commands below name
            // slots, not characters, so read them against these bindings.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Wendy));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Maurice));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Sarosh));
            // All three slots are shown before any text. In the boss scripts, by contrast, R1 is
            // held back until after the first line.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            //General cute interlude
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The name command comes after the first activation, which is of L1, and before Wait.
            // This is the order used by the ending scripts, not the one used by the boss scripts.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Sarosh));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            commands.Add(new DialogueManager.DialogueCommand("Are you okay?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("Ugh... They..."));
            commands.Add(new DialogueManager.DialogueCommand("These spirits... They desperately wanted to stop you."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // This is the first of four SwitchPortrait commands here, all naming L1. The first
            // three come straight after an ActivatePortrait L1, and the last comes straight after
            // a text line.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Did you find out anything else?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // These two Sarosh lines are repeated verbatim in the Melanie and Lin endings as
            // independent literals.
            commands.Add(new DialogueManager.DialogueCommand("Something's going on in the underworld. These spirits are only a symptom, it's... Ah, I see."));
            commands.Add(new DialogueManager.DialogueCommand("The underworld's boundaries are weakening... as if something is trying to break out."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Break out? Something is trying to escape from the underworld?"));

            // L1 was already the last activated slot from the previous turn, yet it is activated
            // again, with a second SwitchPortrait right after it.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Oh no! How can we stop it!?"));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // These three strings also appear in DiagStage6EndMel, trailing spaces included. All
            // three are added under a single R1 activation.
            commands.Add(new DialogueManager.DialogueCommand("There is no way to stop it from the outside. "));
            commands.Add(new DialogueManager.DialogueCommand("If you want to do anything, you will have to travel to the underworld yourselves."));
            commands.Add(new DialogueManager.DialogueCommand("Since the boundary has weakened, it should be possible... but the gate guard may not let you through. "));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // This is the third switch, again paired with an activation of L1 just before it.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("That's all the information I need. Wendy, we're going to the underworld."));
            // This switch has no ActivatePortrait between it and the previous text. It is the only
            // one of the four that splits two consecutive strings.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("A-Are you sure about that?"));
            // The ending returns with no music change, unlike the boss lead-in for the same
            // pairing.
            return commands;
        }

        /// <summary>
        /// Builds the boss lead-in for the Melanie pairing, with Melanie in L1, Wilson in L2 and
        /// Sarosh in R1. Its opening has the same shape as DiagStage6BossMau, except that L1 speaks
        /// two strings before R1 appears. This list has no SwitchPortrait at all, so every turn
        /// here is set only by ActivatePortrait.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage6BossMel()
        {
            // A new list is built on each call; nothing is cached between calls.
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // Melanie and Wilson fill the left slots. The matching ending binds them the same way.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Sarosh));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // As in the other boss scripts, R1 is not shown at this point.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));

            //General cute interlude
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            // Two strings follow under one L1 activation and one Wait, before R1 is shown.
            commands.Add(new DialogueManager.DialogueCommand("Ah, Mr. Windstalker. It's a pleasure to meet you."));
            commands.Add(new DialogueManager.DialogueCommand("Allow me to introduce myself. I am Melanie Alcahest, renowned alchemist."));
            // R1 is shown and then activated, in the same two-step order as the other boss
            // scripts.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            // The name command is placed after Wait, matching the other boss scripts.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Sarosh));
            commands.Add(new DialogueManager.DialogueCommand("Whoa... What? What are you doing here? How'd you get past Natasha?    "));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Ah, that? It was trivial. She's my pet, you see."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("...What?"));
            commands.Add(new DialogueManager.DialogueCommand("I don't know what you're talking about, but be gone. You're disturbing my meditation."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Don't be so rude. We have an important mission, you know."));
            commands.Add(new DialogueManager.DialogueCommand("Now, please be so kind as to talk to these ghosts that have been showing up and ask them what's wrong."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // This line is an exact copy of a Sarosh line in the other boss scripts.
            commands.Add(new DialogueManager.DialogueCommand("What a bother... This is why I asked to be left alone."));
            commands.Add(new DialogueManager.DialogueCommand("Fine... Let's see what they have to say to you..."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("I knew you were a reasonable man."));

            //Freakout
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The freakout section has more turns here than in the Maurice version: R1, then L1,
            // then R1 again before the fade.
            commands.Add(new DialogueManager.DialogueCommand("Ah!"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Yes?"));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // FadeMusic comes straight after activating R1. In all three boss scripts the fade is
            // issued with R1 last activated and ahead of the first "They're telling me..." line.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            commands.Add(new DialogueManager.DialogueCommand("They're telling me..."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Go on."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // Same track name and placement as in the other two boss scripts: right after
            // activating R1 and right before the "to stop you!" text.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "08-sarosh-c.mp3"));
            commands.Add(new DialogueManager.DialogueCommand("They're telling me... to stop you!"));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The final turn goes back to L1, which was last activated without any switch in this
            // script.
            commands.Add(new DialogueManager.DialogueCommand("...Ah?"));
            return commands;
        }

        /// <summary>
        /// Builds the ending for the Melanie pairing. It keeps the same slot bindings as
        /// DiagStage6BossMel, unlike the Maurice pair, whose ending swaps L1 and L2. It has two
        /// SwitchPortrait commands and no music commands.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage6EndMel()
        {
            // Fresh list on each call.
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Sarosh));
            // All three portraits are shown up front, as in the other endings.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            //General cute interlude
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The name command follows the first activation, of L1, and comes before Wait.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Sarosh));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            commands.Add(new DialogueManager.DialogueCommand("Is he all right?"));
            // This SwitchPortrait directly follows the first text line, with no new
            // ActivatePortrait in between. L1 was activated before the name command and is still
            // the last activated slot.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("He appears to have come to his senses again."));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("Ugh... "));
            commands.Add(new DialogueManager.DialogueCommand("These spirits... They desperately wanted to stop you."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The second and final switch, this time directly after L1 is activated again.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Really? Now why is that?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("Something's going on in the underworld. These spirits are only a symptom, it's... Ah, I see."));
            commands.Add(new DialogueManager.DialogueCommand("The underworld's boundaries are weakening... as if something is trying to break out."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Breaking out of the underworld? That's a serious matter. What can we do about it?"));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // These three strings are identical to the ones in DiagStage6EndMau, each added as a
            // separate command under one R1 activation.
            commands.Add(new DialogueManager.DialogueCommand("There is no way to stop it from the outside. "));
            commands.Add(new DialogueManager.DialogueCommand("If you want to do anything, you will have to travel to the underworld yourselves."));
            commands.Add(new DialogueManager.DialogueCommand("Since the boundary has weakened, it should be possible... but the gate guard may not let you through. "));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The last turn is two strings under one L1 activation. The list ends on the second of
            // them.
            commands.Add(new DialogueManager.DialogueCommand("Don't worry about that, my good man. I'll have a word with this guard, and everything will be fine."));
            commands.Add(new DialogueManager.DialogueCommand("Come, Wilson. We have a new task to complete!"));
            return commands;
        }

        /// <summary>
        /// Builds the boss lead-in for the Lin pairing, with Lin in L1, Charon in L2 and Sarosh in
        /// R1. It follows the same opening and freakout order as the other boss scripts. It is the
        /// only boss script with a SwitchPortrait after StartMusic, and there that switch comes
        /// before the final ActivatePortrait L1 rather than after it.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage6BossLin()
        {
            // A new list per call, as everywhere in this class.
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Sarosh));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // R1 stays hidden here and is shown only after the first L1 line.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));

            //General cute interlude
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            // One L1 string comes before R1 is shown, as in the Maurice boss script.
            commands.Add(new DialogueManager.DialogueCommand("Sarosh Windstalker, I presume?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            // The name command sits after Wait and before Sarosh's first string, the same place as
            // in the other boss scripts.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Sarosh));
            commands.Add(new DialogueManager.DialogueCommand("Whoa... Who are you? Did Natasha let you through?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("It was... difficult to convince her."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("Not good... That's not good..."));
            commands.Add(new DialogueManager.DialogueCommand("Be gone. You're disturbing my meditation."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // Three strings in a row under one L1 activation.
            commands.Add(new DialogueManager.DialogueCommand("This is a matter of great importance. You should not act selfishly."));
            commands.Add(new DialogueManager.DialogueCommand("I need you to speak to the spirits manifesting themselves in this world."));
            commands.Add(new DialogueManager.DialogueCommand("I must know why this is happening."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // This line is shared word for word with the other two boss scripts as a separate
            // literal.
            commands.Add(new DialogueManager.DialogueCommand("What a bother... This is why I asked to be left alone."));
            commands.Add(new DialogueManager.DialogueCommand("Fine... Let's see what they have to say to you..."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Thank you."));

            //Freakout
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("Ah!"));
            // FadeMusic comes right after Sarosh's "Ah!" with R1 still the last activated slot.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            commands.Add(new DialogueManager.DialogueCommand("They're telling me..."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Yes?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // Same StartMusic file name and placement as in the Maurice and Melanie boss scripts.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "08-sarosh-c.mp3"));
            commands.Add(new DialogueManager.DialogueCommand("They're telling me... to stop you!"));
            // This is the only SwitchPortrait in this script. It precedes ActivatePortrait L1,
            // which is the reverse of the Activate-then-Switch pairs used elsewhere, so swapping
            // these two lines changes the order from the other scripts.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Lady Lin! Be careful!"));
            // The list ends on the line after the switch and the L1 activation.
            return commands;
        }

        /// <summary>
        /// Builds the ending for the Lin pairing, with the same bindings as DiagStage6BossLin. It
        /// is the only script whose first ActivatePortrait names R1 instead of L1. It also has the
        /// most SwitchPortrait commands of the six, five in total, all naming L1. Only the first of
        /// them comes straight after an ActivatePortrait L1.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage6EndLin()
        {
            // Fresh list on each call.
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Sarosh));
            // All three slots are shown before any text, as in the other endings.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            //General cute interlude
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The name command follows the R1 activation and precedes Wait. The other endings use
            // the same name-then-Wait order, but after activating L1.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Sarosh));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            commands.Add(new DialogueManager.DialogueCommand("Ugh... "));
            commands.Add(new DialogueManager.DialogueCommand("These spirits... They desperately wanted to stop you."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // One L1 string, then R1 is activated again for Sarosh's two repeated lines.
            commands.Add(new DialogueManager.DialogueCommand("Were you able to find out anything more?"));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // These two strings match the ones in the Maurice and Melanie endings, so an edit must
            // be repeated there.
            commands.Add(new DialogueManager.DialogueCommand("Something's going on in the underworld. These spirits are only a symptom, it's... Ah, I see."));
            commands.Add(new DialogueManager.DialogueCommand("The underworld's boundaries are weakening... as if something is trying to break out."));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // This is the first of five switches and the only one paired with an ActivatePortrait
            // just before it. After this point no ActivatePortrait is issued, so L1 remains the
            // last activated slot to the end.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("What!? Someone is trying to escape from the underworld?"));
            // This is the second switch, between two strings with no activation between them. From
            // here on, each switch is the only command separating the turns that follow.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("This is very serious... We must put a stop to it."));
            commands.Add(new DialogueManager.DialogueCommand("However... if this is taking place in the underworld, we can't do anything from up here."));
            commands.Add(new DialogueManager.DialogueCommand("We have no other choice than to travel to the underworld."));

            // The third switch comes straight after a run of three strings.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Lady Lin, please reconsider. You were exiled to the human world. We are no longer allowed back."));
            // The fourth switch comes straight after a single string.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Charon, this is not only about me. This affects all of us."));
            commands.Add(new DialogueManager.DialogueCommand("As long as the balance of this world is in peril, I can't give up."));

            // The fifth and last switch. After it only one string is added, and then the list is
            // returned.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("In that case, let us travel to the underworld. I shall protect you from whoever tries to stop us."));
            // The list is returned with L1 last activated and no music command anywhere in it.
            return commands;
        }

    }
}
