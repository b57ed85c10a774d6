// Stand-in for CocosSharp's scenes, layers, sprites, labels, draw nodes and particles.
using System;
using System.Collections.Generic;
using System.IO;

namespace CocosSharp
{
    public class CCScene : CCNode
    {
        static CCSize _designSize;

        internal readonly CCWindow SceneWindow;

        public CCScene(CCWindow window)
        {
            SceneWindow = window;
            JoinScene(this);
        }

        internal static CCRect DesignBounds => new CCRect(0, 0, _designSize.Width, _designSize.Height);

        /// <summary>
        /// The policy is ignored here and only the size is kept for DesignBounds. CocosSharp uses
        /// the policy to fit the design size to the window.
        /// </summary>
        public static void SetDefaultDesignResolution(float width, float height, CCSceneResolutionPolicy resolutionPolicy)
        {
            _designSize = new CCSize(width, height);
        }
    }

    public class CCLayer : CCNode
    {
    }

    public class CCLayerColor : CCLayer
    {
        public CCLayerColor(CCColor4B? color)
        {
            if (color is CCColor4B c)
            {
                Color = new CCColor3B(c.R, c.G, c.B);
                Opacity = c.A;
            }
        }
    }

    public class CCSprite : CCNode
    {
        static float _ratio = 1;
        CCRect _textureRect;

        /// <summary>
        /// Texture pixels per content unit.
        /// </summary>
        public static float DefaultTexelToContentSizeRatio { get => _ratio; set => _ratio = value; }
        public static CCSize DefaultTexelToContentSizeRatios => new CCSize(_ratio, _ratio);

        internal string ImageName { get; }

        public CCSprite()
        {
            AnchorPoint = CCPoint.AnchorMiddle;
        }

        /// <summary>
        /// Finds the image through the content root and search paths; a missing file throws.
        /// </summary>
        public CCSprite(string fileName) : this()
        {
            ImageName = fileName;
            var size = PngSize(CCContent.Find(fileName, ".png"));
            ContentSize = new CCSize(size.Width / _ratio, size.Height / _ratio);
        }

        public CCRect TextureRectInPixels
        {
            get => _textureRect;
            set
            {
                _textureRect = value;
                ContentSize = new CCSize(value.Width / _ratio, value.Height / _ratio);
            }
        }

        static CCSize PngSize(string path)
        {
            var header = new byte[24];
            using (var file = File.OpenRead(path))
            {
                file.ReadExactly(header);
            }
            int ReadInt(int at) => header[at] << 24 | header[at + 1] << 16 | header[at + 2] << 8 | header[at + 3];
            return new CCSize(ReadInt(16), ReadInt(20));
        }
    }

    public class CCLabel : CCNode
    {
        /// <summary>
        /// This stub ignores the font file and the format. CocosSharp loads that font and measures
        /// the label from its glyphs.
        /// </summary>
        public CCLabel(string str, string fntFile, float size, CCLabelFormat labelFormat)
        {
            Text = str;
            FontSize = size;
            AnchorPoint = CCPoint.AnchorMiddle;
        }

        public string Text { get; set; }
        internal float FontSize { get; }
        public CCTextAlignment HorizontalAlignment { get; set; }
        public CCVerticalTextAlignment VerticalAlignment { get; set; }
        public CCSize Dimensions { get; set; }

        /// <summary>
        /// The dimensions when set, else the text measured at half the font size a character.
        /// </summary>
        public override CCSize ContentSize
        {
            get
            {
                if (Dimensions.Width > 0 && Dimensions.Height > 0)
                {
                    return Dimensions;
                }
                var ratio = CCSprite.DefaultTexelToContentSizeRatio;
                return new CCSize((Text ?? string.Empty).Length * FontSize * 0.5f / ratio, FontSize / ratio);
            }
            set => Dimensions = value;
        }
    }

    public class CCDrawNode : CCNode
    {
        internal readonly List<(CCPoint From, CCPoint To, CCColor3B Color)> Lines = new List<(CCPoint, CCPoint, CCColor3B)>();

        public void Clear()
        {
            Lines.Clear();
        }

        /// <summary>
        /// Draws in the node's current colour.
        /// </summary>
        public void DrawLine(CCPoint from, CCPoint to, float lineWidth, CCLineCap lineCap)
        {
            // This stub ignores the width and the cap and keeps only the segment and the colour.
            // CocosSharp draws the line with that width and cap.
            Lines.Add((from, to, Color));
        }
    }

    /// <summary>
    /// Holds the emitter's settings and removes itself after Duration when AutoRemoveOnFinish;
    /// it draws nothing.
    /// </summary>
    public class CCParticleExplosion : CCNode
    {
        float _elapsed;

        public CCParticleExplosion(CCPoint position)
        {
            Position = position;
            Schedule(dt =>
            {
                _elapsed += dt;
                if (AutoRemoveOnFinish && _elapsed >= Duration)
                {
                    RemoveFromParent(true);
                }
            });
        }

        public CCPoint Gravity { get; set; }
        public int TotalParticles { get; set; }
        public float Speed { get; set; }
        public float Life { get; set; }
        public float Duration { get; set; }
        public float StartSize { get; set; }
        public float EndSize { get; set; }
        public bool AutoRemoveOnFinish { get; set; }
        public CCColor4F StartColor { get; set; }
        public CCColor4F EndColor { get; set; }
        public CCColor4F StartColorVar { get; set; }
        public CCColor4F EndColorVar { get; set; }
    }
}
