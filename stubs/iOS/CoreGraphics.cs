// Stand-in for Xamarin.iOS's CoreGraphics namespace (CGRect, CGSize, CGColor, CGPath) and its native float
// (System.nfloat: 64 bits on today's iPhones, converting implicitly from float and int and explicitly from double,
// as in Xamarin.iOS).
using System;
using System.Globalization;

namespace System
{
#pragma warning disable CS8981 // Xamarin.iOS's own name for the type
    /// <summary>
    /// Only construction, conversions, arithmetic, comparison and equality are given here;
    /// Xamarin.iOS's nfloat also has members such as NaN, MaxValue, MinValue and IsNaN, which code
    /// using this struct cannot reach.
    /// </summary>
    [Serializable]
    public readonly struct nfloat : IComparable<nfloat>, IEquatable<nfloat>
    {
        readonly double v;

        nfloat(double value) { v = value; }

        public static implicit operator nfloat(float value) => new nfloat(value);
        public static implicit operator nfloat(int value) => new nfloat(value);
        public static implicit operator nfloat(long value) => new nfloat(value);
        public static explicit operator nfloat(double value) => new nfloat(value);
        public static implicit operator double(nfloat value) => value.v;
        public static explicit operator float(nfloat value) => (float)value.v;
        public static explicit operator int(nfloat value) => (int)value.v;

        public static nfloat operator +(nfloat a, nfloat b) => new nfloat(a.v + b.v);
        public static nfloat operator -(nfloat a, nfloat b) => new nfloat(a.v - b.v);
        public static nfloat operator *(nfloat a, nfloat b) => new nfloat(a.v * b.v);
        public static nfloat operator /(nfloat a, nfloat b) => new nfloat(a.v / b.v);
        public static nfloat operator -(nfloat a) => new nfloat(-a.v);
        public static bool operator ==(nfloat a, nfloat b) => a.v == b.v;
        public static bool operator !=(nfloat a, nfloat b) => a.v != b.v;
        public static bool operator <(nfloat a, nfloat b) => a.v < b.v;
        public static bool operator >(nfloat a, nfloat b) => a.v > b.v;
        public static bool operator <=(nfloat a, nfloat b) => a.v <= b.v;
        public static bool operator >=(nfloat a, nfloat b) => a.v >= b.v;

        public int CompareTo(nfloat other) => v.CompareTo(other.v);
        public bool Equals(nfloat other) => v.Equals(other.v);
        public override bool Equals(object obj) => obj is nfloat f && Equals(f);
        public override int GetHashCode() => v.GetHashCode();
        public override string ToString() => v.ToString(CultureInfo.CurrentCulture);
    }
}

namespace CoreGraphics
{
    public struct CGSize
    {
        public CGSize(nfloat width, nfloat height) { Width = width; Height = height; }

        public nfloat Width { get; set; }
        public nfloat Height { get; set; }

        public static readonly CGSize Empty = default;
    }

    public struct CGRect
    {
        public CGRect(nfloat x, nfloat y, nfloat width, nfloat height) { X = x; Y = y; Width = width; Height = height; }

        public nfloat X { get; set; }
        public nfloat Y { get; set; }
        public nfloat Width { get; set; }
        public nfloat Height { get; set; }
        public CGSize Size => new CGSize(Width, Height);

        public static readonly CGRect Empty = default;
    }

    /// <summary>A colour in device RGB.</summary>
    public class CGColor
    {
        public CGColor(nfloat red, nfloat green, nfloat blue, nfloat alpha) { Components = new[] { red, green, blue, alpha }; }

        public nfloat[] Components { get; }

        public nfloat Alpha => Components[3];
    }

    /// <summary>A path; here a rounded rectangle (its bounds and corner radius).</summary>
    public class CGPath
    {
        /// <summary>
        /// CoreGraphics' CGPath has no constructor taking a rectangle and a radius (a rounded
        /// rectangle comes from CGPath.FromRoundedRect); this one only keeps the bounds and corner
        /// radius and traces no path.
        /// </summary>
        public CGPath(CGRect bounds, nfloat cornerRadius) { BoundingBox = bounds; CornerRadius = cornerRadius; }

        public CGRect BoundingBox { get; }

        internal nfloat CornerRadius { get; }
    }
}
