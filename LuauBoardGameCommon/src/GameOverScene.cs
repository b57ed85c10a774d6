/*
 * Scene type shared by the game-over and leaderboard screens; there, Back restarts the game.
 */
using CocosSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace LuauBoardGame.Common
{
    public class GameOverScene: BaseScene
    {
        public GameOverScene(CCWindow window) : base(window)
        {
        }

        protected override void OnBackButtonPressed()
        {
            Scenes.RestartGame();
        }
    }
}
