// Stand-in for CocosSharp's application, window, director, transitions and scheduler: the frame
// loop and the device's touches run through here.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Views;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace CocosSharp
{
    public class CCApplicationDelegate
    {
        public virtual void ApplicationDidFinishLaunching(CCApplication application, CCWindow mainWindow)
        {
        }

        public virtual void ApplicationDidEnterBackground(CCApplication application)
        {
        }

        public virtual void ApplicationWillEnterForeground(CCApplication application)
        {
        }
    }

    public class CCApplication
    {
        /// <summary>
        /// The newest application; content files are found through its root and search paths.
        /// </summary>
        internal static CCApplication Current { get; private set; }

        bool _started;
        CCEventListenerTouchOneByOne _claimedBy;
        bool _swallowed;
        int _touchId;

        /// <summary>
        /// Takes the window size from the activity that hosts the game and follows its pause and
        /// resume.
        /// </summary>
        public CCApplication(bool isFullScreen = true)
        {
            Current = this;
            Game = new Game();
            MainWindow = new CCWindow(this);
            AndroidContentView = new CCGameView(this);
            var activity = Game.Activity;
            if (activity != null)
            {
                MainWindow.WindowSizeInPixels = new CCSize(activity.DisplayWidthPixels, activity.DisplayHeightPixels);
                activity.Paused += (sender, e) => ApplicationDelegate?.ApplicationDidEnterBackground(this);
                activity.Resumed += (sender, e) => ApplicationDelegate?.ApplicationWillEnterForeground(this);
            }
        }

        public CCApplicationDelegate ApplicationDelegate { get; set; }
        public Game Game { get; }
        public CCWindow MainWindow { get; }
        public View AndroidContentView { get; }
        public CCScheduler Scheduler { get; } = new CCScheduler();
        public CCRenderer Renderer { get; } = new CCRenderer();
        public string ContentRootDirectory { get; set; } = string.Empty;
        public List<string> ContentSearchPaths { get; } = new List<string>();
        public bool PreferMultiSampling { get; set; }

        /// <summary>
        /// While true, frames advance no schedules and no actions.
        /// </summary>
        public bool Paused { get; set; }

        public void StartGame()
        {
            if (_started)
            {
                return;
            }
            _started = true;
            ApplicationDelegate?.ApplicationDidFinishLaunching(this, MainWindow);
        }

        /// <summary>
        /// Applies a pending scene change, advances the running scene unless paused, then visits
        /// it and runs the render commands that the visit queued.
        /// </summary>
        internal void Frame(float dt)
        {
            GamePad.NextFrame();
            var director = MainWindow.DefaultDirector;
            director.ApplyPendingChanges();
            var scene = director.RunningScene;
            if (scene == null)
            {
                return;
            }
            if (!Paused)
            {
                Scheduler.RunPosted();
                foreach (var node in scene.InDrawOrder().ToList())
                {
                    if (node.IsRunning)
                    {
                        node.Tick(dt);
                    }
                }
            }
            scene.Visit(CCAffineTransform.Identity);
            Renderer.RunCommands();
        }

        /// <summary>
        /// One finger; each touch that begins gets a new id. Topmost listeners are asked first,
        /// one-by-one listeners before all-at-once ones; a listener whose node or an ancestor
        /// paused its listeners gets nothing.
        /// </summary>
        internal void Touch(MotionEventActions action, CCPoint location)
        {
            var scene = MainWindow.DefaultDirector.RunningScene;
            if (scene == null)
            {
                return;
            }
            if (action == MotionEventActions.Down)
            {
                _touchId++;
            }
            var touch = new CCTouch(_touchId, location);
            var touches = new List<CCTouch> { touch };
            var e = new CCEvent();
            var listeners = scene.InDrawOrder().Reverse()
                .Where(node => !node.ListenersPaused)
                .SelectMany(node => node.Listeners).ToList();

            if (action == MotionEventActions.Down)
            {
                _claimedBy = listeners.OfType<CCEventListenerTouchOneByOne>()
                    .FirstOrDefault(l => l.OnTouchBegan?.Invoke(touch, e) == true);
                _swallowed = _claimedBy?.IsSwallowTouches == true;
            }
            else if (action == MotionEventActions.Move)
            {
                _claimedBy?.OnTouchMoved?.Invoke(touch, e);
            }
            else
            {
                // A cancelled touch ends no one-by-one listener's touch: a menu item doesn't fire.
                if (action == MotionEventActions.Up)
                {
                    _claimedBy?.OnTouchEnded?.Invoke(touch, e);
                }
                _claimedBy = null;
            }
            if (_swallowed)
            {
                return;
            }
            foreach (var listener in listeners.OfType<CCEventListenerTouchAllAtOnce>())
            {
                var handler = action == MotionEventActions.Down ? listener.OnTouchesBegan
                    : action == MotionEventActions.Move ? listener.OnTouchesMoved
                    : action == MotionEventActions.Up ? listener.OnTouchesEnded : listener.OnTouchesCancelled;
                handler?.Invoke(touches, e);
            }
        }

        /// <summary>
        /// The view through which the device sends frames and touches, and reads the screen. Like
        /// Android's UI thread, the frame thread has a synchronization context while it works:
        /// what is posted to it runs at the next frame.
        /// </summary>
        class CCGameView : View
        {
            readonly CCApplication _application;
            readonly FrameContext _context;

            public CCGameView(CCApplication application)
            {
                _application = application;
                _context = new FrameContext(application.Scheduler);
            }

            public override void Frame(float seconds) => OnFrameThread(() => _application.Frame(seconds));

            public override void Touch(MotionEventActions action, float x, float y) =>
                OnFrameThread(() => _application.Touch(action, new CCPoint(x, y)));

            void OnFrameThread(Action work)
            {
                var outer = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(_context);
                try
                {
                    work();
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(outer);
                }
            }

            public override string Screen() =>
                _application.Renderer.Dump(_application.MainWindow.DefaultDirector.RunningScene);
        }
    }

    public class CCWindow
    {
        internal CCWindow(CCApplication application)
        {
            Application = application;
        }

        public CCApplication Application { get; }
        public CCSize WindowSizeInPixels { get; set; }
        public CCDirector DefaultDirector { get; } = new CCDirector();

        public void RunWithScene(CCScene scene) => DefaultDirector.RunWithScene(scene);
    }

    /// <summary>
    /// A stack of scenes; the top one runs. Each change takes effect at the next frame, and may
    /// be asked for from any thread.
    /// </summary>
    public class CCDirector
    {
        readonly List<CCScene> _scenes = new List<CCScene>();
        readonly List<Action> _pending = new List<Action>();
        readonly object _lock = new object();

        public CCScene RunningScene { get { lock (_lock) return _scenes.LastOrDefault(); } }
        public bool CanPopScene { get { lock (_lock) return _scenes.Count > 1; } }

        void Later(Action change)
        {
            lock (_lock) _pending.Add(change);
        }

        internal void ApplyPendingChanges()
        {
            lock (_lock)
            {
                foreach (var change in _pending)
                {
                    change();
                }
                _pending.Clear();
            }
        }

        public void RunWithScene(CCScene scene) => Later(() =>
        {
            _scenes.Clear();
            _scenes.Add(scene);
        });

        public void ReplaceScene(CCScene scene) => Later(() =>
        {
            if (_scenes.Count > 0)
            {
                _scenes.RemoveAt(_scenes.Count - 1);
            }
            _scenes.Add(scene);
        });

        public void PushScene(CCScene scene) => Later(() => _scenes.Add(scene));

        public void PopScene() => Later(() =>
        {
            if (_scenes.Count > 1)
            {
                _scenes.RemoveAt(_scenes.Count - 1);
            }
        });

        public void PopToRootScene() => Later(() => _scenes.RemoveRange(1, Math.Max(0, _scenes.Count - 1)));

        internal void EndTransition(CCTransitionScene transition) => Later(() =>
        {
            var index = _scenes.IndexOf(transition);
            if (index >= 0)
            {
                _scenes[index] = transition.InScene;
            }
        });
    }

    /// <summary>
    /// Shows its incoming scene for its duration, then leaves it in its own place on the stack.
    /// </summary>
    public class CCTransitionScene : CCScene
    {
        public CCTransitionScene(float duration, CCScene scene) : base(scene.Window)
        {
            InScene = scene;
            ScheduleOnce(dt => Window.DefaultDirector.EndTransition(this), duration);
        }

        internal CCScene InScene { get; }

        internal override IEnumerable<CCNode> DrawnChildren => new CCNode[] { InScene };
    }

    public class CCTransitionFade : CCTransitionScene
    {
        public CCTransitionFade(float duration, CCScene scene) : base(duration, scene)
        {
        }
    }

    public class CCTransitionMoveInR : CCTransitionScene
    {
        public CCTransitionMoveInR(float duration, CCScene scene) : base(duration, scene)
        {
        }
    }

    /// <summary>
    /// Runs work handed to it from other threads on the frame thread.
    /// </summary>
    public class CCScheduler
    {
        readonly ConcurrentQueue<Action> _posted = new ConcurrentQueue<Action>();

        internal void Post(Action work) => _posted.Enqueue(work);

        internal void RunPosted()
        {
            while (_posted.TryDequeue(out var work))
            {
                work();
            }
        }
    }

    class FrameContext : SynchronizationContext
    {
        readonly CCScheduler _scheduler;

        public FrameContext(CCScheduler scheduler)
        {
            _scheduler = scheduler;
        }

        public override void Post(SendOrPostCallback work, object state) => _scheduler.Post(() => work(state));
    }

    public static class CCTask
    {
        /// <summary>
        /// Runs the action off the frame thread; taskCompleted then runs on the frame thread.
        /// </summary>
        public static Task RunAsync(CCScheduler scheduler, Action action, Action<object> taskCompleted = null) =>
            Task.Run(() =>
            {
                action();
                if (taskCompleted != null)
                {
                    scheduler.Post(() => taskCompleted(null));
                }
            });
    }
}
