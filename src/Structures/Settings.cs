/*
 * Display, volume and input-binding settings with defaults set in the constructor. They are
 * persisted in settings.dat, opened by a plain relative path. LoadSettings and SaveSettings read
 * and write the fields in one fixed order, and that order is the file format: changing one without
 * the other misreads every later field. Failures are passed to Tools.WriteErrorReport and leave
 * any fields not yet read at their previous values. Bindings are stored as ints so the same value
 * can be returned as Keys or as GamePadButtonsEnum.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;

using DALBEREN.Call.Utilities;
using DALBEREN.Call.Core;

namespace DALBEREN.Call.Structures
{
    public class DataSettings
    {
        /// <summary>
        /// When false, SizeScaleFactor is 1.0.
        /// </summary>
        public bool windowed;
        public int scaleSetting;

        /// <summary>
        /// Volume as a percentage. LoadSettings divides bgmVolume by 100 for MediaPlayer.
        /// </summary>
        public int bgmVolume;
        public int seVolume;

        /// <summary>
        /// Binding codes stored as ints. GetKeyBind casts them to Keys and GetButtonBind casts them
        /// to GamePadButtonsEnum.
        /// </summary>
        public int keyUp;
        public int keyDown;
        public int keyLeft;
        public int keyRight;
        public int keyFire;
        public int keyFocus;
        public int keyWipe;
        public int keySwitch;
        public int keySkipDialogue;

        /// <summary>
        /// Not public, but still saved, loaded and returned by both getters.
        /// </summary>
        int keyPause;
        int keyScreenshot;

        /// <summary>
        /// Depends only on windowed: 1.5 in a window, 1.0 otherwise. scaleSetting is not consulted.
        /// </summary>
        public float SizeScaleFactor
        {
            get
            {
                if (!this.windowed)
                    return 1.0f;
                else
                    return 1.5f;
            }
        }

        /// <summary>
        /// Defaults apply until LoadSettings succeeds: fullscreen, scale 1, both volumes at 80,
        /// arrow keys to move, Z to fire and LeftShift to focus.
        /// </summary>
        public DataSettings()
        {
            this.windowed = false;
            this.scaleSetting = 1;

            this.bgmVolume = 80;
            this.seVolume = 80;

            this.keyUp = (int)Keys.Up;
            this.keyDown = (int)Keys.Down;
            this.keyLeft = (int)Keys.Left;
            this.keyRight = (int)Keys.Right;
            this.keyFire = (int)Keys.Z;
            this.keyFocus = (int)Keys.LeftShift;
            this.keyWipe = (int)Keys.X;
            this.keySwitch = (int)Keys.Space;
            this.keyPause = (int)Keys.Q;
            this.keyScreenshot = (int)Keys.Home;
            this.keySkipDialogue = (int)Keys.LeftControl;
        }

        public void LoadSettings(StorageContainer container)
        {
            string filename = "settings.dat";

            BinaryReader reader = null;

            try
            {
                // A missing file throws here and is caught below, so all defaults stay.
                reader = new BinaryReader(File.Open(filename, FileMode.Open));

                // The read order must match SaveSettings. A file shorter than the 57 bytes written
                // there throws partway through, keeping the fields already read and leaving the
                // rest unchanged.
                this.windowed = reader.ReadBoolean();

                this.scaleSetting = reader.ReadInt32();

                this.bgmVolume = reader.ReadInt32();
                this.seVolume = reader.ReadInt32();
                // Music volume is applied as soon as it is read, for example 80 → 0.8. seVolume is
                // only stored.
                MediaPlayer.Volume = this.bgmVolume / 100.0f;

                this.keyUp = reader.ReadInt32();
                this.keyDown = reader.ReadInt32();
                this.keyLeft = reader.ReadInt32();
                this.keyRight = reader.ReadInt32();
                this.keyFire = reader.ReadInt32();
                this.keyFocus = reader.ReadInt32();
                this.keyWipe = reader.ReadInt32();
                this.keySwitch = reader.ReadInt32();
                this.keySkipDialogue = reader.ReadInt32();
                this.keyPause = reader.ReadInt32();
                this.keyScreenshot = reader.ReadInt32();
            }
            catch (Exception e)
            {
                Tools.WriteErrorReport("Error loading settings: " + e.Message);
            }
            finally
            {
                // Closed on both success and failure.
                if (reader != null)
                    reader.Close();
            }
        }

        public void SaveSettings(StorageContainer container)
        {
            string filename = "settings.dat";

            BinaryWriter writer = null;

            try
            {
                // FileMode.Create replaces any existing file.
                writer = new BinaryWriter(File.Open(filename, FileMode.Create));

                // One byte for the bool, then 14 ints of 4 bytes each: 57 bytes in all, in the
                // order LoadSettings expects.
                writer.Write(this.windowed);

                writer.Write(this.scaleSetting);

                writer.Write(this.bgmVolume);
                writer.Write(this.seVolume);

                writer.Write(this.keyUp);
                writer.Write(this.keyDown);
                writer.Write(this.keyLeft);
                writer.Write(this.keyRight);
                writer.Write(this.keyFire);
                writer.Write(this.keyFocus);
                writer.Write(this.keyWipe);
                writer.Write(this.keySwitch);
                writer.Write(this.keySkipDialogue);
                writer.Write(this.keyPause);
                writer.Write(this.keyScreenshot);
            }
            catch (Exception e)
            {
                Tools.WriteErrorReport("Error saving settings: " + e.Message);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Returns the same stored int cast to GamePadButtonsEnum. Any action not listed gets
        /// GamePadButtonsEnum.None.
        /// </summary>
        public GamePadButtonsEnum GetButtonBind(GameKeys gkey)
        {
            switch (gkey)
            {
                case GameKeys.Up:
                    return (GamePadButtonsEnum)this.keyUp;
                case GameKeys.Down:
                    return (GamePadButtonsEnum)this.keyDown;
                case GameKeys.Left:
                    return (GamePadButtonsEnum)this.keyLeft;
                case GameKeys.Right:
                    return (GamePadButtonsEnum)this.keyRight;
                case GameKeys.Fire:
                    return (GamePadButtonsEnum)this.keyFire;
                case GameKeys.Focus:
                    return (GamePadButtonsEnum)this.keyFocus;
                case GameKeys.Wipe:
                    return (GamePadButtonsEnum)this.keyWipe;
                case GameKeys.Switch:
                    return (GamePadButtonsEnum)this.keySwitch;
                case GameKeys.SkipDialogue:
                    return (GamePadButtonsEnum)this.keySkipDialogue;
                case GameKeys.Pause:
                    return (GamePadButtonsEnum)this.keyPause;
                case GameKeys.Screenshot:
                    return (GamePadButtonsEnum)this.keyScreenshot;
                default:
                    break;
            }
            return GamePadButtonsEnum.None;
        }

        /// <summary>
        /// Returns the stored int as Keys. Any action not listed gets (Keys)0.
        /// </summary>
        public Keys GetKeyBind(GameKeys gkey)
        {
            switch (gkey)
            {
                case GameKeys.Up:
                    return (Keys)this.keyUp;
                case GameKeys.Down:
                    return (Keys)this.keyDown;
                case GameKeys.Left:
                    return (Keys)this.keyLeft;
                case GameKeys.Right:
                    return (Keys)this.keyRight;
                case GameKeys.Fire:
                    return (Keys)this.keyFire;
                case GameKeys.Focus:
                    return (Keys)this.keyFocus;
                case GameKeys.Wipe:
                    return (Keys)this.keyWipe;
                case GameKeys.Switch:
                    return (Keys)this.keySwitch;
                case GameKeys.SkipDialogue:
                    return (Keys)this.keySkipDialogue;
                case GameKeys.Pause:
                    return (Keys)this.keyPause;
                case GameKeys.Screenshot:
                    return (Keys)this.keyScreenshot;
                default:
                    break;
            }
            return (Keys)0;
        }
    }
}
