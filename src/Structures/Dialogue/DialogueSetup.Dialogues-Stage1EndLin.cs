/*
 * Defines the scene identifiers and the builders for Stage 1 dialogue scripts. Each private static
 * builder allocates a new list, appends DialogueCommand entries one after another and returns it,
 * so position in the list is the script order. Builders take no arguments and return that list
 * type, which is exactly the GetList delegate shape, so any of them can be held as a GetList. The
 * enum names each scene by stage, phase and a character suffix, and the builder names repeat those
 * enum names behind a Diag prefix. No state is shared between builders, and every call starts from
 * an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using DALBEREN.Call.Core;
using DALBEREN.Call.Game;

namespace DALBEREN.Call.Structures.Dialogue
{
	public partial class DialogueSetup
	{
		#region [ Dialogue Syntax Helper ]

		/// <summary>
		/// Members take implicit int values from 0 in declaration order, four per group in the
		/// order Gar, Mau, Mel, Lin. Stages 5, 6, 7, 9 and 10 have no Start group, so a stage does
		/// not map to a fixed offset: Stage1StartGar is 0, Stage2StartGar is 12, Stage5BossGar is
		/// 48 and Stage6BossGar is 56. There are 112 members in all, so any table indexed by these
		/// values needs 112 entries, and inserting a member shifts every later value.
		/// </summary>
		public enum Dialogues
		{
			Stage1StartGar, Stage1StartMau, Stage1StartMel, Stage1StartLin,
			Stage1BossGar, Stage1BossMau, Stage1BossMel, Stage1BossLin,
			Stage1EndGar, Stage1EndMau, Stage1EndMel, Stage1EndLin,

			Stage2StartGar, Stage2StartMau, Stage2StartMel, Stage2StartLin,
			Stage2BossGar, Stage2BossMau, Stage2BossMel, Stage2BossLin,
			Stage2EndGar, Stage2EndMau, Stage2EndMel, Stage2EndLin,

			Stage3StartGar, Stage3StartMau, Stage3StartMel, Stage3StartLin,
			Stage3BossGar, Stage3BossMau, Stage3BossMel, Stage3BossLin,
			Stage3EndGar, Stage3EndMau, Stage3EndMel, Stage3EndLin,

			Stage4StartGar, Stage4StartMau, Stage4StartMel, Stage4StartLin,
			Stage4BossGar, Stage4BossMau, Stage4BossMel, Stage4BossLin,
			Stage4EndGar, Stage4EndMau, Stage4EndMel, Stage4EndLin,

			Stage5BossGar, Stage5BossMau, Stage5BossMel, Stage5BossLin,
			Stage5EndGar, Stage5EndMau, Stage5EndMel, Stage5EndLin,

			Stage6BossGar, Stage6BossMau, Stage6BossMel, Stage6BossLin,
			Stage6EndGar, Stage6EndMau, Stage6EndMel, Stage6EndLin,

			Stage7BossGar, Stage7BossMau, Stage7BossMel, Stage7BossLin,
			Stage7EndGar, Stage7EndMau, Stage7EndMel, Stage7EndLin,

			Stage8StartGar, Stage8StartMau, Stage8StartMel, Stage8StartLin,
			Stage8BossGar, Stage8BossMau, Stage8BossMel, Stage8BossLin,
			Stage8EndGar, Stage8EndMau, Stage8EndMel, Stage8EndLin,

			Stage9BossGar, Stage9BossMau, Stage9BossMel, Stage9BossLin,
			Stage9EndGar, Stage9EndMau, Stage9EndMel, Stage9EndLin,

			Stage10BossGar, Stage10BossMau, Stage10BossMel, Stage10BossLin,
			Stage10EndGar, Stage10EndMau, Stage10EndMel, Stage10EndLin,

			ExtraMidGar, ExtraMidMau, ExtraMidMel, ExtraMidLin,
			ExtraBossGar, ExtraBossMau, ExtraBossMel, ExtraBossLin,
			ExtraEndGar, ExtraEndMau, ExtraEndMel, ExtraEndLin,
		}

		/// <summary>
		/// Parameterless factory shape that matches every Diag builder below. Each call of such a
		/// builder yields a new list, so a caller can change what it gets without affecting later
		/// calls.
		/// </summary>
		public delegate List<DialogueManager.DialogueCommand> GetList();

		#endregion
		#region [ Stage 1 ]
		/// <summary>
		/// Opens with Maurice and Wendy on the left and Melanie held in the right slot. The first
		/// line has no speaker-name command before it, and the right portrait is shown only just
		/// before it speaks. Music is faded, and a new track is started later in the same exchange.
		/// </summary>
		private static List<DialogueManager.DialogueCommand> DiagStage1BossMau()
		{
			List<DialogueManager.DialogueCommand> Commands = new List<DialogueManager.DialogueCommand>();

			// ShowBox is the first command in every builder in this file.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

			// A slot is given its portrait before any ShowPortrait, ActivatePortrait or
			// SwitchPortrait names that slot; every builder here keeps that order. ShowPortrait is
			// issued on L2, but ActivatePortrait and SwitchPortrait never are.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Melanie_R));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));

			// In every builder a Wait comes before the first text line.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
			Commands.Add(new DialogueManager.DialogueCommand("Oh, it's you."));

			// Unlike the left pair, the right slot is shown mid-scene, after the opening line, so
			// it appears at the point it is addressed.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
			// The speaker name is set after R1 is activated and after the Wait. Other builders put
			// the name command at other points, so no fixed position is required among these.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Melanie));
			Commands.Add(new DialogueManager.DialogueCommand("Hmph. Is that how you greet an esteemed lady? You're still as rude as ever."));

			// SwitchPortrait on L1 changes which left-side character speaks, and ActivatePortrait
			// then hands the turn back from the right. Going by the lines, the switch state
			// persists: after this switch Wendy speaks at 116, and the plain activation at 123
			// still gives Wendy the turn until the switch at 126 returns it to Maurice.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("Ah! Is this the alchemist you defeated during the Guardian Crisis, Sir?"));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			// The fade is issued inside R1's turn, and its replacement track is started at 131
			// with six lines in between.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
			Commands.Add(new DialogueManager.DialogueCommand("Defeated? Me?"));
			Commands.Add(new DialogueManager.DialogueCommand("Maurice... You filthy liar. How dare you take credit for that!"));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("S-Silence! The master is not a liar!"));
			Commands.Add(new DialogueManager.DialogueCommand("...You're not a liar, are you?"));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("Of course not. "));
			Commands.Add(new DialogueManager.DialogueCommand("Now, get out of our way. We have no time to deal with you."));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			// The Commands-plus-string overload carries the track's file name for StartMusic.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "04-melanie-c.mp3"));
			Commands.Add(new DialogueManager.DialogueCommand("Get out of your way? Hoho, you think I'd just let you go?"));
			Commands.Add(new DialogueManager.DialogueCommand("On the contrary! We'll settle this score right here!"));

			return Commands;
		}
		/// <summary>
		/// Opening scene with only the left pair. No right slot is filled, and there is no
		/// speaker-name or music command. The turn passes back and forth between Melanie and Wilson
		/// through SwitchPortrait on L1 alone.
		/// </summary>
		private static List<DialogueManager.DialogueCommand> DiagStage1StartMel()
		{
			List<DialogueManager.DialogueCommand> Commands = new List<DialogueManager.DialogueCommand>();

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
			Commands.Add(new DialogueManager.DialogueCommand("Ah, what an excellent day to be outside.  "));
			// There are five switches in this scene. Going by the lines, the turns run Melanie,
			// Wilson, Melanie, Wilson, Melanie, Wilson, so an odd count leaves the final line at
			// 162 with the second left character.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("This fine weather must be a portentious sign, Milady."));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("Indeed. I'm certain we'll solve this mystery before anyone else does."));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("First, let us travel to the city and find the fellow who posted the advertisement."));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("\"Searching for brave souls to help end the current crisis.\"..."));
			Commands.Add(new DialogueManager.DialogueCommand("Surely he will find no braver souls than we."));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("...Be careful, Milady. An uninvited guest is approaching."));

			return Commands;
		}
		/// <summary>
		/// Here the right side speaks first. R1 is activated, then named, and only then comes the
		/// Wait, so the order is activate, name, wait, which differs from the Maurice scene.
		/// </summary>
		private static List<DialogueManager.DialogueCommand> DiagStage1BossMel()
		{
			List<DialogueManager.DialogueCommand> Commands = new List<DialogueManager.DialogueCommand>();

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Garrick_R));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Garrick));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

			Commands.Add(new DialogueManager.DialogueCommand("Yo, long time no see."));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("Garrick? This excellent day has just become even better."));
			Commands.Add(new DialogueManager.DialogueCommand("We still have a score to settle from last time."));
			// The switch gives the carpet line to Wilson. The switch at 193 restores Melanie
			// before 194 reactivates the left side, so the closing lines at 196 to 197 are hers.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("Indeed, it took a week to clean the mud stains you left on the mansion's carpet."));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
			Commands.Add(new DialogueManager.DialogueCommand("Well, if that's all the damage I caused, I think you got off pretty lightly."));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			// The new track starts after the left side is reactivated. The fade at 191 was issued
			// during Garrick's line, so the music changes across the hand-over.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "05-garrick-c.mp3"));
			Commands.Add(new DialogueManager.DialogueCommand("Back then, I had to take care not to damage my property. But this place is wide open. Perfect!"));
			Commands.Add(new DialogueManager.DialogueCommand("I won't have to hold back here!"));

			return Commands;
		}
		/// <summary>
		/// All three portraits are shown together before anyone speaks, and Garrick's name is set
		/// before his slot is activated.
		/// </summary>
		private static List<DialogueManager.DialogueCommand> DiagStage1EndMel()
		{
			List<DialogueManager.DialogueCommand> Commands = new List<DialogueManager.DialogueCommand>();

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Garrick_R));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Garrick));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

			Commands.Add(new DialogueManager.DialogueCommand("Guess I'm a little out of shape. Mind if we continue this another time?"));
			// The switch plus activation moves the turn from Garrick to Wilson. The three switches
			// in this scene give turns to Wilson, then Melanie, then Wilson, so the scene closes
			// on Wilson's reply.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("A proper duel requires both parties to fight at full strength."));
			Commands.Add(new DialogueManager.DialogueCommand("There is no honour in defeating a weakened enemy."));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("Hmm, then I will savour this victory as a delicious appetizer."));
			Commands.Add(new DialogueManager.DialogueCommand("Come, Wilson. The city's waiting for us."));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("Certainly, Milady."));

			return Commands;
		}
		/// <summary>
		/// Same layout as the Melanie opening, with Lin and Charon on the left and no right slot,
		/// name or music command.
		/// </summary>
		private static List<DialogueManager.DialogueCommand> DiagStage1StartLin()
		{
			List<DialogueManager.DialogueCommand> Commands = new List<DialogueManager.DialogueCommand>();

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));
			
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
			Commands.Add(new DialogueManager.DialogueCommand("Once again, the world is out of balance..."));
			Commands.Add(new DialogueManager.DialogueCommand("I may have lost my position as keeper of balance, but I can't sit by idly while this happens."));
			// The three switches give the turns as Lin, then Charon, then Lin, then Charon, with
			// each text command between switches belonging to the current speaker.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("We have no need for formal positions."));
			Commands.Add(new DialogueManager.DialogueCommand("You must follow your heart, Lady Lin. I shall assist you wherever you go."));
			Commands.Add(new DialogueManager.DialogueCommand("Now, let us seek out the man who posted the advertisement."));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("\"Searching for brave souls to help end the current crisis.\"... He must know something."));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("Stand back! Someone is approaching!"));

			return Commands;
		}
		/// <summary>
		/// Maurice speaks first from the right. The left side answers after a switch plus
		/// activation, so Charon takes the first left reply at 282, and the switch at 283 returns
		/// the turn to Lin.
		/// </summary>
		private static List<DialogueManager.DialogueCommand> DiagStage1BossLin()
		{
			List<DialogueManager.DialogueCommand> Commands = new List<DialogueManager.DialogueCommand>();

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Maurice_R));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Maurice));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
			Commands.Add(new DialogueManager.DialogueCommand("What's this?"));
			Commands.Add(new DialogueManager.DialogueCommand("Oh, it's just some disgraced gods."));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("Insolent swine! Hold your tongue, or I shall cut it off!"));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand("Disgraced we may be, but we still have a purpose."));
			Commands.Add(new DialogueManager.DialogueCommand("Stand aside so that we may continue."));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			// Both the fade and the new track happen within R1's single turn, with one line
			// between them and two after.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
			Commands.Add(new DialogueManager.DialogueCommand("Hmm? You're heading towards the city as well?"));
			Commands.Add(new DialogueManager.DialogueCommand("No coincidence, I'm sure. Are you after the same thing as me?"));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "02-maurice-c.mp3"));
			Commands.Add(new DialogueManager.DialogueCommand("That's too bad. There's another promotion on the line for me."));
			Commands.Add(new DialogueManager.DialogueCommand("I have no intention of letting anyone get in my way."));

			return Commands;
		}
		/// <summary>
		/// The switch and activation come before the Wait, so the opening line goes to the second
		/// left character rather than to the character placed in L1. R1 closes the scene, and no
		/// music command appears.
		/// </summary>
		private static List<DialogueManager.DialogueCommand> DiagStage1EndLin()
		{
			List<DialogueManager.DialogueCommand> Commands = new List<DialogueManager.DialogueCommand>();

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Maurice_R));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

			// The right speaker's name is set before any line is spoken, although R1 speaks only
			// at the end.
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Maurice));

			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));

			Commands.Add(new DialogueManager.DialogueCommand("Begone, before you suffer a worse fate!"));
			Commands.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
			Commands.Add(new DialogueManager.DialogueCommand("Oh well, what a complete waste of time."));

			return Commands;
		}
		#endregion
	}
}
