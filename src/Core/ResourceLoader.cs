/*
 * Caches content read from disk by name, so each texture, sound and song is loaded once and the
 * same object is returned on later calls. Paths are resolved under a Content folder in the
 * program's base directory. Sounds come from its Sound subfolder and songs from Music. A texture
 * is decoded with the graphics device taken from the GraphicsHelper passed in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace DALBEREN.Call.Core
{
    /// <summary>
    /// Loads textures, sounds and songs from the Content folder beside the program, each once.
    /// </summary>
    public class ResourceLoader
    {
        /// <summary>
        /// Built from AppContext.BaseDirectory rather than the working directory, so lookups do not
        /// depend on where the program was started.
        /// </summary>
        private readonly string contentFolder = Path.Combine(AppContext.BaseDirectory, "Content");
        private Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
        /// <summary>
        /// The cache holds a SoundEffectInstance, not the SoundEffect, so every caller asking for
        /// the same name shares one playable instance.
        /// </summary>
        private Dictionary<string, SoundEffectInstance> sounds = new Dictionary<string, SoundEffectInstance>();
        private Dictionary<string, Song> songs = new Dictionary<string, Song>();

        public Texture2D GetTexture(GraphicsHelper graphics, string name)
        {
            Texture2D texture;
            // On a miss the file is read, decoded and then stored. If opening or decoding throws,
            // nothing is cached, so a later call tries again.
            if (!textures.TryGetValue(name, out texture))
            {
                // The stream is disposed as soon as FromStream returns.
                using (var stream = File.OpenRead(Path.Combine(contentFolder, name)))
                    texture = Texture2D.FromStream(graphics.Device, stream);
                textures[name] = texture;
            }
            return texture;
        }

        public SoundEffectInstance GetSound(string name)
        {
            SoundEffectInstance sound;
            if (!sounds.TryGetValue(name, out sound))
            {
                using (var stream = File.OpenRead(Path.Combine(contentFolder, "Sound", name)))
                    sound = SoundEffect.FromStream(stream).CreateInstance();
                sounds[name] = sound;
            }
            return sound;
        }

        /// <summary>
        /// Music is kept as Ogg Vorbis under the stem of the name the game uses.
        /// </summary>
        public Song GetSong(string name)
        {
            Song song;
            if (!songs.TryGetValue(name, out song))
            {
                // ChangeExtension replaces any extension the name carries, so "theme.mp3" becomes
                // Music/theme.ogg. A name with no extension gets ".ogg" appended.
                string path = Path.Combine(contentFolder, "Music", Path.ChangeExtension(name, ".ogg"));
                // Checked first so a missing file fails here, with the full resolved path in the
                // message.
                if (!File.Exists(path))
                    throw new FileNotFoundException("Music not found: " + path, path);
                song = Song.FromUri(name, new Uri(path));
                songs[name] = song;
            }
            return song;
        }
    }
}
