/*
 * Loading state that, on its first Update, requests the bullet, player-shot and explosion sprite
 * sheets and a fixed list of sound effects from the helpers. It then sets up GameData with the
 * storage container field, checks for fullscreen, and hands back a newly initialized main-menu
 * state. Initialize must run before Update, because Update uses the helpers stored there and
 * passes the same four helpers on to the menu state. Draw and Dispose do nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
//My usings
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures;
using DALBEREN.Call.Structures.Geom;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Structures.Bullets;

namespace DALBEREN.Call.Game
{
    class StateLoading : IGameState
    {
        GraphicsHelper graphics;
        InputHelper input;
        TextHelper text;
        SoundHelper sound;
        ContainerState containerState;
        StorageContainer container;
             

        /// <summary>
        /// Stores the shared helpers so that Update can use them and pass them to the next state;
        /// containerState starts at None.
        /// </summary>
        public void Initialize(GraphicsHelper Graphics, InputHelper Input, TextHelper text, SoundHelper Sound)
        {
            graphics = Graphics;
            sound = Sound;
            input = Input;
            this.text = text;
            containerState = ContainerState.None;
        }

        public IGameState Update()
        {
            // The returned textures are not kept. These are the sheets that Bullet.UpdateType
            // names as TextureName for enemy and player shots.
            graphics.GetTexture("Bullet/bullets.png");
            graphics.GetTexture("Bullet/bullet_big.png");
            graphics.GetTexture("Bullet/player.png");
            graphics.GetTexture("Entities/Anim_EnemyExplosion.png");

            // Each sound is requested by its file name through SoundHelper; later code presumably
            // plays them by these same names.
            sound.LoadSound("sfx-item.wav");
            sound.LoadSound("sfx-charge1.wav.wav");
            sound.LoadSound("sfx-charge2.wav.wav");
            sound.LoadSound("sfx-attackdeath.wav");
            sound.LoadSound("sfx-enemydeath.wav");
            sound.LoadSound("sfx-attack1.wav");
            sound.LoadSound("sfx-attack2.wav");
            sound.LoadSound("sfx-attack3.wav");
            sound.LoadSound("sfx-attack4.wav");
            sound.LoadSound("attack5.wav");
            sound.LoadSound("sfx-enemyhit.wav");
            sound.LoadSound("sfx-enemyhit_low.wav");
            sound.LoadSound("sfx-extralife.wav");
            sound.LoadSound("sfx-laserbig.wav");
            sound.LoadSound("sfx-laser1-a1.wav");
            sound.LoadSound("sfx-laser2-a1.wav");
            sound.LoadSound("sfx-laser1-a1.wav");
            sound.LoadSound("sfx-menu_error.wav");
            sound.LoadSound("sfx-menu_return.wav");
            sound.LoadSound("sfx-menu_cursor.wav");
            sound.LoadSound("sfx-menu_accept.wav");
            sound.LoadSound("sfx-pause.wav");
            sound.LoadSound("sfx-playerdeath.wav");
            sound.LoadSound("sfx-playerattack.wav");
            sound.LoadSound("sfx-graze.wav");
            sound.LoadSound("sfx-spellattack.wav");
            sound.LoadSound("sfx-switch.wav");
            sound.LoadSound("sfx-timer-a1.wav");
            sound.LoadSound("sfx-util.wav");
            sound.LoadSound("sfx-util.wav");
            sound.LoadSound("sfx-warp.wav");
            sound.LoadSound("sfx-water.wav");
            sound.LoadSound("sfx-wipe_long.wav");
            sound.LoadSound("sfx-wipe_short.wav");
            sound.LoadSound("sfx-wipe_100.wav");
            sound.LoadSound("sfx-wipe_60.wav");

            // GameData is set up here, before the menu state is created, so the menu and later
            // states find it initialized.
            GameData.Instance.Initialize(container);
            graphics.CheckForFullscreen();
            // Update never returns this state. The whole load therefore happens in one call, and
            // the result is a menu state already initialized with the same helpers.
            IGameState nextState = new StateMainMenu();
            nextState.Initialize(graphics, input, text, sound);
            return nextState;
        }

        public void Draw() { }

        public void Dispose() { }

        public enum ContainerState { None, Opening, Opened };
    }
}
