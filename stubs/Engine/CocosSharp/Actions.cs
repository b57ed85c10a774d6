// Stand-in for CocosSharp's actions. An action only describes the change; each run of it keeps
// its own state, so one action may run on several nodes or twice in a sequence.
using System;
using System.Linq;

namespace CocosSharp
{
    public abstract class CCAction
    {
        internal abstract CCActionState StartWith(CCNode target);
    }

    public abstract class CCFiniteTimeAction : CCAction
    {
        protected CCFiniteTimeAction(float duration)
        {
            Duration = duration;
        }

        public float Duration { get; }

        /// <summary>
        /// Only CCMoveBy, CCScaleBy and CCRotateBy override this in the stub, so reversing a
        /// CCFadeOut, CCDelayTime, CCSequence, CCSpawn or eased action throws NotSupportedException
        /// here, unlike CocosSharp, where each of these has a reverse.
        /// </summary>
        public virtual CCFiniteTimeAction Reverse() => throw new NotSupportedException(GetType().Name + " has no reverse");
    }

    /// <summary>
    /// One run of an action on one node. Update takes the progress from 0 to 1.
    /// </summary>
    internal class CCActionState
    {
        readonly float _duration;
        readonly Action<float> _update;
        float _elapsed;

        public CCActionState(float duration, Action<float> update)
        {
            _duration = duration;
            _update = update;
        }

        public bool IsDone { get; protected set; }

        public void Update(float progress) => _update(progress);

        /// <summary>
        /// Advances by dt and returns the part of dt left over once the run has finished.
        /// </summary>
        public virtual float Step(float dt)
        {
            _elapsed += dt;
            _update(_duration <= 0 ? 1 : Math.Min(1, _elapsed / _duration));
            if (_elapsed < _duration)
            {
                return 0;
            }
            IsDone = true;
            return _elapsed - _duration;
        }
    }

    public class CCMoveTo : CCFiniteTimeAction
    {
        readonly CCPoint _position;

        public CCMoveTo(float duration, CCPoint position) : base(duration)
        {
            _position = position;
        }

        internal override CCActionState StartWith(CCNode target)
        {
            var from = target.Position;
            return new CCActionState(Duration, t => target.Position = CCPoint.Lerp(from, _position, t));
        }
    }

    public class CCMoveBy : CCFiniteTimeAction
    {
        readonly CCPoint _delta;

        public CCMoveBy(float duration, CCPoint delta) : base(duration)
        {
            _delta = delta;
        }

        internal override CCActionState StartWith(CCNode target)
        {
            var from = target.Position;
            return new CCActionState(Duration, t => target.Position = CCPoint.Lerp(from, from + _delta, t));
        }

        public override CCFiniteTimeAction Reverse() => new CCMoveBy(Duration, _delta * -1);
    }

    public class CCScaleTo : CCFiniteTimeAction
    {
        readonly float _scaleX, _scaleY;

        public CCScaleTo(float duration, float scaleX, float scaleY) : base(duration)
        {
            _scaleX = scaleX;
            _scaleY = scaleY;
        }

        internal override CCActionState StartWith(CCNode target)
        {
            var from = new CCPoint(target.ScaleX, target.ScaleY);
            return new CCActionState(Duration, t =>
            {
                var scale = CCPoint.Lerp(from, new CCPoint(_scaleX, _scaleY), t);
                target.ScaleX = scale.X;
                target.ScaleY = scale.Y;
            });
        }
    }

    public class CCScaleBy : CCFiniteTimeAction
    {
        readonly float _factor;

        public CCScaleBy(float duration, float scale) : base(duration)
        {
            _factor = scale;
        }

        internal override CCActionState StartWith(CCNode target)
        {
            var from = new CCPoint(target.ScaleX, target.ScaleY);
            return new CCActionState(Duration, t =>
            {
                var scale = CCPoint.Lerp(from, from * _factor, t);
                target.ScaleX = scale.X;
                target.ScaleY = scale.Y;
            });
        }

        public override CCFiniteTimeAction Reverse() => new CCScaleBy(Duration, 1 / _factor);
    }

    public class CCRotateBy : CCFiniteTimeAction
    {
        readonly float _angle;

        public CCRotateBy(float duration, float deltaAngle) : base(duration)
        {
            _angle = deltaAngle;
        }

        internal override CCActionState StartWith(CCNode target)
        {
            var from = target.Rotation;
            return new CCActionState(Duration, t => target.Rotation = t >= 1 ? from + _angle : from + _angle * t);
        }

        public override CCFiniteTimeAction Reverse() => new CCRotateBy(Duration, -_angle);
    }

    public class CCFadeOut : CCFiniteTimeAction
    {
        public CCFadeOut(float duration) : base(duration)
        {
        }

        internal override CCActionState StartWith(CCNode target)
        {
            var from = target.Opacity;
            return new CCActionState(Duration, t => target.Opacity = (byte)Math.Round(from * (1 - t)));
        }
    }

    public class CCDelayTime : CCFiniteTimeAction
    {
        public CCDelayTime(float duration) : base(duration)
        {
        }

        internal override CCActionState StartWith(CCNode target) => new CCActionState(Duration, t => { });
    }

    public class CCCallFunc : CCFiniteTimeAction
    {
        readonly Action _callback;

        public CCCallFunc(Action selector) : base(0)
        {
            _callback = selector;
        }

        internal override CCActionState StartWith(CCNode target) => new CCActionState(0, t => _callback?.Invoke());
    }

    /// <summary>
    /// Easing changes only the timing of its inner action, which still ends on its target.
    /// </summary>
    public abstract class CCActionEase : CCFiniteTimeAction
    {
        readonly CCFiniteTimeAction _inner;

        protected CCActionEase(CCFiniteTimeAction action) : base(action.Duration)
        {
            _inner = action;
        }

        protected abstract float Ease(float t);

        internal override CCActionState StartWith(CCNode target)
        {
            var inner = _inner.StartWith(target);
            return new CCActionState(Duration, t => inner.Update(t >= 1 ? 1 : Ease(t)));
        }
    }

    public class CCEaseIn : CCActionEase
    {
        readonly float _rate;

        public CCEaseIn(CCFiniteTimeAction action, float rate) : base(action)
        {
            _rate = rate;
        }

        protected override float Ease(float t) => (float)Math.Pow(t, _rate);
    }

    public class CCEaseOut : CCActionEase
    {
        readonly float _rate;

        public CCEaseOut(CCFiniteTimeAction action, float rate) : base(action)
        {
            _rate = rate;
        }

        protected override float Ease(float t) => (float)Math.Pow(t, 1 / _rate);
    }

    public class CCEaseBackOut : CCActionEase
    {
        public CCEaseBackOut(CCFiniteTimeAction action) : base(action)
        {
        }

        protected override float Ease(float t)
        {
            const float overshoot = 1.70158f;
            t -= 1;
            return t * t * ((overshoot + 1) * t + overshoot) + 1;
        }
    }

    public class CCSequence : CCFiniteTimeAction
    {
        readonly CCFiniteTimeAction[] _actions;

        public CCSequence(params CCFiniteTimeAction[] actions) : base(actions.Sum(a => a.Duration))
        {
            _actions = actions;
        }

        internal override CCActionState StartWith(CCNode target) => new SequenceState(_actions, target);

        class SequenceState : CCActionState
        {
            readonly CCFiniteTimeAction[] _actions;
            readonly CCNode _target;
            CCActionState _current;
            int _index;

            public SequenceState(CCFiniteTimeAction[] actions, CCNode target) : base(0, null)
            {
                _actions = actions;
                _target = target;
            }

            public override float Step(float dt)
            {
                while (_index < _actions.Length)
                {
                    _current ??= _actions[_index].StartWith(_target);
                    dt = _current.Step(dt);
                    if (!_current.IsDone)
                    {
                        return 0;
                    }
                    _current = null;
                    _index++;
                }
                IsDone = true;
                return dt;
            }
        }
    }

    public class CCSpawn : CCFiniteTimeAction
    {
        readonly CCFiniteTimeAction[] _actions;

        public CCSpawn(params CCFiniteTimeAction[] actions) : base(actions.Max(a => a.Duration))
        {
            _actions = actions;
        }

        internal override CCActionState StartWith(CCNode target) => new SpawnState(this, target);

        class SpawnState : CCActionState
        {
            readonly CCActionState[] _runs;
            readonly float _duration;
            float _elapsed;

            public SpawnState(CCSpawn spawn, CCNode target) : base(0, null)
            {
                _runs = spawn._actions.Select(a => a.StartWith(target)).ToArray();
                _duration = spawn.Duration;
            }

            public override float Step(float dt)
            {
                _elapsed += dt;
                foreach (var run in _runs.Where(r => !r.IsDone))
                {
                    run.Step(dt);
                }
                if (_runs.Any(r => !r.IsDone))
                {
                    return 0;
                }
                IsDone = true;
                return Math.Max(0, _elapsed - _duration);
            }
        }
    }

    public class CCRepeatForever : CCAction
    {
        readonly CCFiniteTimeAction _action;

        public CCRepeatForever(CCFiniteTimeAction action)
        {
            _action = action;
        }

        internal override CCActionState StartWith(CCNode target) => new RepeatState(_action, target);

        class RepeatState : CCActionState
        {
            readonly CCFiniteTimeAction _action;
            readonly CCNode _target;
            CCActionState _current;

            public RepeatState(CCFiniteTimeAction action, CCNode target) : base(0, null)
            {
                _action = action;
                _target = target;
            }

            /// <summary>
            /// Never done; an action with no duration repeats once a frame.
            /// </summary>
            public override float Step(float dt)
            {
                _current ??= _action.StartWith(_target);
                dt = _current.Step(dt);
                while (_current.IsDone && _action.Duration > 0)
                {
                    _current = _action.StartWith(_target);
                    dt = _current.Step(dt);
                }
                if (_current.IsDone)
                {
                    _current = null;
                }
                return 0;
            }
        }
    }
}
