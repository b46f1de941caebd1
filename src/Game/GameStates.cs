/*
 * Runs a simple state machine over IGameState objects, starting in StateLoading. Initialize hands
 * the graphics, input, text and sound helpers to the current state only. Each Update asks the
 * current state for its successor and, when a different object comes back, disposes the old state
 * before switching to the new one.
 */
using System;
using DALBEREN.Call.Utilities;

using DALBEREN.Call.Core;

namespace DALBEREN.Call.Game
{
	public class GameStates
	{
		IGameState currentState;
        public IGameState CurrentState { get { return currentState; } }

		/// <summary>Constructor</summary>
        public GameStates()
		{
			currentState = new StateLoading();
		}

        /// <summary>
		/// Initialize the State Machine.
		/// </summary>
        public void Initialize(GraphicsHelper Graphics, InputHelper Input, TextHelper Text, SoundHelper Sound)
		{
			currentState.Initialize(Graphics, Input, Text, Sound);
		}		

		/// <summary>
		/// Update the state machine
		/// </summary>
		public void Update()
		{
            if (currentState != null)
            {      
                    try
                    {
                        IGameState nextState = currentState.Update();
                        // This compares references, so a state that returns itself stays active
                        // and is not disposed.
                        if (nextState != currentState)
                        {
                            currentState.Dispose();

                            currentState = nextState;
                        }
                    }
                    catch (Exception e)
                    {
                        DALBEREN.Call.Utilities.Tools.WriteErrorReport("Fatal Error:" + e.Message + "\n" + e.StackTrace);
                        currentState.Dispose();
                    }
            }
		}
	}
}
