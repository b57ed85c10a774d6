// Stand-in for CocosSharp's CCNode: the node tree, scene membership, transforms, actions,
// schedules and touch listeners, as STANDINS.md describes. No renderer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CocosSharp
{
    public class CCNode
    {
        readonly List<CCNode> _children = new List<CCNode>();
        readonly List<ActionRun> _actions = new List<ActionRun>();
        readonly List<ScheduleEntry> _schedules = new List<ScheduleEntry>();
        internal readonly List<CCEventListener> Listeners = new List<CCEventListener>();
        bool _addedToScene;
        bool _listenersPaused, _listenersPausedRecursive;

        public CCNode() { }

        public CCNode(CCSize contentSize)
        {
            ContentSize = contentSize;
        }

        public CCNode Parent { get; private set; }
        public CCScene Scene { get; private set; }
        public IReadOnlyList<CCNode> Children => _children;

        public virtual CCPoint Position { get; set; }
        public float PositionX { get => Position.X; set => Position = new CCPoint(value, Position.Y); }
        public float PositionY { get => Position.Y; set => Position = new CCPoint(Position.X, value); }
        public CCPoint AnchorPoint { get; set; }
        public virtual CCSize ContentSize { get; set; }
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
        public float Scale { get => ScaleX; set => ScaleX = ScaleY = value; }
        public float Rotation { get; set; }
        public bool Visible { get; set; } = true;
        public CCColor3B Color { get; set; } = CCColor3B.White;
        public byte Opacity { get; set; } = 255;

        public CCWindow Window => Scene?.SceneWindow;
        public CCApplication Application => Window?.Application;
        public CCRenderer Renderer => Application?.Renderer;
        public CCRect VisibleBoundsWorldspace => Scene == null ? default : CCScene.DesignBounds;

        /// <summary>
        /// True while the node's scene is its director's running scene.
        /// </summary>
        public bool IsRunning => Scene != null && Scene == Window?.DefaultDirector.RunningScene;

        protected virtual void AddedToScene()
        {
        }

        protected virtual void VisitRenderer(ref CCAffineTransform worldTransform)
        {
        }

        public void AddChild(CCNode child)
        {
            _children.Add(child);
            child.Parent = this;
            if (Scene != null)
            {
                child.JoinScene(Scene);
            }
        }

        internal void JoinScene(CCScene scene)
        {
            if (Scene == scene && _addedToScene)
            {
                return;
            }
            Scene = scene;
            if (!_addedToScene)
            {
                _addedToScene = true;
                AddedToScene();
            }
            foreach (var child in _children.ToArray())
            {
                child.JoinScene(scene);
            }
        }

        void LeaveScene()
        {
            Scene = null;
            foreach (var child in _children)
            {
                child.LeaveScene();
            }
        }

        public void RemoveFromParent(bool cleanup = true)
        {
            Parent?._children.Remove(this);
            Parent = null;
            LeaveScene();
            if (cleanup)
            {
                Cleanup();
            }
        }

        public void RemoveAllChildren(bool cleanup = true)
        {
            foreach (var child in _children.ToArray())
            {
                child.RemoveFromParent(cleanup);
            }
        }

        void Cleanup()
        {
            StopAllActions();
            _schedules.Clear();
            foreach (var child in _children)
            {
                child.Cleanup();
            }
        }

        #region Actions and schedules

        /// <summary>
        /// This stub returns nothing, while CocosSharp returns the action's state. The action is
        /// only stored here, and its state is made on the node's next Tick, so it starts a frame
        /// later than in CocosSharp, which starts it when RunAction is called.
        /// </summary>
        public void RunAction(CCAction action)
        {
            _actions.Add(new ActionRun { Action = action });
        }

        /// <summary>
        /// Runs the actions one after another.
        /// </summary>
        public void RunActions(params CCFiniteTimeAction[] actions)
        {
            RunAction(new CCSequence(actions));
        }

        public void StopAllActions()
        {
            _actions.Clear();
        }

        public void Schedule(Action<float> selector)
        {
            _schedules.Add(new ScheduleEntry { Callback = selector, Repeat = true });
        }

        public void ScheduleOnce(Action<float> selector, float delay)
        {
            _schedules.Add(new ScheduleEntry { Callback = selector, Delay = delay });
        }

        /// <summary>
        /// Advances this node's schedules, then its actions; the frame calls it for running nodes.
        /// </summary>
        internal void Tick(float dt)
        {
            foreach (var entry in _schedules.ToArray())
            {
                if (!_schedules.Contains(entry))
                {
                    continue;
                }
                if (entry.Repeat)
                {
                    entry.Callback(dt);
                    continue;
                }
                entry.Elapsed += dt;
                if (entry.Elapsed >= entry.Delay)
                {
                    _schedules.Remove(entry);
                    entry.Callback(entry.Elapsed);
                }
            }

            foreach (var run in _actions.ToArray())
            {
                if (!_actions.Contains(run))
                {
                    continue;
                }
                run.State ??= run.Action.StartWith(this);
                run.State.Step(dt);
                if (run.State.IsDone)
                {
                    _actions.Remove(run);
                }
            }
        }

        class ActionRun
        {
            public CCAction Action;
            public CCActionState State;
        }

        class ScheduleEntry
        {
            public Action<float> Callback;
            public bool Repeat;
            public float Delay, Elapsed;
        }

        #endregion

        #region Touch listeners

        public void AddEventListener(CCEventListener listener, CCNode node = null)
        {
            node ??= this;
            listener.Node = node;
            node.Listeners.Add(listener);
        }

        /// <summary>
        /// With recursive true the listeners of every descendant are paused too.
        /// </summary>
        public void PauseListeners(bool recursive = false)
        {
            _listenersPaused = true;
            _listenersPausedRecursive = recursive;
        }

        public void ResumeListeners(bool recursive = false)
        {
            _listenersPaused = _listenersPausedRecursive = false;
            if (recursive)
            {
                foreach (var child in _children)
                {
                    child.ResumeListeners(true);
                }
            }
        }

        internal bool ListenersPaused
        {
            get
            {
                if (_listenersPaused)
                {
                    return true;
                }
                for (var node = Parent; node != null; node = node.Parent)
                {
                    if (node._listenersPaused && node._listenersPausedRecursive)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        #endregion

        #region Transforms and traversal

        /// <summary>
        /// Position, then clockwise rotation, then scale, around the anchor point.
        /// </summary>
        internal CCAffineTransform LocalTransform
        {
            get
            {
                var radians = -Rotation * (float)Math.PI / 180f;
                var cos = (float)Math.Cos(radians);
                var sin = (float)Math.Sin(radians);
                float a = ScaleX * cos, b = ScaleX * sin, c = -ScaleY * sin, d = ScaleY * cos;
                var anchorX = AnchorPoint.X * ContentSize.Width;
                var anchorY = AnchorPoint.Y * ContentSize.Height;
                return new CCAffineTransform(a, b, c, d,
                    Position.X - (a * anchorX + c * anchorY),
                    Position.Y - (b * anchorX + d * anchorY));
            }
        }

        internal CCAffineTransform WorldTransform =>
            Parent == null ? LocalTransform : CCAffineTransform.Concat(LocalTransform, Parent.WorldTransform);

        internal float WorldRotation => Rotation + (Parent?.WorldRotation ?? 0);

        internal bool VisibleInTree => Visible && (Parent == null || Parent.VisibleInTree);

        /// <summary>
        /// The node's content rectangle in world units, as the smallest upright box around it.
        /// </summary>
        internal CCRect WorldBoundingBox
        {
            get
            {
                var t = WorldTransform;
                var corners = new[]
                {
                    t.Transform(CCPoint.Zero), t.Transform(new CCPoint(ContentSize.Width, 0)),
                    t.Transform(new CCPoint(0, ContentSize.Height)), t.Transform(new CCPoint(ContentSize.Width, ContentSize.Height))
                };
                float minX = corners.Min(p => p.X), minY = corners.Min(p => p.Y);
                return new CCRect(minX, minY, corners.Max(p => p.X) - minX, corners.Max(p => p.Y) - minY);
            }
        }

        /// <summary>
        /// The nodes drawn for this one; a transition shows its incoming scene.
        /// </summary>
        internal virtual IEnumerable<CCNode> DrawnChildren => _children;

        /// <summary>
        /// This node and all below it, in draw order.
        /// </summary>
        internal IEnumerable<CCNode> InDrawOrder()
        {
            yield return this;
            // Children go in the order they were added, because this stub has no z-order.
            // CocosSharp sorts siblings by ZOrder before drawing them.
            foreach (var child in _children.ToArray())
            {
                foreach (var node in child.InDrawOrder())
                {
                    yield return node;
                }
            }
        }

        internal void Visit(CCAffineTransform parentTransform)
        {
            if (!Visible)
            {
                return;
            }
            var world = CCAffineTransform.Concat(LocalTransform, parentTransform);
            VisitRenderer(ref world);
            foreach (var child in DrawnChildren.ToArray())
            {
                child.Visit(world);
            }
        }

        #endregion
    }
}
