/*
 * Builds the stage 4 and stage 3 conversation scripts for the partial DialogueSetup class, with
 * one static method per scene. Each method returns a list of DialogueCommand objects. Every method
 * makes a new list and opens with the same setup: show the box, bind characters to portrait slots
 * L1, L2 and R1, show some of those slots, then Wait. After that it interleaves text lines with
 * portrait, speaker-name and music commands. The methods share no fields and read no state, and
 * their only structure is the order of the Add calls, which the returned list keeps.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;
using System.Linq;
using static DALBEREN.Call.Structures.Dialogue.DialogueManager;

namespace DALBEREN.Call.Structures.Dialogue
{
	public partial class DialogueSetup
	{
		//
		// STAGE 4
		//
		
		// BOSS: MEL
		static List<DialogueCommand> DiagStage4BossMel()
		{
			// A new list is created on every call, so a caller that edits or consumes the returned
			// list cannot change what the next call returns.
			List<DialogueCommand> d = new List<DialogueCommand>();
			// Every script in this file starts with ShowBox before any portrait or text command.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
			// This overload pairs a slot with a character: Melanie with L1, Wilson with L2 and
			// Alexander with R1. The later commands refer to these characters only through their
			// slot names.
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Melanie));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Wilson));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Alexander));
			// Only L1 and L2 get a ShowPortrait here. R1 is bound but has no ShowPortrait anywhere
			// in this script, and the next command activates it directly.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			// Wait sits after the setup and before the first text line, the same position it has
			// in every script in this file.
			d.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
			// Text commands are built from a plain string, passed exactly as written, including
			// any trailing spaces.
			d.Add(new DialogueCommand("Oh? Are you here because of the advertisement?"));
			// From here the activated slot alternates between L1 and R1 as the conversation passes
			// between the left and right sides.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Indeed, my good man. We are the bravest people you'll ever meet!"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			// The Alexander name label comes only after his first line, on his second activation.
			// In the two end scripts below it is added right after the first R1 activation
			// instead.
			d.Add(new DialogueCommand(DialogueNames.Alexander));
			d.Add(new DialogueCommand("Good, very good. I am Alexander Black, lead scientist on the project."));
			d.Add(new DialogueCommand("Please go stand over there and we'll start immediately."));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Certainly. Come Wilson, let's do as he said."));
			// SwitchPortrait is only ever given L1 in this file. It is placed between consecutive
			// left-side lines whose wording changes speaker, such as the order to Wilson here and
			// the reply addressed to Milady.
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Milady, shouldn't we first inquire what this procedure is for?"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Isn't it much more enjoyable when it's a surprise?"));
			// Three text commands in a row with no portrait command between them, so the portrait
			// state left by the preceding switch is not touched across them.
			d.Add(new DialogueCommand("Maybe this device will teleport us to the lair of a ghost princess! Or summon a demon lord!"));
			d.Add(new DialogueCommand("I can hardly wait! This excitement is what makes it an adventure!"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			d.Add(new DialogueCommand("...Ghost princess? ...Demon lord?"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Are you as excited as I am, Wilson?"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			// FadeMusic appears twice in this script, here and again after R1 is activated. Only
			// the second one is followed by StartMusic.
			d.Add(new DialogueCommand(DialogueCommand.Commands.FadeMusic));
			d.Add(new DialogueCommand("Indeed I am, Milady."));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.FadeMusic));
			d.Add(new DialogueCommand("Well... I'll begin then. "));
			// StartMusic takes the track file name as a string. The Lin boss script uses this same
			// file, while the Gar boss script uses a different one.
			d.Add(new DialogueCommand(DialogueCommand.Commands.StartMusic, "06-alexander-c.mp3"));
			d.Add(new DialogueCommand("Don't worry. If you just stand still, no harm should come to you."));
			// The list is returned in Add order; nothing in the method reorders or filters it.
			return d;
		}
		
		// END: MEL
		static List<DialogueCommand> DiagStage4EndMel()
		{
			// Built the same way as the boss script, with the same three character-to-slot
			// bindings.
			List<DialogueCommand> d = new List<DialogueCommand>();
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Melanie));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Wilson));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Alexander));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
			// Unlike the boss script, R1 is shown together with L1 and L2 during setup, so all
			// three slots get ShowPortrait before the Wait.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.R1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            // Here the Alexander name label directly follows the first R1 activation and comes
            // before Wait, whereas the boss script adds it only on his second turn.
            d.Add(new DialogueCommand(DialogueNames.Alexander));
            d.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
            d.Add(new DialogueCommand("The experiment... was a failure."));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("A failure? On the contrary! That was wonderful! "));
			d.Add(new DialogueCommand("We've certainly proven our bravery now, haven't we, Wilson?"));
			// The left-side exchange from here to the forest line runs on SwitchPortrait alone. No
			// ActivatePortrait comes between these switches, so the last slot activated stays L1.
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("We certainly have, Milady. But how has this helped us on our quest?"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Well, he did say the experiment was a failure, so I suppose we'll have to look elsewhere."));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Do you have any other leads?"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Hmm... Let me think..."));
			d.Add(new DialogueCommand("Ah! That's it! I've heard of a certain medium, a man who can talk to spirits. "));
			d.Add(new DialogueCommand("When ghosts are a problem, why not have someone ask them what's going on?"));
			// Each remaining switch in this run again separates two left-side lines, keeping the
			// same pattern to the end of the exchange.
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("An excellent idea, Milady."));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("I believe we can find him in Din Sebor forest. Let's go there immediately, Wilson."));		
			// After the left-side exchange, R1 is activated again for the two closing text lines.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			// The spaced dots are an ordinary text line of their own, not a command.
			d.Add(new DialogueCommand(". . . ."));
			d.Add(new DialogueCommand("What were they talking about? "));
			// The list ends with three portrait commands and no text after them: activate L1,
			// switch L1, then activate R1 again.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
            d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			return d;
		}
		
		// START LIN
		static List<DialogueCommand> DiagStage4StartLin()
		{
			// Fresh list per call, as in the other scripts.
			List<DialogueCommand> d = new List<DialogueCommand>();
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
			// Only two slots are bound here, Lin to L1 and Charon to L2. R1 is never assigned or
			// referenced in this script.
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Lin));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Charon));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
			// L1 is activated before the Wait, keeping the setup-then-Wait order used by the other
			// scripts.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
			d.Add(new DialogueCommand("This is the place we were meant to go, but..."));
			// The single SwitchPortrait falls between the first line and the question that
			// follows. The last two lines come after it with no further portrait command, and the
			// script ends on text.
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Is there no one here to welcome us? "));
			d.Add(new DialogueCommand("Hey! Show yourself! "));
			return d;
		}
		
		// BOSS: LIN
		static List<DialogueCommand> DiagStage4BossLin()
		{
			// Fresh list per call, with the same setup shape as the Mel boss script.
			List<DialogueCommand> d = new List<DialogueCommand>();
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Lin));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Charon));
			// Same three-slot pattern as the Mel boss script, with Lin and Charon on the left and
			// Alexander again on R1.
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Alexander));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
			// As in the Mel boss script, R1 is activated without a ShowPortrait of its own.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
			// This opening is the same string as the Mel boss opening. The branch scripts share
			// lines by repeating the literal text, not by calling common code.
			d.Add(new DialogueCommand("Oh? Are you here because of the advertisement?"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Yes, we are. We're also trying to solve this crisis."));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			// As in the Mel boss script, the Alexander label arrives only on his second
			// activation.
			d.Add(new DialogueCommand(DialogueNames.Alexander));
			d.Add(new DialogueCommand("Excellent. I am Alexander Black, lead scientist on the project."));
			d.Add(new DialogueCommand("Please go stand over there and we'll start immediately."));
			// Here SwitchPortrait comes before ActivatePortrait L1. The same pair, in this order,
			// recurs each time the left side resumes after Alexander, while the two end scripts
			// place activate before switch.
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("What are we starting? Explain yourself!"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			d.Add(new DialogueCommand("What? The experiment, of course."));
			d.Add(new DialogueCommand("Now if you can give me a minute, I'll wire up the equipment."));
			// This activation of L1 has no switch next to it, unlike the three
			// switch-then-activate pairs around it.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Lady Lin! Don't trust this man! He seems suspicious!"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("True... We can't help you unless we know what the purpose of this experiment is."));
			d.Add(new DialogueCommand("How will this help us solve the ghost infestation?"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			// The spaced dots are a text line, followed by a second Alexander line before the left
			// side resumes.
			d.Add(new DialogueCommand(". . . ."));
			d.Add(new DialogueCommand("Ghost infestation?"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("What?"));
			// A lone switch between two left-side lines, with no activation, as in the stage 4 end
			// scripts.
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Which... crisis are you talking about exactly?   "));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			d.Add(new DialogueCommand("The energy crisis, of course!"));
			d.Add(new DialogueCommand("If we don't find alternative sources of energy soon, we'll face a dire shortage."));
			d.Add(new DialogueCommand("Do you know what the consequences would be? War! Famine! The end of civilization!"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			// FadeMusic is issued once here, before the left-side outburst. StartMusic follows
			// only after the next R1 activation, with two text lines in between.
			d.Add(new DialogueCommand(DialogueCommand.Commands.FadeMusic));
			d.Add(new DialogueCommand("What are you talking about!? This has nothing to do with our quest!"));
			d.Add(new DialogueCommand("Lady Lin! Let us leave here at once!"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			// Same track file as the Mel boss script, placed after R1 is activated and before
			// Alexander's closing lines.
			d.Add(new DialogueCommand(DialogueCommand.Commands.StartMusic, "06-alexander-c.mp3"));
			d.Add(new DialogueCommand("Are you turning your backs on humanity? Are you shying away from your responsibilities?"));
			d.Add(new DialogueCommand("The experiment must go on! Mankind can't afford to wait any longer!"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			// The interrupted line ending in a dash is followed directly by the R1 activation for
			// Alexander's reply.
			d.Add(new DialogueCommand("I told you! We-"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			d.Add(new DialogueCommand("Don't worry. I've taken all the proper safety precautions."));
			d.Add(new DialogueCommand("If you just stand still, no harm should come to you."));			
			// Returned in Add order, ending on a text line.
			return d;
		}
		
		// END LIN
		static List<DialogueCommand> DiagStage4EndLin()
		{
			// Fresh list per call, with the same bindings as the Lin boss script.
			List<DialogueCommand> d = new List<DialogueCommand>();
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Lin));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Charon));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Alexander));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
			// All three slots are shown before the Wait, as in the Mel end script.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.R1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
            // The name label comes before Wait here, the same placement as in the Mel end script.
            d.Add(new DialogueCommand(DialogueNames.Alexander));
			d.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
			d.Add(new DialogueCommand("The experiment... was a failure."));
			d.Add(new DialogueCommand("Oh well, you survived, so no harm done."));
			// ActivatePortrait L1 and then SwitchPortrait L1, the reverse of the pair order used
			// in the Lin boss script.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("You worthless fool! You endangered Lady Lin's life!"));
			// From here the left-side lines are separated by switches only, with no further
			// activation until the end.
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Not only that, but our coming here was all for nothing."));
			d.Add(new DialogueCommand("We should move on now. I will leave you to reflect upon your mistakes."));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("What will we do now? We no longer have a lead."));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("There is another option..."));
			d.Add(new DialogueCommand("We must find Sarosh Windstalker, a man who can commune with spirits."));
			d.Add(new DialogueCommand("If he can find out why these ghosts are manifesting themselves, we can put an end to it."));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Then let us hope he'll prove more helpful than this fool."));
			// The list ends with a switch on L1 and an activation of R1, and no text line after
			// either.
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			return d;
		}
		
		//
		// STAGE 3
		// 
		
		// BOSS: GAR
		static List<DialogueCommand> DiagStage3BossGar()
		{
			// Fresh list per call; the stage 3 scripts follow the same setup shape as stage 4.
			List<DialogueCommand> d = new List<DialogueCommand>();
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Garrick));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Sinu));
			// R1 is bound to Melanie_R, a separate Portraits value from the Melanie placed on the
			// left in the stage 4 scripts.
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Melanie_R));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
			// L1 is activated and its first line is added before R1 is shown at all.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
			d.Add(new DialogueCommand("Huh? I wasn't expecting to see you out and about as well."));
			// R1 gets its ShowPortrait only here, after the first text line. This is the only
			// script in the file that shows a slot after the opening Wait.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.R1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			// A second Wait follows the late ShowPortrait, and FadeMusic comes after it, before
			// the Melanie name label and her first line.
			d.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
			d.Add(new DialogueCommand(DialogueCommand.Commands.FadeMusic));
			d.Add(new DialogueCommand(DialogueNames.Melanie));
			d.Add(new DialogueCommand("Garrick? It's you?"));
			// Switch then activate on L1, the same pair order as in the Lin boss script.
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Everyone around here seems to know you, Garrick."));
			d.Add(new DialogueCommand("...And they all want to fight you, as well."));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("I know. It's tough being so popular."));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			// StartMusic uses a different track file from the stage 4 boss scripts. It is placed
			// after the R1 activation and before the challenge lines, and the script ends on text.
			d.Add(new DialogueCommand(DialogueCommand.Commands.StartMusic, "04-melanie-c.mp3"));
			d.Add(new DialogueCommand("I wasn't expecting to encounter you here, but it doesn't matter."));
			d.Add(new DialogueCommand("I've been waiting for this moment! Finally, I'll have my revenge!"));
			return d;
		}
		
		// END: GAR
		static List<DialogueCommand> DiagStage3EndGar()
		{
			// Fresh list per call, with the same bindings as the Gar boss script.
			List<DialogueCommand> d = new List<DialogueCommand>();
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowBox));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.L1, Portraits.Garrick));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.L2, Portraits.Sinu));
			d.Add(new DialogueCommand(DialogueCommand.PortraitNum.R1, Portraits.Melanie_R));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.L2));
			// Here all three slots are shown up front, unlike the boss script, which shows R1
			// mid-scene.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ShowPortrait, DialogueCommand.PortraitNum.R1));
			// The Melanie name label is added after L1 is activated and before Wait.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand(DialogueNames.Melanie));
			d.Add(new DialogueCommand(DialogueCommand.Commands.Wait));
			d.Add(new DialogueCommand("They all want to fight me... and they all lose."));
			// Three SwitchPortrait calls separate the left-side lines below. No ActivatePortrait
			// comes between them, so L1 stays the last activated slot throughout.
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Don't let it get to your head. I definitely wouldn't lose to you."));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("Oh, you want to test that theory?"));
			d.Add(new DialogueCommand(DialogueCommand.Commands.SwitchPortrait, DialogueCommand.PortraitNum.L1));
			d.Add(new DialogueCommand("See? You did let it go to your head."));
			d.Add(new DialogueCommand("Let's go, we might actually make it to the city before getting attacked again."));
			// R1 is activated only for the closing line, which is the last command in the list.
			d.Add(new DialogueCommand(DialogueCommand.Commands.ActivatePortrait, DialogueCommand.PortraitNum.R1));
			d.Add(new DialogueCommand("Hey! Don't just pretend I'm not even here!"));
			return d;
		}
	}
}
