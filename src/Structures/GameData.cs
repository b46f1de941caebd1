/*
 * Holds the game-wide state as one lazily created shared object: difficulty, selected character,
 * stage, play-mode flags, two random generators, score and settings data, and fixed tables of
 * character and attack properties. Initialize must run before most members, because it builds the
 * two tables, creates the score and settings objects and the random generators, and sets the
 * defaults. GetCurrentAttacks chooses an attack sequence from difficulty, stage and the lead
 * character, using GetLeadCharacter to map each partner character onto a lead. GetProperties then
 * looks up each attack's time, HP, bonus and name. The bonus methods derive score values from
 * stage and difficulty, and CheckExtraLife compares a score change against doubling thresholds.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using DALBEREN.Call.Core;



namespace DALBEREN.Call.Structures
{
	public class GameData
	{
		/// <summary>
		/// The underlying values run from 0 to 3. Extra makes GetCurrentAttacks ignore the stage,
		/// and makes the clear, graze and item bonuses use fixed values.
		/// </summary>
		public enum Difficulty : int
		{
			Easy = 0,
			Normal,
			Hard,
			Extra
		};
		/// <summary>
		/// Values 0 to 7 index characterList, which is allocated with exactly 8 slots, so adding a
		/// character also means growing that array. Sinu, Wendy, Wilson and Charon are paired with
		/// a lead by GetLeadCharacter and copy that lead's stats.
		/// </summary>
		public enum PlayerChars : int
		{
			Garrick = 0,
			Sinu,
			Maurice,
			Wendy,
			Melanie,
			Wilson,
			Lin,
			Charon
		};

		/// <summary>
		/// Each value is an index into spellList. End is not an attack but the count used to size
		/// spellList, so new attacks must be placed before it. None, and any value that
		/// InitializeAttacks never sets, keeps the AttackProps defaults: 60 time, 1000 HP, no name
		/// and no bonus.
		/// </summary>
		public enum EnemyAtks : int
		{
			None = 0,
			Test,

			Sin1, SinS1,
			Gar1, GarS1, Gar2, GarS2, GarS3,
			Wen1, WenS1,
			Mau1, MauS1, Mau2, MauS2, MauS3,
			Wil1, WilS1,
			Mel1, MelS1, Mel2, MelS2, MelS3,
			Cha1, ChaS1,
			Lin1, LinS1, Lin2, LinS2, LinS3,

			Ale1, AleS1, Ale2, AleS2, Ale3, AleS3,
			Nat1, NatS1, Nat2, NatS2, Nat3, NatS3, NatS4,
			Sar1, SarS1, Sar2, SarS2, Sar3, SarS3, Sar4, SarS4,

			EnmS1, Enm1, EnmS2, Enm2, EnmS3, Enm3, EnmS4, EnmS5,
			Rom1, RomS1, Rom2, RomS2, Rom3, RomS3, Rom4, RomS4, Rom5, RomS5,
			Lil1, LilS1, Lil2, LilS2, Lil3, LilS3, Lil4, LilS4, Lil5, LilS5,
			LilS6, Edg1, EdgS1, Edg2, EdgS2, Edg3, EdgS3, Edg4, EdgS4, Edg5, EdgS5,
			EdgS6, EdgS7,

			Enx1, EnxS1, EnxS2, Enx2, EnxS3,

			Her1, HerS1, Her2, HerS2, Her3, HerS3, Her4, HerS4, Her5, HerS5,
			Her6, HerS6, Her7, HerS7, HerS8, HerS9,

			End
		};

		/// <summary>
		/// The thresholds rise in ascending order and double each step from 500000. The final
		/// Int64.MaxValue entry lets CheckExtraLife find a threshold above any score lower than the
		/// maximum. CheckExtraLife stops at the first threshold above the old score, so the
		/// ascending order must be kept.
		/// </summary>
		private static long[] extraLivesScores = new long[13] {
			500000L, 1000000L, 2000000L, 4000000L, 8000000L, 16000000L, 32000000L, 
			64000000L, 128000000L, 256000000L, 512000000L, 1024000000L, Int64.MaxValue
		};

		/// <summary>
		/// Indexed by (int)EnemyAtks, with a length of EnemyAtks.End. It is null until Initialize
		/// runs.
		/// </summary>
		private AttackProps[] spellList;
		/// <summary>
		/// Indexed by (int)PlayerChars. It is null until Initialize runs.
		/// </summary>
		private CharacterProps[] characterList;

		/// <summary>
		/// Both data objects are null until Initialize runs. The key, button, volume and save
		/// wrappers below dereference them without checking.
		/// </summary>
		public DataScore dataScore;
		public DataSettings dataSettings;
		public StorageDevice storageDevice;

		public Difficulty DifficultySetting { get; set; }
		public PlayerChars CurrentCharacter { get; set; }
		/// <summary>
		/// GetCurrentAttacks handles stages 1 through 10; any other stage outside Extra gives an
		/// empty attack list. The bonus formulas scale linearly with this value.
		/// </summary>
		public int CurrentStage { get; set; }
		public bool IsDialogueShowing { get; set; }
		public bool IsPractice { get; set; }
		public bool IsPlayingReplay { get; set; }

		public bool IsInitialized { get; private set; }
		/// <summary>
		/// This generator is reseeded through ResetGameRandom. A System.Random built with the same
		/// seed yields the same sequence, so storing the seed allows a run to be repeated.
		/// </summary>
		public Random GameRandom { get; private set; }
		/// <summary>
		/// General-purpose generator, created unseeded. ResetGameRandom() draws new seeds for
		/// GameRandom from it.
		/// </summary>
		public Random Random { get; private set; }

		private static GameData gameDataObject;
		/// <summary>
		/// Creates the instance on first access. The private constructor only clears IsInitialized,
		/// so the tables and data objects stay null until Initialize is called.
		/// </summary>
		public static GameData Instance
		{
			get
			{
				if (gameDataObject == null)
				{
					gameDataObject = new GameData();
				}

				return gameDataObject;
			}
		}
		private GameData()
		{
			IsInitialized = false;
		}

		/// <summary>
		/// The tables are built first so that later lookups see filled arrays. Score and settings
		/// objects are always created, but loading from the container happens only when File.Exists
		/// finds the file. Otherwise each object keeps whatever a new instance holds. Both
		/// generators are created last, so calling ResetGameRandom before Initialize hits a null
		/// Random.
		/// </summary>
		public void Initialize(StorageContainer container)
		{
			// Initialize static data
			DifficultySetting = Difficulty.Normal;
			InitializeCharacters();
			InitializeAttacks();

			// Read scores
			String fFile = "score.dat";
			dataScore = new DataScore();
			if (File.Exists(fFile))
				dataScore.LoadScore(container);

			// Read settings
			fFile = "settings.dat";
			dataSettings = new DataSettings();
			if (File.Exists(fFile))
				dataSettings.LoadSettings(container);

			CurrentCharacter = PlayerChars.Garrick;
			CurrentStage = 1;
			IsDialogueShowing = false;
			IsPractice = false;
			IsInitialized = true;

			// Initialize random number generator
			Random = new Random();
			GameRandom = new Random();
		}
		public int ResetGameRandom()
		{
			// The seed falls in the range 0 to 9999. It is returned so the caller can keep it and
			// later pass it to the overload below, which recreates the same GameRandom sequence.
			int seed = Random.Next(10000);
			GameRandom = new Random(seed);
			return seed;
		}
		/// <summary>
		/// Replaces GameRandom with a generator seeded from a known value, for example one returned
		/// earlier by ResetGameRandom(). Any instance previously read from GameRandom is not
		/// affected.
		/// </summary>
		public void ResetGameRandom(int seed)
		{
			GameRandom = new Random(seed);
		}

		/// <summary>
		/// Passes straight through to dataSettings, so Initialize must have run. Settings changed
		/// through SetBGMVolume are written only when this is called.
		/// </summary>
		public void SaveSettings(StorageContainer container)
		{
			dataSettings.SaveSettings(container);
		}
		public void SaveScore(StorageContainer container)
		{
			dataScore.SaveScore(container);
		}

		/// <summary>
		/// The four lead characters get explicit values. Each partner then copies its lead's three
		/// values: Sinu from Garrick, Wendy from Maurice, Wilson from Melanie, Charon from Lin. For
		/// example, Sinu ends up with 4.5, 2.25 and 1.25. The values are copied once here, so a
		/// later change to a lead does not reach its partner. The leads must therefore be filled in
		/// before the partners.
		/// </summary>
		private void InitializeCharacters()
		{
			characterList = new CharacterProps[8];
			for (int i = 0; i < characterList.Length; i++)
			{
				characterList[i] = new CharacterProps();
			}

			int n = (int)PlayerChars.Garrick;
			characterList[n].Name = "Garrick";
			characterList[n].SpeedNormal = 4.5f;
			characterList[n].SpeedFocus = 2.25f;
			characterList[n].ChargeFactor = 1.25f;

			n = (int)PlayerChars.Maurice;
			characterList[n].Name = "Maurice";
			characterList[n].SpeedNormal = 3.7f;
			characterList[n].SpeedFocus = 1.505f;
			characterList[n].ChargeFactor = 0.75f;

			n = (int)PlayerChars.Melanie;
			characterList[n].Name = "Melanie";
			characterList[n].SpeedNormal = 4.1f;
			characterList[n].SpeedFocus = 1.75f;
			characterList[n].ChargeFactor = 1.125f;

			n = (int)PlayerChars.Lin;
			characterList[n].Name = "Lin";
			characterList[n].SpeedNormal = 3.3f;
			characterList[n].SpeedFocus = 2.0f;
			characterList[n].ChargeFactor = 0.875f;

			n = (int)PlayerChars.Sinu;
			characterList[n].Name = "Sinu";
			// Reads Garrick's slot, which is set above; moving this block earlier would copy zero
			// values.
			characterList[n].SpeedNormal = characterList[(int)PlayerChars.Garrick].SpeedNormal;
			characterList[n].SpeedFocus = characterList[(int)PlayerChars.Garrick].SpeedFocus;
			characterList[n].ChargeFactor = characterList[(int)PlayerChars.Garrick].ChargeFactor;

			n = (int)PlayerChars.Wendy;
			characterList[n].Name = "Wendy";
			characterList[n].SpeedNormal = characterList[(int)PlayerChars.Maurice].SpeedNormal;
			characterList[n].SpeedFocus = characterList[(int)PlayerChars.Maurice].SpeedFocus;
			characterList[n].ChargeFactor = characterList[(int)PlayerChars.Maurice].ChargeFactor;

			n = (int)PlayerChars.Wilson;
			characterList[n].Name = "Wilson";
			characterList[n].SpeedNormal = characterList[(int)PlayerChars.Melanie].SpeedNormal;
			characterList[n].SpeedFocus = characterList[(int)PlayerChars.Melanie].SpeedFocus;
			characterList[n].ChargeFactor = characterList[(int)PlayerChars.Melanie].ChargeFactor;

			n = (int)PlayerChars.Charon;
			characterList[n].Name = "Charon";
			characterList[n].SpeedNormal = characterList[(int)PlayerChars.Lin].SpeedNormal;
			characterList[n].SpeedFocus = characterList[(int)PlayerChars.Lin].SpeedFocus;
			characterList[n].ChargeFactor = characterList[(int)PlayerChars.Lin].ChargeFactor;
		}
		/// <summary>
		/// Every slot gets its own AttackProps first, so unset attacks hold defaults instead of
		/// null. Two-argument Set calls give unnamed attacks with no bonus. Four-argument calls
		/// give named attacks whose stored bonus is the given number times 25; for example, SinS1's
		/// 6500 becomes 162500. An HP of 1, used by EdgS6 and HerS8, is what isSurvival tests for.
		/// </summary>
		private void InitializeAttacks()
		{
			spellList = new AttackProps[(int)EnemyAtks.End];
			for (int i = 0; i < spellList.Length; i++)
			{
				spellList[i] = new AttackProps();
			}
			
			spellList[(int)EnemyAtks.Test].Set(99, 5000);

			spellList[(int)EnemyAtks.Sin1].Set(20, 1600);
			spellList[(int)EnemyAtks.SinS1].Set(40, 2200, 6500, "Tropical Rainforest");
			spellList[(int)EnemyAtks.Wen1].Set(20, 1600);
			spellList[(int)EnemyAtks.WenS1].Set(40, 2200, 6500, "Secret Manuscript");
			spellList[(int)EnemyAtks.Wil1].Set(20, 2000);
			spellList[(int)EnemyAtks.WilS1].Set(40, 2200, 6500, "Formal Reception");
			spellList[(int)EnemyAtks.Cha1].Set(20, 1600);
			spellList[(int)EnemyAtks.ChaS1].Set(40, 2200, 6500, "Ixion's Punishment");

			spellList[(int)EnemyAtks.Gar1].Set(30, 1500);
			spellList[(int)EnemyAtks.GarS1].Set(60, 2100, 10000, "Fox Hunt");
			spellList[(int)EnemyAtks.Gar2].Set(30, 1500);
			spellList[(int)EnemyAtks.GarS2].Set(60, 2200, 12000, "Piranha Swarm - Bloody River");
			spellList[(int)EnemyAtks.GarS3].Set(60, 2500, 15000, "Tsavo Maneaters");
			spellList[(int)EnemyAtks.Lin1].Set(30, 1500);
			spellList[(int)EnemyAtks.LinS1].Set(60, 1700, 10000, "Tao Yin Exercise");
			spellList[(int)EnemyAtks.Lin2].Set(25, 2000);
			spellList[(int)EnemyAtks.LinS2].Set(60, 2100, 12000, "Suns of Xi He");
			spellList[(int)EnemyAtks.LinS3].Set(60, 2600, 15000, "Protection of Tian Long");
			spellList[(int)EnemyAtks.Mel1].Set(30, 1800);
			spellList[(int)EnemyAtks.MelS1].Set(60, 2100, 10000, "Hermetic Sign");
			spellList[(int)EnemyAtks.Mel2].Set(30, 1800);
			spellList[(int)EnemyAtks.MelS2].Set(60, 2300, 12000, "Poisoned Elixir");
			spellList[(int)EnemyAtks.MelS3].Set(60, 2750, 15000, "Forbidden Transmutation");
			spellList[(int)EnemyAtks.Mau1].Set(30, 1500);
			spellList[(int)EnemyAtks.MauS1].Set(60, 2000, 10000, "Energy Bolt");
			spellList[(int)EnemyAtks.Mau2].Set(30, 1500);
			spellList[(int)EnemyAtks.MauS2].Set(60, 2500, 12000, "Seal of Babylon");
			spellList[(int)EnemyAtks.MauS3].Set(60, 2750, 15000, "Slaughter of the Telchines");

			spellList[(int)EnemyAtks.Ale1].Set(30, 1500);
			spellList[(int)EnemyAtks.AleS1].Set(60, 2800, 12500, "Electromagnetic Field");
			spellList[(int)EnemyAtks.Ale2].Set(30, 1500);
			spellList[(int)EnemyAtks.AleS2].Set(60, 2500, 15000, "Particle-Wave Duality");
			spellList[(int)EnemyAtks.Ale3].Set(30, 1500);
			spellList[(int)EnemyAtks.AleS3].Set(60, 3300, 20000, "Hydrogen Fluoride Laser");
			spellList[(int)EnemyAtks.Nat1].Set(30, 1200);
			spellList[(int)EnemyAtks.NatS1].Set(60, 2500, 15000, "Cold Snap");
			spellList[(int)EnemyAtks.Nat2].Set(30, 1500);
			spellList[(int)EnemyAtks.NatS2].Set(60, 2500, 17500, "Icicle Storm");
			spellList[(int)EnemyAtks.Nat3].Set(30, 1500);
			spellList[(int)EnemyAtks.NatS3].Set(60, 2800, 20000, "Pykrete Fortress");
			spellList[(int)EnemyAtks.NatS4].Set(60, 3500, 25000, "Diamond Dust");
			spellList[(int)EnemyAtks.Sar1].Set(30, 1500);
			spellList[(int)EnemyAtks.SarS1].Set(60, 2500, 20000, "Seance Initiation");
			spellList[(int)EnemyAtks.Sar2].Set(30, 1500);
			spellList[(int)EnemyAtks.SarS2].Set(60, 2500, 22500, "Astral Projection");
			spellList[(int)EnemyAtks.Sar3].Set(30, 1500);
			spellList[(int)EnemyAtks.SarS3].Set(60, 1800, 25000, "Out-of-Body Experience");
			spellList[(int)EnemyAtks.Sar4].Set(30, 1500);
			spellList[(int)EnemyAtks.SarS4].Set(60, 3500, 30000, "Possessed by Pazuzu");

			spellList[(int)EnemyAtks.EnmS1].Set(60, 1800, 24000, "Shinigami Hand");
			spellList[(int)EnemyAtks.Enm1].Set(30, 1500);
			spellList[(int)EnemyAtks.EnmS2].Set(60, 2500, 26000, "Raijin Thunder");
			spellList[(int)EnemyAtks.Enm2].Set(30, 1500);
			spellList[(int)EnemyAtks.EnmS3].Set(60, 2700, 28000, "Luminous Amaterasu");
			spellList[(int)EnemyAtks.Enm3].Set(30, 2000);
			spellList[(int)EnemyAtks.EnmS4].Set(60, 2500, 30000, "Yamata no Orochi");
			spellList[(int)EnemyAtks.EnmS5].Set(60, 3200, 38000, "Rage of Izanami");
			spellList[(int)EnemyAtks.Rom1].Set(30, 1500);
			spellList[(int)EnemyAtks.RomS1].Set(60, 2500, 29000, "Forgotten Ophiuchus");
			spellList[(int)EnemyAtks.Rom2].Set(30, 1500);
			spellList[(int)EnemyAtks.RomS2].Set(60, 2750, 31000, "Cardinal Grand Cross");
			spellList[(int)EnemyAtks.Rom3].Set(30, 2000);
			spellList[(int)EnemyAtks.RomS3].Set(60, 3500, 33000, "Meteor Shower");
			spellList[(int)EnemyAtks.Rom4].Set(30, 2000);
			spellList[(int)EnemyAtks.RomS4].Set(60, 3000, 35000, "Sloan Great Wall");
			spellList[(int)EnemyAtks.Rom5].Set(30, 750);
			spellList[(int)EnemyAtks.RomS5].Set(60, 3500, 40000, "Mastab Bagalgal - The Great Twins");
			spellList[(int)EnemyAtks.Lil1].Set(30, 2200);
			spellList[(int)EnemyAtks.LilS1].Set(60, 3200, 32000, "Air Soul - Hazy Sylph");
			spellList[(int)EnemyAtks.Lil2].Set(30, 2200);
			spellList[(int)EnemyAtks.LilS2].Set(60, 3400, 34000, "Earth Soul - Gnome's Pillars");
			spellList[(int)EnemyAtks.Lil3].Set(30, 1500);
			spellList[(int)EnemyAtks.LilS3].Set(60, 3500, 36000, "Fire Soul - Salamander Fury");
			spellList[(int)EnemyAtks.Lil4].Set(30, 1500);
			spellList[(int)EnemyAtks.LilS4].Set(60, 3200, 38000, "Water Soul - Undine Tsunami");
			spellList[(int)EnemyAtks.Lil5].Set(30, 2500);
			spellList[(int)EnemyAtks.LilS5].Set(60, 2900, 40000, "Elemental Vortex - Gaia's Wrath");
			spellList[(int)EnemyAtks.LilS6].Set(60, 3500, 50000, "Petal Hurricane - Perfect Storm");
			spellList[(int)EnemyAtks.Edg1].Set(30, 1800);
			spellList[(int)EnemyAtks.EdgS1].Set(60, 3000, 60000, "Smoke and Mirrors");
			spellList[(int)EnemyAtks.Edg2].Set(30, 1800);
			spellList[(int)EnemyAtks.EdgS2].Set(60, 2800, 62000, "Solid-Through-Solid Illusion");
			spellList[(int)EnemyAtks.Edg3].Set(30, 1300);
			spellList[(int)EnemyAtks.EdgS3].Set(60, 2900, 64000, "Houdini's Escape");
			spellList[(int)EnemyAtks.Edg4].Set(30, 1800);
			spellList[(int)EnemyAtks.EdgS4].Set(60, 3000, 66000, "Box of Mysteries");
			spellList[(int)EnemyAtks.Edg5].Set(30, 1800);
			spellList[(int)EnemyAtks.EdgS5].Set(60, 3000, 68000, "Secret - Magician's Oath");
			// HP is 1 here, so isSurvival reports true for this attack.
			spellList[(int)EnemyAtks.EdgS6].Set(40, 1, 60000, "Great Disappearance Trick");
			spellList[(int)EnemyAtks.EdgS7].Set(90, 9000, 100000, "Ultimate Revelation - Illusion of Death");

			spellList[(int)EnemyAtks.Enx1].Set(30, 2000);
			spellList[(int)EnemyAtks.EnxS1].Set(60, 2000, 70000, "Amenoukashi");
			spellList[(int)EnemyAtks.EnxS2].Set(60, 2500, 75000, "Susanowo Cyclone");
			spellList[(int)EnemyAtks.Enx2].Set(30, 1200);
			spellList[(int)EnemyAtks.EnxS3].Set(60, 3000, 80000, "Kusanagi-no-Tsurugi");

			spellList[(int)EnemyAtks.Her1].Set(30, 2000);
			spellList[(int)EnemyAtks.HerS1].Set(60, 3000, 92500, "Garden of Eden");
			spellList[(int)EnemyAtks.Her2].Set(30, 2000);
			spellList[(int)EnemyAtks.HerS2].Set(60, 3250, 95000, "Wheels of Merkabah");
			spellList[(int)EnemyAtks.Her3].Set(30, 2000);
			spellList[(int)EnemyAtks.HerS3].Set(60, 2750, 97500, "Safe Haven - Heavenly Retribution");
			spellList[(int)EnemyAtks.Her4].Set(30, 2000);
			spellList[(int)EnemyAtks.HerS4].Set(60, 3000, 100000, "Light of Purity");
			spellList[(int)EnemyAtks.Her5].Set(30, 2000);
			spellList[(int)EnemyAtks.HerS5].Set(60, 3500, 102500, "Sword of Michael");
			spellList[(int)EnemyAtks.Her6].Set(30, 2000);
			spellList[(int)EnemyAtks.HerS6].Set(60, 3000, 105000, "Original Sin - Serpent's Temptation");
			spellList[(int)EnemyAtks.Her7].Set(30, 2000);
			spellList[(int)EnemyAtks.HerS7].Set(60, 3500, 107500, "Final Judgement");
			// HP of 1, which isSurvival treats as a survival attack.
			spellList[(int)EnemyAtks.HerS8].Set(45, 1, 100000, "Rapture");
			spellList[(int)EnemyAtks.HerS9].Set(90, 9000, 200000, "Book of Apocalypse - End of Days");
		}

		/// <summary>
		/// Delegates to dataSettings and fails with a null reference before Initialize.
		/// </summary>
		public Keys GetKeyBind(GameKeys gkey)
		{
			return dataSettings.GetKeyBind(gkey);
		}
		public GamePadButtonsEnum GetButtonBind(GameKeys gkey)
		{
			return dataSettings.GetButtonBind(gkey);
		}

		/// <summary>
		/// Uses the current DifficultySetting and returns the same result as the two-argument
		/// overload.
		/// </summary>
		public AttackProps GetProperties(EnemyAtks attack)
		{
			return GetProperties(attack, DifficultySetting);
		}
		/// <summary>
		/// Returns the AttackProps object held in spellList rather than a new one. Since Set is
		/// public, a caller that calls Set on the result changes the shared table. A value outside
		/// 0 to End-1 throws IndexOutOfRangeException.
		/// </summary>
		public AttackProps GetProperties(EnemyAtks attack, Difficulty diff)
		{
			return spellList[(int)attack];
		}
		/// <summary>
		/// Returns the shared CharacterProps held in the table. Its setters are public, so changes
		/// made through it persist for every later caller.
		/// </summary>
		public CharacterProps GetProperties(PlayerChars c)
		{
			return characterList[(int)c];
		}

		/// <summary>
		/// Builds a new list on each call, ordered by the Add calls. Extra ignores the stage and
		/// uses secondPart to choose between the Enx set and the Her set. Stages 1 to 3 depend on
		/// both the lead character and secondPart, while stages 4 to 10 ignore secondPart and
		/// return the same list either way. For example, Wendy on stage 2 with secondPart true maps
		/// to lead Maurice and gets Gar1, GarS1, Gar2, GarS2.
		/// </summary>
		public List<EnemyAtks> GetCurrentAttacks(bool secondPart)
		{
			List<EnemyAtks> atkList = new List<EnemyAtks>();
			if (DifficultySetting == Difficulty.Extra)
			{
				if (!secondPart)
				{
					atkList.Add(EnemyAtks.Enx1);
					atkList.Add(EnemyAtks.EnxS1);
					atkList.Add(EnemyAtks.EnxS2);
					atkList.Add(EnemyAtks.Enx2);
					atkList.Add(EnemyAtks.EnxS3);
				}
				else
				{
					atkList.Add(EnemyAtks.Her1);
					atkList.Add(EnemyAtks.HerS1);
					atkList.Add(EnemyAtks.Her2);
					atkList.Add(EnemyAtks.HerS2);
					atkList.Add(EnemyAtks.Her3);
					atkList.Add(EnemyAtks.HerS3);
					atkList.Add(EnemyAtks.Her4);
					atkList.Add(EnemyAtks.HerS4);
					atkList.Add(EnemyAtks.Her5);
					atkList.Add(EnemyAtks.HerS5);
					atkList.Add(EnemyAtks.Her6);
					atkList.Add(EnemyAtks.HerS6);
					atkList.Add(EnemyAtks.Her7);
					atkList.Add(EnemyAtks.HerS7);
					atkList.Add(EnemyAtks.HerS8);
					atkList.Add(EnemyAtks.HerS9);
				}
			}
			else
			{
				switch (CurrentStage)
				{
					case 1:
						// Partners are mapped to their lead, so only the four lead cases are
						// needed. The first part here has a single unnamed attack and the second
						// part has three entries.
						switch (GetLeadCharacter())
						{
							case PlayerChars.Garrick:
								if (!secondPart)
								{
									atkList.Add(EnemyAtks.Cha1);
								}
								else
								{
									atkList.Add(EnemyAtks.Lin1);
									atkList.Add(EnemyAtks.LinS1);
									atkList.Add(EnemyAtks.LinS2);
								}
								break;
							case PlayerChars.Maurice:
								if (!secondPart)
								{
									atkList.Add(EnemyAtks.Wil1);
								}
								else
								{
									atkList.Add(EnemyAtks.Mel1);
									atkList.Add(EnemyAtks.MelS1);
									atkList.Add(EnemyAtks.MelS2);
								}
								break;
							case PlayerChars.Melanie:
								if (!secondPart)
								{
									atkList.Add(EnemyAtks.Sin1);
								}
								else
								{
									atkList.Add(EnemyAtks.Gar1);
									atkList.Add(EnemyAtks.GarS1);
									atkList.Add(EnemyAtks.GarS2);
								}
								break;
							case PlayerChars.Lin:
								if (!secondPart)
								{
									atkList.Add(EnemyAtks.Wen1);
								}
								else
								{
									atkList.Add(EnemyAtks.Mau1);
									atkList.Add(EnemyAtks.MauS1);
									atkList.Add(EnemyAtks.MauS2);
								}
								break;
						}
						break;

					case 2:
						// On stage 2 the first part gains a named attack, and the second part has
						// two unnamed and two named entries.
						switch (GetLeadCharacter())
						{
							case PlayerChars.Garrick:
								if (!secondPart)
								{
									atkList.Add(EnemyAtks.Wen1);
									atkList.Add(EnemyAtks.WenS1);
								}
								else
								{
									atkList.Add(EnemyAtks.Mau1);
									atkList.Add(EnemyAtks.MauS1);
									atkList.Add(EnemyAtks.Mau2);
									atkList.Add(EnemyAtks.MauS2);
								}
								break;
							case PlayerChars.Maurice:
								if (!secondPart)
								{
									atkList.Add(EnemyAtks.Sin1);
									atkList.Add(EnemyAtks.SinS1);
								}
								else
								{
									atkList.Add(EnemyAtks.Gar1);
									atkList.Add(EnemyAtks.GarS1);
									atkList.Add(EnemyAtks.Gar2);
									atkList.Add(EnemyAtks.GarS2);
								}
								break;
							case PlayerChars.Melanie:
								if (!secondPart)
								{
									atkList.Add(EnemyAtks.Cha1);
									atkList.Add(EnemyAtks.ChaS1);
								}
								else
								{
									atkList.Add(EnemyAtks.Lin1);
									atkList.Add(EnemyAtks.LinS1);
									atkList.Add(EnemyAtks.Lin2);
									atkList.Add(EnemyAtks.LinS2);
								}
								break;
							case PlayerChars.Lin:
								if (!secondPart)
								{
									atkList.Add(EnemyAtks.Wil1);
									atkList.Add(EnemyAtks.WilS1);
								}
								else
								{
									atkList.Add(EnemyAtks.Mel1);
									atkList.Add(EnemyAtks.MelS1);
									atkList.Add(EnemyAtks.Mel2);
									atkList.Add(EnemyAtks.MelS2);
								}
								break;
						}
						break;

					case 3:
						// On stage 3 the second part adds a third named attack from the same set,
						// for example MelS3 for Garrick.
						switch (GetLeadCharacter())
						{
							case PlayerChars.Garrick:
								if (!secondPart)
								{
									atkList.Add(EnemyAtks.Wil1);
									atkList.Add(EnemyAtks.WilS1);
								}
								else
								{
									atkList.Add(EnemyAtks.Mel1);
									atkList.Add(EnemyAtks.MelS1);
									atkList.Add(EnemyAtks.Mel2);
									atkList.Add(EnemyAtks.MelS2);
									atkList.Add(EnemyAtks.MelS3);
								}
								break;
							case PlayerChars.Maurice:
								if (!secondPart)
								{
									atkList.Add(EnemyAtks.Cha1);
									atkList.Add(EnemyAtks.ChaS1);
								}
								else
								{
									atkList.Add(EnemyAtks.Lin1);
									atkList.Add(EnemyAtks.LinS1);
									atkList.Add(EnemyAtks.Lin2);
									atkList.Add(EnemyAtks.LinS2);
									atkList.Add(EnemyAtks.LinS3);
								}
								break;
							case PlayerChars.Melanie:
								if (!secondPart)
								{
									atkList.Add(EnemyAtks.Wen1);
									atkList.Add(EnemyAtks.WenS1);
								}
								else
								{
									atkList.Add(EnemyAtks.Mau1);
									atkList.Add(EnemyAtks.MauS1);
									atkList.Add(EnemyAtks.Mau2);
									atkList.Add(EnemyAtks.MauS2);
									atkList.Add(EnemyAtks.MauS3);
								}
								break;
							case PlayerChars.Lin:
								if (!secondPart)
								{
									atkList.Add(EnemyAtks.Sin1);
									atkList.Add(EnemyAtks.SinS1);
								}
								else
								{
									atkList.Add(EnemyAtks.Gar1);
									atkList.Add(EnemyAtks.GarS1);
									atkList.Add(EnemyAtks.Gar2);
									atkList.Add(EnemyAtks.GarS2);
									atkList.Add(EnemyAtks.GarS3);
								}
								break;
						}
						break;

					// From stage 4 onward, each stage has one fixed sequence regardless of
					// character.
					case 4:
						atkList.Add(EnemyAtks.Ale1);
						atkList.Add(EnemyAtks.AleS1);
						atkList.Add(EnemyAtks.Ale2);
						atkList.Add(EnemyAtks.AleS2);
						atkList.Add(EnemyAtks.Ale3);
						atkList.Add(EnemyAtks.AleS3);
						break;
					case 5:
						atkList.Add(EnemyAtks.Nat1);
						atkList.Add(EnemyAtks.NatS1);
						atkList.Add(EnemyAtks.Nat2);
						atkList.Add(EnemyAtks.NatS2);
						atkList.Add(EnemyAtks.Nat3);
						atkList.Add(EnemyAtks.NatS3);
						atkList.Add(EnemyAtks.NatS4);
						break;
					case 6:
						atkList.Add(EnemyAtks.Sar1);
						atkList.Add(EnemyAtks.SarS1);
						atkList.Add(EnemyAtks.Sar2);
						atkList.Add(EnemyAtks.SarS2);
						atkList.Add(EnemyAtks.Sar3);
						atkList.Add(EnemyAtks.SarS3);
						atkList.Add(EnemyAtks.Sar4);
						atkList.Add(EnemyAtks.SarS4);
						break;
					case 7:
						atkList.Add(EnemyAtks.EnmS1);
						atkList.Add(EnemyAtks.Enm1);
						atkList.Add(EnemyAtks.EnmS2);
						atkList.Add(EnemyAtks.Enm2);
						atkList.Add(EnemyAtks.EnmS3);
						atkList.Add(EnemyAtks.Enm3);
						atkList.Add(EnemyAtks.EnmS4);
						atkList.Add(EnemyAtks.EnmS5);
						break;
					case 8:
						atkList.Add(EnemyAtks.Rom1);
						atkList.Add(EnemyAtks.RomS1);
						atkList.Add(EnemyAtks.Rom2);
						atkList.Add(EnemyAtks.RomS2);
						atkList.Add(EnemyAtks.Rom3);
						atkList.Add(EnemyAtks.RomS3);
						atkList.Add(EnemyAtks.Rom4);
						atkList.Add(EnemyAtks.RomS4);
						atkList.Add(EnemyAtks.Rom5);
						atkList.Add(EnemyAtks.RomS5);
						break;
					case 9:
						atkList.Add(EnemyAtks.Lil1);
						atkList.Add(EnemyAtks.LilS1);
						atkList.Add(EnemyAtks.Lil2);
						atkList.Add(EnemyAtks.LilS2);
						atkList.Add(EnemyAtks.Lil3);
						atkList.Add(EnemyAtks.LilS3);
						atkList.Add(EnemyAtks.Lil4);
						atkList.Add(EnemyAtks.LilS4);
						atkList.Add(EnemyAtks.Lil5);
						atkList.Add(EnemyAtks.LilS5);
						atkList.Add(EnemyAtks.LilS6);
						break;
					case 10:
						atkList.Add(EnemyAtks.Edg1);
						atkList.Add(EnemyAtks.EdgS1);
						atkList.Add(EnemyAtks.Edg2);
						atkList.Add(EnemyAtks.EdgS2);
						atkList.Add(EnemyAtks.Edg3);
						atkList.Add(EnemyAtks.EdgS3);
						atkList.Add(EnemyAtks.Edg4);
						atkList.Add(EnemyAtks.EdgS4);
						atkList.Add(EnemyAtks.Edg5);
						atkList.Add(EnemyAtks.EdgS5);
						atkList.Add(EnemyAtks.EdgS6);
						atkList.Add(EnemyAtks.EdgS7);
						break;
					// Any stage outside 1 to 10 falls through here and returns an empty list.
					default:
						break;
				}
			}
			return atkList;
		}
		/// <summary>
		/// Outside Extra, the bonus grows by 25000 per stage: stage 1 gives 5 * 15000 = 75000, and
		/// stage 10 gives 5 * 60000 = 300000. Extra is fixed at 2500000.
		/// </summary>
		public int GetBonusClear()
		{
			if (DifficultySetting == Difficulty.Extra)
				return 2500000;
			return 5 * (10000 + 5000 * CurrentStage);
		}
		/// <summary>
		/// Integer half of the clear bonus, for example 37500 on stage 1 or 1250000 on Extra.
		/// </summary>
		public int GetBonusLives()
		{
			return GetBonusClear() / 2;
		}
		/// <summary>
		/// Gives 100 on stage 1 and 190 on stage 10, and a fixed 250 on Extra.
		/// </summary>
		public int GetBonusGraze()
		{
			if (DifficultySetting == Difficulty.Extra)
				return 250;

			return 90 + 10 * CurrentStage;
		}
		/// <summary>
		/// The item count is divided by 6 with integer division and then capped by a
		/// stage-dependent limit. On stage 3 the limit is 450 + 225 = 675, so 3000 items give 500
		/// and 6000 items give 1000, capped to 675. Math.Max keeps a stage of 0 or below at the
		/// stage 1 limit of 525. On Extra the cap is 1600.
		/// </summary>
		public int GetBonusItemScore(int scoreBonusItems)
		{
			int limit;
			if (DifficultySetting == Difficulty.Extra)
				limit = 1600;
			else
				limit = 450 + 75 * Math.Max(1, CurrentStage);

			return Math.Min(scoreBonusItems / 6, limit);
		}

		/// <summary>
		/// Partner characters map to their lead, and every lead returns itself. GetCurrentAttacks
		/// branches only on the four leads this returns.
		/// </summary>
		public PlayerChars GetLeadCharacter()
		{
			switch (CurrentCharacter)
			{
				case PlayerChars.Sinu:
					return PlayerChars.Garrick;

				case PlayerChars.Wendy:
					return PlayerChars.Maurice;

				case PlayerChars.Wilson:
					return PlayerChars.Melanie;

				case PlayerChars.Charon:
					return PlayerChars.Lin;
			}
			return CurrentCharacter;
		}

		/// <summary>
		/// The volume is treated as a percentage and divided by 100 for MediaPlayer.Volume, so 50
		/// becomes 0.5f. The integer is also stored in dataSettings but is written to storage only
		/// by SaveSettings.
		/// </summary>
		public void SetBGMVolume(int volume)
		{
			dataSettings.bgmVolume = volume;
			MediaPlayer.Volume = volume / 100.0f;
		}
		/// <summary>
		/// Finds the first threshold above oldscore and returns true only if newscore reaches it.
		/// Only that one threshold is checked, so a jump across several thresholds still yields a
		/// single true. For example, 900000 to 1000000 returns true, and 400000 to 2100000 also
		/// returns true once. An oldscore of Int64.MaxValue matches no threshold and returns false.
		/// </summary>
		public static bool CheckExtraLife(long oldscore, long newscore)
		{
			for (int i = 0; i < extraLivesScores.Length; i++)
			{
				if (oldscore < extraLivesScores[i])
				{
					if (newscore >= extraLivesScores[i])
						return true;
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Describes one enemy attack. An empty Name marks an unnamed attack, and an HP of 1 marks
		/// a survival attack. Values can change only through the two Set overloads.
		/// </summary>
		public class AttackProps
		{
			public String Name { get; private set; }
			public int Bonus { get; private set; }
			public int Time { get; private set; }
			public int HP { get; private set; }
			/// <summary>
			/// These defaults remain for every EnemyAtks slot that InitializeAttacks never sets,
			/// including None.
			/// </summary>
			public AttackProps()
			{
				Name = "";
				Time = 60;
				HP = 1000;
				Bonus = 0;
			}

			/// <summary>
			/// The bonus is stored multiplied by 25, so a bonus of 10000 becomes 250000.
			/// </summary>
			public void Set(int time, int hp, int bonus, String name)
			{
				Name = name;
				Time = time;
				HP = hp;
				Bonus = bonus * 25;
			}
			/// <summary>
			/// Clears Name and Bonus as well, so reusing a named entry with this overload turns it
			/// into an unnamed attack.
			/// </summary>
			public void Set(int time, int hp)
			{
				Name = "";
				Time = time;
				HP = hp;
				Bonus = 0;
			}

			/// <summary>
			/// True exactly when the four-argument Set has stored a non-empty name.
			/// </summary>
			public bool isSpell()
			{
				return Name != "";
			}
			/// <summary>
			/// Tests only for an HP of exactly 1, which is the value InitializeAttacks gives EdgS6
			/// and HerS8.
			/// </summary>
			public bool isSurvival()
			{
				return HP == 1;
			}
		};

		/// <summary>
		/// Plain mutable holder for a character's name, normal and focus speeds, and charge factor.
		/// The table entries are filled in by InitializeCharacters.
		/// </summary>
		public class CharacterProps
		{
			public String Name { get; set; }
			public float SpeedNormal { get; set; }
			public float SpeedFocus { get; set; }
			public float ChargeFactor { get; set; }
		};
	}
};
