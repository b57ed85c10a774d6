// Stand-in for Android and the phone: creates MainActivity with a 640 x 960 display, runs frames
// of 1/60 s and reads one command a line from standard input:
//   wait S | down X Y | move X Y | up X Y | cancel X Y (world units) | back | pause | resume | screen
// Frames run at the pace of the clock, as on a phone. It ends at the end of input or when the game
// exits. The first argument, if any, is the app's data folder.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Android.OS;
using Android.Views;
using CocosSharp;
using LuauBoardGame;

namespace Launcher
{
    public class Device
    {
        const float FrameTime = 1 / 60f;
        readonly bool _atClockPace;

        /// <summary>
        /// Without the clock's pace, frames run as fast as they can.
        /// </summary>
        public Device(string dataFolder = null, bool atClockPace = false)
        {
            _atClockPace = atClockPace;
            if (dataFolder != null)
            {
                CCUserDefault.DataFolder = dataFolder;
            }
            Activity = new MainActivity { DisplayWidthPixels = 640, DisplayHeightPixels = 960 };
            Activity.Create(new Bundle());
        }

        public MainActivity Activity { get; }
        public bool Exited => Activity.IsFinishing;
        View View => Activity.ContentView;

        public void Wait(float seconds)
        {
            var clock = Stopwatch.StartNew();
            for (var frame = 1; frame <= (int)Math.Round(seconds / FrameTime) && !Exited; frame++)
            {
                View.Frame(FrameTime);
                var ahead = frame * FrameTime - clock.Elapsed.TotalSeconds;
                if (_atClockPace && ahead > 0)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(ahead));
                }
            }
        }

        public void Down(float x, float y) => View.Touch(MotionEventActions.Down, x, y);
        public void Move(float x, float y) => View.Touch(MotionEventActions.Move, x, y);
        public void Up(float x, float y) => View.Touch(MotionEventActions.Up, x, y);
        public void Cancel(float x, float y) => View.Touch(MotionEventActions.Cancel, x, y);
        public void Back() => Activity.OnBackPressed();
        public void Pause() => Activity.Pause();
        public void Resume() => Activity.Resume();
        public string Screen() => View.Screen();

        public void Run(TextReader input, TextWriter output)
        {
            string line;
            while (!Exited && (line = input.ReadLine()) != null)
            {
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
                switch (words[0])
                {
                    case "wait": Wait(Number(1)); break;
                    case "down": Down(Number(1), Number(2)); break;
                    case "move": Move(Number(1), Number(2)); break;
                    case "up": Up(Number(1), Number(2)); break;
                    case "cancel": Cancel(Number(1), Number(2)); break;
                    case "back": Back(); break;
                    case "pause": Pause(); break;
                    case "resume": Resume(); break;
                    case "screen": output.Write(Screen()); break;
                    default: Console.Error.WriteLine("unknown command: " + line); break;
                }
            }
            Activity.Destroy();
        }

        public static void Main(string[] args)
        {
            new Device(args.Length > 0 ? args[0] : null, atClockPace: true).Run(Console.In, Console.Out);
        }
    }
}
