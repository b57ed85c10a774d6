// Stand-in for CocosSharp's touch events and menus.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CocosSharp
{
    public class CCTouch
    {
        public CCTouch(int id, CCPoint location)
        {
            Id = id;
            Location = location;
        }

        public int Id { get; }

        /// <summary>
        /// In world units.
        /// </summary>
        public CCPoint Location { get; }
    }

    public class CCEvent
    {
    }

    public abstract class CCEventListener
    {
        internal CCNode Node { get; set; }
    }

    public class CCEventListenerTouchOneByOne : CCEventListener
    {
        /// <summary>
        /// Returning true claims the touch for this listener's moved and ended calls.
        /// </summary>
        public Func<CCTouch, CCEvent, bool> OnTouchBegan { get; set; }
        public Action<CCTouch, CCEvent> OnTouchMoved { get; set; }
        public Action<CCTouch, CCEvent> OnTouchEnded { get; set; }

        /// <summary>
        /// A claimed touch then reaches no other listener.
        /// </summary>
        public bool IsSwallowTouches { get; set; }
    }

    public class CCEventListenerTouchAllAtOnce : CCEventListener
    {
        public Action<List<CCTouch>, CCEvent> OnTouchesBegan { get; set; }
        public Action<List<CCTouch>, CCEvent> OnTouchesMoved { get; set; }
        public Action<List<CCTouch>, CCEvent> OnTouchesEnded { get; set; }
        public Action<List<CCTouch>, CCEvent> OnTouchesCancelled { get; set; }
    }

    public class CCMenuItem : CCNode
    {
        readonly Action<object> _target;

        protected CCMenuItem(Action<object> target)
        {
            _target = target;
            AnchorPoint = CCPoint.AnchorMiddle;
        }

        internal virtual void Activate()
        {
            _target?.Invoke(this);
        }

        protected void Show(CCNode content)
        {
            ContentSize = content.ContentSize;
            content.Position = new CCPoint(ContentSize.Width / 2, ContentSize.Height / 2);
        }
    }

    public class CCMenuItemLabel : CCMenuItem
    {
        public CCMenuItemLabel(CCLabel label, Action<object> target = null) : base(target)
        {
            AddChild(label);
            Show(label);
        }
    }

    /// <summary>
    /// Shows one of its items; each activation switches to the next, then calls back.
    /// </summary>
    public class CCMenuItemToggle : CCMenuItem
    {
        readonly CCMenuItem[] _items;
        int _selected;

        public CCMenuItemToggle(Action<object> target, params CCMenuItem[] items) : base(target)
        {
            _items = items;
            foreach (var item in items)
            {
                AddChild(item);
            }
            Select(0);
        }

        void Select(int index)
        {
            _selected = index;
            for (var i = 0; i < _items.Length; i++)
            {
                _items[i].Visible = i == index;
            }
            Show(_items[index]);
        }

        internal override void Activate()
        {
            Select((_selected + 1) % _items.Length);
            base.Activate();
        }
    }

    /// <summary>
    /// Places its items relative to its own position and swallows a touch that begins on one of
    /// its visible items; the item fires when the touch ends on it.
    /// </summary>
    public class CCMenu : CCLayer
    {
        bool _positioned;
        CCMenuItem _pressed;

        public CCMenu(params CCMenuItem[] items)
        {
            foreach (var item in items)
            {
                AddChild(item);
            }
            AddEventListener(new CCEventListenerTouchOneByOne
            {
                IsSwallowTouches = true,
                OnTouchBegan = (touch, e) => (_pressed = ItemAt(touch.Location)) != null,
                OnTouchEnded = (touch, e) =>
                {
                    var pressed = _pressed;
                    _pressed = null;
                    if (pressed != null && ItemAt(touch.Location) == pressed)
                    {
                        pressed.Activate();
                    }
                }
            });
        }

        public override CCPoint Position
        {
            get => base.Position;
            set
            {
                base.Position = value;
                _positioned = true;
            }
        }

        IEnumerable<CCMenuItem> Items => Children.OfType<CCMenuItem>();

        CCMenuItem ItemAt(CCPoint location) =>
            Items.FirstOrDefault(item => item.VisibleInTree && item.WorldBoundingBox.ContainsPoint(location));

        /// <summary>
        /// A menu that was never positioned sits at the centre of the visible area.
        /// </summary>
        protected override void AddedToScene()
        {
            base.AddedToScene();
            if (!_positioned)
            {
                Position = new CCPoint(VisibleBoundsWorldspace.MaxX / 2, VisibleBoundsWorldspace.MaxY / 2);
            }
        }

        /// <summary>
        /// Stacks the items top to bottom in the order given, centred on the menu.
        /// </summary>
        public void AlignItemsVertically(float padding)
        {
            var items = Items.ToList();
            var y = (items.Sum(i => i.ContentSize.Height * i.ScaleY) + padding * (items.Count - 1)) / 2;
            foreach (var item in items)
            {
                var height = item.ContentSize.Height * item.ScaleY;
                item.Position = new CCPoint(0, y - height / 2);
                y -= height + padding;
            }
        }
    }
}
