/*
 * Builds the lookup from each Dialogues key to the method that produces that key's script, and
 * defines the four stage 2 scripts for the Garrick and Maurice routes. InitializeDialogue stores
 * method groups rather than lists, so no script is built until a stored GetList delegate is
 * invoked, and each invocation returns a newly built List of DialogueCommand. Every script method
 * here follows one shape: show the box, bind a Portraits value to each of slots L1, L2 and R1,
 * show and activate portraits, then interleave name, wait, music and text commands in playback
 * order. The only shared state is the static dialogueList field, which InitializeDialogue replaces
 * with a new dictionary.
 */
using System.Collections.Generic;

namespace DALBEREN.Call.Structures.Dialogue
{
    public partial class DialogueSetup
    {
        /// <summary>
        /// Assigns a new dictionary on every call, so entries in any earlier dictionary are dropped
        /// rather than merged. Dictionary.Add throws ArgumentException on a repeated key, so each
        /// Dialogues value may be added at most once. The field is assigned before the first Add,
        /// so a duplicate key makes the method fail partway and leaves dialogueList holding only
        /// the entries added before the failing line.
        /// </summary>
        private static void InitializeDialogue()
        {
            dialogueList = new Dictionary<Dialogues, GetList>();
            // Stage 1 registers Start, Boss and End keys for each of the four suffixes Gar, Mau,
            // Mel and Lin. The same three-per-suffix pattern recurs for stages 4 and 8, and for
            // the Extra stage with Mid in place of Start.
            dialogueList.Add(Dialogues.Stage1StartGar, DiagStage1StartGar);
            dialogueList.Add(Dialogues.Stage1BossGar, DiagStage1BossGar);
            dialogueList.Add(Dialogues.Stage1EndGar, DiagStage1EndGar);

            dialogueList.Add(Dialogues.Stage1StartMau, DiagStage1StartMau);
            dialogueList.Add(Dialogues.Stage1BossMau, DiagStage1BossMau);
            dialogueList.Add(Dialogues.Stage1EndMau, DiagStage1EndMau);

            dialogueList.Add(Dialogues.Stage1StartMel, DiagStage1StartMel);
            dialogueList.Add(Dialogues.Stage1BossMel, DiagStage1BossMel);
            dialogueList.Add(Dialogues.Stage1EndMel, DiagStage1EndMel);

            dialogueList.Add(Dialogues.Stage1StartLin, DiagStage1StartLin);
            dialogueList.Add(Dialogues.Stage1BossLin, DiagStage1BossLin);
            dialogueList.Add(Dialogues.Stage1EndLin, DiagStage1EndLin);

            // Stages 2, 3, 5, 6, 7 and 9 register only Boss and End keys, so those stages have no
            // Start entry in the dictionary.
            dialogueList.Add(Dialogues.Stage2BossGar, DiagStage2BossGar);
            dialogueList.Add(Dialogues.Stage2EndGar, DiagStage2EndGar);

            dialogueList.Add(Dialogues.Stage2BossMau, DiagStage2BossMau);
            dialogueList.Add(Dialogues.Stage2EndMau, DiagStage2EndMau);

            dialogueList.Add(Dialogues.Stage2BossMel, DiagStage2BossMel);
            dialogueList.Add(Dialogues.Stage2EndMel, DiagStage2EndMel);

            dialogueList.Add(Dialogues.Stage2BossLin, DiagStage2BossLin);
            dialogueList.Add(Dialogues.Stage2EndLin, DiagStage2EndLin);

            dialogueList.Add(Dialogues.Stage3BossGar, DiagStage3BossGar);
            dialogueList.Add(Dialogues.Stage3EndGar, DiagStage3EndGar);

            dialogueList.Add(Dialogues.Stage3BossMau, DiagStage3BossMau);
            dialogueList.Add(Dialogues.Stage3EndMau, DiagStage3EndMau);

            dialogueList.Add(Dialogues.Stage3BossMel, DiagStage3BossMel);
            dialogueList.Add(Dialogues.Stage3EndMel, DiagStage3EndMel);

            dialogueList.Add(Dialogues.Stage3BossLin, DiagStage3BossLin);
            dialogueList.Add(Dialogues.Stage3EndLin, DiagStage3EndLin);

            // Lookups depend on the key paired with each method, not on grouping. Stage4EndMau
            // sits in the Gar group and Stage4EndGar in the Mau group, yet each key still maps to
            // the method with the matching suffix.
            dialogueList.Add(Dialogues.Stage4StartGar, DiagStage4StartGar);
            dialogueList.Add(Dialogues.Stage4BossGar, DiagStage4BossGar);
            dialogueList.Add(Dialogues.Stage4EndMau, DiagStage4EndMau);

            dialogueList.Add(Dialogues.Stage4StartMau, DiagStage4StartMau);
            dialogueList.Add(Dialogues.Stage4BossMau, DiagStage4BossMau);
            dialogueList.Add(Dialogues.Stage4EndGar, DiagStage4EndGar);

            dialogueList.Add(Dialogues.Stage4StartMel, DiagStage4StartMel);
            dialogueList.Add(Dialogues.Stage4BossMel, DiagStage4BossMel);
            dialogueList.Add(Dialogues.Stage4EndMel, DiagStage4EndMel);

            dialogueList.Add(Dialogues.Stage4StartLin, DiagStage4StartLin);
            dialogueList.Add(Dialogues.Stage4BossLin, DiagStage4BossLin);
            dialogueList.Add(Dialogues.Stage4EndLin, DiagStage4EndLin);

            dialogueList.Add(Dialogues.Stage5BossGar, DiagStage5BossGar);
            dialogueList.Add(Dialogues.Stage5EndGar, DiagStage5EndGar);

            dialogueList.Add(Dialogues.Stage5BossMau, DiagStage5BossMau);
            dialogueList.Add(Dialogues.Stage5EndMau, DiagStage5EndMau);

            dialogueList.Add(Dialogues.Stage5BossMel, DiagStage5BossMel);
            dialogueList.Add(Dialogues.Stage5EndMel, DiagStage5EndMel);

            dialogueList.Add(Dialogues.Stage5BossLin, DiagStage5BossLin);
            dialogueList.Add(Dialogues.Stage5EndLin, DiagStage5EndLin);

            dialogueList.Add(Dialogues.Stage6BossGar, DiagStage6BossGar);
            dialogueList.Add(Dialogues.Stage6EndGar, DiagStage6EndGar);

            dialogueList.Add(Dialogues.Stage6BossMau, DiagStage6BossMau);
            dialogueList.Add(Dialogues.Stage6EndMau, DiagStage6EndMau);

            dialogueList.Add(Dialogues.Stage6BossMel, DiagStage6BossMel);
            dialogueList.Add(Dialogues.Stage6EndMel, DiagStage6EndMel);

            dialogueList.Add(Dialogues.Stage6BossLin, DiagStage6BossLin);
            dialogueList.Add(Dialogues.Stage6EndLin, DiagStage6EndLin);

            dialogueList.Add(Dialogues.Stage7BossGar, DiagStage7BossGar);
            dialogueList.Add(Dialogues.Stage7EndGar, DiagStage7EndGar);

            dialogueList.Add(Dialogues.Stage7BossMau, DiagStage7BossMau);
            dialogueList.Add(Dialogues.Stage7EndMau, DiagStage7EndMau);

            dialogueList.Add(Dialogues.Stage7BossMel, DiagStage7BossMel);
            dialogueList.Add(Dialogues.Stage7EndMel, DiagStage7EndMel);

            dialogueList.Add(Dialogues.Stage7BossLin, DiagStage7BossLin);
            dialogueList.Add(Dialogues.Stage7EndLin, DiagStage7EndLin);

            dialogueList.Add(Dialogues.Stage8StartGar, DiagStage8StartGar);
            dialogueList.Add(Dialogues.Stage8BossGar, DiagStage8BossGar);
            dialogueList.Add(Dialogues.Stage8EndGar, DiagStage8EndGar);

            dialogueList.Add(Dialogues.Stage8StartMau, DiagStage8StartMau);
            dialogueList.Add(Dialogues.Stage8BossMau, DiagStage8BossMau);
            dialogueList.Add(Dialogues.Stage8EndMau, DiagStage8EndMau);

            dialogueList.Add(Dialogues.Stage8StartMel, DiagStage8StartMel);
            dialogueList.Add(Dialogues.Stage8BossMel, DiagStage8BossMel);
            dialogueList.Add(Dialogues.Stage8EndMel, DiagStage8EndMel);

            dialogueList.Add(Dialogues.Stage8StartLin, DiagStage8StartLin);
            dialogueList.Add(Dialogues.Stage8BossLin, DiagStage8BossLin);
            dialogueList.Add(Dialogues.Stage8EndLin, DiagStage8EndLin);

            dialogueList.Add(Dialogues.Stage9BossGar, DiagStage9BossGar);
            dialogueList.Add(Dialogues.Stage9EndGar, DiagStage9EndGar);

            dialogueList.Add(Dialogues.Stage9BossMau, DiagStage9BossMau);
            dialogueList.Add(Dialogues.Stage9EndMau, DiagStage9EndMau);

            dialogueList.Add(Dialogues.Stage9BossMel, DiagStage9BossMel);
            dialogueList.Add(Dialogues.Stage9EndMel, DiagStage9EndMel);

            dialogueList.Add(Dialogues.Stage9BossLin, DiagStage9BossLin);
            dialogueList.Add(Dialogues.Stage9EndLin, DiagStage9EndLin);

            // Stage 10 registers only Boss keys, one per suffix, so the dictionary has no Stage10
            // Start or End entry.
            dialogueList.Add(Dialogues.Stage10BossGar, DiagStage10BossGar);

            dialogueList.Add(Dialogues.Stage10BossMau, DiagStage10BossMau);


            dialogueList.Add(Dialogues.Stage10BossMel, DiagStage10BossMel);

            dialogueList.Add(Dialogues.Stage10BossLin, DiagStage10BossLin);

            // Extra keys map to methods whose names use Ex rather than Extra. A new Extra entry
            // has to pair the Dialogues member with the DiagStageEx method of the same role (Mid,
            // Boss or End) and suffix.
            dialogueList.Add(Dialogues.ExtraMidGar, DiagStageExMidGar);
            dialogueList.Add(Dialogues.ExtraBossGar, DiagStageExBossGar);
            dialogueList.Add(Dialogues.ExtraEndGar, DiagStageExEndGar);

            dialogueList.Add(Dialogues.ExtraMidMau, DiagStageExMidMau);
            dialogueList.Add(Dialogues.ExtraBossMau, DiagStageExBossMau);
            dialogueList.Add(Dialogues.ExtraEndMau, DiagStageExEndMau);

            dialogueList.Add(Dialogues.ExtraMidMel, DiagStageExMidMel);
            dialogueList.Add(Dialogues.ExtraBossMel, DiagStageExBossMel);
            dialogueList.Add(Dialogues.ExtraEndMel, DiagStageExEndMel);

            dialogueList.Add(Dialogues.ExtraMidLin, DiagStageExMidLin);
            dialogueList.Add(Dialogues.ExtraBossLin, DiagStageExBossLin);
            dialogueList.Add(Dialogues.ExtraEndLin, DiagStageExEndLin);
        }

        /// <summary>
        /// Builds the stage 2 boss script for the Gar route: Garrick in L1, Sinu in L2 and the
        /// right-facing Maurice portrait in R1. Only the two left slots are shown at the start. R1
        /// is bound up front but shown and activated only after the second text line, so Maurice
        /// enters mid-scene. Each call returns a new list, so a caller can consume or alter it
        /// without affecting later calls.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage2BossGar()
        {
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // In every script here, a slot is bound to its Portraits value before any
            // ShowPortrait, ActivatePortrait or SwitchPortrait command names that slot.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Maurice_R));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));

            // Wait sits between the portrait setup and the first text line. In this script a
            // second Wait follows R1's entrance further down.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            commands.Add(new DialogueManager.DialogueCommand("Huh, lots of familiar faces out here today."));
            // The next line addresses Garrick by name, so this SwitchPortrait on L1 falls between
            // lines belonging to the two left-side characters rather than moving to R1.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Another friend of yours, Garrick?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            // The Maurice name command comes right after R1 is shown, activated and paused on, and
            // before Maurice's first text line.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Maurice));
            // FadeMusic precedes StartMusic by four text lines, so the fade spans the first part
            // of the exchange before the new track is started.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            commands.Add(new DialogueManager.DialogueCommand("Hmm, let me take a look at my book of friends."));
            commands.Add(new DialogueManager.DialogueCommand("No, I'm not seeing any filthy, uncivilized imbeciles in here."));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("A book of friends? What, you need a book to remember zero people?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("As usual, speaking to you is draining my will to live."));
            // StartMusic is the only command here that carries a file name as its string argument.
            // It follows a FadeMusic in both boss scripts in this file and appears in neither end
            // script.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "02-maurice-c.mp3"));
            commands.Add(new DialogueManager.DialogueCommand("Get out of my way. I have more important things to do than stand here talking to you."));

            // ActivatePortrait on L1 returns focus to the left side after R1's lines. Two
            // SwitchPortrait commands on L1 follow, one before each of the next two text lines.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("See how rude this guy is, Sinu?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Yeah, I don't think I want you hanging out with him. He might be a bad influence."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Hey now, if I ever turn into him, please release me from my suffering."));

            // The scene closes with R1 active. The list holds nothing after this text line, so
            // this script issues no command that hides the box or the portraits.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("You people are really starting to irritate me."));

            // Returns the list built in this call. This method keeps no reference to it.
            return commands;
        }
        /// <summary>
        /// Builds the stage 2 end script for the Gar route. It uses the same three slot bindings as
        /// the boss script, but shows all three portraits before any text because no character
        /// enters mid-scene. It has no music commands.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage2EndGar()
        {
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Maurice_R));

            // Unlike the boss script, R1 is shown here together with the left slots.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Maurice));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            commands.Add(new DialogueManager.DialogueCommand("It must be really irritating to lose to people who irrate you, huh?"));
            // From here on, the script alternates ActivatePortrait between R1 and L1 with one text
            // line after each, and has no SwitchPortrait.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("I have nothing more to say to you. Get lost."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Sounds like a plan."));

            // The list ends on L1's reply. It holds no close or hide command, the same as the
            // other scripts here.
            return commands;
        }

        /// <summary>
        /// Builds the stage 2 boss script for the Mau route. It mirrors the Gar boss script with
        /// the cast swapped: Maurice in L1, Wendy in L2 and the right-facing Garrick portrait in
        /// R1. Here R1 is activated before any text, so the opening line belongs to R1, and the
        /// Garrick name command comes before Wait.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage2BossMau()
        {
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Garrick_R));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // The name command precedes Wait here, whereas the Gar boss script issues its name
            // command after its pause.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Garrick));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            commands.Add(new DialogueManager.DialogueCommand("Huh, if it isn't Maurice. Long time no see."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("What is this? Is it idiot season?"));
            // A pair of SwitchPortrait commands on L1 bracket the left-side exchange: one before
            // Wendy's question to Maurice and one before the reply.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Is this another friend of yours, Sir?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("A friend? Have you even looked at him?"));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("Yeah, that's a good joke. Maurice having friends."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // FadeMusic comes before Maurice's line and StartMusic three text lines later, keeping
            // the fade-then-start order of the Gar boss script.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            commands.Add(new DialogueManager.DialogueCommand("Thankfully, I have better things to do than associate with the likes of you."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // No portrait command separates this line from the next, so both text lines follow the
            // same SwitchPortrait.
            commands.Add(new DialogueManager.DialogueCommand("We're on an important mission for the Order of High Magic!"));
            commands.Add(new DialogueManager.DialogueCommand("We have to find out why all these spirits are appearing and put a stop to it!"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // StartMusic is placed after R1 is activated and before R1's line, so the new track
            // begins with that line.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "05-garrick-c.mp3"));
            commands.Add(new DialogueManager.DialogueCommand("Really? I was doing the same thing. Want to team up?"));
            // SwitchPortrait and ActivatePortrait on L1 are issued back to back. The Gar boss
            // script uses the same pair when focus returns to the left side after R1.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Even as a joke that was in extremely poor taste."));
            // Two text lines in a row close the script on L1, with no command between them.
            commands.Add(new DialogueManager.DialogueCommand("It looks like we have another obstacle to get out of our way."));

            return commands;

        }
        /// <summary>
        /// Builds the stage 2 end script for the Mau route. Like the Gar end script, it shows all
        /// three slots up front and has no music commands, but here R1 speaks first.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage2EndMau()
        {
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Garrick_R));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // The Garrick name and the R1 activation both come before Wait, so the first text line
            // after the pause is R1's.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Garrick));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            commands.Add(new DialogueManager.DialogueCommand("All right, all right, I'll leave. I wasn't that interested anyway."));
            // Activating L1 is followed by two text lines with nothing between them, so the script
            // ends with L1 active.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("I'm glad you've come to your senses."));
            commands.Add(new DialogueManager.DialogueCommand("Come, Wendy. We're almost there."));

            return commands;
        }
    }
}
