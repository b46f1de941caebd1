/*
 * Seven private static methods each build and return a new list of DialogueManager.DialogueCommand
 * objects that scripts one conversation. Each list opens with ShowBox, binds characters to the
 * portrait slots L1, L2, R1 and R2, and shows those slots. It then mixes text lines with commands
 * that activate or switch a slot's portrait, set a speaker name, pause, or fade and start music.
 * No state is shared between the methods, and none is kept between calls. All meaning lies in the
 * order of the entries, because the order they are added is the order anyone walking the returned
 * list meets them.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DALBEREN.Call.Structures.Dialogue
{
    public partial class DialogueSetup
    {
        /// <summary>
        /// Builds the scene with Melanie and Wilson in L1 and L2 and Romulus and Remus in R1 and
        /// R2. A new list is made on every call, so a caller that edits the returned list does not
        /// change what later calls return.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage8EndMel()
        {
            // Declaring and creating the list take two statements but give one empty list, which
            // the method appends to in order and returns.
            List<DialogueManager.DialogueCommand> temp;
            temp = new List<DialogueManager.DialogueCommand>();

            // ShowBox is the first entry in every method in this file, ahead of any slot binding
            // or text.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // The constructor that takes a slot and a portrait binds a character to that slot. All
            // four bindings come before the ShowPortrait commands, so each slot named below
            // already has a character when it is shown.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Romulus));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R2, DialogueManager.Portraits.Remus));

            // ShowPortrait names slots, not characters. Putting a different character on screen
            // only needs the binding lines above to change, not these four.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R2));

            // R1 is activated, then DialogueNames.Romulus and a Wait are added, all before the
            // first text line. The name command and the pause therefore come ahead of any spoken
            // string.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Romulus));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));


            // A lone string argument selects the text-line constructor, and each such string
            // becomes one entry in the list, in the order written.
            temp.Add(new DialogueManager.DialogueCommand("H-How...? Did you misread their future, Remus?"));
            // The switch names R1 again rather than R2 and sits between two right-side lines. The
            // line after the next one follows with no command in between, so it is added under
            // whatever state the previous line left.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("No, my reading was correct. Their willpower is strong enough to defy fate."));
            temp.Add(new DialogueManager.DialogueCommand("It's no surprise they've made it this far. "));

            // Activating L1 moves the active slot to the left side for Melanie's question, because
            // L1 was bound to Melanie above.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("Now, I'm getting rather impatient. Where is this master of yours?"));
            // R1 is activated and switched at once, two commands before a single text line.
            // Another R1 switch comes between the next two lines, and the last line has none
            // before it.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("You will meet him, if you desire it."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("But it won't be so easy. You're not the only living souls down here."));
            temp.Add(new DialogueManager.DialogueCommand("His daughter has come from the surface to protect him from people like you."));

            // The list ends on a text line with no closing command after it.
            return temp;
        }

        /// <summary>
        /// A short scene that binds only L1 and L2, to Lin and Charon. It leaves both right-hand
        /// slots unused and returns eight entries, only one of them text.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage8StartLin()
        {
            List<DialogueManager.DialogueCommand> temp;
            temp = new List<DialogueManager.DialogueCommand>();

            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));

            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));

            // Only L1 is activated, and no DialogueNames command is added before the Wait, unlike
            // the two end-of-stage lists for Romulus that add one.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            // This single string is the whole spoken content of the list.
            temp.Add(new DialogueManager.DialogueCommand("I'm not very familiar with the underworld... Charon, do you know where we are?"));

            return temp;
        }


        /// <summary>
        /// Uses the same four-slot layout as the Melanie end scene, but with Lin and Charon on the
        /// left. It is the only list here for these characters that contains music commands, and
        /// they come near the end.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage8BossLin()
        {
            List<DialogueManager.DialogueCommand> temp;
            temp = new List<DialogueManager.DialogueCommand>();

            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Romulus));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R2, DialogueManager.Portraits.Remus));

            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R2));

            // The first R1 activation goes straight to Wait, with no DialogueNames command.
            // DialogueNames.Romulus is added later, in the middle of the exchange.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            temp.Add(new DialogueManager.DialogueCommand("This is the underworld's observatory."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("This is where we observe the lives and fates of the living."));

            // L1 is activated and then switched before Lin's short question, the same
            // activate-then-switch pair this list uses for R1.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("An observatory?"));
            // After the return to R1, every R-side line down to the end of this block is preceded
            // by its own SwitchPortrait R1, except the line about the former goddess, which
            // follows the previous line directly.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("Hold on, Remus... These people..."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("What's wrong, Romulus? Did you see something in their pasts?"));
            // DialogueNames.Romulus sits between two R1 lines and is followed by another switch,
            // so the name command comes before the line that names Lin and after the line that
            // asks about the visitors' pasts.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Romulus));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("She's Lin Zhuang, the former keeper of balance."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("It's her? Why is she here?"));
            temp.Add(new DialogueManager.DialogueCommand("The master said he was expecting guests, but he didn't say it was going to be a former goddess."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("What do we do...? Can we really stop them?"));

            // The left side is activated and switched again for Lin's last question. This is the
            // final L1 entry in the list, and the rest of the scene stays on R1.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("Who is this master you're talking about? "));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // FadeMusic comes after R1's activation and switch. One text line and one switch then
            // separate it from StartMusic, so that line is added between the two music commands.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            temp.Add(new DialogueManager.DialogueCommand("Don't say anything, Romulus. All we have to do is prevent them from reaching the master."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // StartMusic takes the command plus a file name passed as a literal, with its
            // extension. A track renamed on disk needs this string changed to match.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "10-romulus_remus-c.mp3"));
            temp.Add(new DialogueManager.DialogueCommand("I apologize, Lady Lin. Even if it's you, we have no other choice."));
            // The remaining R1 lines alternate with SwitchPortrait R1 until the last two, which
            // follow each other with no command between them.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("The timing is perfect! The alignment of Orion is in our favour!"));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("All portents are good! The moon is just in the right place!"));
            temp.Add(new DialogueManager.DialogueCommand("Let's go, brother! Don't let them reach the master!"));

            return temp;
        }

        /// <summary>
        /// This end-of-stage list for Lin reverses the left bindings used in DiagStage8BossLin: Lin
        /// goes to L2 and Charon to L1. Every L1 command in this method therefore refers to the
        /// slot that holds Charon.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage8EndLin()
        {
            List<DialogueManager.DialogueCommand> temp;
            temp = new List<DialogueManager.DialogueCommand>();

            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Lin));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Charon));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Romulus));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R2, DialogueManager.Portraits.Remus));

            // L1 is shown before L2 as in the other lists, and here that puts Charon's slot first.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R2));

            // Opens the same way as DiagStage8EndMel: R1 is activated, then DialogueNames.Romulus,
            // then Wait.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Romulus));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            // The demand is placed under an L1 activation. Given the bindings above, L1 holds
            // Charon in this list.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("Who is your master? I will not ask you again!"));
            // The R1 activation, its two switches and the three lines that follow repeat the
            // sequence in DiagStage8EndMel word for word. An edit to one copy does not reach the
            // other.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("You will meet him, if you desire it."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("But it won't be so easy. You're not the only living souls down here."));
            temp.Add(new DialogueManager.DialogueCommand("His daughter has come from the surface to protect him from people like you."));
            // L1 is activated and switched before the closing line. This is the only switch on the
            // left side in this list.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("I have a personal duty to find this person, regardless of the danger."));

            return temp;
        }

        /// <summary>
        /// A three-slot scene with Garrick and Sinu on the left and Enma in R1. Nothing in the list
        /// binds, shows or activates R2.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage7BossGar()
        {
            List<DialogueManager.DialogueCommand> temp;
            temp = new List<DialogueManager.DialogueCommand>();

            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Enma));

            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // Enma's slot is activated and the list pauses without a name command.
            // DialogueNames.Enma is added only later, when R1 is activated for Enma's
            // introduction.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));



            // This opening line is almost identical to the first line of DiagStage7BossMau and
            // differs only in the punctuation after "Hey".
            temp.Add(new DialogueManager.DialogueCommand("Hey! You two don't look very dead to me. Where do you think you're going?"));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("Where does it look like we're going? To the underworld, of course."));
            // A switch on L1 separates two consecutive left-side lines, and each later left-side
            // turn either starts with ActivatePortrait L1 or adds a switch.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("Don't worry, we're not staying permanently."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("What? Who are you idiots? The underworld isn't open for day trips."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("Well neither's the world above, and you've got some troublemakers down there trying to get out."));
            temp.Add(new DialogueManager.DialogueCommand("Who are you anyway? The gatekeeper? I'm sure it was some other guy last time I was here."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // DialogueNames.Enma follows the R1 activation and precedes the line in which the
            // character gives her name.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Enma));
            temp.Add(new DialogueManager.DialogueCommand("You're talking about Charon? He left to go with that hag, so his job's mine now. I'm Enma."));
            temp.Add(new DialogueManager.DialogueCommand("Oh, and that job is to keep out nosy people like you, so get lost."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("Hey we didn't come here for the hell of it. We've got a big problem on our hands."));
            temp.Add(new DialogueManager.DialogueCommand("Someone or something is trying to break out of the underworld."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("None of your business. Do you have some kind of comprehension problem? "));
            temp.Add(new DialogueManager.DialogueCommand("We take care of our own problems here, and we don't need help from some upper world boy scouts"));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("Yeah well I'd feel a lot better if we could take a look around ourselves."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("You're not exactly giving the impression that it's all under control."));
            // L1 is activated again even though the previous activation was also L1, with only a
            // switch and one line in between. FadeMusic then follows before the challenge line.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            temp.Add(new DialogueManager.DialogueCommand("So what's it gonna be? Will you let us through or will we have to use force?"));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // StartMusic comes after the R1 activation, with one left-side line and the activation
            // between it and FadeMusic. It uses the same track name as DiagStage7BossMau, so both
            // versions of this encounter play the same file.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "09-enma-c.mp3"));
            temp.Add(new DialogueManager.DialogueCommand("You're giving me the chance to beat you up, and you think I'd let it slide?"));
            temp.Add(new DialogueManager.DialogueCommand("No way! I'm looking forward to this!"));
            // The return follows the last text line directly, and nothing is appended after Enma's
            // final reply.
            return temp;

        }

        /// <summary>
        /// A short end scene with the same three-slot layout and the same characters as
        /// DiagStage7BossGar. It has no music commands.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage7EndGar()
        {
            List<DialogueManager.DialogueCommand> temp;
            temp = new List<DialogueManager.DialogueCommand>();

            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Enma));

            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // Here the first activation is L1, not R1, and it comes before DialogueNames.Enma and
            // Wait. L1 holds Garrick in this list, so the name command is added while the left
            // slot is active.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Enma));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            temp.Add(new DialogueManager.DialogueCommand("What were you saying about beating us up again?"));
            // Three R1 lines follow one activation with no switch between them, so all three are
            // added under the same state.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("Are you dumb? Do you really think I'd go all-out against someone like you?"));
            temp.Add(new DialogueManager.DialogueCommand("If I wanted to, I could vaporize you where you stand."));
            temp.Add(new DialogueManager.DialogueCommand("But I don't feel like dealing with you any longer, so get out of my sight."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The list closes on a left-side line after one more L1 activation.
            temp.Add(new DialogueManager.DialogueCommand("Well, the feeling's mutual."));

            return temp;
        }



        /// <summary>
        /// A three-slot scene with Maurice and Wendy on the left and Enma in R1, again leaving R2
        /// unbound.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage7BossMau()
        {
            List<DialogueManager.DialogueCommand> temp;
            temp = new List<DialogueManager.DialogueCommand>();

            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Enma));

            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // R1 is activated and the list pauses. No name command is added until the middle of
            // the scene.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));


            temp.Add(new DialogueManager.DialogueCommand("Hey, you two don't look very dead to me. Where do you think you're going?"));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("Hmm... Wendy, why don't you try handling this situation your way? Let's see how that works out."));
            // The only switch on L1 before the closing line sits between Maurice's suggestion and
            // Wendy's reply. The later left-side lines are each preceded by ActivatePortrait L1
            // alone.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("Really!? Okay! I'll give it my best!"));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("Hey! I asked you something!"));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("Hello miss. How are you doing? Don't worry, we don't mean any harm."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("What are you mumbling about? Do I look like I want to talk to you?"));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("You must be the gatekeeper, right? Can I just have a moment of your time?"));
            temp.Add(new DialogueManager.DialogueCommand("We're on an important mission, you see. Someone is trying to break out of the underworld."));
            // DialogueNames.Enma is added before ActivatePortrait R1 here, the opposite order to
            // DiagStage7BossGar, where the activation comes first.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Enma));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            temp.Add(new DialogueManager.DialogueCommand("So what? That's none of your business. Go find someone else to annoy with your chatter."));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("B-But it's a serious problem! It affects us too! We need to do something about it!"));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // FadeMusic follows the R1 activation. Two text lines and two activations then pass
            // before StartMusic, so the fade is farther from the new track than in the other two
            // lists that use both commands.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            temp.Add(new DialogueManager.DialogueCommand("How many times do I have to tell you to get lost?"));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("Please! Can't you make a exception for us? We really need to see for ourselves!"));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The track name is the same literal used in DiagStage7BossGar, and StartMusic sits
            // directly after the R1 activation.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "09-enma-c.mp3"));
            temp.Add(new DialogueManager.DialogueCommand("Gah! I've had enough already!"));
            temp.Add(new DialogueManager.DialogueCommand("If you won't shut up, I'll silence you myself!"));
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // L1 is both activated and switched before the final line, the only left-side turn
            // after Wendy's reply to add a switch.
            temp.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            temp.Add(new DialogueManager.DialogueCommand("Well that was a great success."));
            // The list is returned straight after the closing L1 line, so that line is the last
            // entry.
            return temp;
        }
    }
}
