/*
 * Builds seven stage 8 dialogue scenes, one static method each, and returns every scene as a new
 * List of DialogueManager.DialogueCommand filled by Add calls in source order. Every method
 * follows the same path: ShowBox, then slot assignments through the (PortraitNum, Portraits)
 * overload, then one ShowPortrait per assigned slot, then an ActivatePortrait, after which text
 * lines from the string overload alternate with ActivatePortrait and SwitchPortrait entries. The
 * three boss methods also add a DialogueNames command, FadeMusic and StartMusic around one text
 * line partway through, and the two Start methods assign only the left slots. No method reads or
 * writes shared state, and with no access modifier they are private, so only code inside
 * DialogueSetup can call them; the order of the Add calls is all that defines each scene.
 */
using System.Collections.Generic;
using System.Linq;

namespace DALBEREN.Call.Structures.Dialogue
{
    public partial class DialogueSetup
    {
        /// <summary>
        /// Returns 47 commands: an 11-command setup (1 ShowBox, 4 slot assignments, 4 ShowPortrait,
        /// 1 ActivatePortrait, 1 Wait), then 36 more, of which 16 are text lines. A new list is
        /// built on every call and no field is touched, so a caller may change the returned list
        /// without affecting later calls.
        /// </summary>
        static List<DialogueManager.DialogueCommand> DiagStage8BossGar()
        {
            // List<T>.Add appends at the end, so each command's index is its position among the
            // Add calls below; moving an Add line reorders the scene, and inserting one shifts the
            // index of every command after it.
            List<DialogueManager.DialogueCommand> Commands = new List<DialogueManager.DialogueCommand>();
            // Set up the scene.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // C# picks the constructor overload from the argument types; this (PortraitNum,
            // Portraits) form pairs a slot with a character. All four slots L1, L2, R1 and R2 are
            // assigned before any ShowPortrait below names them, so every slot shown in this list
            // already has a character set in it.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Romulus));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R2, DialogueManager.Portraits.Remus));
            // One ShowPortrait per assigned slot, in the same L1, L2, R1, R2 order as the
            // assignments; a slot that was assigned but left out of this run would get no
            // ShowPortrait anywhere in the scene.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R2));
            // R1 is activated before the Wait and the first text line, so the opening text follows
            // an R1 activation; the left side is first activated only at the L1 hand-over further
            // down.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // Wait closes the 11-command setup and comes before any text, the same placement
            // DiagStage8BossMau and DiagStage8BossMel use; the End methods place their Wait after
            // the DialogueNames command instead.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            // The string overload stores the text exactly as written, so punctuation and spacing
            // inside the quotes belong to the command.
            Commands.Add(new DialogueManager.DialogueCommand("But it is. This is the underworld's observatory."));

            // SwitchPortrait on R1 is added between two right-side text lines while R1 stays the
            // active slot; this right-side pattern repeats through the scene, mostly one switch
            // per line, though some consecutive text lines have none between them.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("This is where we observe the lives and fates of the living."));
            // Each hand-over to the left side adds ActivatePortrait L1 and then SwitchPortrait L1
            // before the text; the hand-back to R1 right after uses the same two-step order with
            // R1.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand("See? We're going the right way after all."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("Did these people come from the upper world, brother?"));

            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("Yes, the stars told me they were coming, so I lured them in here."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // These two text lines follow each other with no portrait command between them, so no
            // slot command is issued from one line to the next.
            Commands.Add(new DialogueManager.DialogueCommand("They're earlier than the master expected. Will we be okay by ourselves?"));
            Commands.Add(new DialogueManager.DialogueCommand("I can see from their pasts that they've defeated many before us."));

            // L1 is activated and switched for a single question, and R1 is activated immediately
            // after it, so the next SwitchPortrait R1 follows an R1 activation.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand("Your master?"));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("Be quiet, Romulus. They don't have to know anything."));
            // This SwitchPortrait R1 comes just before the DialogueNames command rather than
            // before a text line; the four commands from DialogueNames to StartMusic form a block
            // that recurs in each boss method.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // The single-argument DialogueNames overload, given Romulus; each of the three boss
            // methods adds it once, at this point, just ahead of FadeMusic.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Romulus));
            // FadeMusic and StartMusic bracket exactly one text line: the fade is added before it
            // and the new track after it, so the track change falls between that line and the next
            // one.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            Commands.Add(new DialogueManager.DialogueCommand("I'm sorry, Remus. It doesn't matter though, does it?"));
            // The (Commands, string) overload carries a track file name; the same name appears in
            // all three boss methods, so renaming the track means editing each of them.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "10-romulus_remus-c.mp3"));

            Commands.Add(new DialogueManager.DialogueCommand("After all, we won't let them get any further than this."));

            // L1 is activated here with no SwitchPortrait L1 before its text, unlike the earlier
            // L1 hand-overs in this method; the switch is added after the line instead.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand("I knew it'd come to this."));

            // This SwitchPortrait L1 follows an L1 text line with no activation between them, the
            // left-side counterpart of the repeated SwitchPortrait R1 entries.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand("How did you know? Because it happened at every step on our way?"));

            // Closing run: one R1 activation, then three text lines with a SwitchPortrait R1
            // before each of the first two only; DiagStage8BossMau and DiagStage8BossMel end with
            // the same shape.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("The timing is perfect! The alignment of Orion is in our favour!"));

            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("All portents are good! The moon is just in the right place!"));
            Commands.Add(new DialogueManager.DialogueCommand("Let's go, brother! Don't let them reach the master!"));

            // Every method here ends its list on a text line, with no command added after the
            // final text.
            return Commands;
        }

        /// <summary>
        /// Returns 29 commands with 9 text lines. The setup assigns the same four slots as the boss
        /// scene but has 10 commands instead of 11, because the Wait no longer closes it and is
        /// added after the DialogueNames command.
        /// </summary>
        static List<DialogueManager.DialogueCommand> DiagStage8EndGar()
        {
            List<DialogueManager.DialogueCommand> Commands = new List<DialogueManager.DialogueCommand>();
            // Set up the scene.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Romulus));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R2, DialogueManager.Portraits.Remus));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R2));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // DialogueNames.Romulus comes right after the R1 activation and before the Wait, at
            // the start of the scene instead of partway through as in the boss methods;
            // DiagStage8EndMau uses the same placement.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Romulus));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            Commands.Add(new DialogueManager.DialogueCommand("H-How...? Did you misread their future, Remus?"));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // A SwitchPortrait R1 precedes this line, but the line after it follows with no
            // portrait command, so those two lines sit together as one run.
            Commands.Add(new DialogueManager.DialogueCommand("No, my reading was correct. Their willpower is strong enough to defy fate."));
            Commands.Add(new DialogueManager.DialogueCommand("It's no surprise they've made it this far. "));

            // L1 is activated for a single line and R1 is activated right after it, with no
            // SwitchPortrait on either side around this line.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand("All right, now tell me where this master of yours is hanging out. I'd like a word with him."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // Right-side run of three text lines with a SwitchPortrait R1 before the first two,
            // the same two-switch, three-line shape used at the close of the boss scenes.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("You will meet him, if you desire it."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("But it won't be so easy. You're not the only living souls down here."));
            Commands.Add(new DialogueManager.DialogueCommand("His daughter has come from the surface to protect him from people like you."));

            // Final left-side run: one activation, then a SwitchPortrait L1 before each of the
            // last two lines; the list ends on the second of them.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand("I think that by now, one opponent more or less won't make a difference."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand("Let's go! We've almost come to the source of all this trouble!"));

            return Commands;
        }

        /// <summary>
        /// Returns 8 commands: a 7-command setup (1 ShowBox, 2 slot assignments, 2 ShowPortrait, 1
        /// ActivatePortrait, 1 Wait) and one text line. Only L1 and L2 are assigned, so no
        /// right-side slot is named anywhere in this list.
        /// </summary>
        static List<DialogueManager.DialogueCommand> DiagStage8StartMau()
        {
            List<DialogueManager.DialogueCommand> Commands = new List<DialogueManager.DialogueCommand>();
            // Set up the scene.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // L2 is assigned before L1; the ShowPortrait commands below still run L1 then L2. The
            // activation names L1, which this list assigns to Wendy, while DiagStage8BossMau and
            // DiagStage8EndMau put the same two characters in the opposite slots.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Maurice));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Wendy));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            // The only text line; the list ends straight after the setup.
            Commands.Add(new DialogueManager.DialogueCommand("Where are we? This isn't what I imagined the underworld to be like."));

            return Commands;
        }

        /// <summary>
        /// Returns 40 commands with 14 text lines. It shares the 11-command setup and the music
        /// block with DiagStage8BossGar but puts Maurice in L1 and Wendy in L2, and no
        /// SwitchPortrait L1 is added anywhere in it, so every left-side line follows only an
        /// ActivatePortrait L1.
        /// </summary>
        static List<DialogueManager.DialogueCommand> DiagStage8BossMau()
        {
            List<DialogueManager.DialogueCommand> Commands = new List<DialogueManager.DialogueCommand>();
            // Set up the scene.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Romulus));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R2, DialogueManager.Portraits.Remus));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R2));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            Commands.Add(new DialogueManager.DialogueCommand("But it is. This is the underworld's observatory."));
            // From here, each of the next four right-side text lines has its own SwitchPortrait R1
            // before it, with no L1 entry among them, whereas DiagStage8BossGar breaks the same
            // opening with a left-side exchange.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("This is where we observe the lives and fates of the living."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("Did these people come from the upper world, brother?"));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("Yes, the stars told me they were coming so I lured them in here."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // As in DiagStage8BossGar, this line and the next are added back to back with no
            // portrait command between them.
            Commands.Add(new DialogueManager.DialogueCommand("They're earlier than the master expected. Will be okay by ourselves?"));
            Commands.Add(new DialogueManager.DialogueCommand("I can see from their pasts that they've defeated many before us."));
            // One L1 activation for a single line, then R1 is reactivated straight after it, ahead
            // of the SwitchPortrait R1 that precedes the next right-side line.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand("Your master? Who is your master?"));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("Be quiet, Romulus. They don't have to know anything."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // The same four-command block as the other boss methods: DialogueNames.Romulus,
            // FadeMusic, one text line, then StartMusic with the same track name.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Romulus));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            Commands.Add(new DialogueManager.DialogueCommand("I'm sorry, Remus. It doesn't matter though, does it?"));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "10-romulus_remus-c.mp3"));

            Commands.Add(new DialogueManager.DialogueCommand("After all, we won't let them get any further than this."));
            // The left reply is one line after an activation, followed directly by the closing R1
            // run.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand("Not again... "));

            // Closing run identical in shape to the other boss methods: activation, a switch
            // before each of the first two of three lines, and the list ending on the third.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("The timing is perfect! The alignment of Orion is in our favour!"));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("All portents are good! The moon is just in the right place!"));
            Commands.Add(new DialogueManager.DialogueCommand("Let's go, brother! Don't let them reach the master!"));

            return Commands;
        }

        /// <summary>
        /// Returns 26 commands: the 10-command setup shared with DiagStage8EndGar, the same opening
        /// right-side lines, and a shorter ending of one left-side line.
        /// </summary>
        static List<DialogueManager.DialogueCommand> DiagStage8EndMau()
        {
            List<DialogueManager.DialogueCommand> Commands = new List<DialogueManager.DialogueCommand>();
            // Set up the scene.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Romulus));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R2, DialogueManager.Portraits.Remus));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R2));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // DialogueNames.Romulus again comes before the Wait, directly after the R1 activation
            // that closes the setup.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Romulus));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            Commands.Add(new DialogueManager.DialogueCommand("H-How...? Did you misread their future, Remus?"));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("No, my reading was correct. Their willpower is strong enough to defy fate."));
            Commands.Add(new DialogueManager.DialogueCommand("It's no surprise they've made it this far. "));

            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // A single left-side line after one L1 activation; R1 is reactivated straight after it
            // for the following run.
            Commands.Add(new DialogueManager.DialogueCommand("Who is your master? I'm not going to ask you again."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // The three-line right-side run matches DiagStage8EndGar command for command: a
            // SwitchPortrait R1 before the first two lines, none before the third.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("You will meet him, if you desire it."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("But it won't be so easy. You're not the only living souls down here."));
            Commands.Add(new DialogueManager.DialogueCommand("His daughter has come from the surface to protect him from people like you."));

            // The scene ends on one L1 line after an activation; unlike DiagStage8EndGar, no
            // SwitchPortrait L1 is added before it.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand("Just great."));

            return Commands;
        }

        /// <summary>
        /// Same 8-command form as DiagStage8StartMau, with Melanie in L1 and Wilson in L2, the same
        /// slot pairing DiagStage8BossMel uses.
        /// </summary>
        static List<DialogueManager.DialogueCommand> DiagStage8StartMel()
        {
            List<DialogueManager.DialogueCommand> Commands = new List<DialogueManager.DialogueCommand>();
            // Set up the scene.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            // L1 is activated before the Wait, so the single text line follows the L1 activation.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            Commands.Add(new DialogueManager.DialogueCommand("Ah, what an intruiging place. Is this some kind of observatory?"));

            return Commands;
        }

        /// <summary>
        /// Returns 44 commands with 15 text lines. The left side takes more turns than in the other
        /// boss methods: L1 is activated three times before the music block and once after it.
        /// </summary>
        static List<DialogueManager.DialogueCommand> DiagStage8BossMel()
        {
            List<DialogueManager.DialogueCommand> Commands = new List<DialogueManager.DialogueCommand>();
            // Set up the scene.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Romulus));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R2, DialogueManager.Portraits.Remus));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R2));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            // The first right-side line follows the setup's R1 activation and Wait with no
            // SwitchPortrait before it, as in the other boss methods.
            Commands.Add(new DialogueManager.DialogueCommand("It is. This is the underworld's observatory."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("This is where we observe the lives and fates of the living."));
            // L1 is activated for one line with no SwitchPortrait L1, then R1 is activated and
            // switched before the next right-side line.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand("How nice, how nice... but we shouldn't dally about here. We're on a mission, after all."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("Do you know who these people are, brother? Did they come here to find the master?"));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("Yes, the stars told me they were coming so I lured them in here."));
            // L1 is activated and switched for one line, then activated and switched again for the
            // next two, so two ActivatePortrait L1 entries are added with only a switch and a text
            // line between them.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand("Milady, it appears these two know who the troublemaker we're looking for is."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand("Excellent. We're one step closer to our final goal."));
            // Added right after the previous line with no portrait command between them, so both
            // fall under the same activation and switch.
            Commands.Add(new DialogueManager.DialogueCommand("Now, I demand to know who this person is and where we can find them."));
            // R1 is reactivated and the next text follows it directly; its SwitchPortrait R1 is
            // added after that line, just before the DialogueNames command, rather than before the
            // line as in the other boss methods.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            Commands.Add(new DialogueManager.DialogueCommand("Be quiet, Romulus. They don't have to know anything."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // The music block keeps the same four-command shape and track name as the other boss
            // methods, with a different text line between FadeMusic and StartMusic.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Romulus));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            Commands.Add(new DialogueManager.DialogueCommand("I won't say anything, Remus. There's no need to."));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "10-romulus_remus-c.mp3"));

            Commands.Add(new DialogueManager.DialogueCommand("After all, we won't let them get any further than this."));
            // One left-side line after an activation, with no SwitchPortrait L1, before the
            // closing R1 run.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            Commands.Add(new DialogueManager.DialogueCommand("How foolish. If you can read the stars, you should've seen that we are unstoppable!"));

            // Closing run: R1 activation, then three text lines with a SwitchPortrait R1 before
            // the first two; the last line added is the end of the list.
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("The timing is perfect! The alignment of Orion is in our favour!"));
            Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            Commands.Add(new DialogueManager.DialogueCommand("All portents are good! The moon is just in the right place!"));
            Commands.Add(new DialogueManager.DialogueCommand("Let's go, brother! Don't let them reach the master!"));

            return Commands;
        }
    }
}
