/*
 * Builds the extra-stage conversations as lists of DialogueManager.DialogueCommand values, one
 * private static method per scene. Every method starts a new list, opens with ShowBox, binds three
 * characters to the portrait slots L1, L2 and R1, shows all three, activates one slot, issues
 * Wait, and then mixes ActivatePortrait or SwitchPortrait commands with lines of text until it
 * returns the list. The methods share no state, and the order of entries in each list is the only
 * thing that places a command in its scene. Four of the six scenes also fade the music and start a
 * new track by file name; the two End scenes do not.
 */
using System.Collections.Generic;

namespace DALBEREN.Call.Structures.Dialogue {
    public partial class DialogueSetup {

        #region Stage Extra Dialogues

        /// <summary>
        /// Binds Garrick and Sinu on the left and Herelia on R1, with L1 active first so the left
        /// side opens. DiagStageExBossMau has the same command shape and repeats several of
        /// Herelia's lines word for word, so a change to her text may need to be made in both
        /// methods.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStageExBossGar() {
            // A new list is made on each call, so a caller that edits or consumes the returned
            // list does not change what later calls return.
            var script = new List<DialogueManager.DialogueCommand>();
            // ShowBox is the first entry in every method here, ahead of any binding or portrait
            // command.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            // These constructor calls take a slot and a portrait but no Commands value, and they
            // are the only place the scene says which character sits in which slot. They come
            // before the ShowPortrait commands that name the same slots, so a change to the cast
            // means editing these lines and leaving the rest alone.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Herelia));

            // All three slots are shown before any text. From here on the scene refers to
            // characters only by slot, never by portrait.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            // Exactly one slot is activated before Wait in each method; here it is L1, so the
            // opening line follows Wait with the left side active.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));

            // Wait falls between the setup commands and the first text line in all six methods.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            // No name command comes before this line, and none of the L1 lines in this method has
            // one; only Herelia's first turn gets a DialogueNames entry.
            script.Add(new DialogueManager.DialogueCommand("No mistaking it, she must be the angel we're looking for."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // DialogueNames.Herelia is a different value from the Portraits.Herelia used in the
            // binding, so renaming the character touches both. It is issued once, right before her
            // first line, and her later R1 turns do not repeat it.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Herelia));
            script.Add(new DialogueManager.DialogueCommand("Living souls? Who are you, and what are you doing here?"));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("Think of us as a sort of envoy from the upper world. "));
            // Two SwitchPortrait commands on L1 frame the middle line of this three-line run, with
            // no ActivatePortrait between them. Each line answers the one before it, so the run
            // reads as an exchange on the left side while L1 stays the active slot.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("It's more of an inquiry, isn't it?"));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("That's right. This is an official investigation on behalf of the world of the living."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand("I don't know what this is about, but I'm very busy, so direct your inquiries to my secretary."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // Both lines run under one activation with no switch, so the second is shown with the
            // same portrait state as the first.
            script.Add(new DialogueManager.DialogueCommand("Well, it must've been that attitude that got us into this mess in the first place."));
            script.Add(new DialogueManager.DialogueCommand("Were you also too busy to do something about Edgar Marigold?"));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand("What are you talking about?"));

            // ActivatePortrait comes before SwitchPortrait here; DiagStageExEndGar also uses the
            // reverse order. Both orders leave L1 active with a switch issued before the line.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("The dead illusionist who was sending spirits out into the upper world to cause trouble?"));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand("Oh, that... I got a report about it, and I was going to look into it as soon as I had the time."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("You must be very busy with even more important things."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand("I am, so please leave."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("What a shame. I thought there'd be a better reason behind all this."));
            // SwitchPortrait splits this L1 turn, and another SwitchPortrait follows after the
            // next line with no R1 line between them. Each switch stands before exactly one line,
            // so moving one changes which line comes after which switch.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("But instead it's just the result of a lazy official."));


            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("That doesn't sit well with me at all. Is there no oversight here whatsoever?"));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand("This is not the concern of you lowly mortals. You're really starting to get irritating."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("I think it does concern us. It's our world, after all."));

            // FadeMusic is issued while L1 is still speaking, one line before the R1 activation.
            // The new track starts only after R1 is active, so the change of music comes with
            // Herelia's challenge. DiagStageExBossMau uses the same FadeMusic, ActivatePortrait,
            // StartMusic order.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            script.Add(new DialogueManager.DialogueCommand("If someone's not doing their job properly, something has to be done about it, right?"));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // StartMusic takes a Commands value plus a string, and the string is the file name as
            // written. DiagStageExBossMau passes the same literal, so changing this track means
            // editing both.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "14-herelia-c.mp3"));
            script.Add(new DialogueManager.DialogueCommand("Are you challenging a heavenly power?"));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("Well if that's what you want to call it, I guess we are."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // No command follows Herelia's last line. The list just ends, as it does in every
            // method here.
            script.Add(new DialogueManager.DialogueCommand("You will regret this! Know your place, mortals!"));
            return script;
        }
        /// <summary>
        /// Uses the same three bindings as DiagStageExBossGar, but activates R1 before Wait, so
        /// Herelia opens and her first line is preceded by her name command. The scene has no music
        /// commands.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStageExEndGar() {
            var script = new List<DialogueManager.DialogueCommand>();
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Herelia));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            // As in the boss scene, the name command appears once, before her first line, and her
            // later R1 turns have none.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Herelia));
            script.Add(new DialogueManager.DialogueCommand("H-How...? You're mere..."));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("Well how about that. Guess we knew our place from the start."));
            // A single SwitchPortrait splits this L1 turn into two lines.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("This is the kind of power an immortal bored of her job could never know."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand("Are you satisfied now? What do you want from me? "));

            // SwitchPortrait comes before ActivatePortrait here, the reverse of the pairs in
            // DiagStageExBossGar; either way L1 ends up active with a switch issued before the
            // line.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("We just want you to do your job and never let anything like this happen again."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("And if it does, we'll know who to come looking for."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand("Is that a threat!?"));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("It's more like... an encouragement to do a better job?"));

            // SwitchPortrait is issued three times in a row on L1, one before each line, with no
            // activation between them. Removing or adding one changes which line follows which
            // switch.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("Maybe we should check in now and then to see how you're doing."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("Great plan! Let's get to work on a schedule immediately."));
            // No command comes between this line and the one above, so it is shown under the same
            // portrait state.
            script.Add(new DialogueManager.DialogueCommand("With some effort, I'm sure we can get this place running just fine."));
            return script;
        }

        /// <summary>
        /// Binds Maurice and Wendy on the left and Enma on R1, and is short: R1 opens with two
        /// lines and L1 gives a single reply.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStageExMidMau() {
            var script = new List<DialogueManager.DialogueCommand>();
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Enma));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Enma));
            // FadeMusic comes after the name command and before Enma's first line, and StartMusic
            // sits between her two lines, so the track change happens inside one speaker's turn.
            // DiagStageExMidMel uses the same order and the same file name.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            script.Add(new DialogueManager.DialogueCommand("You had the guts to come back again?"));
            // The string is the track's file name, passed as written.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "09-enma-c.mp3"));
            script.Add(new DialogueManager.DialogueCommand("What do you want? Come to ask me to be your friend? Want to go play outside with me?"));
            // ActivatePortrait and then SwitchPortrait on L1 come before the only reply, the same
            // order as in DiagStageExBossGar.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("I'm not going to argue with you this time!"));
            return script;
        }
        /// <summary>
        /// Has the same command shape as DiagStageExBossGar: L1 opens without a name command,
        /// Herelia is named once on her first R1 turn, FadeMusic falls in the L1 turn before her
        /// challenge, and StartMusic follows her activation. The left slots hold Maurice and Wendy.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStageExBossMau() {
            var script = new List<DialogueManager.DialogueCommand>();
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Herelia));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            // The opening L1 line comes straight after Wait with no name command, as in
            // DiagStageExBossGar.
            script.Add(new DialogueManager.DialogueCommand("I assume you are Herelia."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Herelia));
            script.Add(new DialogueManager.DialogueCommand("Living souls? Who are you, and what are you doing here?"));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // Two L1 lines under one activation with no switch, so both are shown with the same
            // portrait state.
            script.Add(new DialogueManager.DialogueCommand("We've come to demand an explanation."));
            script.Add(new DialogueManager.DialogueCommand("Why was Edgar Marigold allowed to send spirits across the barrier? Why did you not stop him?"));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand("Edgar Marigold? What are you talking about."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("You don't even know who I'm referring to?"));
            // One SwitchPortrait splits this L1 turn, and the line after it is the second of the
            // turn.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("He's the illusionist who was trying to escape from the underworld."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand("Oh, that... I got a report about it, and I was going to look into it as soon as I had the time."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // Activate and then Switch on L1, the same order as the matching step in
            // DiagStageExBossGar.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("Is this the way the underworld administration is being ran?"));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand("I am very busy with other work. I don't expect you to understand, so please leave."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("Excuses. You are not doing your job properly, and we were suffering because of it."));

            // FadeMusic is issued during L1's last line before the R1 challenge, so the fade comes
            // ahead of the StartMusic that follows Herelia's activation.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            script.Add(new DialogueManager.DialogueCommand("If no one will hold you responsible for your mistakes, then I will."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // Same file name as in DiagStageExBossGar, passed as written.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "14-herelia-c.mp3"));
            script.Add(new DialogueManager.DialogueCommand("Heresy! Are you challenging a heavenly power?"));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("Respect must be earned, even for an angel. Your attitude is disgraceful."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The closing line is the same text that ends DiagStageExBossGar.
            script.Add(new DialogueManager.DialogueCommand("You will regret this! Know your place, mortals!"));
            return script;
        }
        /// <summary>
        /// Copies the opening of DiagStageExEndGar (R1 active first, Herelia named once, same first
        /// line) with Maurice and Wendy on the left, and has no music commands.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStageExEndMau() {
            var script = new List<DialogueManager.DialogueCommand>();
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Herelia));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Herelia));
            script.Add(new DialogueManager.DialogueCommand("H-How...? You're mere..."));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // Two L1 lines under one activation, with no switch between them.
            script.Add(new DialogueManager.DialogueCommand("Let this be a warning. Do not let an incident like that happen again."));
            script.Add(new DialogueManager.DialogueCommand("The Order of High Magic will be watching you."));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand("Is that a threat!?"));

            // Switch and then Activate on L1, then four lines with no further command, so all four
            // share one portrait state. The next Switch and Activate pair comes before the line
            // that addresses Wendy by name.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("This isn't just about us! Both worlds are depending on you!"));
            script.Add(new DialogueManager.DialogueCommand("If you don't watch over the underworld, then who else will?"));

            script.Add(new DialogueManager.DialogueCommand("It's important to carry out the duties assigned to you!"));

            script.Add(new DialogueManager.DialogueCommand("Even if you're assigned to work with a rude, grumpy jerk, it's still your duty!"));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The three lines from here to the end follow a single Switch and Activate pair with
            // no command between them.
            script.Add(new DialogueManager.DialogueCommand("That's quite enough, Wendy."));
            script.Add(new DialogueManager.DialogueCommand("Our task ends here. Let's return to the Order."));

            script.Add(new DialogueManager.DialogueCommand("After completing this mission succesfully, another promotion is certain."));
            return script;
        }

        /// <summary>
        /// Binds Melanie and Wilson on the left and Enma on R1, and follows DiagStageExMidMau step
        /// for step, including the music order and file name, up to the L1 reply.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStageExMidMel() {
            var script = new List<DialogueManager.DialogueCommand>();
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Enma));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Enma));
            // FadeMusic comes after the name command and before the first line, and StartMusic
            // sits between Enma's two lines, as in DiagStageExMidMau.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            script.Add(new DialogueManager.DialogueCommand("It's you two again. Great. Just great."));
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "09-enma-c.mp3"));
            script.Add(new DialogueManager.DialogueCommand("I don't know what you're up to this time, but I won't let you off as easily as before!"));
            
            // Only ActivatePortrait comes before this reply; the matching step in
            // DiagStageExMidMau also issues a SwitchPortrait on L1.
            script.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            script.Add(new DialogueManager.DialogueCommand("I feel so welcome already."));

            // The returned list holds sixteen entries: eight setup commands (box, three bindings,
            // three shows, one activation), then Wait, the name, FadeMusic, a line, StartMusic, a
            // line, the L1 activation and the reply.
            return script;
        }
        #endregion
    }
}
