/*
 * Holds the player settings and the saved game, which SettingsService writes and reads as one JSON
 * object. Default supplies first-run values.
 */
using System.Net.Http;

namespace LuauBoardGame.Common
{
    public class AppSettings
    {
        public bool SoundOn { get; set; }
        public int? HiScoreMoves { get; set; }
        public int? HiScorePoints { get; set; }
        public int GamesPlayed { get; set; }
        public bool IsTutorialComplete { get; set; }

        public GameState GameState { get; set; }

        public string UserId { get; set; }
        public string Name { get; set; }

        public static AppSettings Default()
        {
            // UserId and Name stay null, and high scores start at zero instead of null. The nested
            // GameState starts with IsValid false.
            return new AppSettings
            {
                SoundOn = true,
                HiScoreMoves = 0,
                HiScorePoints = 0,
                GamesPlayed = 0,
                IsTutorialComplete = false,
                GameState = GameState.Default()
            };
        }
    }
}
