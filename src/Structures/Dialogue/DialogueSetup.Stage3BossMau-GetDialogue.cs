/*
 * Builds the stage 3 boss and stage-end dialogue scripts for three character routes, and lets
 * callers fetch a script by key. Each of the six private builders here makes a new list and
 * appends commands in playback order. The commands cover the dialogue box, portrait slot
 * assignments, portrait show, activate and switch entries, waits, speaker names, music changes and
 * text lines. GetDialogue is the public entry point: it fills the shared dialogueList registry on
 * first use, then invokes the stored entry for the requested key. An unknown key yields an empty
 * list rather than null.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DALBEREN.Call.Structures.Dialogue {
	public partial class DialogueSetup {
		/// <summary>
		/// Maurice's boss script: slots L1 and L2 get Maurice and Wendy, and R1 gets Lin_R. All
		/// three slots are assigned up front, but R1 is not shown until after Maurice's opening
		/// line. A new list is built on every call, so a caller that edits the returned script does
		/// not affect later calls.
		/// </summary>
		private static List<DialogueManager.DialogueCommand> DiagStage3BossMau() {
			var dialogue = new List<DialogueManager.DialogueCommand>();

			// ShowBox comes first, and the slot-to-portrait assignments come before any
			// ShowPortrait or ActivatePortrait entry that names those slots.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Lin_R));
			// Only the two left slots are shown here; R1 stays hidden while Maurice speaks his
			// first line.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
			// Activating L1 and then waiting before the first text line puts Maurice in focus
			// before anything is said; the other scripts open the same way.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
			dialogue.Add(new DialogueManager.DialogueCommand("Who is it this time?"));
			// R1 is shown and activated only now, so Lin appears after Maurice's question rather
			// than with the opening portraits.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
			// This speaker name entry sits directly before Lin's first line, and it is the only
			// name entry in this script.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Lin));
			dialogue.Add(new DialogueManager.DialogueCommand("Maurice Lagrange... I see that we are pursuing the same goal, but for different reasons."));
			// A SwitchPortrait on L1 sits just before Wendy's question and another just after it,
			// so the question is the only text line between the two switches.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand("Huh? Who is she?"));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand("Hmph. I'm sure you're going to tell me that my reasons are not good enough."));
			// R1 is reactivated for Lin's reply without a new name entry; the name set at the
			// earlier entry is not repeated.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			// FadeMusic comes here, and the StartMusic entry for the new track comes several lines
			// later, just before Maurice's answer.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
			dialogue.Add(new DialogueManager.DialogueCommand("I would not choose those words to describe it, but unlike you, I do have a higher calling."));
			dialogue.Add(new DialogueManager.DialogueCommand("The balance of this world must be preserved."));
			// Here the order is activate then switch, the reverse of the switch-then-activate pair
			// used for Wendy's first question.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand("What? Hey, Maurice! Who is she?"));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			// The track is named by a literal file name string, with no check in this method that
			// the name exists.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "03-lin-c.mp3"));
			dialogue.Add(new DialogueManager.DialogueCommand("I have no interest in vague ramblings like that."));
			dialogue.Add(new DialogueManager.DialogueCommand("I'll be the one to solve the mystery, and I'll break through by force if I have to."));
			// The last activation goes to R1, so Lin speaks the closing line of the script.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			dialogue.Add(new DialogueManager.DialogueCommand("So be it."));

			// The list is returned in insertion order, which is the order the commands were
			// appended above.
			return dialogue;
		}

		/// <summary>
		/// Maurice's end-of-stage script: only the two left slots are assigned and shown, and it
		/// has no R1 portrait, no speaker name entry and no music commands.
		/// </summary>
		private static List<DialogueManager.DialogueCommand> DiagStage3EndMau() {
			var dialogue = new List<DialogueManager.DialogueCommand>();

			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
			// Both left portraits are shown together, then L1 is activated and a wait follows
			// before the first line, the same opening as the boss script.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
			dialogue.Add(new DialogueManager.DialogueCommand("This is getting very tiresome. I certainly hope that was the last of them."));
			// A single SwitchPortrait on L1 comes between the two lines, and nothing follows the
			// second line, so the script ends on it.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand("I still don't know who that was..."));

			return dialogue;
		}

		/// <summary>
		/// Melanie's boss script: L1 and L2 get Melanie and Wilson, and R1 gets Maurice_R. Melanie
		/// speaks two lines before the right side is activated.
		/// </summary>
		private static List<DialogueManager.DialogueCommand> DiagStage3BossMel() {
			var dialogue = new List<DialogueManager.DialogueCommand>();

			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Maurice_R));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
			// Two consecutive text entries under the same activation both belong to L1; no
			// activation is needed between them.
			dialogue.Add(new DialogueManager.DialogueCommand("Now who is it this time?"));
			dialogue.Add(new DialogueManager.DialogueCommand("Oh, it's the little boy who showed up after Garrick defeated me and took all the credit for it."));
			// Activation, the Maurice name entry and a wait come in that order before his first
			// line, which differs from the activate-then-wait-then-text order at the opening.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Maurice));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
			dialogue.Add(new DialogueManager.DialogueCommand("Yes, very convenient that was. I owe my promotion to it."));
			dialogue.Add(new DialogueManager.DialogueCommand("What does it matter to you? You lost anyway, and Garrick didn't care."));
			// L1 is reactivated before the FadeMusic entry, so the fade is placed between the
			// switch of speaker and Melanie's next line.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
			dialogue.Add(new DialogueManager.DialogueCommand("I don't think you understand what my pride means to me."));
			dialogue.Add(new DialogueManager.DialogueCommand("How dare you go around claiming you defeated the great alchemist Melanie Alcahest!"));
			// R1 speaks one line, then the left side takes over again for the rest of the script.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			dialogue.Add(new DialogueManager.DialogueCommand("Is that all? I don't have time to listen to you whine all day."));
			// Switch then activate on L1 precedes Wilson's line and the StartMusic entry; the
			// later switch on L1 comes after his line, just before Melanie's closing line.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			// This StartMusic entry is the counterpart of the fade above, and it is placed after
			// L1 is activated and before the first line under the new track.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "02-maurice-c.mp3"));
			dialogue.Add(new DialogueManager.DialogueCommand("Milady, I cannot allow this uncouth man to speak to you in this way."));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			// The closing line goes to the left side, after the second switch on L1.
			dialogue.Add(new DialogueManager.DialogueCommand("Indeed. I think he needs to be taught a lesson.  "));

			return dialogue;
		}

		/// <summary>
		/// Melanie's end-of-stage script: all three slots are assigned and shown before any text,
		/// unlike the boss scripts, which hold R1 back.
		/// </summary>
		private static List<DialogueManager.DialogueCommand> DiagStage3EndMel() {
			var dialogue = new List<DialogueManager.DialogueCommand>();

			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Maurice_R));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			// The Maurice name entry is set before L1 is activated and before the wait. It comes
			// ahead of the first line, which is spoken by the left side, and stays for the right
			// side's line at the end.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Maurice));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
			dialogue.Add(new DialogueManager.DialogueCommand("There, that's much better."));
			// R1 is activated for the final line without another wait, so the two lines follow
			// each other directly.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			dialogue.Add(new DialogueManager.DialogueCommand("What a nuisance."));

			return dialogue;
		}

		/// <summary>
		/// Lin's boss script: L1 and L2 get Lin and Charon, and R1 gets Garrick_R. Only the left
		/// slots are shown at the start, and R1 is activated to speak first, with the Garrick name
		/// entry and a wait before his opening line.
		/// </summary>
		private static List<DialogueManager.DialogueCommand> DiagStage3BossLin() {
			var dialogue = new List<DialogueManager.DialogueCommand>();

			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Garrick_R));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Garrick));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
			dialogue.Add(new DialogueManager.DialogueCommand("What's up? Long time no see."));
			// From here the activations alternate between L1 and R1, one activation before each
			// line, until the switch on L1.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand("It's been a long time indeed, Garrick. I see you have changed little."));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			dialogue.Add(new DialogueManager.DialogueCommand("And neither have you. Well... apart from the not being a goddess anymore part."));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand("It was inevitable. After all, I broke the laws set by a higher power by granting you that favour."));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			dialogue.Add(new DialogueManager.DialogueCommand("So it's really my fault, huh? Sorry about that."));
			// Switch, activate and FadeMusic come together before Charon's outburst, and a second
			// switch on L1 follows it before Lin resumes.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
			dialogue.Add(new DialogueManager.DialogueCommand("Don't pity us! Implying that Lady Lin's state is pitiful is nothing but an insult!"));
			// After this switch, two consecutive text lines share one activation, so both are
			// spoken from the left side.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand("I still, however, seek balance in all things."));
			dialogue.Add(new DialogueManager.DialogueCommand("Since I yielded to you last time, this time it's you who should step aside."));
			// R1 is activated before the StartMusic entry, so the new track begins with Garrick's
			// reply.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "05-garrick-c.mp3"));
			dialogue.Add(new DialogueManager.DialogueCommand("Well, I'm not much of a believer in balance, so I can't just walk away."));
			// The script ends on Garrick's line, so the last active speaker is R1.
			dialogue.Add(new DialogueManager.DialogueCommand("If you don't want me to feel sorry for you, then show me your power!"));

			return dialogue;
		}

		/// <summary>
		/// Lin's end-of-stage script: all three portraits are shown first, the Garrick name entry
		/// is set, and one SwitchPortrait on L1 comes before the first activation.
		/// </summary>
		private static List<DialogueManager.DialogueCommand> DiagStage3EndLin() {
			var dialogue = new List<DialogueManager.DialogueCommand>();

			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Garrick_R));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Garrick));
			// The only SwitchPortrait in this script comes before the first activation and the
			// wait, not between lines.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
			dialogue.Add(new DialogueManager.DialogueCommand("Is that enough for you, mortal? Know your place!"));
			// R1 is activated for the closing line without a wait, as in the other end scripts.
			dialogue.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			dialogue.Add(new DialogueManager.DialogueCommand("Maybe a little balance isn't such a bad idea. I think I'll let you handle this."));

			return dialogue;
		}

		/// <summary>
		/// Looks up a script by key and returns a new command list built by the registry entry, or
		/// an empty list for a key with no entry. For example, a key that InitializeDialogue did
		/// not register returns a list with Count 0, so callers can iterate without a null check.
		/// </summary>
		public static List<DialogueManager.DialogueCommand> GetDialogue(Dialogues dialogue) {
			// The registry is built on the first call only. InitializeDialogue must leave
			// dialogueList non-null, or the ContainsKey call below throws a
			// NullReferenceException.
			if (dialogueList == null)
				InitializeDialogue();
			// The stored value is invoked, not returned directly, so each call runs that entry
			// again. With the builders above, that gives a new list every time.
			if (dialogueList.ContainsKey(dialogue))
				return dialogueList[dialogue]();
			// Unknown keys fall through to a newly allocated empty list, so callers get an empty
			// script instead of an exception.
			return new List<DialogueManager.DialogueCommand>();
		}
	}
}
