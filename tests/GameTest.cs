using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CocosSharp;
using Launcher;
using LuauBoardGame.Common;
using Newtonsoft.Json;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LuauBoardGame.Tests
{
    /// <summary>
    /// Starts the game through MainActivity on a fresh data folder, as the launcher does, and reads
    /// what a player would see from the screen dump.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        /// <summary>
        /// Rows from the top (y = 5) down; pieces B, R, G, Y and the wildcard *.
        /// </summary>
        protected static readonly string[] StandardBoard =
        {
            "GBRYGB",
            "BRYGBR",
            "RYGB*Y",
            "YGBRYG",
            "BBBBBB",
            "YYYRGR",
        };

        readonly string _dataFolder = Directory.CreateTempSubdirectory("luau-").FullName;
        readonly StringWriter _log = new StringWriter();
        readonly TextWriter _console = Console.Out;

        protected GameTest()
        {
            Console.SetOut(TextWriter.Synchronized(_log));
            // Nothing listens there, so leaderboard calls fail at once unless a test starts a server.
            Environment.SetEnvironmentVariable("LEADERBOARD_API_HOST", "http://127.0.0.1:9");
            CCUserDefault.DataFolder = _dataFolder;
            SettingsService.Current = AppSettings.Default();
        }

        public void Dispose()
        {
            Console.SetOut(_console);
            Directory.Delete(_dataFolder, true);
        }

        protected Device Device { get; private set; }
        protected string Log => _log.ToString();

        /// <summary>
        /// Leaves settings as an earlier run would have saved them.
        /// </summary>
        protected void Saved(Action<AppSettings> change)
        {
            var settings = AppSettings.Default();
            change(settings);
            SettingsService.Current = settings;
            SettingsService.Save();
            SettingsService.Current = AppSettings.Default();
        }

        protected void SavedGame(string[] rows, int moves = 15, int movesMade = 0, int points = 0, Action<AppSettings> change = null)
        {
            Saved(settings =>
            {
                settings.IsTutorialComplete = true;
                settings.GameState = new GameState { Field = Field(rows), Moves = moves, MovesMade = movesMade, Points = points, IsValid = true };
                change?.Invoke(settings);
            });
        }

        /// <summary>
        /// The saved field holds each row from the bottom up, each from right to left.
        /// </summary>
        protected static string Field(string[] rows) =>
            string.Concat(Enumerable.Range(0, 6).SelectMany(y => Enumerable.Range(0, 6).Reverse().Select(x => rows[5 - y][x])));

        /// <summary>
        /// What the app has written to its data folder.
        /// </summary>
        protected AppSettings SavedSettings
        {
            get
            {
                CCUserDefault.DataFolder = _dataFolder;
                return JsonConvert.DeserializeObject<AppSettings>(CCUserDefault.SharedUserDefault.GetStringForKey("settings.js", null));
            }
        }

        protected void Start()
        {
            Device = new Device(_dataFolder);
            Device.Wait(0.1f);
        }

        protected string Screen => Device.Screen();
        protected string SceneName => Screen.Split('\n')[0].Substring("screen ".Length);

        protected List<string> Labels => Screen.Split('\n').Where(l => l.StartsWith("label "))
            .Select(l => string.Join(" ", l.Split(' ').Skip(3)).Trim()).ToList();

        protected List<string> LabelLines => Screen.Split('\n').Where(l => l.StartsWith("label ")).ToList();

        protected List<string[]> Sprites => Screen.Split('\n').Where(l => l.StartsWith("sprite ")).Select(l => l.Split(' ')).ToList();

        protected static (float X, float Y) Cell(int x, int y) => (35 + 50 * x, 115 + 50 * y);

        static readonly Dictionary<string, char> Colours = new Dictionary<string, char>
        {
            ["100 186 198"] = 'B', ["227 101 79"] = 'R', ["71 97 86"] = 'G', ["253 234 0"] = 'Y', ["255 255 255"] = '*',
        };

        /// <summary>
        /// The pieces in their cells, rows from the top down; '.' where no piece sits.
        /// </summary>
        protected string[] Board
        {
            get
            {
                var cells = new char[6, 6];
                foreach (var s in Sprites.Where(s => s[3] == "28" && s[4] == "28"))
                {
                    int x = (int.Parse(s[1]) - 35) / 50, y = (int.Parse(s[2]) - 115) / 50;
                    if (x >= 0 && x < 6 && y >= 0 && y < 6 && Cell(x, y) == (int.Parse(s[1]), int.Parse(s[2])))
                    {
                        cells[x, y] = Colours[string.Join(" ", s.Skip(5).Take(3))];
                    }
                }
                return Enumerable.Range(0, 6).Select(row => new string(Enumerable.Range(0, 6).Select(x => cells[x, 5 - row] == 0 ? '.' : cells[x, 5 - row]).ToArray())).ToArray();
            }
        }

        /// <summary>
        /// The rotation of the piece at a cell; a piece in the chain is tilted to 45.
        /// </summary>
        protected int Tilt(int x, int y) =>
            Sprites.Where(s => s[3] == "28" && (int.Parse(s[1]), int.Parse(s[2])) == Cell(x, y)).Select(s => int.Parse(s[8])).Single();

        protected void Tap(float x, float y)
        {
            Device.Down(x, y);
            Device.Up(x, y);
            Device.Wait(0.1f);
        }

        protected void Press(params (int X, int Y)[] chain)
        {
            var first = Cell(chain[0].X, chain[0].Y);
            Device.Down(first.X, first.Y);
            foreach (var (x, y) in chain.Skip(1))
            {
                var p = Cell(x, y);
                Device.Move(p.X, p.Y);
            }
        }

        /// <summary>
        /// Drags through the cells, releases, and waits for the refill to settle.
        /// </summary>
        protected void Drag(params (int X, int Y)[] chain)
        {
            Press(chain);
            var last = Cell(chain[^1].X, chain[^1].Y);
            Device.Up(last.X, last.Y);
            Device.Wait(1.2f);
        }

        /// <summary>
        /// Runs frames, at the clock's pace, until the condition holds or ten seconds pass.
        /// </summary>
        protected bool WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 200 && !condition(); i++)
            {
                Device.Wait(0.05f);
                Thread.Sleep(50);
            }
            return condition();
        }

        protected static (float X, float Y) MenuButton = (160, 459);
        protected static (float X, float Y) RestartItem = (160, 340), SoundItem = (160, 290), HelpItem = (160, 240),
            LeaderboardItem = (160, 190), ResumeItem = (160, 140), BottomButton = (160, 70);

        protected void OpenMenu()
        {
            Tap(MenuButton.X, MenuButton.Y);
            Device.Wait(0.5f);
        }
    }
}
