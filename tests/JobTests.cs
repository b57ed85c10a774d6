using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using LuauBoardGame.Android;
using LuauBoardGame.Common;
using Xunit;

namespace LuauBoardGame.Tests
{
    /// <summary>
    /// One test a job of shared/JOBS.md, each started through MainActivity.
    /// </summary>
    public class JobTests : GameTest
    {
        [Fact]
        public void Job01_StartRegistersServicesSetsUpPlayerAndPicksTheFirstScene()
        {
            // With no saved settings, the first start must create a player named Player with a
            // user id, save them, and show a plain CCScene holding four sprites.
            Start();

            Assert.IsType<AndroidLifecycleTracker>(Mvx.Resolve<ILifecycleTracker>());
            Assert.IsType<LeaderboardService>(Mvx.Resolve<ILeaderboardService>());
            var player = SavedSettings;
            Assert.Equal("Player", player.Name);
            Assert.NotNull(player.UserId);
            Assert.Equal("CCScene", SceneName);
            Assert.Equal(4, Sprites.Count);

            // A second start with the tutorial marked complete opens the game scene and keeps the
            // same user id.
            Saved(s => { s.IsTutorialComplete = true; s.UserId = player.UserId; s.Name = player.Name; });
            Start();

            Assert.Equal("PlayGameScene", SceneName);
            Assert.Equal(player.UserId, SavedSettings.UserId);
        }

        [Fact]
        public void Job02_SplashThenFourLoopingSlidesThenTheGame()
        {
            Start();
            Device.Wait(1.5f);
            Assert.Equal("TutorialScene<TutorialLayer1>", SceneName);
            Assert.Contains("CONNECTIONS", Labels);

            // Two seconds later the first slide shows a chain being drawn: the +3 label and at
            // least one line in the dump.
            Device.Wait(2f);
            Assert.Contains("+3", Labels);
            Assert.Contains("\nline ", Screen);

            foreach (var title in new[] { "WILDCARD", "NEW ELEMENTS", "ADDITIONAL MOVES" })
            {
                // Each tap at the screen centre moves to the next slide, and the tutorial is not
                // saved as complete until the last slide is left.
                Tap(160, 240);
                Device.Wait(0.4f);
                Assert.Contains(title, Labels);
            }
            Assert.False(SavedSettings.IsTutorialComplete);

            Tap(160, 240);
            Device.Wait(0.4f);
            Assert.Equal("PlayGameScene", SceneName);
            Assert.True(SavedSettings.IsTutorialComplete);
        }

        [Fact]
        public void Job03_ADragOfThreeScoresRefillsAndSaves()
        {
            SavedGame(StandardBoard);
            Start();
            // A touch that the system cancels makes no move and leaves the board free for the next.
            Press((0, 0), (1, 0));
            Device.Cancel(Cell(1, 0).X, Cell(1, 0).Y);

            Press((0, 0), (1, 0), (2, 0));
            // One short wait draws the held chain: three pieces tilted to 45, the +3 preview and a
            // red line between the centres of (0, 0) and (1, 0), which Cell puts at (35, 115) and
            // (85, 115).
            Device.Wait(0.05f);
            Assert.Equal(new[] { 45, 45, 45 }, new[] { Tilt(0, 0), Tilt(1, 0), Tilt(2, 0) });
            Assert.Contains("+3", Labels);
            Assert.Contains("line 35 115 85 115 255 0 0", Screen);

            Device.Up(Cell(2, 0).X, Cell(2, 0).Y);
            Device.Wait(1.2f);

            Assert.Contains("score: 3", Labels);
            Assert.Contains("14: moves", Labels);
            // Only the bottom row changes: its three Y pieces become plain pieces, never a
            // wildcard, and R G R stays. The saved field must equal the board in Field's order.
            var board = Board;
            Assert.Equal(StandardBoard.Take(5), board.Take(5));
            Assert.Matches("^[BRGY]{3}RGR$", board[5]);
            var saved = SavedSettings.GameState;
            Assert.Equal((14, 1, 3, Field(board)), (saved.Moves, saved.MovesMade, saved.Points, saved.Field));
        }

        [Fact]
        public void Job04_EveryFifthMoveFlashesTheBarAndBringsAWildcard()
        {
            // With movesMade at 3, the second drag below is the fifth move.
            SavedGame(StandardBoard, movesMade: 3);
            Start();

            Drag((0, 0), (1, 0), (2, 0));
            Assert.Equal(1, Board.Sum(row => row.Count(c => c == '*')));
            Assert.Equal("222", ProgressBar[3]);

            // The fifth move clears three B pieces on row y = 1. After 0.5 s the bar is 278 wide,
            // and by 1.2 s a wildcard has landed in one of those three cells and the bar is back
            // to 5.
            Press((0, 1), (1, 1), (2, 1));
            Device.Up(Cell(2, 1).X, Cell(2, 1).Y);
            Device.Wait(0.5f);
            Assert.Equal("278", ProgressBar[3]);

            Device.Wait(0.7f);
            Assert.Equal(1, Board[4].Take(3).Count(c => c == '*'));
            Assert.Equal("5", ProgressBar[3]);
        }

        /// <summary>
        /// The bar is the only sprite coloured 120 161 151; index 3 of its dump line is its width.
        /// </summary>
        string[] ProgressBar => Sprites.Single(s => string.Join(" ", s.Skip(5).Take(3)) == "120 161 151");

        [Fact]
        public void Job05_GameOverStoresTheBeatenHighScoreAndPlaysAgain()
        {
            // With one move left and 10 points, a two-piece drag scores 2, so the game ends at 12,
            // beating the stored 5.
            SavedGame(StandardBoard, moves: 1, points: 10, change: s => s.HiScorePoints = 5);
            Start();

            Drag((0, 1), (1, 1));

            Assert.Equal("GameOverScene", SceneName);
            Assert.Equal(new[] { "Game over", "12", "12", "You scored", "You high-score:", "Play again" }, Labels);
            var saved = SavedSettings;
            // The new high score is 12 in 1 move, one game is counted, and the saved game is
            // marked invalid.
            Assert.Equal((12, 1, 1, false), (saved.HiScorePoints, saved.HiScoreMoves, saved.GamesPlayed, saved.GameState.IsValid));
            Assert.Contains("analytics: Event.GameOver moves=1 points=12 games=1", Log);

            Tap(BottomButton.X, BottomButton.Y);
            Device.Wait(0.7f);
            Assert.Equal("PlayGameScene", SceneName);
            Assert.Contains("15: moves", Labels);
            Assert.Contains("score: 0", Labels);
        }

        [Fact]
        public void Job06_MenuBlocksTheBoardAndResumeOrBackClosesIt()
        {
            SavedGame(StandardBoard);
            Start();

            OpenMenu();
            // Menu labels keep a space on each side of their text, hence the double space after
            // the coordinates.
            Assert.Contains("label 160 140  Resume ", LabelLines);
            Assert.Contains("label 160 340  Restart ", LabelLines);
            // While the menu is open, a drag on the board scores nothing.
            Drag((0, 0), (1, 0), (2, 0));
            Assert.Contains("score: 0", Labels);

            Tap(ResumeItem.X, ResumeItem.Y);
            Device.Wait(0.5f);
            Assert.DoesNotContain("Resume", Labels);
            Drag((0, 0), (1, 0), (2, 0));
            Assert.Contains("score: 3", Labels);

            OpenMenu();
            // Back with the menu open only closes the menu and stays in the game scene.
            Device.Back();
            Device.Wait(0.5f);
            Assert.DoesNotContain("Resume", Labels);
            Assert.Equal("PlayGameScene", SceneName);
        }

        [Fact]
        public void Job06_MenuHelpReturnsToTheGameAndRestartStartsANewOne()
        {
            SavedGame(StandardBoard);
            Start();
            Drag((0, 0), (1, 0), (2, 0));

            OpenMenu();
            Tap(HelpItem.X, HelpItem.Y);
            Assert.Contains("CONNECTIONS", Labels);
            for (var slide = 0; slide < 4; slide++)
            {
                Tap(160, 240);
                Device.Wait(0.4f);
            }
            Assert.Equal("PlayGameScene", SceneName);
            Assert.Contains("score: 3", Labels);

            // Restart is tapped without reopening the menu, so this relies on the menu still
            // showing after help returns to the game.
            Tap(RestartItem.X, RestartItem.Y);
            Device.Wait(0.7f);
            Assert.Contains("score: 0", Labels);
            Assert.Contains("15: moves", Labels);
            Assert.Contains("analytics: Page.Tutorial", Log);
            Assert.Contains("analytics: Event.Restart", Log);
        }

        [Fact]
        public void Job07_SoundEffectsMusicAndTheSoundToggle()
        {
            SavedGame(StandardBoard);
            Start();

            Drag((0, 0), (1, 0), (2, 0));
            foreach (var effect in new[] { 1, 2, 3 })
            {
                Assert.Contains($"play effect sounds/{effect} at volume 0.3", Log);
            }
            // The frames of Wait outrun the clock, so WaitFor gives the delayed music real time to
            // start.
            Device.Wait(5);
            Assert.True(WaitFor(() => Log.Contains("play music at volume 0.1")));

            OpenMenu();
            Tap(SoundItem.X, SoundItem.Y);
            Assert.Contains("pause music; music sounds/backgroundmusic paused", Log);
            Assert.Contains("Sound: OFF", Labels);
            Assert.False(SavedSettings.SoundOn);

            Tap(ResumeItem.X, ResumeItem.Y);
            Device.Wait(0.5f);
            // With sound off, a scoring drag must add no effect lines to the log.
            var effects = Log.Split('\n').Count(l => l.Contains("play effect"));
            Drag((0, 1), (1, 1));
            Assert.Equal(effects, Log.Split('\n').Count(l => l.Contains("play effect")));

            OpenMenu();
            Tap(SoundItem.X, SoundItem.Y);
            Assert.Contains("resume music; music sounds/backgroundmusic playing", Log);
            Assert.True(SavedSettings.SoundOn);
        }

        [Fact]
        public void Job08_TheBoardAndNumbersAreSavedAndRestored()
        {
            Saved(s => s.IsTutorialComplete = true);
            Start();
            Assert.Equal(Field(Board), SavedSettings.GameState.Field);

            var rows = Board;
            // Finds the first pair of same-colour neighbours along a row, scanning x 0 to 4 in
            // each row from y = 0 up. Because Board rows run top down, it reads rows[5 - y]; for
            // example, i = 7 tests cell (2, 1) against (3, 1).
            var (x, y) = Enumerable.Range(0, 30).Select(i => (X: i % 5, Y: i / 5)).First(c => rows[5 - c.Y][c.X] == rows[5 - c.Y][c.X + 1]);
            Drag((x, y), (x + 1, y));
            var board = Board;
            var labels = Labels;

            // A new Start builds a fresh activity on the same data folder, and the board, the
            // score of 2 and every label must come back unchanged.
            Start();
            Assert.Equal(board, Board);
            Assert.Contains("score: 2", Labels);
            Assert.Equal(labels, Labels);
        }

        [Fact]
        public async Task Job09_LeaderboardShowsTheServersBestAndTheHighScore()
        {
            using var server = new ScoresServer.ScoresServer();
            // The server is given two players, and the host variable is pointed at it before
            // Start.
            System.Environment.SetEnvironmentVariable("LEADERBOARD_API_HOST", server.Address);
            using var http = new HttpClient();
            (await http.PostAsync(server.Address + "/addScore?name=Ann&userId=a&score=40", null)).EnsureSuccessStatusCode();
            (await http.PostAsync(server.Address + "/addScore?name=Bob&userId=b&score=20", null)).EnsureSuccessStatusCode();
            SavedGame(StandardBoard, change: s => s.HiScorePoints = 7);
            Start();
            // The restored game posts its stored high score in the background.
            Assert.True(WaitFor(() => http.GetStringAsync(server.Address + "/topAll?top=7").Result.Contains("\"score\":7")));

            OpenMenu();
            Tap(LeaderboardItem.X, LeaderboardItem.Y);
            Device.Wait(0.6f);
            Assert.True(WaitFor(() => Labels.Contains("Claim this spot!")));
            // Seven places are shown: 40, 20, the player's posted 7, and four empty ones. The
            // player's own high score appears under them.
            Assert.Equal(new[] { "Top players", "Place #1:         40", "Place #2:         20", "Place #3:          7" }, Labels.Take(4));
            Assert.Equal(4, Labels.Count(l => l == "Claim this spot!"));
            Assert.Contains("You: 7", Labels);

            Tap(BottomButton.X, BottomButton.Y);
            Device.Wait(0.7f);
            Assert.Equal("PlayGameScene", SceneName);
            Assert.DoesNotContain("Resume", Labels);

            // With the server gone, no places arrive, so all seven show Claim this spot!
            server.Dispose();
            OpenMenu();
            Tap(LeaderboardItem.X, LeaderboardItem.Y);
            Device.Wait(0.6f);
            Assert.True(WaitFor(() => Labels.Contains("Claim this spot!")));
            Assert.Equal(7, Labels.Count(l => l == "Claim this spot!"));
        }

        [Fact]
        public void Job10_ABeatenHighScoreIsPostedAndARestoredGamePostsTheStoredOne()
        {
            using var server = new ScoresServer.ScoresServer();
            System.Environment.SetEnvironmentVariable("LEADERBOARD_API_HOST", server.Address);
            using var http = new HttpClient();
            string Top() => http.GetStringAsync(server.Address + "/topAll?top=7").Result;
            SavedGame(StandardBoard, points: 3, change: s => { s.HiScorePoints = 4; s.UserId = "u1"; s.Name = "Kim"; });
            Start();

            Assert.True(WaitFor(() => Top().Contains("{\"score\":4,\"name\":\"Kim\"}")));

            // The drag lifts the points from 3 to 6, beating 4. The server keeps one best per user
            // id, so only Kim's 6 remains.
            Drag((0, 0), (1, 0), (2, 0));
            Assert.True(WaitFor(() => Top() == "{\"top\":[{\"score\":6,\"name\":\"Kim\"}],\"error\":null}"));
            Assert.Equal(6, SavedSettings.HiScorePoints);
        }

        [Fact]
        public void Job11_BackgroundPausesAndSavesForegroundResumesBackExits()
        {
            SavedGame(StandardBoard);
            Start();

            Device.Wait(1);
            Device.Pause();
            // Pausing writes the settings at once: the flush is the last line logged.
            Assert.Contains("userdefault: flush settings.js", Log.Split('\n').Last(l => l.Length > 0));
            // While paused, six seconds of frames must start no music.
            Device.Wait(6);
            Assert.DoesNotContain("play music", Log);

            Device.Resume();
            Device.Wait(4.5f);
            Assert.True(WaitFor(() => Log.Contains("play music")));
            Device.Pause();
            Assert.Contains("pause music; music sounds/backgroundmusic paused", Log);
            Device.Resume();
            Assert.Contains("resume music; music sounds/backgroundmusic playing", Log);

            // Back with no menu open exits, and the activity finishes.
            Device.Back();
            Device.Wait(0.1f);
            Assert.True(Device.Exited);
        }
    }
}
