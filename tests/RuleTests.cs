/*
 * Exercises the game's rules end to end. Each test seeds a saved game or raw stored settings,
 * starts the app, and drives touches through the simulated device. It then reads back the shown
 * labels, piece tilts, board rows or persisted settings. Wait calls sit between input and asserts
 * so that scheduled updates have run before anything is checked. The last test calls the board
 * serializer directly, with no scene.
 */
using System.Linq;
using CocosSharp;
using LuauBoardGame.Common;
using Xunit;

namespace LuauBoardGame.Tests
{
    /// <summary>
    /// The rules that the jobs rest on.
    /// </summary>
    public class RuleTests : GameTest
    {
        /// <summary>
        /// Score previews are told apart from other labels by a leading plus sign. Where and
        /// ToArray keep label order, so the asserts check that order too.
        /// </summary>
        string[] Previews => Labels.Where(l => l.StartsWith("+")).ToArray();

        [Fact]
        public void PointsAndMovesGrowWithTheChain()
        {
            SavedGame(StandardBoard);
            Start();

            // Worked numbers from the asserts: two pieces preview +2, four preview +5, and six
            // preview +1 and +12. Releasing scores 12, and the moves label then reads 16, against
            // 15 after the scoreless chain in the next test.
            Press((0, 1), (1, 1));
            Device.Wait(0.05f);
            Assert.Equal(new[] { "+2" }, Previews);
            Device.Move(Cell(2, 1).X, Cell(2, 1).Y);
            Device.Move(Cell(3, 1).X, Cell(3, 1).Y);
            Device.Wait(0.05f);
            Assert.Equal(new[] { "+5" }, Previews);
            Device.Move(Cell(4, 1).X, Cell(4, 1).Y);
            Device.Move(Cell(5, 1).X, Cell(5, 1).Y);
            Device.Wait(0.05f);
            Assert.Equal(new[] { "+1", "+12" }, Previews);

            Device.Up(Cell(5, 1).X, Cell(5, 1).Y);
            Device.Wait(0.1f);
            Assert.Contains("score: 12", Labels);
            Assert.Contains("16: moves", Labels);
        }

        [Fact]
        public void ChainsTakeOrthogonalLikePiecesOrAWildcardAndStepBack()
        {
            SavedGame(StandardBoard);
            Start();

            Press((0, 2), (1, 3), (1, 2));
            Device.Wait(0.05f);
            // A tilt of 45 marks a piece taken into the chain. Only the first piece tilts here, so
            // the other two were refused, and releasing scores nothing but still spends a move.
            Assert.Equal(new[] { 45, 0, 0 }, new[] { Tilt(0, 2), Tilt(1, 3), Tilt(1, 2) });
            Device.Up(Cell(1, 2).X, Cell(1, 2).Y);
            Device.Wait(0.1f);
            Assert.Contains("score: 0", Labels);
            Assert.Contains("15: moves", Labels);

            Press((3, 3), (4, 3), (5, 3));
            Device.Wait(0.05f);
            Assert.Equal(new[] { 45, 45, 45 }, new[] { Tilt(3, 3), Tilt(4, 3), Tilt(5, 3) });
            // Moving back onto the previous piece steps the chain back: the last piece loses its
            // tilt and the preview falls to the two-piece value.
            Device.Move(Cell(4, 3).X, Cell(4, 3).Y);
            Device.Wait(0.05f);
            Assert.Equal(0, Tilt(5, 3));
            Assert.Equal(new[] { "+2" }, Previews);

            Device.Up(Cell(4, 3).X, Cell(4, 3).Y);
            Device.Wait(0.1f);
            Assert.Contains("score: 2", Labels);
        }

        [Fact]
        public void TheRestSlidesWhereTheLastStepPointed()
        {
            SavedGame(StandardBoard);
            Start();

            Drag((2, 0), (1, 0), (0, 0));

            // The first five board strings are unchanged. The sixth starts with RGR and ends with
            // three of B, R, G or Y, so only that string took new pieces.
            Assert.Equal(StandardBoard.Take(5), Board.Take(5));
            Assert.Matches("^RGR[BRGY]{3}$", Board[5]);
        }

        [Fact]
        public void GameOverKeepsAnUnbeatenHighScoreAndBackStartsANewGame()
        {
            // With one move left, a single drag ends the game. The stored 100 beats the 2 earned,
            // so it and its 9 moves are kept, while games played goes to 1.
            SavedGame(StandardBoard, moves: 1, change: s => { s.HiScorePoints = 100; s.HiScoreMoves = 9; });
            Start();

            Drag((0, 1), (1, 1));

            Assert.Equal(new[] { "Game over", "2", "100" }, Labels.Take(3));
            var saved = SavedSettings;
            Assert.Equal((100, 9, 1), (saved.HiScorePoints, saved.HiScoreMoves, saved.GamesPlayed));

            // The wait covers the scene change; the new game then shows 15 moves.
            Device.Back();
            Device.Wait(0.7f);
            Assert.Equal("PlayGameScene", SceneName);
            Assert.Contains("15: moves", Labels);
        }

        [Fact]
        public void BackSkipsTheTutorialToANewGameOrToTheGameBelow()
        {
            // With no saved game the first scene is not the game. Back there opens a new game and
            // marks the tutorial complete.
            Start();
            Device.Wait(1.5f);
            Device.Back();
            Device.Wait(0.1f);
            Assert.Equal("PlayGameScene", SceneName);
            Assert.True(SavedSettings.IsTutorialComplete);

            // The board is captured before opening help, so the test can prove that Back from help
            // returns to the same game rather than a new one.
            var board = Board;
            OpenMenu();
            Tap(HelpItem.X, HelpItem.Y);
            Tap(160, 240);
            Device.Wait(0.4f);
            Assert.Contains("WILDCARD", Labels);
            Device.Back();
            Device.Wait(0.1f);
            Assert.Equal("PlayGameScene", SceneName);
            Assert.Equal(board, Board);
        }

        [Fact]
        public void SettingsThatFailToLoadLeaveDefaults()
        {
            // The truncated JSON cannot load, so defaults stay and the first scene is a plain
            // CCScene rather than the game.
            CCUserDefault.SharedUserDefault.SetStringForKey("settings.js", "{\"IsTutorialComplete\": tru");
            CCUserDefault.SharedUserDefault.Flush();
            Start();
            Assert.Equal("CCScene", SceneName);

            CCUserDefault.SharedUserDefault.SetStringForKey("settings.js", "{\"IsTutorialComplete\": true}");
            CCUserDefault.SharedUserDefault.Flush();
            // Current is reset to defaults between the two starts.
            SettingsService.Current = AppSettings.Default();
            Start();
            Assert.Equal("PlayGameScene", SceneName);
            // With no saved board a fresh one is dealt, and no cell shows a '.'.
            Assert.DoesNotContain('.', string.Concat(Board));
            Assert.Contains("15: moves", Labels);
        }

        [Fact]
        public void BoardSerializerKeepsABoard()
        {
            var board = new BoardElementNode[2, 2];
            board[0, 0] = new BoardElementNode(0);
            board[1, 0] = new BoardElementNode(1);
            board[0, 1] = new BoardElementNode(2);
            board[1, 1] = new BoardElementNode(3);

            // Elements 0 to 3 placed at [0,0], [1,0], [0,1] and [1,1] come out as RBYG. The round
            // trip must return the same elements at the same positions.
            var field = BoardSerializer.Serialize(board);
            var types = BoardSerializer.Deserialize(field);

            Assert.Equal("RBYG", field);
            Assert.Equal(new[] { board[0, 0].Element, board[1, 0].Element, board[0, 1].Element, board[1, 1].Element },
                new[] { types[0, 0], types[1, 0], types[0, 1], types[1, 1] });
            // A field holding one blank character gives null instead of a board.
            Assert.Null(BoardSerializer.Deserialize(" "));
        }
    }
}
