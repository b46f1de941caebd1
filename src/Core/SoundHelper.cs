/*
 * Plays sound effects and looping background music, scaling each volume by the user's settings in
 * GameData. Every play call fetches the effect from the resource loader, stops it immediately and
 * restarts it. A music fade is split in two: FadeMusic arms it, and Update, called once per frame,
 * lowers MediaPlayer volume until it stops the song and restores the configured volume. PlayMusic
 * cancels any fade still running.
 */
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace DALBEREN.Call.Core
{
  /// <summary>
  /// 	Class used to play sound at the game.
  /// </summary>
  public class SoundHelper
  {
    private ResourceLoader resLoader;
    private float musicFadeFactor;
    /// <summary>
    /// Fade multiplier that falls from 1 toward 0 as Update subtracts musicFadeFactor on each call.
    /// </summary>
    private float musicFadeVolume;
    private bool isFadingOutMusic;

    public SoundHelper(ResourceLoader resLoader)
    {
      this.resLoader = resLoader;
      isFadingOutMusic = false;
    }

    /// <summary>
    /// Plays a sound effect.
    /// </summary>
    /// <param name="name">Name of the sound file.</param>
    public void PlaySound(string name)
    {
      PlaySound(name, 0);
    }
    public void PlaySound(string name, float pan)
    {
      PlaySound(name, pan, 1.0f);
    }
    public void LoadSound(string name)
    {
      this.resLoader.GetSound(name);
    }
    public void PlaySoundTest(string name)
    {
      // First, obtain the sound from resourceloader
      SoundEffectInstance sfx = resLoader.GetSound(name);
      // Then, play it.
      sfx.Stop(true);
      float mastervol = 1;
      // This looping test playback uses the music setting, not the effects one: bgmVolume 80 gives
      // 0.35 × 80 / 100 = 0.28.
      sfx.Volume = mastervol * 0.35f * 1 * Structures.GameData.Instance.dataSettings.bgmVolume / 100;
      sfx.Pitch = 0;
      sfx.Pan = 0;
      sfx.IsLooped = true;
      sfx.Play();
    }
    public void PlaySound(string name, float pan, float volume)
    {
      // First, obtain the sound from resourceloader
      SoundEffectInstance sfx = resLoader.GetSound(name);
      // Then, play it.
      sfx.Stop(true);
      float mastervol = 1;
      // Effects top out at 0.35 of full volume; volume 1 with seVolume 50 gives 0.175.
      sfx.Volume = mastervol * 0.35f * volume * Structures.GameData.Instance.dataSettings.seVolume / 100;
      sfx.Pitch = 0;
      sfx.Pan = pan;
      sfx.Play();
    }
    public void FadeMusic(int seconds)
    {
      if (seconds == 0)
        MediaPlayer.Stop();
      else
      {
        isFadingOutMusic = true;
        musicFadeVolume = 1;
        // The step assumes 60 Update calls per second: 3 seconds gives 1/180 per call, so the
        // volume reaches zero after 180 calls.
        musicFadeFactor = 1f / 60 / seconds;
      }
    }
    public void Update()
    {
      if (isFadingOutMusic)
      {
        musicFadeVolume -= musicFadeFactor;
        if (musicFadeVolume <= 0)
        {
          isFadingOutMusic = false;
          MediaPlayer.Stop();
          // Volume is restored after stopping so the next song does not start at the faded level.
          MediaPlayer.Volume = Structures.GameData.Instance.dataSettings.bgmVolume / 100f;
        }
        else
          MediaPlayer.Volume = musicFadeVolume * Structures.GameData.Instance.dataSettings.bgmVolume / 100;
      }
    }
    public void PlayMusic(string name)
    {
      // Without this, Update would keep lowering the volume and would stop the new song when the
      // old fade ran out.
      if (isFadingOutMusic)
      {
        MediaPlayer.Volume = Structures.GameData.Instance.dataSettings.bgmVolume / 100f;
        isFadingOutMusic = false;
      }
      Song song = resLoader.GetSong(name);
      MediaPlayer.Play(song);
      MediaPlayer.IsRepeating = true;
    }
    public void Initialize()
    {
    }
    public void Dispose()
    {
    }
  }
}
