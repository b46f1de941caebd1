/*
 * Static frame-rate counter: Update is called once per frame with the elapsed milliseconds, and
 * every 60 frames the average rate is recomputed and the accumulators reset. GetString and
 * FramesPerSecond report the last result, 0 before 60 frames.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using DALBEREN.Call.Core;
using DALBEREN.Call.Game;

namespace DALBEREN.Call.Utilities
{
    public class Fps
    {
        private static float fAccumulatedTime;
        private static float fFps;
        private static int iFrames;
        private static long framesTotal;

        public static void Initialize()
        {
            fAccumulatedTime = 0f;
            fFps = 0f;
            iFrames = 0;
            framesTotal = 0;
        }

        public static void Update(float ElapsedMilliseconds)
        {
            fAccumulatedTime += ElapsedMilliseconds;
            iFrames++;
            framesTotal++;

            if (iFrames == 60)
            {
                // For example, 60 frames in 1000 ms gives 60.
                fFps = (float)iFrames / fAccumulatedTime * 1000f;
                iFrames = 0;
                fAccumulatedTime = 0f;
            }
        }

        public static string GetString()
        {
            return fFps.ToString("0");
        }
        public static float FramesPerSecond
        {
            get { return fFps; }
        }
    }
}
