/*
 * Contract for a game screen that receives helpers, updates, draws and is disposed.
 */
using DALBEREN.Call.Core;

namespace DALBEREN.Call.Game
{
    public interface IGameState
    {
        void Initialize(GraphicsHelper Graphics, InputHelper Input, TextHelper text, SoundHelper Sound);
        IGameState Update();
        void Draw();
        void Dispose();
    }
}
