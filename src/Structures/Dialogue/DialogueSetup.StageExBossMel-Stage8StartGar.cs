/*
 * Builds scripted conversations as ordered lists of DialogueManager.DialogueCommand values, one
 * private static method per scene. Each method returns a newly allocated list, and no state is
 * shared between the methods or between calls. Every list opens the same way: a ShowBox command,
 * portrait slots paired with characters, those slots shown, one slot activated, and a Wait before
 * any text. After that, ActivatePortrait and SwitchPortrait commands that mark the speaker are
 * interleaved with plain strings that carry the spoken lines. Three of the scenes also add
 * FadeMusic and StartMusic. Position in the list is the only thing that links commands, so moving
 * a command changes which text it sits next to.
 */
namespace DALBEREN.Call.Structures.Dialogue
{
    public partial class DialogueSetup
    {
        /// <summary>
        /// Melanie's boss scene against Herelia. Slot L1 holds Melanie, L2 holds Wilson and R1
        /// holds Herelia. The command order here is the pattern the Lin boss scene repeats: setup,
        /// a name entry, alternating activations, then a music fade one line before the new track.
        /// </summary>
        private static System.Collections.Generic.List<DialogueManager.DialogueCommand> DiagStageExBossMel()
        {
            // A fresh list on every call, so changes a caller makes to the returned commands never
            // reach the next request for this or any other scene.
            System.Collections.Generic.List<DialogueManager.DialogueCommand> list = new System.Collections.Generic.List<DialogueManager.DialogueCommand>();
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // Slot-to-character pairs come before any ShowPortrait that names those slots. Across
            // this file, L2 is never activated or switched directly, and every SwitchPortrait
            // names L1.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Herelia));
            // All three slots are shown before any of them is activated. The order of the three
            // ShowPortrait entries follows the slot order L1, L2, R1.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // L1 is the first slot activated here, and the Wait follows before any text. Every
            // scene in this file puts its Wait right after the first ActivatePortrait.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            // The DialogueNames entry sits between the Wait and the first text line. All scenes
            // here follow this order except the Stage 8 opening, which has no such entry.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Herelia));
            list.Add(new DialogueManager.DialogueCommand("Ah, you must be the angel Herelia."));
            // ActivatePortrait alternates between L1 and R1 each time the speaker moves from one
            // side to the other. Strings with no command between them, like the three that follow
            // the next L1 activation, continue with the same side.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            list.Add(new DialogueManager.DialogueCommand("Living souls? Who are you, and what are you doing here?"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("I am Melanie Alcahest, renowned alchemist and certified hero."));
            list.Add(new DialogueManager.DialogueCommand("You may know me from such acts as putting an end to the ghost infestation."));
            list.Add(new DialogueManager.DialogueCommand("A ghost infestation which, by the way, should have been your responsibility to stop."));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            list.Add(new DialogueManager.DialogueCommand("Ghost infestation? What are you talking about?"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // SwitchPortrait on L1 is how Wilson's lines come in. Going by the text, the switches
            // alternate: after this first one Wilson speaks ("Milady is referring…"), and after
            // the second Melanie speaks again. ActivatePortrait on L1 between them does not reset
            // this alternation. So the number of switches decides whose line the next L1 text is.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("Milady is referring to the acts of the illusionist Edgar Marigold."));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // This exact string also appears as Herelia's reply in the Lin boss scene. The two are
            // separate literals, so editing one leaves the other as it is.
            list.Add(new DialogueManager.DialogueCommand("Oh, that... I got a report about it, and I was going to look into it as soon as I had the time."));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // Activating L1 brings the left side back after Herelia. This second switch then turns
            // from Wilson back to Melanie, who delivers the next line.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("As soon as you had time? How lazy. Would that have been sometime this century?"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            list.Add(new DialogueManager.DialogueCommand("I am very busy with important work. I won't expect someone like you to understand."));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // No switch before this line, because Melanie still holds L1 from the previous switch.
            // She addresses Wilson by name here.
            list.Add(new DialogueManager.DialogueCommand("Hohoho... Do you hear that, Wilson? She's saying I don't understand hard work."));
            // The third and fourth switches come back to back with no ActivatePortrait between
            // them, because the speaker stays on the left side. Wilson gets one line, then Melanie
            // returns.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("If there's one thing you understand, Milady, it's hard work."));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // These two strings have no command between them, so both stay with Melanie after the
            // fourth switch.
            list.Add(new DialogueManager.DialogueCommand("Exactly! And I still found time in my busy schedule to solve this problem!"));
            list.Add(new DialogueManager.DialogueCommand("What kind of angel can't even do something as simple as that?"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            list.Add(new DialogueManager.DialogueCommand("Silence! Don't compare me to a mere mortal! My tasks are beyond your comprehension!"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("What a terrible attitude. Can't you take some responsibility for your failures?"));
            // FadeMusic comes one text line before StartMusic. Melanie's challenge plays between
            // the two, and then Herelia's activation and the new track come together just before
            // her reply.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            list.Add(new DialogueManager.DialogueCommand("What do you think, Wilson? If no one else will, should we punish her?"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // StartMusic takes its track as a string argument. The same file name appears in the
            // Lin boss scene, so renaming the asset means changing both literals.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "14-herelia-c.mp3"));
            list.Add(new DialogueManager.DialogueCommand("Are you challenging a heavenly power?"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // This is the fifth switch, after the fourth had returned to Melanie, so this line is
            // Wilson's agreement.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("I agree, Milady. She must be taught a lesson."));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The list ends on this string with R1 active. No command after it hides the box or
            // the portraits.
            list.Add(new DialogueManager.DialogueCommand("You will regret this! Know your place, mortals!"));
            return list;
        }

        /// <summary>
        /// Melanie's scene after the fight. It uses the same three slots as her boss scene but
        /// opens with R1 active so Herelia speaks first, and it has no music commands.
        /// </summary>
        private static System.Collections.Generic.List<DialogueManager.DialogueCommand> DiagStageExEndMel()
        {
            System.Collections.Generic.List<DialogueManager.DialogueCommand> list = new System.Collections.Generic.List<DialogueManager.DialogueCommand>();
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Herelia));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // R1 rather than L1 is activated before the Wait, which matches the
            // DialogueNames.Herelia entry and her opening line.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Herelia));
            // Herelia's first line in the Lin ending is the identical string, kept as its own
            // literal.
            list.Add(new DialogueManager.DialogueCommand("H-How...? You're mere..."));
            // Activating L1 hands the turn to the left side, where Melanie speaks two lines in a
            // row before the first switch.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("Excellent work. I feel much better already."));
            list.Add(new DialogueManager.DialogueCommand("Come, Wilson. Let's go back home."));
            // The first switch in this scene brings in Wilson's question. The second, two entries
            // later, returns to Melanie for her next three lines.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("Milady, shouldn't we do something to prevent this from happening again?"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("Should we? I just wanted to beat her up, that's all."));
            list.Add(new DialogueManager.DialogueCommand("If it happens again... well, that's another opportunity to show our bravery, right?"));
            list.Add(new DialogueManager.DialogueCommand("It was a nice diversion."));
            // Herelia gets a single line here. Then L1 is activated again without a switch, so the
            // left-side text stays with Melanie.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            list.Add(new DialogueManager.DialogueCommand("And you were trying to lecture me about responsibility!?"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("Oh, I already lost interest in that. Just try doing better next time."));
            // The last entry is Melanie's line. The scene ends with L1 active and two switches
            // used, which returns the switch count to even.
            list.Add(new DialogueManager.DialogueCommand("Let's go, Wilson. I wonder if there's any other mysteries waiting to be solved..."));
            return list;
        }

        /// <summary>
        /// Lin's mid-stage scene. L1 holds Lin, L2 holds Charon and R1 holds Enma. It is the only
        /// scene in this file whose R1 character is not Herelia.
        /// </summary>
        private static System.Collections.Generic.List<DialogueManager.DialogueCommand> DiagStageExMidLin()
        {
            System.Collections.Generic.List<DialogueManager.DialogueCommand> list = new System.Collections.Generic.List<DialogueManager.DialogueCommand>();
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Enma));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // R1 is activated first, so Enma speaks before anyone on the left.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Enma));
            // Here FadeMusic follows the name entry directly, ahead of Enma's first line.
            // StartMusic comes one line later, so her greeting plays between the fade and the new
            // track.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            list.Add(new DialogueManager.DialogueCommand("Boy, you two just keep coming back. You must miss this place a lot."));
            // This track differs from the one used in both boss scenes. The file name is passed as
            // a plain string.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "09-enma-c.mp3"));
            list.Add(new DialogueManager.DialogueCommand("Herelia doesn't want to see you anymore, so why don't you just die already."));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // Activating L1 and then switching once. In the Lin boss scene, the line after the
            // first switch speaks of "Lady Lin", so by the same pattern this closing line is
            // Charon's.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("Quiet! I've had enough of your blather!"));
            return list;
        }

        /// <summary>
        /// Lin's boss scene against Herelia, with Lin, Charon and Herelia in L1, L2 and R1. It
        /// repeats the Melanie boss scene's order: setup, a Wait, the name entry, alternating
        /// activations, and a fade one line before the same track.
        /// </summary>
        private static System.Collections.Generic.List<DialogueManager.DialogueCommand> DiagStageExBossLin()
        {
            System.Collections.Generic.List<DialogueManager.DialogueCommand> list = new System.Collections.Generic.List<DialogueManager.DialogueCommand>();
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Herelia));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // As in the ending scenes, R1 is activated before the Wait, so Herelia opens the
            // exchange.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Herelia));
            list.Add(new DialogueManager.DialogueCommand("Lin? How dare you show your face around here again after being banished?"));
            // Three strings follow with no command between them, all on L1 for Lin.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("Yes, I was banished. I lost my position for failing my task."));
            list.Add(new DialogueManager.DialogueCommand("I was forced to resign by my superior, by you. However, you have no superior here."));
            list.Add(new DialogueManager.DialogueCommand("Who will bring you to task for your own errors?"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            list.Add(new DialogueManager.DialogueCommand("I have no time to listen to your lectures. Begone at once!"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The first switch brings in Charon's outburst, which names "Lady Lin". The second
            // switch, right after it, returns to Lin for the accusation and the line that follows.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("Silence! Lady Lin has important matters to discuss with you!"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("The one who allowed the illusionist to send spirits into the upper world was you, Herelia."));
            list.Add(new DialogueManager.DialogueCommand("I assume you were, as usual, too busy to deal with this matter."));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // Identical to Herelia's reply in the Melanie boss scene.
            list.Add(new DialogueManager.DialogueCommand("Oh, that... I got a report about it, and I was going to look into it as soon as I had the time."));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("That is not sufficient, Herelia. You have failed your duties."));
            // The fade comes one line before the R1 activation and StartMusic, as in the Melanie
            // boss scene. Lin's threat is the line that plays between them.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            list.Add(new DialogueManager.DialogueCommand("If no one will hold you responsible, then I shall do it."));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // This is the same track string as the Melanie boss scene, so both boss fights share
            // the asset name.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "14-herelia-c.mp3"));
            list.Add(new DialogueManager.DialogueCommand("Are you threatening me? You have no authority here!"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The third switch moves from Lin to Charon again, whose line speaks for both ("we").
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("Authority is based on trust or fear, and we neither trust nor fear you!"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The list closes on Herelia's line with R1 active.
            list.Add(new DialogueManager.DialogueCommand("H-Heresy! I will punish you for this insolence!"));
            return list;
        }

        /// <summary>
        /// Lin's scene after the fight. It contains no SwitchPortrait, so every left-side line
        /// belongs to whoever L1 shows by default, and the exchange alternates only between L1 and
        /// R1.
        /// </summary>
        private static System.Collections.Generic.List<DialogueManager.DialogueCommand> DiagStageExEndLin()
        {
            System.Collections.Generic.List<DialogueManager.DialogueCommand> list = new System.Collections.Generic.List<DialogueManager.DialogueCommand>();
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Herelia));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // R1 is activated before the Wait, matching the Herelia name entry and her line that
            // follows.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Herelia));
            list.Add(new DialogueManager.DialogueCommand("H-How...? You're mere..."));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand("This is the strength of my dedication, a dedication you lack completely."));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            list.Add(new DialogueManager.DialogueCommand("What do you want from me? Do you want your position back? Is that it?"));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // Four strings in a row stay with L1, because no command separates them.
            list.Add(new DialogueManager.DialogueCommand("I no longer need it. My duties extend beyond a mere title."));
            list.Add(new DialogueManager.DialogueCommand("What I want is for you to understand who you are, and what your purpose is."));
            list.Add(new DialogueManager.DialogueCommand("As it is now, the world of mortals and the world of immortals are not in balance."));
            list.Add(new DialogueManager.DialogueCommand("Therefore, it's my duty to see to it that you carry out your tasks responsibly."));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // Two strings in a row stay with Herelia on R1.
            list.Add(new DialogueManager.DialogueCommand("You and your meddling... You're not leaving me a choice, are you?"));
            list.Add(new DialogueManager.DialogueCommand("If you want to stay here and look over my shoulder, go ahead. I can't stop you."));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The final entry is Lin's line, with L1 active and no music change anywhere in this
            // scene.
            list.Add(new DialogueManager.DialogueCommand("I fear we'll have a long way to go..."));
            return list;
        }

        /// <summary>
        /// Garrick's opening for stage 8. Only L1 (Garrick) and L2 (Sinu) are filled, R1 is never
        /// assigned, and there is no DialogueNames entry or music command.
        /// </summary>
        private static System.Collections.Generic.List<DialogueManager.DialogueCommand> DiagStage8StartGar()
        {
            System.Collections.Generic.List<DialogueManager.DialogueCommand> list = new System.Collections.Generic.List<DialogueManager.DialogueCommand>();
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            // Only the two assigned slots are shown. The single text line follows L1's activation
            // and the Wait, so it is the whole scene.
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            list.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            list.Add(new DialogueManager.DialogueCommand("Did we take a wrong turn somewhere? This doesn't look like the underworld anymore."));
            return list;
        }
    }
}
