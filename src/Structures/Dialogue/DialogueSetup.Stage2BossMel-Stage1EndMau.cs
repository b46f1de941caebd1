/*
 * Builds the scripted dialogue scenes for the first two stages as ordered lists of
 * DialogueManager.DialogueCommand, with one private static method per scene inside the partial
 * DialogueSetup class. Every method has the same shape: a ShowBox entry, then entries that pair a
 * portrait with the L1, L2 and sometimes R1 slots, then ShowPortrait and ActivatePortrait entries,
 * an optional DialogueNames entry and a Wait. After that come text lines mixed with
 * ActivatePortrait, SwitchPortrait and music entries. Text entries carry only a string, so the
 * character a line belongs to is implied only by the portrait entries placed before it. Each call
 * allocates a new list and touches no shared state.
 */
using System.Collections.Generic;
using System.Linq;

namespace DALBEREN.Call.Structures.Dialogue
{
    public partial class DialogueSetup
    {
        /// <summary>
        /// Boss scene with Melanie and Wilson on the left and Lin_R in R1. R1 gets no ShowPortrait
        /// entry in this scene and enters only through ActivatePortrait. DiagStage2EndMel, by
        /// contrast, shows all three slots before any text.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage2BossMel()
        {
            // A new list on every call, so a caller that edits the returned list does not change
            // what the next call returns.
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();

            // ShowBox is the first entry in every scene in this file, ahead of any slot pairing.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            // Each slot used later in the method is paired with a portrait here, before any entry
            // refers to it. Whenever R1 is used in this file it holds an _R portrait.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Lin_R));

            // Only the two left slots are shown at the start. The character in R1 comes in through
            // the ActivatePortrait entry that follows.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // In every scene that has a DialogueNames entry, it names the character paired with
            // R1: Lin for Lin_R here, Melanie wherever Melanie_R holds R1. The two scenes that
            // never pair R1 have no DialogueNames entry.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Lin));

            // One Wait separates the setup entries from the first text line. DiagStage1BossGar is
            // the only scene here with a second Wait.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            // This first line follows the ActivatePortrait on R1 above, so it is the R1
            // character's turn.
            commands.Add(new DialogueManager.DialogueCommand("So you have appeared again, alchemist Alcahest."));
            // Two text entries follow with no portrait entry between them, so both come after the
            // same ActivatePortrait on L1.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Indeed, I have appeared."));
            commands.Add(new DialogueManager.DialogueCommand("...Wilson, who is this lady?"));
            // Every SwitchPortrait in this file passes L1. This one sits between a line addressed
            // to Wilson and his answer, and the next sits after his answer. The pair therefore
            // brackets the lines of the character in L2.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("The former goddess of balance, Milady."));
            commands.Add(new DialogueManager.DialogueCommand("She was defeated by Garrick and lost her position."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Really? Even gods can be fired?"));
            // R1 gets one line here before L1 is activated again.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("That... is also a form of balance."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // FadeMusic comes two text lines before StartMusic. The new track starts right after
            // R1 is activated and before R1's next line. DiagStage2BossLin uses the same order:
            // FadeMusic, text, ActivatePortrait on R1, then StartMusic.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            commands.Add(new DialogueManager.DialogueCommand("You learn something new every day."));
            commands.Add(new DialogueManager.DialogueCommand("Well, this is all very interesting, but we really should go now."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The track is a plain file-name string. 03-lin-c.mp3 appears in each scene here with
            // Lin_R in R1, and 04-melanie-c.mp3 appears with Melanie_R.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "03-lin-c.mp3"));
            commands.Add(new DialogueManager.DialogueCommand("I can't allow you to continue. This is not a task fitting for one such as yourself."));
            // L1 takes the next two lines after R1's challenge.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Excuse me? Did you hear that, Wilson?"));
            commands.Add(new DialogueManager.DialogueCommand("Is she claiming I am not a brave soul?"));
            // Same bracketing as above: one SwitchPortrait before the L2 reply and one after it,
            // before the closing L1 line.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("A baseless claim, Milady."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Let's show her just how brave we are!"));

            // Like every scene in this file, the list ends on a text entry, with no command after
            // the last line.
            return commands;
        }

        /// <summary>
        /// After-fight scene for the same cast. All three slots, R1 included, are shown before any
        /// text, and the scene has no music entries and no SwitchPortrait entries.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage2EndMel()
        {
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Lin_R));

            // All three ShowPortrait entries come before the DialogueNames entry and before the
            // ActivatePortrait on L1.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Lin));
            // L1 is activated before the Wait, so the first line follows L1's activation rather
            // than R1's as in the boss scene.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            commands.Add(new DialogueManager.DialogueCommand("Well? Are you convinced now?"));
            // For the three text lines, activation simply alternates between R1 and L1.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("I'm afraid my point was completely misunderstood..."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("We're making excellent progress, Wilson. Let's carry on."));

            return commands;
        }

        /// <summary>
        /// Mirror of DiagStage2BossMel with the sides swapped: Lin and Charon hold the left slots
        /// and Melanie_R holds R1. R1 again gets no ShowPortrait entry and first appears through
        /// ActivatePortrait.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage2BossLin()
        {
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            // Lin is paired with the plain Lin portrait on the left here, while the scenes that
            // place Lin on the right use Lin_R.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Melanie_R));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            // L1 is activated before the first line, so the opening text follows L1's activation,
            // not R1's.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));

            // Names Melanie to match the Melanie_R portrait in R1.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Melanie));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            commands.Add(new DialogueManager.DialogueCommand("Melanie Alcahest? You are here as well?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("Is that a surprise? I've always loved a good mystery."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("So, the old troublemaker is now trying to solve problems herself?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("Sorry, do we know each other?"));
            // A SwitchPortrait followed directly by ActivatePortrait on L1. The entry before this
            // was an R1 line, so both commands come before the next left-side line. The same pair
            // appears again below and in DiagStage1EndMau.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("You may not know us, but we certainly know you!"));
            commands.Add(new DialogueManager.DialogueCommand("It was your experiments that led to Lady Lin being banished to the land of mortals!"));
            // R1 takes two lines in a row here with no portrait entry between them.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("Is that so? Well, the experiment failed, so we were all worse off because of that."));
            commands.Add(new DialogueManager.DialogueCommand("These things happen, you know."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // FadeMusic sits after the switch-and-activate pair and before the two L1 lines.
            // StartMusic then follows the next ActivatePortrait on R1, matching the order in
            // DiagStage2BossMel.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            commands.Add(new DialogueManager.DialogueCommand("As usual, you refuse to responsibility for your actions..."));
            commands.Add(new DialogueManager.DialogueCommand("Leave now. I cannot allow an unrepentant person like you to interfere with my work."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // 04-melanie-c.mp3 accompanies Melanie_R in R1, just as 03-lin-c.mp3 accompanies Lin_R
            // in the other boss scenes.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "04-melanie-c.mp3"));
            commands.Add(new DialogueManager.DialogueCommand("Is that how you want to play it? I don't take kindly to being threatened."));
            commands.Add(new DialogueManager.DialogueCommand("This mystery is all mine!"));

            return commands;
        }

        /// <summary>
        /// Short after-fight scene: three slots shown, R1 activated before the Wait, and two text
        /// entries with no portrait change between them.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage2EndLin()
        {
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Melanie_R));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Melanie));
            // R1 is activated before the Wait. No later entry changes the portrait state, so both
            // closing lines come after R1's activation.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            commands.Add(new DialogueManager.DialogueCommand("Well, when I said all mine, I didn't mean it exactly like that."));
            commands.Add(new DialogueManager.DialogueCommand("In fact, I just remembered I had some urgent business back home."));

            return commands;
        }

        /// <summary>
        /// Opening scene that pairs only L1 and L2. R1 is never paired, shown or activated, and no
        /// DialogueNames entry is added.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage1StartGar()
        {
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Sinu));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Garrick));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));

            // Wait follows directly after activating L1, because this scene has no name entry to
            // place between them.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            commands.Add(new DialogueManager.DialogueCommand("Look, Garrick! Central City's over there in the distance!"));
            // From here the text alternates, with one SwitchPortrait on L1 between each pair of
            // lines. Four switches separate five lines, starting and ending with L1.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("About time too. Now we'll just have to find the guy who posted that advertisement."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The backslash-escaped quotes put literal quotation marks into the text. Without the
            // escapes the string would end early and the file would not compile.
            commands.Add(new DialogueManager.DialogueCommand("\"Searching for brave souls to help end the current crisis,\" huh? Wonder who he is."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Well, we're about to find out. I hope he knows more about what's going on."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("...Watch out! Someone's coming!"));

            return commands;
        }

        /// <summary>
        /// Boss scene in two phases. It opens like the start scenes with only L1 and L2 shown.
        /// Partway through it shows and activates R1, then adds a second Wait and the DialogueNames
        /// entry. It is the only scene here with two Wait entries.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage1BossGar()
        {
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            // Garrick and Sinu swap slots compared with DiagStage1StartGar: Garrick is L1 here and
            // Sinu is L2.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            // R1 is paired now even though it is first shown much later, keeping every slot paired
            // before any entry refers to it.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Lin_R));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            commands.Add(new DialogueManager.DialogueCommand("Oh crap, it's that preachy woman. Let's run before she talks us to death."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("You've met her before, Garrick?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Yeah, she used to be some goddess of whatever. Didn't stop me from defeating her, though."));
            // Unlike the Stage2 boss scenes, R1 gets an explicit ShowPortrait before its
            // ActivatePortrait.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // The second Wait falls between R1's appearance and R1's first line.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            // The DialogueNames entry comes here, after the second Wait rather than with the
            // setup, immediately before R1's first line.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Lin));
            commands.Add(new DialogueManager.DialogueCommand("I see this troublesome soul hasn't learned anything since then."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("So uh... You're heading to the city too?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("The upper and lower worlds are out of balance. Even though I've lost my power, I must do something."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Really? Well personally I just think it's kind of creepy seeing these ghosts everywhere."));
            // Two switches bracket the single L2 line, and the next L1 line continues after the
            // second switch.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("And you were just curious. And bored."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Yeah, yeah, that too. Well, it's kind of like a day out."));
            // FadeMusic comes one line before the R1 turn here, not two as in the Stage2 boss
            // scenes. StartMusic again follows the ActivatePortrait on R1.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            commands.Add(new DialogueManager.DialogueCommand("So uh, where were we?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // Same track as DiagStage2BossMel, which also has Lin_R in R1.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "03-lin-c.mp3"));
            commands.Add(new DialogueManager.DialogueCommand("This is no laughing matter. Please, return home and reflect on your attitudes."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Oh, I see where this is going. You're looking for a rematch, aren't you?"));
            // One switch hands a single line to L2, and R1 is then activated directly for the
            // closing line without a second switch.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Sounds fun, Let me join in too this time."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("...My words are not getting through to you at all, are they?"));

            return commands;
        }

        /// <summary>
        /// After-fight scene set up like DiagStage2EndMel, but the ActivatePortrait on L1 comes
        /// before the DialogueNames entry rather than after it.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage1EndGar()
        {
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Lin_R));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // L1 is activated before the Wait, so the first line follows L1's activation.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Lin));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            commands.Add(new DialogueManager.DialogueCommand("Looks like someone here has to go home and reflect on their lack of power."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("I certainly hope you will bring this to a good end..."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Don't worry. As long as Sinu and I are together, there's nothing in the world that can stop us!"));
            // The two switches bracket the L2 reply. R1 is then activated for the closing line.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Of course, because then you can rely on me to protect you, right?"));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Sure, you're the strongest, so please take care of everything while I hang back."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("I will take my leave now..."));

            return commands;
        }

        /// <summary>
        /// Opening scene parallel to DiagStage1StartGar, with Wendy in L1 and Maurice in L2. Again
        /// only two slots are used and there is no name entry.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage1StartMau()
        {
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Wendy));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Maurice));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            commands.Add(new DialogueManager.DialogueCommand("Look, Sir! I can see Central City up ahead!"));
            // Here a switch can be followed by several text entries: two lines follow this switch
            // and three follow the next, before the final switch.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Yes, I know. I have eyes as well."));
            commands.Add(new DialogueManager.DialogueCommand("Look, Wendy, I know you were assigned to be my apprentice, but stop getting in the way."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("I'm sorry, Sir. I'll do as you say."));
            commands.Add(new DialogueManager.DialogueCommand("So... we'll have to find the man who posted the advertisement, right?"));
            // The escaped quotes again become literal quotation marks in the displayed text.
            commands.Add(new DialogueManager.DialogueCommand("\"Searching for brave souls to help end the current crisis.\" I wonder what it means."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Be quiet. Someone is coming."));

            return commands;
        }

        /// <summary>
        /// After-fight scene with Maurice in L1, Wendy in L2 and Melanie_R in R1. All three slots
        /// are shown up front, and L1 is activated after the DialogueNames entry.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage1EndMau()
        {
            List<DialogueManager.DialogueCommand> commands = new List<DialogueManager.DialogueCommand>();

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Melanie_R));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Melanie));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));

            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

            commands.Add(new DialogueManager.DialogueCommand("Is that all?"));
            // R1 speaks once. The SwitchPortrait and ActivatePortrait pair on L1 that follows
            // hands the turn back to the left side, the same pair used in DiagStage2BossLin.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueManager.DialogueCommand("Grrr... We'll call it a draw."));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Amazing, Sir! You defeated her so easily!"));
            // A final switch on L1 precedes the last line, and the list ends there.
            commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueManager.DialogueCommand("Stop waffling and follow me, we've lost enough time already."));

            return commands;
        }
    }
}
