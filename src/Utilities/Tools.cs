using System;
using System.Linq;
using Microsoft.Xna.Framework;
using DALBEREN.Call.Structures;
using System.IO;

namespace DALBEREN.Call.Utilities
{
    class Tools
    {
        /// <summary>
        /// Rightangle and PI_2 are the same value, π/2.
        /// </summary>
        public const float Rightangle = (float)Math.PI / 2;
        public const float PI_1 = (float)Math.PI;
        public const float PI_2 = (float)Math.PI / 2;
        public const float PI_3 = (float)Math.PI * 3 / 2;

        /// <summary>
        /// Convert degrees to radians.
        /// </summary>
        /// <param name="deg">Absolute degree value.</param>
        public static float DegToRad(float deg)
        {
            // E.g. 90 gives π/2 and 180 gives π.
            return deg / 180f * (float)Math.PI;
        }

        /// <summary>
        /// Gets the direction between two points in radians.
        /// </summary>
        /// <param name="x1">X coordinate of the first point.</param>
        /// <param name="y1">Y coordinate of the first point.</param>
        /// <param name="x2">X coordinate of the second point.</param>
        /// <param name="y2">Y coordinate of the second point.</param>
        public static float GetAngle(float x1, float y1, float x2, float y2)
        {
            float angle;

            float disX = x2 - x1;
            float disY = y2 - y1;

            // Pin angle to certain directions if the distance is 0
            if (disX == 0f)
            {
                if (disY >= 0)
                {
                    angle = 0f;
                }
                else
                {
                    angle = (float)Math.PI;
                }
            }

            if (disY == 0f)
            {
                if (disX >= 0)
                {
                    angle = 1.5707964f;
                }
                else
                {
                    angle = 4.712389f;
                }
            }

            // Atan2 of the absolute offsets gives the angle away from the vertical axis, 0 to π/2.
            // The quadrant branches below then extend it around the circle.
            float partAngle = (float)Math.Atan2(Math.Abs(disX), Math.Abs(disY));

            if (disX > 0)
            {
                if (disY > 0)
                {
                    angle = partAngle;
                }
                else
                {
                    angle = (float)Math.PI - partAngle;
                }
            }
            else
            {
                if (disY > 0)
                {
                    angle = (float)Math.PI * 2 - partAngle;
                }
                else
                {
                    angle = (float)Math.PI + partAngle;
                }
            }

            // Angles run clockwise from straight up. Up gives 0, right π/2, left -π/2, down -π,
            // and down-right (1,1) gives 3π/4. Two equal points give 0.
            return (float)Math.PI - angle;
        }

        /// <summary>
        /// Gets the distance between two points.
        /// </summary>
        /// <param name="x1">X coordinate of the first point.</param>
        /// <param name="y1">Y coordinate of the first point.</param>
        /// <param name="x2">X coordinate of the second point.</param>
        /// <param name="y2">Y coordinate of the second point.</param>
        public static float GetDistance(float x1, float y1, float x2, float y2)
        {
            // Euclidean distance, computed in double and returned as float.
            return (float)Math.Sqrt(Math.Pow(x1 - x2, 2.0d) + Math.Pow(y1 - y2, 2.0d));
        }

        /// <summary>
        /// Switches between three values based on the game's current difficulty.
        /// </summary>
        /// <param name="easyValue">Value if in easy mode.</param>
        /// <param name="normalValue">Value if in normal mode.</param>
        /// <param name="hardValue">Value if in hard mode.</param>
        public static int SwitchForDifficulty(int easyValue, int normalValue, int hardValue)
        {
            // Any setting other than the three listed, such as Extra, falls back to the normal
            // value.
            switch (GameData.Instance.DifficultySetting)
            {
                case GameData.Difficulty.Easy:
                    return easyValue;
                case GameData.Difficulty.Normal:
                    return normalValue;
                case GameData.Difficulty.Hard:
                    return hardValue;
                default:
                    return normalValue;
            }
        }

        /// <summary>
        /// Switches between three values based on the game's current difficulty.
        /// </summary>
        /// <param name="easyValue">Value if in easy mode.</param>
        /// <param name="normalValue">Value if in normal mode.</param>
        /// <param name="hardValue">Value if in hard mode.</param>
        public static float SwitchForDifficulty(float easyValue, float normalValue, float hardValue)
        {
            switch (GameData.Instance.DifficultySetting)
            {
                case GameData.Difficulty.Easy:
                    return easyValue;
                case GameData.Difficulty.Normal:
                    return normalValue;
                case GameData.Difficulty.Hard:
                    return hardValue;
                default:
                    return normalValue;
            }
        }

        /// <summary>
        /// Returns the value of an oscillating sine wave.
        /// </summary>
        /// <param name="x">Frame of oscillation.</param>
        /// <param name="offset">Offset from 0.</param>
        /// <param name="maxValue">Amount of wave amplitude.</param>
        /// <param name="period">The period in frames.</param>
        public static float GetSine(float x, float offset, float maxValue, float period)
        {
            // One full cycle every period frames; e.g. with period 60, x = 15 gives offset +
            // maxValue.
            return offset + maxValue * (float)Math.Sin(x * ((float)Math.PI * 2) / period);
        }

        /// <summary>
        /// Get a random value.
        /// </summary>
        public static float GetRandom()
        {
            // Draws from GameRandom, not from GameData.Instance.Random; the result is in [0, 1).
            return (float)GameData.Instance.GameRandom.NextDouble();
        }

        /// <summary>
        /// Get a random float value within a range.
        /// </summary>
        /// <param name="maxValue">The maximum value.</param>
        public static float GetRandom(float maxValue)
        {
            // The result is in [0, maxValue).
            return (float)GameData.Instance.GameRandom.NextDouble() * maxValue;
        }

        /// <summary>
        /// C# does not properly wrap Mod functions for negative values; fix this.
        /// </summary>
        /// <param name="v1">Value being wrapped.</param>
        /// <param name="v2">Value being wrapped on.</param>
        public static float Mod(float v1, float v2)
        {
            // The % operator keeps the sign of v1, so v2 is added until v1 is non-negative; e.g.
            // Mod(-30, 360) gives 330. A negative v1 needs a positive v2 or the loop never ends.
            while (v1 < 0f)
            {
                v1 += v2;
            }
            return v1 % v2;
        }

        /// <summary>
        /// C# does not properly wrap Mod functions for negative values; fix this.
        /// </summary>
        /// <param name="v1">Value being wrapped.</param>
        /// <param name="v2">Value being wrapped on.</param>
        public static int Mod(int v1, int v2)
        {
            // Same rule for integers; e.g. Mod(-1, 4) gives 3. A v2 of 0 throws on the division.
            while (v1 < 0)
            {
                v1 += v2;
            }
            return v1 % v2;
        }

        /// <summary>
        /// Gets a panning value based on an actual x coordinate on screen.
        /// </summary>
        /// <param name="xCoord">X coordinate to base panning on.</param>
        public static float GetPanValue(float xCoord)
        {
            // Maps x linearly from 30..410 to -0.5..0.5 and clamps outside that range; 30 gives
            // -0.5, 220 gives 0 and 410 gives 0.5.
            return Math.Min(0.5f, Math.Max(-0.5f, ((xCoord - 30f) / (410f - 30) * 1f - 0.5f)));
        }

        /// <summary>
        /// Displaces a position (x, y) and an angle (angle) by a distance.
        /// </summary>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        /// <param name="distance">Distance to displace (x, y) by.</param>
        /// <param name="angle">Angle to displace (x, y) by.</param>
        public static void Displace(ref float x, ref float y, float distance, float angle)
        {
            // Uses the GetAngle convention: angle 0 moves up (y decreases) and π/2 moves right.
            x = x + distance * (float)Math.Sin((float)Math.PI - angle);
            y = y + distance * (float)Math.Cos((float)Math.PI - angle);
        }

        /// <summary>
        /// Writes an error report to the log.
        /// </summary>
        /// <param name="s">Error report.</param>
        public static void WriteErrorReport(string s)
        {
            // Appends to error.log in the current working directory. Any failure is swallowed, so
            // reporting an error never throws.
            try
            {
                StreamWriter errorLine = new StreamWriter("error.log", true);
                errorLine.WriteLine("==========");
                errorLine.WriteLine(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                errorLine.WriteLine(s);
                errorLine.Close();
            }
            catch { }
        }

        private static string debugText = "";

        public static void WriteDebug(string s)
        {
        }

        public static void FlushWriteDebug()
        {
        }
    }
}
