/*
 * Builds scripted conversations as ordered lists of DialogueManager.DialogueCommand: Boss and End
 * scripts for three casts facing Natasha, an End script for a fourth cast, and one stage 4
 * opening. Every method follows the same shape. It creates a fresh list, adds a ShowBox command,
 * assigns characters to portrait slots L1, L2 and sometimes R1, shows those slots, and activates
 * one of them. It then interleaves text lines with Wait, ActivatePortrait, SwitchPortrait,
 * DialogueNames and music commands. The methods share no state; each is a private static member of
 * the partial DialogueSetup class, so only code inside DialogueSetup can call them.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace DALBEREN.Call.Structures.Dialogue
{
  public partial class DialogueSetup
  {
    /// <summary>
    /// End script for the Garrick/Sinu cast. Natasha growls first, then there is a short left-side
    /// exchange that closes on two consecutive lines.
    /// </summary>
    static List<DialogueManager.DialogueCommand> DiagStage5EndGar()
    {
      // A new list is built on every call. A caller that edits or consumes the returned list does
      // not change what later calls return, and nothing here is cached between methods.
      List<DialogueManager.DialogueCommand> toReturn = new List<DialogueManager.DialogueCommand>();

      // Show box
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

      // Prepare portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
      // Slot assignments are made before any ShowPortrait or ActivatePortrait, so every slot that
      // later commands refer to already has a character. L1 and L2 take the two left-side
      // characters, and R1 takes Natasha.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Natasha));

      // Show Portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      // Only one slot is activated during setup. Here it is R1, which stays active through the
      // opening growl until the L1 activation below.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

      // Dialogue!
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Natasha));
      // Wait comes after all setup commands and before the first text line. It takes this position
      // in every method of this file.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
      toReturn.Add(new DialogueManager.DialogueCommand("Grrrr..."));
      // Text commands are built from a string alone and carry no speaker. Each change of speaker
      // therefore needs an activation or switch command placed before the line.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Don't worry, we won't touch anything. We're just going to have a word with the guy."));
      // SwitchPortrait is always given L1, even though it separates lines exchanged by the two
      // left-side characters. One switch sits before each turn of that exchange.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Why's everyone making such a big deal about us just -going- somewhere?"));
      // This second switch turns the exchange back before the next pair of lines.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("I know! Why can't we all just get along?"));
      // No command separates this line from the one before it, so the portrait state left by the
      // last switch holds for both.
      toReturn.Add(new DialogueManager.DialogueCommand("Well, let's go find him before she recovers."));

      // The caller gets the commands in the order they were added. Moving any Add changes where a
      // portrait change or music change falls relative to the text.
      return toReturn;
    }

    /// <summary>
    /// Boss script for the Maurice/Wendy cast. Natasha opens with a challenge, the left side argues
    /// among itself, and the music is faded and restarted before her last refusal.
    /// </summary>
    static List<DialogueManager.DialogueCommand> DiagStage5BossMau()
    {
      List<DialogueManager.DialogueCommand> toReturn = new List<DialogueManager.DialogueCommand>();

      // Show box
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

      // Prepare portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Natasha));

      // Show Portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      // R1 is activated in setup, so Natasha's first two lines follow the Wait with no further
      // portrait command.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

      // Dialogue!
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
      toReturn.Add(new DialogueManager.DialogueCommand("Stop right there!"));
      toReturn.Add(new DialogueManager.DialogueCommand("These woods are holy ground! I won't allow you to go any further!"));
      // The reply to the opening challenge is taken on L1, which is activated right before it.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Get out of my way. I'm here for a man who can talk to spirits."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      // The name command comes right after R1 is reactivated and before Natasha's next line. In
      // DiagStage5BossMel the order of these two commands is reversed.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Natasha));
      toReturn.Add(new DialogueManager.DialogueCommand("You seek the Windstalker?"));
      toReturn.Add(new DialogueManager.DialogueCommand("He doesn't want any visitors, so leave immediately."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("I don't care what he wants. Let me through."));
      // Four SwitchPortrait L1 commands in this stretch each open one turn of the left-side
      // exchange. The first turn carries two lines and the other three carry one each.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Please stop it, Sir! I can't bear to watch you being so rude to everyone! "));
      toReturn.Add(new DialogueManager.DialogueCommand("Can't you be a little more polite? "));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Be quiet, Wendy. I didn't ask for your opinion."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("But how can you expect people to be helpful if you talk to them like that!?"));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Do you really think these people would be helpful whatever we say?"));
      // R1 breaks into the left-side exchange with a single line before L1 is activated again.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      toReturn.Add(new DialogueManager.DialogueCommand("Can you take this arguing somewhere else? It's really irritating."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      // FadeMusic is issued while L1 is active, two text lines before StartMusic. The fade is
      // therefore queued ahead of the new track, with those lines in between.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
      toReturn.Add(new DialogueManager.DialogueCommand("Oh, right."));
      toReturn.Add(new DialogueManager.DialogueCommand("Well then, would you please let us pass?"));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      // This overload pairs a command with a string; for StartMusic the string is the track file
      // name. It is placed after R1's activation and just before Natasha's one-word reply.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "07-natasha-c.mp3"));
      toReturn.Add(new DialogueManager.DialogueCommand("No."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      // The script ends on an L1 line. Nothing after the last text in this list hides the box or
      // the portraits.
      toReturn.Add(new DialogueManager.DialogueCommand("See? It doesn't work."));

      // As in every method here, the list is returned without further processing.
      return toReturn;
    }

    /// <summary>
    /// End script for the same cast and portrait setup as DiagStage5BossMau. It holds only a growl
    /// from Natasha and one closing line from the left side.
    /// </summary>
    static List<DialogueManager.DialogueCommand> DiagStage5EndMau()
    {
      List<DialogueManager.DialogueCommand> toReturn = new List<DialogueManager.DialogueCommand>();

      // Show box
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

      // Prepare portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Maurice));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wendy));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Natasha));

      // Show Portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      // R1 is active from setup, so the growl after the Wait is taken on Natasha's slot.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

      // Dialogue!
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Natasha));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
      toReturn.Add(new DialogueManager.DialogueCommand("Grrrr..."));
      // A single activation hands the closing line to L1. No switch follows, so the L2 character
      // has no line in this script.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Now that that's taken care of, let's go find this man."));

      return toReturn;
    }

    /// <summary>
    /// Boss script for the Melanie/Wilson cast. It opens the same way as the other boss scripts,
    /// but ends with a fade and a track change before Natasha's final line.
    /// </summary>
    static List<DialogueManager.DialogueCommand> DiagStage5BossMel()
    {
      List<DialogueManager.DialogueCommand> toReturn = new List<DialogueManager.DialogueCommand>();

      // Show box
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

      // Prepare portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Natasha));

      // Show Portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      // Setup activates R1 and adds no name command. The name command is placed later, just before
      // R1 is activated for Natasha's introduction.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

      // Dialogue!
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
      toReturn.Add(new DialogueManager.DialogueCommand("Stop right there!"));
      toReturn.Add(new DialogueManager.DialogueCommand("These woods are holy ground! I won't allow you to go any further!"));
      // L1 is activated for the first reply, and the two switches that follow alternate the
      // left-side turns.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Ah? What is this? An animal that talks?"));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("She appears to be a woodland spirit, Milady."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Ahh, how cute! I just want to touch those ears!"));
      // The name command comes before R1's activation. In DiagStage5BossMau and DiagStage5BossLin,
      // the activation comes first.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Natasha));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      toReturn.Add(new DialogueManager.DialogueCommand("Don't touch me! I am not an animal! I am Natasha Zoyenka Medved, the the guardian of this forest!"));
      toReturn.Add(new DialogueManager.DialogueCommand("State your business here or begone!"));
      // From here on, speakers change only through ActivatePortrait between L1 and R1; no switch
      // is used for the rest of the script.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Oh, that? We just wanted to meet the man who can talk to spirits."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      toReturn.Add(new DialogueManager.DialogueCommand("You seek the Windstalker? "));
      toReturn.Add(new DialogueManager.DialogueCommand("He doesn't want any visitors, so leave immediately."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("I am not an everyday guest, you know."));
      toReturn.Add(new DialogueManager.DialogueCommand("If you just let us see him, I'm sure he'll be happy to receive us."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      toReturn.Add(new DialogueManager.DialogueCommand("Absolutely not! The Windstalker is the only human allowed in these woods."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("All right, let's make a bet then. If you can defeat us, we'll leave."));
      // FadeMusic falls between two consecutive L1 lines. The second line is added after the fade
      // command, and StartMusic follows only once R1 is activated.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
      toReturn.Add(new DialogueManager.DialogueCommand("But if we win, you come home with me and be my pet."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      // The same track file name is used here as in the other two boss scripts in this file.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "07-natasha-c.mp3"));
      toReturn.Add(new DialogueManager.DialogueCommand("Your pet!? I won't take any more of these insults!"));

      return toReturn;
    }

    /// <summary>
    /// End script for the Melanie/Wilson cast. Unlike the other end scripts, setup activates L1, so
    /// the first line after the Wait is on the left side and Natasha answers last.
    /// </summary>
    static List<DialogueManager.DialogueCommand> DiagStage5EndMel()
    {
      List<DialogueManager.DialogueCommand> toReturn = new List<DialogueManager.DialogueCommand>();

      // Show box
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

      // Prepare portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Melanie));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Wilson));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Natasha));

      // Show Portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      // L1 is the slot activated here, not R1, so no growl line opens this script.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));

      // Dialogue!
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Natasha));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
      toReturn.Add(new DialogueManager.DialogueCommand("Haha, we won! It's official, she'll be my pet now. Right, Wilson?"));
      // One switch gives the second left-side turn before R1 is activated for the final line.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Indeed, Milady. You won fairly."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      // The list ends on R1's line, with no command after it.
      toReturn.Add(new DialogueManager.DialogueCommand("I never accepted this ridiculous bet! "));

      return toReturn;
    }

    /// <summary>
    /// Boss script for the Lin/Charon cast. Every left-side turn that follows an R1 line starts
    /// with an ActivatePortrait L1 and a SwitchPortrait L1 added back to back.
    /// </summary>
    static List<DialogueManager.DialogueCommand> DiagStage5BossLin()
    {
      List<DialogueManager.DialogueCommand> toReturn = new List<DialogueManager.DialogueCommand>();

      // Show box
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

      // Prepare portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Natasha));

      // Show Portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      // R1 is active from setup, so the opening challenge after the Wait needs no extra
      // activation.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

      // Dialogue!
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
      toReturn.Add(new DialogueManager.DialogueCommand("Stop right there!"));
      toReturn.Add(new DialogueManager.DialogueCommand("These woods are holy ground! I won't allow you to go any further!"));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      // The activation and switch are added with no text between them, so the next line comes
      // after the switch rather than in the slot's plain activated state. The same pair appears
      // before each later left-side turn.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Holy ground? You are in the presence of a goddess! Step aside!"));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      // The name command comes after R1 is reactivated. It is the only DialogueNames command in
      // this method.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Natasha));
      toReturn.Add(new DialogueManager.DialogueCommand("I am Natasha Zoyenka Medved, the the guardian of this forest! Goddess or not, I will let no one pass!"));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      // This activate-then-switch pair repeats the pattern before the next left-side line.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("We've come to seek Sarosh Windstalker. We must speak to him at once."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      toReturn.Add(new DialogueManager.DialogueCommand("The Windstalker doesn't want any visitors, so leave immediately!"));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Do you have any idea how important our mission is? We have no time to deal with you!"));
      // A lone switch separates two consecutive left-side turns without going back through R1.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("We won't need much of his time. Please, let us through."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      // FadeMusic is issued while R1 is active, one line before the left side takes over.
      // StartMusic follows only after the next activate-and-switch pair.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.FadeMusic));
      toReturn.Add(new DialogueManager.DialogueCommand("I don't make exceptions for anyone!"));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      // StartMusic comes after the switch and before the left-side line, so the new track is
      // queued ahead of that line, not ahead of Natasha's reply.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.StartMusic, "07-natasha-c.mp3"));
      toReturn.Add(new DialogueManager.DialogueCommand("Fine then! You've brought this fate upon yourself!"));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      // The script ends on Natasha's line, with R1 left active.
      toReturn.Add(new DialogueManager.DialogueCommand("I will not yield to your threats!"));

      return toReturn;
    }

    /// <summary>
    /// End script for the Lin/Charon cast. It uses the usual end shape: name and Wait, a growl on
    /// R1, then one line on L1.
    /// </summary>
    static List<DialogueManager.DialogueCommand> DiagStage5EndLin()
    {
      List<DialogueManager.DialogueCommand> toReturn = new List<DialogueManager.DialogueCommand>();

      // Show box
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

      // Prepare portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Lin));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Charon));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.R1, DialogueManager.Portraits.Natasha));

      // Show Portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.R1));
      // R1 is activated in setup so the growl after the Wait is on Natasha's slot.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.R1));

      // Dialogue!
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueNames.Natasha));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
      toReturn.Add(new DialogueManager.DialogueCommand("Grrrr..."));
      // Only an activation is used here, with no switch, unlike the left-side turns in
      // DiagStage5BossLin.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("My apologies for this. We will not stay any longer than necessary, I promise that."));

      // The list is returned with the left side active after its single line.
      return toReturn;
    }

    /// <summary>
    /// Garrick say:
    /// Finally. I thought we'd never make it here.
    /// Sinu say: 
    /// Is this the place? I'm not seeing anyone.
    /// Garrick say:
    /// Uh, hello? Anybody here?
    /// </summary>
    static List<DialogueManager.DialogueCommand> DiagStage4StartGar()
    {
      // Only L1 and L2 are assigned and shown. No R1 slot is set up, and no DialogueNames command
      // is added, so this script uses just the two left-side portraits.
      List<DialogueManager.DialogueCommand> toReturn = new List<DialogueManager.DialogueCommand>();

      // Show box
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowBox));

      // Prepare portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L1, DialogueManager.Portraits.Garrick));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.PortraitNum.L2, DialogueManager.Portraits.Sinu));

      // Show Portraits
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ShowPortrait, DialogueManager.DialogueCommand.PortraitNum.L2));
      // L1 is activated during setup, so the first line after the Wait needs no further portrait
      // command.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.ActivatePortrait, DialogueManager.DialogueCommand.PortraitNum.L1));

      // Dialogue!
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.Wait));
      toReturn.Add(new DialogueManager.DialogueCommand("Finally. I thought we'd never make it here."));
      // Each of the two switches gives the next single line to the other left-side turn. The three
      // lines alternate across the two switches.
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Is this the place? I'm not seeing anyone."));
      toReturn.Add(new DialogueManager.DialogueCommand(DialogueManager.DialogueCommand.Commands.SwitchPortrait, DialogueManager.DialogueCommand.PortraitNum.L1));
      toReturn.Add(new DialogueManager.DialogueCommand("Uh, hello? Anybody here?"));

      // The list ends right after the third line, with no closing command.
      return toReturn;
    }

  }
}
