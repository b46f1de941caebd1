/*
 * Builds seven scripted conversations, each returned as an ordered list of
 * DialogueManager.DialogueCommand values, one private static method per conversation. Every method
 * creates its own list, appends setup commands (ShowBox, portrait assignments to the L1, L2 and R1
 * slots, ShowPortrait, ActivatePortrait, Wait) and then mixes text lines with portrait, name and
 * music commands before returning the list. The methods read and write no fields, so they can run
 * in any order and any number of times, and each call yields a separate list. All sequencing lives
 * in the order of the Add calls, so moving one Add moves that command's place in the returned
 * script.
 */
using System.Collections.Generic;
using System.Linq;

namespace DALBEREN.Call.Structures.Dialogue
{
    public partial class DialogueSetup
    {
        /// <summary>
        /// Builds a short script with Maurice and Wendy on the left slots and Enma on R1. It has no
        /// FadeMusic or StartMusic command, and the ending scripts in this class (DiagStage7EndMel,
        /// DiagStage7EndLin, DiagStage6EndGar) follow the same pattern. Music commands appear only
        /// in the three Boss methods. Having no parameters, it returns the same sequence of 15
        /// commands on every call.
        /// </summary>
        static List<DialogueManager.DialogueCommand> DiagStage7EndMau()
        {
            // The list is local and is returned as is, so a caller that adds, removes or reorders
            // entries changes only its own copy. The next call to this method builds a new list
            // from scratch, so edits made by one caller never leak into later scripts.
            List<DialogueManager.DialogueCommand> story = new List<DialogueManager.DialogueCommand>();

            // Each command's meaning comes from the constructor overload that C# picks from the
            // argument types. A Commands value alone, a PortraitNum with a Portraits value, a
            // Commands value with a PortraitNum, a DialogueNames value, a plain string, and a
            // Commands value with a string are the six shapes used in this class. Passing text
            // where an enum was meant therefore picks a different overload rather than failing.
            // ShowBox is the first command in all seven methods here.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // Assignment commands pair a slot (L1, L2, R1) with a character from
            // DialogueManager.Portraits. In every method here a slot is assigned before any
            // ShowPortrait names it. New scripts that keep this order stay consistent with the
            // existing ones.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Enma));
            // The three ShowPortrait commands name the slots in the same order they were assigned.
            // In every method except DiagStage6BossGar, all assigned slots are shown together
            // before the first ActivatePortrait.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // ActivatePortrait comes before the first text line in every method. The slot it names
            // here, L1, is the side the first spoken line belongs to in the script text. The Boss
            // scripts for Melanie and Lin start with R1 instead.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // This uses the DialogueNames overload, not the string one. In this method it sits
            // between ActivatePortrait and Wait, and DiagStage7EndLin and DiagStage6EndGar place
            // theirs the same way. DiagStage7BossMel and DiagStage7BossLin put it mid-script, and
            // DiagStage6BossGar puts it after a Wait.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Enma));
            // In every method a Wait command sits right before the first text line. It follows the
            // portrait setup and any name command that comes ahead of it.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            story.Add(new DialogueManager.DialogueCommand("If you don't mind, I'm taking the lead again from here on."));
            // SwitchPortrait always names L1 in this class, even though both L1 and L2 are filled
            // on the left. The slot argument alone does not tell which left character the
            // following line belongs to. Any change here must keep the count and position of these
            // switches matched with the text lines around them.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("B-But she was just unreasonable! It wasn't my fault!"));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand("Hey!! I don't care if you go up or down, just get away from me already!"));

            // The list holds the command objects in insertion order. Nothing is cached, so the
            // command objects are built anew on every call.
            return story;
        }
        /// <summary>
        /// This is the longest of the Melanie and Wilson scripts. It opens on Enma's side, adds a
        /// DialogueNames entry mid-script, and ends with a FadeMusic followed later by a StartMusic
        /// carrying a file name. The same fade-then-start shape closes DiagStage7BossLin and
        /// DiagStage6BossGar, while none of the four ending scripts has music commands.
        /// </summary>
        static List<DialogueManager.DialogueCommand> DiagStage7BossMel()
        {
            List<DialogueManager.DialogueCommand> story = new List<DialogueManager.DialogueCommand>();

            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Enma));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            story.Add(new DialogueManager.DialogueCommand("Hey, you two don't look very dead to me. Where do you think you're going?"));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Ah, you must be the underworld's gate guard the Windstalker spoke of."));
            story.Add(new DialogueManager.DialogueCommand("A pleasure to meet you. I am Melanie Alcahest, renowned alchemist."));
            // The name command is placed between two text lines and just before ActivatePortrait
            // R1. Moving it changes only its position relative to those lines, because the list
            // keeps insertion order and nothing else ties commands together.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Enma));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand("Do I look like I care? Get out of here, you morons."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("...Uhm?"));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("It appears this lady is not very cooperative."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand("Really? You think so? Boy, you're sharp."));
            // Two portrait commands follow one another with no text between them. The text at 59
            // is the first entry after both have been added.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Now, now, there's no need for this. We're here with a purpose, you see."));
            story.Add(new DialogueManager.DialogueCommand("Someone is apparently trying to break out of the underworld."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand("None of your business. Do you have some kind of comprehension problem? "));
            story.Add(new DialogueManager.DialogueCommand("We take care of our own problems here, and we certainly don't need help from idiots like you."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Do you hear that, Wilson? She's saying we're idiots and that they don't need our help."));
            // This is a pair of SwitchPortrait L1 commands around the single line at 67. The
            // pattern repeats in DiagStage7BossLin and DiagStage6EndGar. Removing one of the pair
            // without the other leaves an odd number of switches before the next line.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("A blatant lie, Milady. We are quite intelligent and helpful."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            story.Add(new DialogueManager.DialogueCommand("I don't think we should let ourselves be stopped by this boorish girl."));
            story.Add(new DialogueManager.DialogueCommand("We have an important mission and there is much at stake here."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "09-enma-c.mp3"));
            story.Add(new DialogueManager.DialogueCommand("I'm getting really tired of you two. "));
            story.Add(new DialogueManager.DialogueCommand("If you don't get out yourselves, I'll just throw you out."));

            return story;
        }
        /// <summary>
        /// This is the shortest script, with 10 commands. It is the only method that assigns no R1
        /// portrait and issues no command for R1 at all, so only L1 and L2 are set up and shown.
        /// </summary>
        static List<DialogueManager.DialogueCommand> DiagStage7EndMel()
        {
            List<DialogueManager.DialogueCommand> story = new List<DialogueManager.DialogueCommand>();

            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // Only two slots are filled here. The ShowPortrait and ActivatePortrait commands that
            // follow name only L1 and L2, which matches the slots that were assigned.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            story.Add(new DialogueManager.DialogueCommand("Another obstacle conquered. This is going quite well."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("We should make haste, Milady. We must leave this place before she recovers."));

            return story;
        }
        /// <summary>
        /// This script seats Lin and Charon on the left and Enma on R1, and it opens with Enma
        /// active. Like DiagStage7BossMel, it ends with FadeMusic, then a text line, then
        /// ActivatePortrait R1, then StartMusic with the same file name.
        /// </summary>
        static List<DialogueManager.DialogueCommand> DiagStage7BossLin()
        {
            List<DialogueManager.DialogueCommand> story = new List<DialogueManager.DialogueCommand>();

            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Enma));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            story.Add(new DialogueManager.DialogueCommand("Hey! Who's there?"));
            story.Add(new DialogueManager.DialogueCommand("Huh...? It's you two?"));
            story.Add(new DialogueManager.DialogueCommand("What's wrong, Charon? Did you come to beg me to give you your job back?"));
            // ActivatePortrait L1 and then SwitchPortrait L1 are added back to back before the
            // line at 114. The same two commands in the same order appear again at 126 and 127,
            // and again at 206 and 207 in DiagStage6BossGar.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Quiet, you little brat! You think we're on the same level because you have the position I once held?"));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand("Nope, I think I'm on a higher level because I still hold it."));
            story.Add(new DialogueManager.DialogueCommand("Anyway, you two have no business here anymore, so get out."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("I relinquished my position voluntarily! You have no right to tell me what to do, Enma!"));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("We must travel to the underworld. It's important. Someone is trying to break out."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Enma));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand("That's none of your business anymore."));
            story.Add(new DialogueManager.DialogueCommand("If you don't like it, you shouldn't have gotten yourself fired."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Lady Lin! I can't allow this girl to insult you like that!"));
            story.Add(new DialogueManager.DialogueCommand("There's no need to argue with someone who refuses to listen. "));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("I suppose you're right, but I can't turn back."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("I won't turn back either! Are we going to let ourselves be stopped by some brat!? No!"));
            // FadeMusic is placed before the last left-side line and not next to StartMusic. One
            // text line and an ActivatePortrait R1 separate the two music commands.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            story.Add(new DialogueManager.DialogueCommand("It's time I put you in your place, Enma! Let us pass or face the consequences!"));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "09-enma-c.mp3"));
            story.Add(new DialogueManager.DialogueCommand("Whatever. You think you're so strong? Prove it before you run your mouth."));
            story.Add(new DialogueManager.DialogueCommand("I'll gladly take your challenge!"));
            
            return story;
        }
        /// <summary>
        /// This ending script uses the same three-slot layout as DiagStage7BossLin and has no music
        /// commands. Its name command comes before Wait, as in DiagStage7EndMau.
        /// </summary>
        static List<DialogueManager.DialogueCommand> DiagStage7EndLin()
        {
            List<DialogueManager.DialogueCommand> story = new List<DialogueManager.DialogueCommand>();

            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Enma));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The DialogueNames.Enma entry sits after ActivatePortrait R1 and before Wait. That is
            // the same spot it takes in DiagStage7EndMau, although there the active slot is L1.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Enma));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            story.Add(new DialogueManager.DialogueCommand("Man, I'm getting bored of this. Just go already."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("I'm afraid she has still learned nothing..."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Leave her. We have a more important task to complete."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Yes, let's move on."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand("See you, granny."));

            return story;
        }
        /// <summary>
        /// This script differs from the others in how R1 is introduced. Sarosh is assigned to R1 at
        /// the start, but that slot is shown only after Garrick's two opening lines. A second Wait
        /// and the DialogueNames.Sarosh command then follow. It closes with the fade-then-start
        /// music shape and the "08-sarosh-c.mp3" argument.
        /// </summary>
        static List<DialogueManager.DialogueCommand> DiagStage6BossGar()
        {
            List<DialogueManager.DialogueCommand> story = new List<DialogueManager.DialogueCommand>();

            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            // R1 is filled here, but no ShowPortrait R1 follows in the setup block. Only L1 and L2
            // are shown before the first text lines. In every other method, every assigned slot is
            // shown at the start.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Sarosh));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            story.Add(new DialogueManager.DialogueCommand("Hey, are you this Windstalker guy?"));
            story.Add(new DialogueManager.DialogueCommand("Don't panic, we just need you to ring up some ghosts and ask them what's up."));
            // The deferred ShowPortrait R1 is added here, right after two left-side lines. It is
            // followed by ActivatePortrait R1 and a second Wait. This is the only method with two
            // Wait commands.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Sarosh));
            story.Add(new DialogueManager.DialogueCommand("Whoa... Who are you? Did Natasha let you through?"));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Uhm... Not completely voluntarily."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand("Not good... That's not good..."));
            story.Add(new DialogueManager.DialogueCommand("Begone. You're disturbing my meditation."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Hey, wait! We're not here for just any reason!"));
            story.Add(new DialogueManager.DialogueCommand("We're trying to solve the mystery of these ghost appearances. We need you to ask them what's wrong."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand("What a bother... This is why I asked to be left alone."));
            story.Add(new DialogueManager.DialogueCommand("Fine... Let's see what they have to say to you..."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Well, I'm glad we could get someone to help us without resorting to violence."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand("Ah!"));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Oh, did you hear something?"));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // FadeMusic comes after ActivatePortrait R1, and three text and portrait entries
            // separate it from StartMusic at 215. In the two Stage 7 boss scripts the fade comes
            // before the R1 activation instead.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            story.Add(new DialogueManager.DialogueCommand("They're telling me..."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Yes?"));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // StartMusic again uses the (Commands, string) overload, here with "08-sarosh-c.mp3".
            // It is the only music file named in this method.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "08-sarosh-c.mp3"));
            story.Add(new DialogueManager.DialogueCommand("They're telling me... to stop you!"));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Uh... That's not good."));

            return story;
        }
        /// <summary>
        /// This ending script uses the same Garrick, Sinu and Sarosh slots as DiagStage6BossGar,
        /// but it shows all three portraits at once in the setup block. Its Wait comes after the
        /// name command, and there are no music commands.
        /// </summary>
        static List<DialogueManager.DialogueCommand> DiagStage6EndGar()
        {
            List<DialogueManager.DialogueCommand> story = new List<DialogueManager.DialogueCommand>();

            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Sarosh));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The DialogueNames.Sarosh entry sits between ActivatePortrait L1 and Wait, even
            // though the first text line belongs to the L1 side. This shows that the name command
            // is not kept next to the slot it names.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Sarosh));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            story.Add(new DialogueManager.DialogueCommand("Feeling better now?"));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand("Ugh..."));
            story.Add(new DialogueManager.DialogueCommand("These spirits... They desperately wanted to stop you."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("That's nothing new, but what does that mean?"));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand("Something's going on in the underworld. These spirits are only a symptom, it's... Ah, I see."));
            story.Add(new DialogueManager.DialogueCommand("The underworld's boundaries are weakening... as if something is trying to break out."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Break out? You mean something is trying to escape from the underworld?"));
            // This is another SwitchPortrait L1, which follows the one at 247 with only the line
            // at 248 in between. It is added before the line at 250, so each of those two lines is
            // preceded by its own switch.
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("What can we do about it?"));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            story.Add(new DialogueManager.DialogueCommand("There is no way to stop it from the outside. "));
            story.Add(new DialogueManager.DialogueCommand("If you want to do anything, you will have to travel to the underworld yourselves."));
            story.Add(new DialogueManager.DialogueCommand("Since the boundary has weakened, it should be possible... but the gate guard may not let you through. "));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Oh, that's not a problem. We're pretty much used to that by now."));
            story.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            story.Add(new DialogueManager.DialogueCommand("Time to head to the underworld then."));

            // The returned list ends on a text line, as every method in this class does. No
            // closing command such as a hide is added.
            return story;
        }
    }
}
