/*
 * Builds nine fixed conversations, each as an ordered list of DialogueCommand objects. There are
 * two exchanges for each of four left-side pairs opposite the Lila portrait, plus one exchange
 * opposite Enma. Every method opens the same way: a ShowBox command, pairings of slots L1, L2 and
 * R1 with portraits, a ShowPortrait for each slot, one ActivatePortrait and a Wait. Text lines
 * then follow, interleaved with portrait, name and music commands. The methods read and write no
 * shared state, including dialogueList, and each call allocates a new list of new commands, so one
 * returned list can be changed without touching another.
 */
namespace DALBEREN.Call.Structures.Dialogue
{
    using System.Collections.Generic;
    using static DALBEREN.Call.Structures.Dialogue.DialogueManager;

    /// <summary>
    /// Used to simplify the dialogue in the Dialogue Manager by creating a
    /// pipeline of information to pull from.
    /// </summary>
    public partial class DialogueSetup
    {
        /// <summary>
        /// Dialogue Dictionary for all the dialogue in the game.
        /// </summary>
        public static Dictionary<Dialogues, GetList> dialogueList;

        /// <summary>
        /// Diag the stage9 boss gar.
        /// </summary>
        /// <returns>List of Dialogue Commands</returns>
        private static List<DialogueCommand> DiagStage9BossGar()
        {
            // Each call allocates a fresh list, so repeated calls never hand out the same list.
            // The order in which commands are added is the only sequencing information this method
            // produces.
            List<DialogueCommand> commands = new List<DialogueCommand>();
            // ShowBox is the first command added in every method in this class part, ahead of any
            // portrait or text command.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
            // Slots L1, L2 and R1 are each paired with a portrait before any later command names
            // those slots; here L1 is Garrick, L2 Sinu and R1 Lila.
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Garrick));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Sinu));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Lila));
            // ShowPortrait is added for all three slots in L1, L2, R1 order. Moving these above
            // the pairings would place a ShowPortrait for a slot ahead of the command that pairs
            // it.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.R1));
            // The opening text line follows an L1 activation and has no DialogueNames command
            // before it.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
            // A Wait sits between the setup commands and the first text line in every method here.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
            commands.Add(new DialogueCommand("The daughter those twins mentioned... I guess that must be you."));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            // The Lila name command is added once, after R1 is activated and before her first
            // line. Later R1 activations in this list get no name command of their own.
            commands.Add(new DialogueCommand(DialogueNames.Lila));
            commands.Add(new DialogueCommand("Did they talk too much again? Those corpses really are useless."));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand("That's not a very nice thing to say. They came close to actually stopping us."));
            // SwitchPortrait on L1 follows the preceding L1 activation with one text line between
            // them. At the next two left-side turns, activate and switch are added back to back
            // with no text between.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand("But not close enough, of course."));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            // Both lines follow the same R1 activation, with no portrait command between them.
            commands.Add(new DialogueCommand("It doesn't matter how hard they try if they fail, does it?"));
            commands.Add(new DialogueCommand("Whatever, at least they stalled you for a while."));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
            // Two left-side lines follow the activate-then-switch pair, and R1 is not activated
            // again until after both.
            commands.Add(new DialogueCommand("I'd really like to know what exactly we're being stalled for."));
            commands.Add(new DialogueCommand("Who is your father and what did he come down here for?"));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand("Come down here? Don't you get it?"));
            commands.Add(new DialogueCommand("My father is dead. He's been dead for six years. He's the one who's stuck down here."));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
            // FadeMusic is added three commands before StartMusic, so one text line and one R1
            // activation fall between the two music commands.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.FadeMusic));
            commands.Add(new DialogueCommand("Stuck? So that's what all of this is for? He's trying to escape from the underworld?"));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            // The music file is passed as a plain string. The same file name appears in
            // DiagStage9BossGar, DiagStage9BossMau, DiagStage9BossMel and DiagStage9BossLin, so
            // renaming that asset means changing all four strings.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.StartMusic, "11-lila-c.mp3"));
            commands.Add(new DialogueCommand("I'm glad you finally caught on. Too bad it won't be of any help to you."));
            // The last two lines share one R1 activation, and nothing after them touches slots,
            // music or the box, so the list ends on text.
            commands.Add(new DialogueCommand("I won't let you get to him!"));

            // Returns 35 commands: nine of setup, one name command, and the text, portrait and
            // music commands that follow.
            return commands;
        }

        /// <summary>
        /// Diagstage9s the endgar.
        /// </summary>
        /// <returns>List of dialogue commands</returns>
        private static List<DialogueCommand> DiagStage9EndGar()
        {
            // The setup matches DiagStage9BossGar with the same three pairings, but R1 rather than
            // L1 is activated before the Wait, and no music commands are added.
            List<DialogueCommand> commands = new List<DialogueCommand>();
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Garrick));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Sinu));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Lila));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
            // The name command comes straight after the Wait, so even the first text line follows
            // it. All five lines are on the R1 side with no portrait change between them.
            commands.Add(new DialogueCommand(DialogueNames.Lila));
            // These five text lines are word for word the same in DiagStage9EndMau,
            // DiagStage9EndMel and DiagStage9EndLin, so an edit to this speech has to be repeated
            // in all four methods.
            commands.Add(new DialogueCommand("My father... He's at the theatre just ahead."));
            commands.Add(new DialogueCommand("He's already expecting you, saying something stupid about wanting an audience."));
            commands.Add(new DialogueCommand("I don't know why he cares about that. Breaking the barrier is all that matters, isn't it?"));
            commands.Add(new DialogueCommand("That's why I wanted to stop anyone from reaching him. I... had to wait so long to see him again."));
            commands.Add(new DialogueCommand("Just... go."));
            // Returns 15 commands: nine of setup, one name command and five text lines.
            return commands;
        }

        /// <summary>
        /// Diag the stage9 boss mau.
        /// </summary>
        /// <returns>List of Dialogue Commands</returns>
        private static List<DialogueCommand> DiagStage9BossMau()
        {
            List<DialogueCommand> commands = new List<DialogueCommand>();
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
            // This method pairs L2 before L1, unlike DiagStage9BossGar, DiagStage9BossMel and
            // DiagStage9BossLin. Here L1 holds Wendy and L2 holds Maurice.
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Maurice));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Wendy));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Lila));
            // ShowPortrait is still added in L1, L2, R1 order, after all three pairings are in
            // place.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.R1));
            // As in DiagStage9BossGar, the first text line follows an L1 activation with no name
            // command before it.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
            commands.Add(new DialogueCommand("Ah! That must be his daughter!"));
            // Here the Lila name command comes before the R1 activation rather than after it, as
            // it does in DiagStage9BossGar.
            commands.Add(new DialogueCommand(DialogueNames.Lila));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand("Did those corpses tell you about me? They really talk too much."));
            // Each left-side turn here adds SwitchPortrait on L1 before ActivatePortrait on L1.
            // That is the reverse of the activate-then-switch order in DiagStage9BossGar.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand("Be quiet, I have no business with you. Where is your father?"));
            commands.Add(new DialogueCommand("He's the one trying to escape from the underworld, isn't he?"));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand("I had to wait six years to see my father. I won't let you take him from me again!"));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand("We're not trying to take him away! We just want to put an end to the trouble he's causing!"));
            // A SwitchPortrait on L1 with no activation follows the previous L1 line. The next two
            // text lines, with FadeMusic between them, come before R1 is activated again.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand("You be quiet too. "));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.FadeMusic));
            commands.Add(new DialogueCommand("Look, I don't care about what you want. I'm on a mission, so don't get in my way."));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            // StartMusic follows the R1 activation with the same file name, matching its position
            // in DiagStage9BossGar.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.StartMusic, "11-lila-c.mp3"));
            commands.Add(new DialogueCommand("Well I don't care about your mission either. "));
            commands.Add(new DialogueCommand("I won't let you get to my father!"));
            // Returns 30 commands.
            return commands;
        }

        /// <summary>
        /// Diagstage9s the endmau.
        /// </summary>
        /// <returns>List of dialogue commands</returns>
        private static List<DialogueCommand> DiagStage9EndMau()
        {
            List<DialogueCommand> commands = new List<DialogueCommand>();
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
            // This pairs L1 with Maurice and L2 with Wendy, the opposite slots from
            // DiagStage9BossMau, and adds the L1 pairing first.
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Maurice));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Wendy));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Lila));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.R1));
            // Apart from the three pairings above, this list matches DiagStage9EndGar command for
            // command.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
            commands.Add(new DialogueCommand(DialogueNames.Lila));
            commands.Add(new DialogueCommand("My father... He's at the theatre just ahead."));
            commands.Add(new DialogueCommand("He's already expecting you, saying something stupid about wanting an audience."));
            commands.Add(new DialogueCommand("I don't know why he cares about that. Breaking the barrier is all that matters, isn't it?"));
            commands.Add(new DialogueCommand("That's why I wanted to stop anyone from reaching him. I... had to wait so long to see him again."));
            commands.Add(new DialogueCommand("Just... go."));
            // Returns 15 commands, the same count as DiagStage9EndGar.
            return commands;
        }

        /// <summary>
        /// Diag the stage9 boss mel.
        /// </summary>
        /// <returns>List of Dialogue Commands</returns>
        private static List<DialogueCommand> DiagStage9BossMel()
        {
            List<DialogueCommand> commands = new List<DialogueCommand>();
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
            // L1 is Melanie, L2 Wilson and R1 Lila, the same slots DiagStage9EndMel uses.
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Melanie));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Wilson));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Lila));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.R1));
            // R1, not L1, is activated before the Wait. The opening text line therefore follows an
            // R1 activation, but no Lila name command has been added yet; that comes ten commands
            // later.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
            commands.Add(new DialogueCommand("Tch... Those useless corpses couldn't even stop you?"));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
            // Two text lines follow this L1 activation with no portrait command between them.
            commands.Add(new DialogueCommand("Naturally. Since we are the bravest, it would take more than just two people to stop us."));
            commands.Add(new DialogueCommand("Who's this girl anyway?"));
            // SwitchPortrait on L1 is added twice, each followed by one text line, with no
            // ActivatePortrait between them. The left side thus adds text after the activation and
            // after each switch before R1 is activated again.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand("The twins mentioned their master's daughter. I imagine that must be her."));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand("Oh, I see. That's very convenient, she can lead us to him."));
            // As in DiagStage9BossMau, the name command comes before the R1 activation.
            commands.Add(new DialogueCommand(DialogueNames.Lila));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand("Lead you to him?"));
            commands.Add(new DialogueCommand("I've been separated from my father for six years! I won't let anyone take him away again!"));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand("Take him away? Can you kill someone who is already dead?"));
            commands.Add(new DialogueCommand("Oh, that makes me wonder. What would happen if you were killed down here?"));
            // A third SwitchPortrait follows the two lines after the L1 activation, and FadeMusic
            // is added between it and its text line. A fourth switch and one more line follow
            // before R1 is activated.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.FadeMusic));
            commands.Add(new DialogueCommand("Such unfortunate souls may lose their physical form and be reduced to mere wisps."));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand("Really? How surprising. So there really are worse things than death."));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            // Two text lines and two portrait commands fall between FadeMusic and this StartMusic,
            // which again follows an R1 activation.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.StartMusic, "11-lila-c.mp3"));
            commands.Add(new DialogueCommand("I won't let that happen to my father! I'll stop anyone from reaching him!"));
            // Returns 32 commands.
            return commands;
        }

        /// <summary>
        /// Diagstage9s the endmel.
        /// </summary>
        /// <returns>List of dialogue commands</returns>
        private static List<DialogueCommand> DiagStage9EndMel()
        {
            // Builds the same 15-command sequence as DiagStage9EndGar, with Melanie, Wilson and
            // Lila in L1, L2 and R1.
            List<DialogueCommand> commands = new List<DialogueCommand>();
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Melanie));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Wilson));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Lila));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
            // The name command comes directly after the Wait, as in each of the four end methods
            // here.
            commands.Add(new DialogueCommand(DialogueNames.Lila));
            commands.Add(new DialogueCommand("My father... He's at the theatre just ahead."));
            commands.Add(new DialogueCommand("He's already expecting you, saying something stupid about wanting an audience."));
            commands.Add(new DialogueCommand("I don't know why he cares about that. Breaking the barrier is all that matters, isn't it?"));
            commands.Add(new DialogueCommand("That's why I wanted to stop anyone from reaching him. I... had to wait so long to see him again."));
            commands.Add(new DialogueCommand("Just... go."));
            return commands;
        }

        /// <summary>
        /// Diag the stage9 boss lin.
        /// </summary>
        /// <returns>List of Dialogue Commands</returns>
        private static List<DialogueCommand> DiagStage9BossLin()
        {
            List<DialogueCommand> commands = new List<DialogueCommand>();
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
            // L1 is Lin, L2 Charon and R1 Lila.
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Lin));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Charon));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Lila));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.R1));
            // Like DiagStage9BossGar and DiagStage9BossMau, this opens on an L1 activation with no
            // name command before the first line.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
            commands.Add(new DialogueCommand("I see, you must be the daughter those boys mentioned."));
            // The Lila name command comes before the R1 activation, matching DiagStage9BossMau and
            // DiagStage9BossMel rather than DiagStage9BossGar.
            commands.Add(new DialogueCommand(DialogueNames.Lila));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand("Did they talk too much again? Those corpses really are useless."));
            // This method adds no SwitchPortrait; every change of side is an ActivatePortrait on
            // L1 or R1.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand("Corpses? It's disrespectful to speak of your allies in such a way."));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand("I don't give a damn about them. They're not my allies. "));
            commands.Add(new DialogueCommand("They're just some kids my dad thought were useful, since they could look into the future."));
            commands.Add(new DialogueCommand("Lot of good it did them."));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand("It pains me to hear you speak without any empathy towards these boys, who fought so hard for you."));
            // FadeMusic sits between two L1 lines, and StartMusic follows the next R1 activation.
            // One text line and one activation fall between the two music commands.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.FadeMusic));
            commands.Add(new DialogueCommand("But that aside, I need to speak to your father. Where is he?"));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.StartMusic, "11-lila-c.mp3"));
            commands.Add(new DialogueCommand("You think I'm telling you? The whole reason I'm here is to stop you from getting to him."));
            commands.Add(new DialogueCommand("I haven't waited six years to see him just to watch you take him away again!"));
            // Returns 27 commands.
            return commands;
        }

        /// <summary>
        /// Diagstage9s the endlin.
        /// </summary>
        /// <returns>diag</returns>
        private static List<DialogueCommand> DiagStage9EndLin()
        {
            // Same 15 commands as the other end methods, with Lin, Charon and Lila in L1, L2 and
            // R1.
            List<DialogueCommand> commands = new List<DialogueCommand>();
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Lin));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Charon));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Lila));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
            commands.Add(new DialogueCommand(DialogueNames.Lila));
            commands.Add(new DialogueCommand("My father... He's at the theatre just ahead."));
            commands.Add(new DialogueCommand("He's already expecting you, saying something stupid about wanting an audience."));
            commands.Add(new DialogueCommand("I don't know why he cares about that. Breaking the barrier is all that matters, isn't it?"));
            commands.Add(new DialogueCommand("That's why I wanted to stop anyone from reaching him. I... had to wait so long to see him again."));
            commands.Add(new DialogueCommand("Just... go."));

            // Nothing after the last text line changes music or slots, matching the other end
            // methods.
            return commands;
        }

        /// <summary>
        /// Diagstages the extra mid gar.
        /// </summary>
        /// <returns>diag</returns>
        private static List<DialogueCommand> DiagStageExMidGar()
        {
            List<DialogueCommand> commands = new List<DialogueCommand>();
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
            // Reuses the Garrick and Sinu pairings of DiagStage9BossGar but pairs R1 with Enma
            // instead of Lila.
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Garrick));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Sinu));
            commands.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Enma));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.R1));
            // As in the end methods, R1 is activated before the Wait and the Enma name command
            // comes straight after it.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
            commands.Add(new DialogueCommand(DialogueNames.Enma));
            // FadeMusic and StartMusic bracket the first Enma line, and both are added before any
            // left-side reply. The file name passed differs from the one used in the Stage9 boss
            // methods.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.FadeMusic));
            commands.Add(new DialogueCommand("You had the guts to come back again?"));
            commands.Add(new DialogueCommand(DialogueCommand.Commands.StartMusic, "09-enma-c.mp3"));
            commands.Add(new DialogueCommand("I went easy on you last time, but looks like you're just too dense to get the hint."));
            // Only one left-side line follows, no SwitchPortrait is used, and the list ends right
            // after it.
            commands.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
            commands.Add(new DialogueCommand("Go as uneasy on us as you'd like."));
            // Returns 16 commands.
            return commands;
        }
    }
}
