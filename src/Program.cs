/*
 * Creates the game object, runs it, and writes any exception that escapes the run to an error
 * report before the game object is disposed.
 */
namespace DALBEREN.Call
{
    using DALBEREN.Call.Utilities;
    using System;
    using System.Runtime.CompilerServices;

    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (GameMain main = new GameMain())
            {
                try
                {
                    main.Run();
                }
                catch (Exception ex)
                {
                    Tools.WriteErrorReport("Fatal Error: " + ex.Message);
                }
            }
        }
    }
}
