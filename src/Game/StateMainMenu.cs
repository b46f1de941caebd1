/*
 * Runs the main menu as a set of screens that share one cursor. Update reads the menu keys and
 * wraps the cursor within ItemCount for the current screen, while Confirm, Back and ChangeValue
 * act on the row under it. Draw renders the same screen. The game paths lead from the top menu
 * through Difficulty and Character, then to Stage or Spell for practice. SetUpGame writes the
 * choices into GameData before an intro or gameplay state is built and returned. The Name and
 * BindKey screens read raw key presses instead. Other states come back in through the GoTo
 * methods, and replay headers are read into a slot array indexed by the save, list and stage
 * screens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Game
{
    /// <summary>
    /// The main menu: starting games and practice, replays, score boards and options.
    /// </summary>
    class StateMainMenu : IGameState
    {
        /// <summary>
        /// Each screen is handled in ItemCount, Confirm, Back and Draw. Update handles Name and
        /// BindKey on its own.
        /// </summary>
        private enum Screens { Top, Difficulty, Character, Stage, Spell, Name, SaveReplay, Overwrite, Replays, ReplayStage, Score, Options, BindKey }

        /// <summary>
        /// Confirm and Back branch on positions in this array: 0 Start, 1 Extra Start, 2 Practice,
        /// 3 Spell Practice, 4 Replay, 5 Score, 6 Options, 7 Quit. Reordering it means changing
        /// those numbers too.
        /// </summary>
        private static readonly string[] topItems = { "Start", "Extra Start", "Practice Start", "Spell Practice", "Replay", "Score", "Options", "Quit" };
        /// <summary>
        /// Indexed by the difficulty value. The Difficulty screen lists only the first three unless
        /// spell practice was chosen.
        /// </summary>
        private static readonly string[] difficultyNames = { "Easy", "Normal", "Hard", "Extra" };
        /// <summary>
        /// The lead character of each team. Draw names the partner as the next enum member after
        /// the lead.
        /// </summary>
        private static readonly GameData.PlayerChars[] teams = { GameData.PlayerChars.Garrick, GameData.PlayerChars.Maurice, GameData.PlayerChars.Melanie, GameData.PlayerChars.Lin };
        /// <summary>
        /// These are the Options rows that follow the first OPTION_KEYS rows. UpdateBindKey maps
        /// cursor minus OPTION_KEYS into this array.
        /// </summary>
        private static readonly GameKeys[] boundKeys = { GameKeys.Up, GameKeys.Down, GameKeys.Left, GameKeys.Right, GameKeys.Fire, GameKeys.Focus, GameKeys.Wipe, GameKeys.Switch, GameKeys.SkipDialogue };
        /// <summary>
        /// Slots 0 to 9, stored as replay01.rpy to replay10.rpy.
        /// </summary>
        private const int REPLAY_SLOTS = 10;
        /// <summary>
        /// The number of settings rows before the key bindings: screen mode, BGM volume and SE
        /// volume.
        /// </summary>
        private const int OPTION_KEYS = 3;
        /// <summary>
        /// The number of attack rows shown at once on the Spell screen.
        /// </summary>
        private const int SPELL_ROWS = 16;
        /// <summary>
        /// The limit on a typed name, also used as the padding width in the replay and score lists.
        /// </summary>
        private const int NAME_LENGTH = 10;

        /// <summary>
        /// Static, so it is shared by every menu instance. The Spell screen reopens with this
        /// attack under the cursor.
        /// </summary>
        private static GameData.EnemyAtks lastAttack = GameData.EnemyAtks.Test;

        private GraphicsHelper graphics;
        private InputHelper input;
        private TextHelper text;
        private SoundHelper sound;

        private Screens screen;
        private int cursor;
        /// <summary>
        /// The top-menu row that was chosen. It steers the Difficulty row count, what Character
        /// leads to, the titles and where Back returns.
        /// </summary>
        private int topChoice;
        private int difficulty;
        private int team;
        /// <summary>
        /// The index of the scoreboard entry that receives the typed name.
        /// </summary>
        private int entryRank;
        /// <summary>
        /// A zero-based slot used by the Overwrite, ReplayStage and PlayReplay paths.
        /// </summary>
        private int replaySlot;
        private string name;
        /// <summary>
        /// A null element marks a slot whose file is missing or failed to load.
        /// </summary>
        private GameReplay.ReplayHeader?[] replayHeaders;

        public void Initialize(GraphicsHelper Graphics, InputHelper Input, TextHelper text, SoundHelper Sound)
        {
            graphics = Graphics;
            input = Input;
            this.text = text;
            sound = Sound;
            input.EnableReplay = false;
            screen = Screens.Top;
            cursor = 0;
        }

        #region Entry points from other states

        /// <summary>
        /// Shows the replay list.
        /// </summary>
        public void GoToReplays()
        {
            // Headers are reread on every visit, so files written since the last visit appear.
            LoadReplayHeaders();
            SetScreen(Screens.Replays, 0);
        }

        /// <summary>
        /// After a game: asks for a name where the score ranked, then offers to save the replay.
        /// </summary>
        public void GoToReplays(int difficulty, int rank)
        {
            this.difficulty = difficulty;
            entryRank = rank;
            name = "";
            // The score is saved before any name is typed. UpdateName saves again once Enter is
            // pressed.
            GameData.Instance.SaveScore(null);
            LoadReplayHeaders();
            // A negative rank means the score did not place, so name entry is skipped.
            SetScreen(rank >= 0 ? Screens.Name : Screens.SaveReplay, 0);
        }

        /// <summary>
        /// After a spell practice: the list of attacks again, with the updated counts.
        /// </summary>
        public void GoToSpellResults(int difficulty)
        {
            this.difficulty = difficulty;
            // Row 3 is Spell Practice. Setting it makes Back and the titles behave as if the
            // player had come from the top menu.
            topChoice = 3;
            // IndexOf gives -1 when the lead is not one of the four teams, and Math.Max then falls
            // back to the first team.
            team = Math.Max(0, Array.IndexOf(teams, GameData.Instance.GetLeadCharacter()));
            GameData.Instance.SaveScore(null);
            // The attack list starts at Test, so the row is the attack's offset from Test.
            SetScreen(Screens.Spell, (int)lastAttack - (int)GameData.EnemyAtks.Test);
        }

        #endregion

        #region Update

        public IGameState Update()
        {
            // These screens consume typed keys themselves, so those keys must not also move the
            // cursor.
            if (screen == Screens.Name)
                return UpdateName();
            if (screen == Screens.BindKey)
                return UpdateBindKey();

            // Rows wrap around. With 8 top rows, down from 7 gives (7+1)%8=0, and up from 0 gives
            // (0-1+8)%8=7. Only one action is taken per frame, checked in this order.
            int count = ItemCount();
            if (input.KeyRepeated(GameKeys.MenuDown))
            {
                sound.PlaySound(Constants.SND_MENU_MOVE);
                cursor = (cursor + 1) % count;
            }
            else if (input.KeyRepeated(GameKeys.MenuUp))
            {
                sound.PlaySound(Constants.SND_MENU_MOVE);
                cursor = (cursor - 1 + count) % count;
            }
            else if (input.KeyRepeated(GameKeys.MenuLeft))
                ChangeValue(-1);
            else if (input.KeyRepeated(GameKeys.MenuRight))
                ChangeValue(1);
            else if (input.KeyTriggered(GameKeys.MenuConfirm))
                return Confirm();
            else if (input.KeyTriggered(GameKeys.MenuCancel))
            {
                sound.PlaySound(Constants.SND_MENU_CANCEL);
                Back();
            }
            return this;
        }

        private int ItemCount()
        {
            switch (screen)
            {
                case Screens.Top: return topItems.Length;
                // Extra is listed only for spell practice. Extra Start skips this screen and sets
                // the difficulty itself.
                case Screens.Difficulty: return topChoice == 3 ? 4 : 3;
                case Screens.Character: return teams.Length;
                // Practice offers stages 1 up to the highest this team has reached on this
                // difficulty. Row 0 is stage 1.
                case Screens.Stage: return GameData.Instance.dataScore.highestReachedStage[teams[team]][difficulty];
                // Attacks from Test up to, but not including, End.
                case Screens.Spell: return GameData.EnemyAtks.End - GameData.EnemyAtks.Test;
                // The extra first row is "Don't save", so slot i sits on row i+1.
                case Screens.SaveReplay: return REPLAY_SLOTS + 1;
                case Screens.Overwrite: return 2;
                case Screens.Replays: return REPLAY_SLOTS;
                // Recorded stages are counted inclusively, so firstStage 2 and lastStage 4 give
                // three rows.
                case Screens.ReplayStage: return replayHeaders[replaySlot].Value.lastStage - replayHeaders[replaySlot].Value.firstStage + 1;
                // Three settings rows, one row per bound key, and a final Back row.
                case Screens.Options: return OPTION_KEYS + boundKeys.Length + 1;
                // Single-row screens such as Score keep the cursor at 0 and the modulo defined.
                default: return 1;
            }
        }

        private IGameState Confirm()
        {
            switch (screen)
            {
                case Screens.Top:
                    topChoice = cursor;
                    // Quit returns a new shutdown state instead of this menu.
                    if (cursor == 7)
                    {
                        sound.PlaySound(Constants.SND_MENU_SELECT);
                        IGameState shutdown = new StateShutdown();
                        shutdown.Initialize(graphics, input, text, sound);
                        return shutdown;
                    }
                    sound.PlaySound(Constants.SND_MENU_SELECT);
                    if (cursor == 1)
                    {
                        // Extra Start goes straight to Character with the difficulty fixed at
                        // Extra.
                        difficulty = (int)GameData.Difficulty.Extra;
                        SetScreen(Screens.Character, 0);
                    }
                    else if (cursor == 4)
                        GoToReplays();
                    else if (cursor == 5)
                    {
                        // The score board opens on Normal, and left or right cycles the difficulty
                        // through ChangeValue.
                        difficulty = (int)GameData.Difficulty.Normal;
                        SetScreen(Screens.Score, 0);
                    }
                    else if (cursor == 6)
                        SetScreen(Screens.Options, 0);
                    else
                        SetScreen(Screens.Difficulty, (int)GameData.Difficulty.Normal);
                    return this;

                case Screens.Difficulty:
                    sound.PlaySound(Constants.SND_MENU_SELECT);
                    difficulty = cursor;
                    // The cursor reopens on the team chosen before.
                    SetScreen(Screens.Character, team);
                    return this;

                case Screens.Character:
                    sound.PlaySound(Constants.SND_MENU_SELECT);
                    team = cursor;
                    if (topChoice == 2)
                    {
                        SetScreen(Screens.Stage, 0);
                        return this;
                    }
                    if (topChoice == 3)
                    {
                        SetScreen(Screens.Spell, (int)lastAttack - (int)GameData.EnemyAtks.Test);
                        return this;
                    }
                    SetUpGame(1, false);
                    // The tried count goes up only for full games, not for stage or spell
                    // practice.
                    GameData.Instance.dataScore.diffTried[teams[team]][difficulty]++;
                    // Start (row 0) goes through the intro, while Extra Start goes straight to
                    // gameplay.
                    IGameState state = topChoice == 0 ? (IGameState)new StateIntro() : new StateGameplay();
                    state.Initialize(graphics, input, text, sound);
                    return state;

                case Screens.Stage:
                    sound.PlaySound(Constants.SND_MENU_SELECT);
                    // Row 0 is stage 1, and the practice flag is set.
                    SetUpGame(cursor + 1, true);
                    StateGameplay practice = new StateGameplay();
                    practice.Initialize(graphics, input, text, sound);
                    return practice;

                case Screens.Spell:
                    sound.PlaySound(Constants.SND_MENU_SELECT);
                    // Stored in the static field so the Spell screen reopens on this attack.
                    lastAttack = GameData.EnemyAtks.Test + cursor;
                    SetUpGame(1, false);
                    StateGameplay test = new StateGameplay();
                    test.Initialize(graphics, input, text, sound);
                    test.StartAttackTest(lastAttack);
                    return test;

                case Screens.SaveReplay:
                    sound.PlaySound(Constants.SND_MENU_SELECT);
                    // Row 0 is "Don't save" and returns to the replay list. The rows after it are
                    // slots shifted by one.
                    if (cursor == 0)
                        GoToReplays();
                    else if (replayHeaders[cursor - 1] != null)
                    {
                        replaySlot = cursor - 1;
                        // The confirmation opens with "No" (row 1) under the cursor.
                        SetScreen(Screens.Overwrite, 1);
                    }
                    else
                        SaveReplay(cursor - 1);
                    return this;

                case Screens.Overwrite:
                    sound.PlaySound(Constants.SND_MENU_SELECT);
                    if (cursor == 0)
                        SaveReplay(replaySlot);
                    else
                        SetScreen(Screens.SaveReplay, replaySlot + 1);
                    return this;

                case Screens.Replays:
                    // An empty or unreadable slot only buzzes.
                    if (replayHeaders[cursor] == null)
                    {
                        sound.PlaySound(Constants.SND_MENU_BUZZER);
                        return this;
                    }
                    sound.PlaySound(Constants.SND_MENU_SELECT);
                    replaySlot = cursor;
                    SetScreen(Screens.ReplayStage, 0);
                    return this;

                case Screens.ReplayStage:
                    sound.PlaySound(Constants.SND_MENU_SELECT);
                    // The row is an offset from the replay's first stage.
                    return PlayReplay(replayHeaders[replaySlot].Value.firstStage + cursor);

                case Screens.Options:
                    // Confirm on the screen-mode row toggles it just as left or right does. The
                    // volume rows change only with left and right, so Confirm buzzes there.
                    if (cursor == 0)
                        ChangeValue(1);
                    else if (cursor < OPTION_KEYS)
                        sound.PlaySound(Constants.SND_MENU_BUZZER);
                    else if (cursor < OPTION_KEYS + boundKeys.Length)
                    {
                        sound.PlaySound(Constants.SND_MENU_SELECT);
                        // The cursor is left on the key row because UpdateBindKey reads it to pick
                        // the binding.
                        screen = Screens.BindKey;
                    }
                    else
                    {
                        sound.PlaySound(Constants.SND_MENU_CANCEL);
                        Back();
                    }
                    return this;

                default:
                    // Single-row screens such as Score leave when Confirm is pressed.
                    sound.PlaySound(Constants.SND_MENU_CANCEL);
                    Back();
                    return this;
            }
        }

        private void Back()
        {
            switch (screen)
            {
                case Screens.Top:
                    // Cancel on the top menu does not quit. It only moves the cursor to Quit.
                    cursor = topItems.Length - 1;
                    break;
                case Screens.Character:
                    // Extra Start skipped the Difficulty screen, so it goes back to the top menu.
                    if (topChoice == 1)
                        SetScreen(Screens.Top, topChoice);
                    else
                        SetScreen(Screens.Difficulty, difficulty);
                    break;
                case Screens.Stage:
                case Screens.Spell:
                    SetScreen(Screens.Character, team);
                    break;
                case Screens.SaveReplay:
                    GoToReplays();
                    break;
                case Screens.Overwrite:
                    SetScreen(Screens.SaveReplay, replaySlot + 1);
                    break;
                case Screens.ReplayStage:
                    SetScreen(Screens.Replays, replaySlot);
                    break;
                case Screens.Options:
                    // Settings are written whenever Options is left, by Cancel or by the Back row,
                    // and the cursor returns to Options.
                    GameData.Instance.SaveSettings(null);
                    SetScreen(Screens.Top, 6);
                    break;
                default:
                    // Difficulty, Replays and Score return to the top menu on the row last chosen
                    // there.
                    SetScreen(Screens.Top, topChoice);
                    break;
            }
        }

        private void ChangeValue(int step)
        {
            DataSettings settings = GameData.Instance.dataSettings;
            if (screen == Screens.Score)
                difficulty = (difficulty + step + 4) % 4;
            else if (screen == Screens.Options && cursor == 0)
            {
                settings.windowed = !settings.windowed;
                // The window mode is applied at once, not when leaving Options.
                graphics.CheckForFullscreen();
            }
            else if (screen == Screens.Options && cursor == 1)
                GameData.Instance.SetBGMVolume(Math.Min(100, Math.Max(0, settings.bgmVolume + 10 * step)));
            else if (screen == Screens.Options && cursor == 2)
                settings.seVolume = Math.Min(100, Math.Max(0, settings.seVolume + 10 * step));
            else
                return;
            sound.PlaySound(Constants.SND_MENU_MOVE);
        }

        private void SetScreen(Screens newScreen, int newCursor)
        {
            screen = newScreen;
            cursor = newCursor;
        }

        private void SetUpGame(int stage, bool practice)
        {
            GameData.Instance.DifficultySetting = (GameData.Difficulty)difficulty;
            GameData.Instance.CurrentCharacter = teams[team];
            GameData.Instance.CurrentStage = stage;
            GameData.Instance.IsPractice = practice;
            // Cleared so a replay flag set earlier by PlayReplay does not carry into a new game.
            GameData.Instance.IsPlayingReplay = false;
        }

        private IGameState UpdateName()
        {
            Keys key = input.GetCurrentTriggeredKey();
            if (key == Keys.Enter)
            {
                sound.PlaySound(Constants.SND_MENU_SELECT);
                // An empty name leaves the entry's name unchanged. Either way the score is saved
                // and the save-replay screen follows.
                if (name != "")
                {
                    GameData.Instance.dataScore.scoreboards[difficulty].Entries[entryRank].Name = name;
                    GameData.Instance.dataScore.lastUsedName = name;
                }
                GameData.Instance.SaveScore(null);
                SetScreen(Screens.SaveReplay, 0);
            }
            else if (key == Keys.Back && name.Length > 0)
            {
                sound.PlaySound(Constants.SND_MENU_CANCEL);
                name = name.Substring(0, name.Length - 1);
            }
            else if (input.keyNames.ContainsKey(key) && name.Length < NAME_LENGTH)
            {
                sound.PlaySound(Constants.SND_MENU_MOVE);
                name += input.keyNames[key];
            }
            return this;
        }

        private IGameState UpdateBindKey()
        {
            Keys key = input.GetCurrentTriggeredKey();
            // Waits on this screen until a key is pressed.
            if (key == Keys.None)
                return this;
            sound.PlaySound(Constants.SND_MENU_SELECT);
            DataSettings settings = GameData.Instance.dataSettings;
            // The cursor is still on the chosen key row, so row 3 maps to Up and row 11 to
            // SkipDialogue.
            switch (boundKeys[cursor - OPTION_KEYS])
            {
                case GameKeys.Up: settings.keyUp = (int)key; break;
                case GameKeys.Down: settings.keyDown = (int)key; break;
                case GameKeys.Left: settings.keyLeft = (int)key; break;
                case GameKeys.Right: settings.keyRight = (int)key; break;
                case GameKeys.Fire: settings.keyFire = (int)key; break;
                case GameKeys.Focus: settings.keyFocus = (int)key; break;
                case GameKeys.Wipe: settings.keyWipe = (int)key; break;
                case GameKeys.Switch: settings.keySwitch = (int)key; break;
                case GameKeys.SkipDialogue: settings.keySkipDialogue = (int)key; break;
            }
            screen = Screens.Options;
            return this;
        }

        #endregion

        #region Replays

        private static string ReplayFile(int slot)
        {
            // Slot 0 gives replay01.rpy and slot 9 gives replay10.rpy. The path is relative, so it
            // resolves against the working folder.
            return "replay" + (slot + 1).ToString("00") + ".rpy";
        }

        private void LoadReplayHeaders()
        {
            replayHeaders = new GameReplay.ReplayHeader?[REPLAY_SLOTS];
            for (int i = 0; i < REPLAY_SLOTS; i++)
            {
                if (!File.Exists(ReplayFile(i)))
                    continue;
                // A file that fails to load is logged and its slot stays null, so it lists as
                // empty and can be overwritten.
                try
                {
                    replayHeaders[i] = GameReplay.LoadReplayHeader(null, ReplayFile(i));
                }
                catch (Exception e)
                {
                    Tools.WriteErrorReport("Error loading replay " + ReplayFile(i) + ": " + e.Message);
                }
            }
        }

        private void SaveReplay(int slot)
        {
            GameReplay replay = input.Replay;
            // Uses the typed name, or the last used name when none was typed this time.
            replay.name = name != "" ? name : GameData.Instance.dataScore.lastUsedName;
            replay.date = DateTime.Now;
            replay.SaveReplay(null, ReplayFile(slot));
            // Headers are reread so the new entry shows, and the cursor lands on the slot just
            // saved.
            LoadReplayHeaders();
            SetScreen(Screens.Replays, slot);
        }

        private IGameState PlayReplay(int stage)
        {
            GameReplay replay = new GameReplay();
            // Difficulty and the practice flag come from the file, while the stage comes from the
            // chosen row.
            replay.LoadReplay(null, ReplayFile(replaySlot));
            GameData.Instance.IsPlayingReplay = true;
            GameData.Instance.DifficultySetting = replay.difficulty;
            GameData.Instance.IsPractice = replay.isPractice;
            GameData.Instance.CurrentStage = stage;
            input.SetReplay(replay);
            StateGameplay state = new StateGameplay();
            state.Initialize(graphics, input, text, sound);
            return state;
        }

        #endregion

        #region Draw

        public void Draw()
        {
            // Every screen is drawn inside this one sprite batch.
            graphics.Sprite.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            switch (screen)
            {
                case Screens.Top:
                    text.DrawText(GameFonts.Mono28, "CALL", 320, 80, TextAlign.Center);
                    DrawList(topItems, 240, 180);
                    break;
                case Screens.Difficulty:
                    DrawTitle(topItems[topChoice] + " - Difficulty");
                    DrawList(difficultyNames, 240, 180);
                    break;
                case Screens.Character:
                    DrawTitle(topItems[topChoice] + " - " + difficultyNames[difficulty]);
                    string[] names = new string[teams.Length];
                    for (int i = 0; i < teams.Length; i++)
                        names[i] = GameData.Instance.GetProperties(teams[i]).Name + " & " + GameData.Instance.GetProperties(teams[i] + 1).Name;
                    DrawList(names, 200, 180);
                    break;
                case Screens.Stage:
                    DrawTitle("Practice - " + difficultyNames[difficulty] + " - " + GameData.Instance.GetProperties(teams[team]).Name);
                    string[] stages = new string[ItemCount()];
                    for (int i = 0; i < stages.Length; i++)
                        stages[i] = "Stage " + (i + 1).ToString().PadRight(4) + GameData.Instance.dataScore.practiceHighscore[teams[team]][i + 1][difficulty].ToString().PadLeft(12);
                    DrawList(stages, 160, 100);
                    break;
                case Screens.Spell:
                    DrawTitle("Spell Practice - " + difficultyNames[difficulty] + " - " + GameData.Instance.GetProperties(teams[team]).Name);
                    DrawSpells();
                    break;
                case Screens.Name:
                    DrawTitle("New high score: rank " + (entryRank + 1));
                    text.DrawText(GameFonts.Mono16_White, "Type your name, then Enter:", 320, 180, TextAlign.Center);
                    text.DrawText(GameFonts.Mono22_Yellow, name + "_", 320, 220, TextAlign.Center);
                    break;
                case Screens.SaveReplay:
                    DrawTitle("Save the replay?");
                    DrawReplays(true);
                    break;
                case Screens.Overwrite:
                    DrawTitle("Overwrite replay " + (replaySlot + 1) + "?");
                    DrawList(new string[] { "Yes", "No" }, 280, 180);
                    break;
                case Screens.Replays:
                    DrawTitle("Replay");
                    DrawReplays(false);
                    break;
                case Screens.ReplayStage:
                    DrawTitle("Replay " + (replaySlot + 1) + " - Stage");
                    GameReplay.ReplayHeader header = replayHeaders[replaySlot].Value;
                    string[] replayStages = new string[ItemCount()];
                    for (int i = 0; i < replayStages.Length; i++)
                        replayStages[i] = "Stage " + (header.firstStage + i).ToString().PadRight(4) + header.stageScores[header.firstStage + i].ToString().PadLeft(12);
                    DrawList(replayStages, 160, 100);
                    break;
                case Screens.Score:
                    DrawScore();
                    break;
                case Screens.Options:
                case Screens.BindKey:
                    DrawOptions();
                    break;
            }
            graphics.Sprite.End();
        }

        private void DrawTitle(string title)
        {
            text.DrawText(GameFonts.Mono22_White, title, 320, 40, TextAlign.Center);
        }

        private void DrawList(string[] items, int x, int y)
        {
            for (int i = 0; i < items.Length; i++)
                text.DrawText(i == cursor ? GameFonts.Mono16_Yellow : GameFonts.Mono16_White, items[i], x, y + 30 * i);
        }

        private void DrawSpells()
        {
            // A window of SPELL_ROWS rows centred on the cursor and clamped to the list. With 40
            // attacks, cursor 5 gives first 0, cursor 20 gives 12, and cursor 39 gives min(31, 24)
            // = 24.
            int first = Math.Max(0, Math.Min(cursor - SPELL_ROWS / 2, ItemCount() - SPELL_ROWS));
            for (int i = first; i < first + SPELL_ROWS; i++)
            {
                GameData.EnemyAtks attack = GameData.EnemyAtks.Test + i;
                string attackName = GameData.Instance.GetProperties(attack).Name;
                // An attack without a display name shows its enum name.
                if (string.IsNullOrEmpty(attackName))
                    attackName = attack.ToString();
                // Shown as times captured over times seen for the current difficulty.
                string counts = GameData.Instance.dataScore.spellTimesCapped[attack][difficulty] + "/" + GameData.Instance.dataScore.spellTimesSeen[attack][difficulty];
                GameFonts font = i == cursor ? GameFonts.Mono16_Yellow : GameFonts.Mono16_White;
                text.DrawText(font, attackName, 30, 90 + 22 * (i - first));
                text.DrawText(font, counts, 610, 90 + 22 * (i - first), TextAlign.Right);
            }
        }

        private void DrawReplays(bool saving)
        {
            // When saving, "Don't save" takes row 0 and each slot moves down one row, matching the
            // cursor-1 used in Confirm.
            int offset = saving ? 1 : 0;
            if (saving)
                text.DrawText(cursor == 0 ? GameFonts.Mono16_Yellow : GameFonts.Mono16_White, "Don't save", 30, 90);
            for (int i = 0; i < REPLAY_SLOTS; i++)
            {
                string line = "No." + (i + 1).ToString("00") + " ";
                if (replayHeaders[i] == null)
                    line += "--------";
                else
                {
                    GameReplay.ReplayHeader h = replayHeaders[i].Value;
                    line += h.name.PadRight(NAME_LENGTH) + " " + GameData.Instance.GetProperties(h.character).Name.PadRight(8)
                        + difficultyNames[(int)h.difficulty].PadRight(7) + h.date.ToString("yyyy-MM-dd") + " "
                        + h.finalScore.ToString().PadLeft(10) + " " + h.firstStage + "-" + h.lastStage
                        + (h.isPractice ? " Practice" : "") + (h.isCompleted ? " Clear" : "");
                }
                text.DrawText(i + offset == cursor ? GameFonts.Mono16_Yellow : GameFonts.Mono16_White, line, 30, 90 + 30 * (i + offset));
            }
        }

        /// <summary>
        /// The score board of the current difficulty, then the games tried and cleared by each team.
        /// </summary>
        private List<string> ScoreLines()
        {
            List<string> lines = new List<string>();
            foreach (DataScore.ScoreEntry e in GameData.Instance.dataScore.scoreboards[difficulty].Entries)
            {
                // Only scoreboard lines have been added so far, so the list count plus one is the
                // rank.
                string line = (lines.Count + 1).ToString().PadLeft(2) + " " + e.Name.PadRight(NAME_LENGTH) + " " + e.Score.ToString().PadLeft(10) + " ";
                // Entries with a zero score show only rank, name and score.
                if (e.Score > 0)
                    line += GameData.Instance.GetProperties(e.Character).Name.PadRight(8) + e.Result.PadRight(3) + e.SpellsCapped.ToString().PadLeft(3) + " " + e.Date.ToString("yyyy-MM-dd");
                lines.Add(line);
            }
            // After the board comes one line per team with its tried and cleared counts on this
            // difficulty.
            foreach (GameData.PlayerChars lead in teams)
                lines.Add(GameData.Instance.GetProperties(lead).Name.PadRight(8) + " Tried " + GameData.Instance.dataScore.diffTried[lead][difficulty].ToString().PadLeft(4)
                    + "  Cleared " + GameData.Instance.dataScore.diffBeaten[lead][difficulty].ToString().PadLeft(4));
            return lines;
        }

        private void DrawScore()
        {
            DrawTitle("Score - " + difficultyNames[difficulty] + "  < >");
            List<string> lines = ScoreLines();
            for (int i = 0; i < lines.Count; i++)
                text.DrawText(i < 10 ? GameFonts.Mono16_White : GameFonts.Mono16_Purple, lines[i], 30, 80 + 24 * i + (i < 10 ? 0 : 20));
        }

        private void DrawOptions()
        {
            DataSettings settings = GameData.Instance.dataSettings;
            List<string> items = new List<string>();
            items.Add("Screen      " + (settings.windowed ? "Windowed" : "Full screen"));
            items.Add("BGM volume  " + settings.bgmVolume);
            items.Add("SE volume   " + settings.seVolume);
            for (int i = 0; i < boundKeys.Length; i++)
            {
                // While binding, the row being rebound reads "press a key".
                string key = (screen == Screens.BindKey && cursor == OPTION_KEYS + i) ? "press a key" : settings.GetKeyBind(boundKeys[i]).ToString();
                items.Add(boundKeys[i].ToString().PadRight(12) + key);
            }
            items.Add("Back");
            DrawTitle("Options");
            // The row order matches the cursor indices used in Confirm and ChangeValue: screen,
            // BGM, SE, the keys, then Back.
            DrawList(items.ToArray(), 180, 80);
        }

        #endregion

        public void Dispose() { }
    }
}
