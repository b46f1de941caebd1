/*
 * Builds scripted boss-encounter dialogue as lists of DialogueManager.DialogueCommand, with one
 * private static method per encounter and each call returning a new list whose index order is the
 * playback order. Every method has the same skeleton. It opens the box, binds portraits to slots
 * L1, L2 and R1, shows all three and puts the focus on R1. It then waits and alternates
 * ActivatePortrait commands with text lines. FadeMusic and StartMusic change the music near the
 * end. The methods share no fields or other state, so calls are independent and the caller owns
 * the returned list; four Stage10 methods differ mainly in their left-side pair and lines.
 */
using System.Collections.Generic;
using System.Linq;

namespace DALBEREN.Call.Structures.Dialogue
{
    public partial class DialogueSetup
    {
        /// <summary>
        /// Builds the Stage10BossGar exchange, with Portraits.Garrick and Portraits.Sinu bound to
        /// the left slots and Portraits.Edgar to R1. Order is the whole contract here. Inserting or
        /// moving an entry shifts every later command, and a text line placed before its
        /// ActivatePortrait would follow whichever slot was activated last.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage10BossGar()
        {
            // A fresh list is built on every call and nothing is cached. Two calls give the same
            // sequence of commands but separate list and command objects, so changing one result
            // leaves the other alone.
            List<DialogueManager.DialogueCommand> dia = new List<DialogueManager.DialogueCommand>();
            //--------------Start Command
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // The three slot-binding commands use the (PortraitNum, Portraits) constructor and
            // come before any ShowPortrait or ActivatePortrait that names the same slot. The left
            // pair fills L1 and L2, and the opponent always sits on R1 in every method of this
            // file.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Edgar));
            // All three slots are shown up front in the order L1, L2, R1. No later command in this
            // method hides a slot, so all three portraits stay shown until the list ends.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // R1 is activated before the Wait and before the first text line, so the two opening
            // lines come after an R1 activation and nothing else.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // Wait is the only argument-less command besides ShowBox and FadeMusic, and it sits
            // between the setup block and the first text line.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            // A text command with no activation before it stays with the last activated slot. This
            // line and the next both follow the single R1 activation above.
            dia.Add(new DialogueManager.DialogueCommand("Finally, my audience has arrived!"));
            dia.Add(new DialogueManager.DialogueCommand("Welcome, both of you! Welcome... to the greatest show on earth!"));
            // From here the script alternates. Each ActivatePortrait on L1 or R1 is followed by
            // one or more text lines before the next activation, and L2 is never named by
            // ActivatePortrait.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("So the mastermind has appeared at last, huh?"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand("Have you been awaiting my appearance? I'm sure you have."));            
            // The DialogueNames command sits right before the introduction line, after two R1
            // lines that had none. Moving it changes which text commands come after it, while the
            // active slot stays R1 either way.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Edgar));
            dia.Add(new DialogueManager.DialogueCommand("Allow me to introduce myself. I am the great illusionist, Edgar Marigold."));            
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));            
            dia.Add(new DialogueManager.DialogueCommand("Rather than telling me who you are, I'd rather hear what all of this is about. "));            
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand("This? This is the ultimate show, six years in the making."));
            // A second consecutive R1 line; the next L1 activation closes this two-line block.
            dia.Add(new DialogueManager.DialogueCommand("For six years now, the world has believed that I died on stage in an unfortunate accident."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("Well... didn't you? Seeing as you're down here and all."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand("Ahaha... How wonderful. You have been fooled entirely."));
            dia.Add(new DialogueManager.DialogueCommand("This is magic! This is entertainment!"));
            dia.Add(new DialogueManager.DialogueCommand("At last, my glorious return to the stage is imminent. The true spectacle is about to begin! "));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("I don't really get it, but you're sounding pretty deranged to me."));
            // Two L1 lines in a row after one activation, followed by a five-line R1 block that
            // runs down to the seat line.
            dia.Add(new DialogueManager.DialogueCommand("The fact that you're here means you've died. No magic, no illusions. You can't change that."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand("What is death? What is magic?"));
            dia.Add(new DialogueManager.DialogueCommand("The woman sawn in half appears dead to the audience, doesn't she?"));
            dia.Add(new DialogueManager.DialogueCommand("But whether it's a trick or the actual conquest of death, it doesn't matter."));
            dia.Add(new DialogueManager.DialogueCommand("As long as she appears intact at the end of the show, she hasn't died. The illusion is complete."));
            dia.Add(new DialogueManager.DialogueCommand("Now, please take a seat. The show is about to begin!"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("I don't know what kind of show you have in mind, but I'm not going along with it."));
            // SwitchPortrait names L1, not L2, although L2 was bound at the start, and no command
            // in this method activates L2 directly. Here it comes after one L1 line and before the
            // next, with the next activation going to R1.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("We didn't come here for some show, we're here to put an end to the trouble you've been causing!"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // FadeMusic comes directly after the R1 activation, and StartMusic follows one text
            // line later. Exactly one line of text sits between the two music commands.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            dia.Add(new DialogueManager.DialogueCommand("How unfortunate. More poor souls who can't appreciate showmanship."));
            // StartMusic takes the file name as a plain string, and the same name appears in all
            // four Stage10 methods. Nothing here checks that the file exists, and a wrong name
            // only goes into the list as written.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "12-edgar-c.mp3"));
            dia.Add(new DialogueManager.DialogueCommand("But it's too late! Everything has already been set into motion!"));
            // The last entry is a text line. No command after it closes the box or hides
            // portraits, and the same holds in every method of this file.
            dia.Add(new DialogueManager.DialogueCommand("The show must go on!"));
            // Returns the list in insertion order; the caller owns it.
            return dia;
        }
        /// <summary>
        /// Builds the Stage10BossMau variant, with Portraits.Maurice on L1, Portraits.Wendy on L2
        /// and Portraits.Edgar on R1. The setup block, the opponent's R1 lines and the music
        /// sequence match DiagStage10BossGar. Only the left-side lines and the placement of
        /// SwitchPortrait differ.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage10BossMau()
        {
            // Same fresh-list pattern as the other methods, with no shared state between calls.
            List<DialogueManager.DialogueCommand> dia = new List<DialogueManager.DialogueCommand>();
            //--------------Start Command
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // Only the two left-side bindings change from the Gar variant. R1 is again
            // Portraits.Edgar, so the R1 lines can be shared text.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Edgar));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // As in every method here, R1 is activated before Wait so the opponent's opening lines
            // follow it.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            dia.Add(new DialogueManager.DialogueCommand("Finally, my audience has arrived!"));
            dia.Add(new DialogueManager.DialogueCommand("Welcome, both of you! Welcome... to the greatest show on earth!"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // This string ends with a space, and strings go to the constructor exactly as written.
            dia.Add(new DialogueManager.DialogueCommand("So you're the girl's father? "));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand("Have you been awaiting my appearance? I'm sure you have."));            
            // The name command again comes just before the introduction line, after an R1 line
            // that had none.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Edgar));
            dia.Add(new DialogueManager.DialogueCommand("Allow me to introduce myself. I am the great illusionist, Edgar Marigold."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("I don't care who you are. What is this all about?"));            
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand("This? This is the ultimate show, six years in the making."));
            dia.Add(new DialogueManager.DialogueCommand("For six years now, the world has believed that I died on stage in an unfortunate accident."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // SwitchPortrait follows ActivatePortrait L1 directly with no text between them,
            // unlike the Gar variant where an L1 line comes first. The next text line therefore
            // comes after both commands.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("Huh? But if you're here... doesn't that mean you really did die?"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand("Ahaha... How wonderful. You have been fooled entirely."));
            dia.Add(new DialogueManager.DialogueCommand("This is magic! This is entertainment!"));
            dia.Add(new DialogueManager.DialogueCommand("At last, my glorious return to the stage is imminent. The true spectacle is about to begin! "));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // The same Activate-then-Switch pair on L1, again with no text between the two
            // commands.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // This single line follows the pair above. The next command moves activation back to
            // R1.
            dia.Add(new DialogueManager.DialogueCommand("What a deluded fool. Can't accept that he's dead."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand("What is death? What is magic?"));
            dia.Add(new DialogueManager.DialogueCommand("The woman sawn in half appears dead to the audience, doesn't she?"));
            dia.Add(new DialogueManager.DialogueCommand("But whether it's a trick or the actual conquest of death, it doesn't matter."));
            dia.Add(new DialogueManager.DialogueCommand("As long as she appears intact at the end of the show, she hasn't died. The illusion is complete."));
            dia.Add(new DialogueManager.DialogueCommand("Now, please take a seat. The show is about to begin!"));
            // The closing L1 activation has no SwitchPortrait after it, and two lines follow. In
            // this method SwitchPortrait appears only right after an ActivatePortrait on L1.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("Shut up already, I'm getting tired of your rambling."));
            dia.Add(new DialogueManager.DialogueCommand("I'm here to stop you from causing any more trouble. That's all."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // Same music order as the Gar variant: FadeMusic, one R1 line, then StartMusic.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            dia.Add(new DialogueManager.DialogueCommand("How unfortunate. More poor souls who can't appreciate showmanship."));
            // The same StartMusic file name as the other Stage10 methods; a change here would need
            // the same change in three other places to keep them in step.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "12-edgar-c.mp3"));
            dia.Add(new DialogueManager.DialogueCommand("But it's too late! Everything has already been set into motion!"));
            dia.Add(new DialogueManager.DialogueCommand("The show must go on!"));
            // Returns the list; the last two R1 lines match the other Stage10 variants.
            return dia;
        }
        /// <summary>
        /// Builds the Stage10BossMel variant, with Portraits.Melanie on L1, Portraits.Wilson on L2
        /// and Portraits.Edgar on R1. It has the longest left-side block before the closing
        /// exchange and the only method-level use of two SwitchPortrait commands with text between
        /// them.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage10BossMel()
        {
            // Fresh list per call, as in the sibling methods.
            List<DialogueManager.DialogueCommand> dia = new List<DialogueManager.DialogueCommand>();
            //--------------Start Command
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // Only the left pair changes in the bindings; R1 stays Portraits.Edgar.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Edgar));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            dia.Add(new DialogueManager.DialogueCommand("Finally, my audience has arrived!"));
            dia.Add(new DialogueManager.DialogueCommand("Welcome, both of you! Welcome... to the greatest show on earth!"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("Ah, at last. It seems we've found the mastermind."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand("Have you been awaiting my appearance? I'm sure you have."));            
            // The name command precedes the introduction line, after one R1 line without it.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Edgar));
            dia.Add(new DialogueManager.DialogueCommand("Allow me to introduce myself. I am the great illusionist, Edgar Marigold."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // Two L1 lines follow one activation, so both come after the same L1 focus.
            dia.Add(new DialogueManager.DialogueCommand("How delightful it is to finally meet a man with class after encountering all these rude people."));
            dia.Add(new DialogueManager.DialogueCommand("I should say that after meeting your daughter, I was fearing the worst."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // Two R1 lines that also appear in DiagStage10BossLin, where they come before the name
            // command instead of after it.
            dia.Add(new DialogueManager.DialogueCommand("Ahh, poor Lila. She doesn't understand showmanship. "));
            dia.Add(new DialogueManager.DialogueCommand("Who would put up a wonderful show if there was no one around to see it? "));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("Indeed, so very true."));
            // Two L1 lines again; the R1 activation below answers both.
            dia.Add(new DialogueManager.DialogueCommand("So all of this is just a show?"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand("Not just any show! The ultimate show, six years in the making!"));
            dia.Add(new DialogueManager.DialogueCommand("For six years now, the world has believed that I died on stage in an unfortunate accident."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("How foolish of them, not to realize a magician's purpose is to trick the audience."));
            dia.Add(new DialogueManager.DialogueCommand("...Wait, aren't you actually dead?"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The wording differs slightly from the other Stage10 methods, and the following two
            // R1 lines match them.
            dia.Add(new DialogueManager.DialogueCommand("Ahaha... How wonderful. You have been fooled as well."));
            dia.Add(new DialogueManager.DialogueCommand("This is magic! This is entertainment!"));
            dia.Add(new DialogueManager.DialogueCommand("At last, my glorious return to the stage is imminent. The true spectacle is about to begin! "));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // Two L1 lines follow this activation before the first SwitchPortrait.
            dia.Add(new DialogueManager.DialogueCommand("I see... Magic is certainly a wondrous thing. You never know what to expect."));
            dia.Add(new DialogueManager.DialogueCommand("I'm looking forward to seeing this show."));
            // First of two SwitchPortrait commands on L1. Here it follows two L1 lines rather than
            // coming straight after an activation.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("Milady... didn't we come here to stop him?"));
            // A second SwitchPortrait on L1 with one text line and no activation between the two
            // switches. The two lines after it follow two switches counted from the last L1
            // activation.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("Oh! That's true!"));
            dia.Add(new DialogueManager.DialogueCommand("Forget about the show! It all ends here!"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // FadeMusic again comes straight after the R1 activation, with one R1 line before
            // StartMusic.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            // This R1 line differs from the other Stage10 methods. The next two lines after
            // StartMusic are the shared closing pair.
            dia.Add(new DialogueManager.DialogueCommand("How unfortunate. I thought I had finally found an ideal audience."));
            // Same StartMusic file name string as the sibling Stage10 methods.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "12-edgar-c.mp3"));
            dia.Add(new DialogueManager.DialogueCommand("But it's too late! Everything has already been set into motion!"));
            dia.Add(new DialogueManager.DialogueCommand("The show must go on!"));
            // Returns the list; no closing command follows the last text line.
            return dia;
        }
        /// <summary>
        /// Builds the Stage10BossLin variant, with Portraits.Lin on L1, Portraits.Charon on L2 and
        /// Portraits.Edgar on R1. The R1 introduction differs in order from the other Stage10
        /// methods, and SwitchPortrait is used both straight after an activation and after a text
        /// line.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage10BossLin()
        {
            // Fresh list per call, like every method in this class part.
            List<DialogueManager.DialogueCommand> dia = new List<DialogueManager.DialogueCommand>();
            //--------------Start Command
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // Only the left-side bindings differ; R1 keeps Portraits.Edgar, matching the shared R1
            // lines.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Edgar));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            dia.Add(new DialogueManager.DialogueCommand("Finally, my audience has arrived!"));
            dia.Add(new DialogueManager.DialogueCommand("Welcome, both of you! Welcome... to the greatest show on earth!"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("Are you the father of the girl who tried to stop us?"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // These two R1 lines sit before the name command here, whereas DiagStage10BossMel
            // places them later. The name command therefore comes after three R1-focused lines
            // instead of one.
            dia.Add(new DialogueManager.DialogueCommand("Ahh, poor Lila. She doesn't understand showmanship. "));
            dia.Add(new DialogueManager.DialogueCommand("Who would put up a wonderful show if there was no one around to see it? "));            
            // The name command still directly precedes the introduction line, as in all the
            // Stage10 methods.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Edgar));
            dia.Add(new DialogueManager.DialogueCommand("Allow me to introduce myself. I am the great illusionist, Edgar Marigold."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("A show? Do you realize how much trouble you've been causing in the upper world?"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // The second R1 line of this pair is shared text across the Stage10 methods.
            dia.Add(new DialogueManager.DialogueCommand("Yes, a show! The ultimate show, six years in the making!"));
            dia.Add(new DialogueManager.DialogueCommand("For six years now, the world has believed that I died on stage in an unfortunate accident."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // SwitchPortrait follows ActivatePortrait L1 directly, as in DiagStage10BossMau, and
            // one line comes after the pair.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("You fool! Do you not realize that you've actually died!?"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand("Ahaha... How wonderful. You have been fooled entirely."));
            dia.Add(new DialogueManager.DialogueCommand("This is magic! This is entertainment!"));
            dia.Add(new DialogueManager.DialogueCommand("At last, my glorious return to the stage is imminent. The true spectacle is about to begin! "));
            // This L1 activation is followed by one line, then a SwitchPortrait with two lines
            // after it. It is the Gar pattern of activation, text and then switch.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("Lady Lin! This man is clearly insane! We must put an end to his madness!"));
            // After this switch, two text lines follow before the R1 activation.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("Your personal goals do not concern me, but I can't allow you to cause any more problems."));
            dia.Add(new DialogueManager.DialogueCommand("The balance between worlds must be preserved."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // Music order matches the other Stage10 methods: FadeMusic, one R1 line, then
            // StartMusic.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            dia.Add(new DialogueManager.DialogueCommand("How unfortunate. More poor souls who can't appreciate showmanship."));
            // Same file name string as the other three Stage10 methods.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "12-edgar-c.mp3"));
            dia.Add(new DialogueManager.DialogueCommand("But it's too late! Everything has already been set into motion!"));
            dia.Add(new DialogueManager.DialogueCommand("The show must go on!"));
            // Returns the list, ending on the shared two-line R1 close.
            return dia;
        }
        /// <summary>
        /// Builds the Stage5BossGar encounter, with Portraits.Garrick and Portraits.Sinu on the
        /// left and Portraits.Natasha on R1. It uses the same setup skeleton as the Stage10 methods
        /// but its own lines, a different StartMusic file and a different placement of the music
        /// commands.
        /// </summary>
        private static List<DialogueManager.DialogueCommand> DiagStage5BossGar()
        {
            // Fresh list per call, with no state shared with the Stage10 methods.
            List<DialogueManager.DialogueCommand> dia = new List<DialogueManager.DialogueCommand>();
            //--------------Start Command
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
            // The left-side bindings match DiagStage10BossGar, and only R1 differs.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Natasha));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // R1 is activated before Wait, so the opening two lines follow the R1 slot, as in
            // every method here.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
            dia.Add(new DialogueManager.DialogueCommand("Stop right there!"));
            dia.Add(new DialogueManager.DialogueCommand("These woods are holy ground! I won't allow you to go any further!"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("Whoa, hold on! We're just looking for this guy who can talk to spirits."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // This string ends with a space; strings go to the constructor unchanged.
            dia.Add(new DialogueManager.DialogueCommand("You seek the Windstalker? "));
            dia.Add(new DialogueManager.DialogueCommand("He doesn't want any visitors, so leave immediately."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("But it's important! And who are you, anyway?"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));            
            // DialogueNames.Natasha comes after ActivatePortrait R1 and before the introduction
            // line. Here one R1 activation covers the name command and two text lines.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Natasha));
            dia.Add(new DialogueManager.DialogueCommand("I am Natasha Zoyenka Medved, the the guardian of this forest."));
            dia.Add(new DialogueManager.DialogueCommand("I decide who can enter and who cannot."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // Activation switches on every line from here through the short exchange below, with
            // one text line per ActivatePortrait.
            dia.Add(new DialogueManager.DialogueCommand("So uh, can't you decide to let us enter, just to have a quick chat with him?"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            dia.Add(new DialogueManager.DialogueCommand("Absolutely not! The Windstalker is the only human allowed in these woods."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand("The only human?"));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // A one-line R1 reply; the next command returns activation to L1.
            dia.Add(new DialogueManager.DialogueCommand("That's what I said."));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            // This L1 line is followed by a SwitchPortrait on L1, the only SwitchPortrait in this
            // method.
            dia.Add(new DialogueManager.DialogueCommand("Great, that means there's a loophole. Sinu, you're not human, you go check it out."));
            // SwitchPortrait and FadeMusic come back to back with no text between them. Unlike the
            // Stage10 methods, FadeMusic here follows a left-side command instead of the R1
            // activation.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
            // This is the one text line between FadeMusic and the next activation.
            dia.Add(new DialogueManager.DialogueCommand("Sure, I'll be right back."));
            // Activation moves to R1 before StartMusic. The two music commands are therefore
            // separated by a text line and an activation, where the Stage10 methods have a single
            // text line between them.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
            // StartMusic takes a different file name string from the Stage10 methods and, as
            // there, it is not checked here.
            dia.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "07-natasha-c.mp3"));
            // This single R1 line is the only text after StartMusic, against two in each Stage10
            // method.
            dia.Add(new DialogueManager.DialogueCommand("Get out of here at once!"));
            // Returns the list; like the others, it ends on a text line with no command that
            // closes the box.
            return dia;
        }
    }
}
