/*
 * Holds compile-time constants shared across the game: timing derived from a 60 frames-per-second
 * rate, the playfield's size, center and offsets, the graze radius, per-event increments for the
 * wipe gauge, and sound-effect file names. Because these are const, each value is inlined wherever
 * it is used, so code that uses one must be rebuilt after a value changes.
 */
using System;

namespace DALBEREN.Call.Utilities
{
    class Constants
    {
        /// <summary>
        /// Math.PI is a double, so the cast gives a float for float arithmetic.
        /// </summary>
        public const float PI = (float)Math.PI;
        public const int FPS = 60;
        /// <summary>
        /// Derived from FPS: 1000f / 60 is about 16.667 milliseconds per frame, and the float
        /// division keeps the fraction that integer division would cut to 16.
        /// </summary>
        public const float MSEC_PER_FRAME = (1000f / FPS);

        public const int GAME_WIDTH = 380;
        public const int GAME_HEIGHT = 440;

        /// <summary>
        /// The midpoints are literals rather than being derived: 380 / 2 = 190 and 440 / 2 = 220,
        /// so they must be changed by hand if the width or height changes.
        /// </summary>
        public const int GAME_MIDX = 190;
        public const int GAME_MIDY = 220;

        public const int GAME_OX = 30;
        public const int GAME_OY = 20;

        public const float GRAZE_RADIUS = 15;

        /// <summary>
        /// Each event adds a small fraction; at 0.002 per graze, 500 grazes add 1.0, and a graze is
        /// worth ten times a point of damage and four times a bonus item.
        /// </summary>
        public const float WIPE_PER_BONUSITEM = 0.0005f;
        public const float WIPE_PER_DAMAGE = 0.0002f;
        public const float WIPE_PER_GRAZE = 0.002f;
        
        // Sound effects
        public const String SND_PLAYER_FIRE = "sfx-playerattack.wav";
        public const String SND_PLAYER_DEATH = "sfx-playerdeath.wav";
        public const String SND_PLAYER_GRAZE = "sfx-graze.wav";

        public const String SND_ENEMY_FIRE1 = "sfx-attack1.wav";
        public const String SND_ENEMY_FIRE2 = "sfx-attack2.wav";
        public const String SND_ENEMY_FIRE3 = "sfx-attack3.wav";
        public const String SND_ENEMY_FIRE4 = "sfx-attack4.wav";
        public const String SND_ENEMY_FIRE5 = "attack5.wav";
        
        public const String SND_ENEMY_HIT = "sfx-enemyhit.wav";
        public const String SND_ENEMY_HIT2 = "sfx-enemyhit_low.wav";
        
        public const String SND_ENEMY_DEATH = "sfx-attackdeath.wav";
        public const String SND_ENEMY_FINALDEATH = "sfx-enemydeath.wav";

        public const String SND_TIMER = "sfx-timer-a1.wav";

        public const String SND_BONUSITEM = "sfx-item.wav";

        public const String SND_PAUSE = "sfx-pause.wav";

        public const String SND_SPELLATTACK = "sfx-spellattack.wav";

        public const String SND_WIPECHARGE1 = "sfx-wipe_100.wav";
        public const String SND_WIPECHARGE2 = "sfx-wipe_60.wav";

        public const String SND_WIPE_SHORT = "sfx-wipe_short.wav";
        public const String SND_WIPE_LONG = "sfx-wipe_long.wav";

        public const String SND_SWITCH = "sfx-switch.wav";
        public const String SND_MENU_MOVE = "sfx-menu_cursor.wav";
        public const String SND_MENU_SELECT = "sfx-menu_accept.wav";
        public const String SND_MENU_CANCEL = "sfx-menu_return.wav";
        public const String SND_MENU_BUZZER = "sfx-menu_error.wav";

        public const String SND_LASER1 = "sfx-laser1-a1.wav";
        public const String SND_LASER2 = "sfx-laser2-a1.wav";
        public const String SND_LASER3 = "sfx-laser1-a1.wav";
        public const String SND_LASER_BIG = "sfx-laserbig.wav";

        public const String SND_CHARGE1 = "sfx-charge1.wav.wav";
        public const String SND_CHARGE2 = "sfx-charge2.wav.wav";

        public const String SND_WARP = "sfx-warp.wav";

        public const String SND_EXTRALIFE = "sfx-extralife.wav";

        public const String SND_UTIL1 = "sfx-util.wav";
        public const String SND_UTIL2 = "sfx-util.wav";

        public const String SND_WATER = "sfx-water.wav";
    }
}
