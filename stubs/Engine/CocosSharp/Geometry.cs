// Stand-in for CocosSharp's geometry and colour types: only what the game calls.
using System;

namespace CocosSharp
{
    public record struct CCPoint(float X, float Y)
    {
        public static readonly CCPoint Zero = new CCPoint(0, 0);
        public static readonly CCPoint AnchorMiddle = new CCPoint(0.5f, 0.5f);
        public static readonly CCPoint AnchorMiddleBottom = new CCPoint(0.5f, 0);
        public static readonly CCPoint AnchorMiddleLeft = new CCPoint(0, 0.5f);
        public static readonly CCPoint AnchorMiddleRight = new CCPoint(1, 0.5f);
        public static readonly CCPoint AnchorLowerLeft = new CCPoint(0, 0);

        public static CCPoint operator +(CCPoint a, CCPoint b) => new CCPoint(a.X + b.X, a.Y + b.Y);
        public static CCPoint operator -(CCPoint a, CCPoint b) => new CCPoint(a.X - b.X, a.Y - b.Y);
        public static CCPoint operator *(CCPoint a, float f) => new CCPoint(a.X * f, a.Y * f);

        internal static CCPoint Lerp(CCPoint from, CCPoint to, float t) => t >= 1 ? to : from + (to - from) * t;
    }

    public record struct CCPointI(int X, int Y)
    {
        public static CCPointI operator -(CCPointI a, CCPointI b) => new CCPointI(a.X - b.X, a.Y - b.Y);
        public static implicit operator CCPoint(CCPointI p) => new CCPoint(p.X, p.Y);
    }

    public record struct CCSize(float Width, float Height);

    public record struct CCRect(float X, float Y, float Width, float Height)
    {
        public CCPoint Origin => new CCPoint(X, Y);
        public float MinX => X;
        public float MaxX => X + Width;
        public float MaxY => Y + Height;

        public bool ContainsPoint(CCPoint p) => p.X >= MinX && p.X <= MaxX && p.Y >= Y && p.Y <= MaxY;
    }

    public record struct CCColor3B(byte R, byte G, byte B)
    {
        public static readonly CCColor3B White = new CCColor3B(255, 255, 255);
        public static readonly CCColor3B Black = new CCColor3B(0, 0, 0);
        public static readonly CCColor3B Red = new CCColor3B(255, 0, 0);
        public static readonly CCColor3B Green = new CCColor3B(0, 255, 0);
    }

    public record struct CCColor4B(byte R, byte G, byte B, byte A = 255);

    public record struct CCColor4F(float R, float G, float B, float A)
    {
        public CCColor4F(CCColor3B c) : this(c.R / 255f, c.G / 255f, c.B / 255f, 1) { }
    }

    /// <summary>
    /// A 2 x 3 affine matrix: x' = A x + C y + Tx, y' = B x + D y + Ty.
    /// </summary>
    public record struct CCAffineTransform(float A, float B, float C, float D, float Tx, float Ty)
    {
        public static readonly CCAffineTransform Identity = new CCAffineTransform(1, 0, 0, 1, 0, 0);

        public CCPoint Transform(CCPoint p) => new CCPoint(A * p.X + C * p.Y + Tx, B * p.X + D * p.Y + Ty);

        /// <summary>
        /// Applies local first, then parent.
        /// </summary>
        internal static CCAffineTransform Concat(CCAffineTransform local, CCAffineTransform parent) =>
            new CCAffineTransform(
                parent.A * local.A + parent.C * local.B,
                parent.B * local.A + parent.D * local.B,
                parent.A * local.C + parent.C * local.D,
                parent.B * local.C + parent.D * local.D,
                parent.A * local.Tx + parent.C * local.Ty + parent.Tx,
                parent.B * local.Tx + parent.D * local.Ty + parent.Ty);
    }

    public class CCFastRandom
    {
        readonly Random _random = new Random();

        /// <summary>
        /// From min up to, but not including, max.
        /// </summary>
        public int Next(int min, int max) => _random.Next(min, max);
    }

    public enum CCSceneResolutionPolicy { Custom }
    public enum CCLabelFormat { SystemFont }
    public enum CCTextAlignment { Left, Center, Right }
    /// <summary>
    /// Only Center exists in this stub, while CocosSharp's vertical alignment also offers Top and
    /// Bottom.
    /// </summary>
    public enum CCVerticalTextAlignment { Center }
    /// <summary>
    /// Only Butt exists in this stub, while CocosSharp also has the Round and Square line caps.
    /// </summary>
    public enum CCLineCap { Butt }
}
