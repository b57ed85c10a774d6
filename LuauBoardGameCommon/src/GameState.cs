/*
 * Saves an in-progress game: points, moves, the board as a BoardSerializer string in Field, and an
 * IsValid flag. Default starts invalid, with the other values zero or null.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace LuauBoardGame.Common
{
    public class GameState
    {
        public int Points { get; set; }
        public int Moves { get; set; }
        public int MovesMade { get; set; }
        public string Field { get; set; }
        public bool IsValid { get; set; }

        public static GameState Default()
        {
            return new GameState()
            {
                IsValid = false
            };
        }
    }
}
