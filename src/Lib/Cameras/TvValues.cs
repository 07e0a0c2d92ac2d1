/*
 * Holds the fixed table of shutter speeds for PropertyID.Tv and finds entries by code, label or
 * time in seconds. The static constructor fills the private list once, from 30 seconds down to
 * 1/4000, and appends NotValid last. Each GetValue overload hands that list to ValueBase.
 * ValueBase returns the first entry whose code, label or number equals the input exactly, and
 * otherwise returns the entry with code -1. Values returns a new array on each call, so callers
 * get the list's order but cannot change it.
 */
using System.Collections.Generic;

using EOSDigital.SDK;

namespace EOSDigital.API
{
    /// <summary>
    /// Shutter speeds
    /// </summary>
    public sealed class TvValues : ValueBase
    {
        /// <summary>
        /// Filled only by the static constructor. A duplicate code added later would be shadowed by
        /// the earlier entry.
        /// </summary>
        static List<CameraValue> values;
        /// <summary>Values list</summary>
        public static CameraValue[] Values { get { return values.ToArray(); } }

        /// <summary>Invalid value</summary>
        public static readonly CameraValue NotValid;

        static TvValues()
        {
            // Created before the final Add; adding it while still null would make the lookup
            // lambdas throw when they read t.IntValue.
            NotValid = new CameraValue("Not valid", -1, 0, PropertyID.Tv);

            values = new List<CameraValue>();

            // A double quote in a label marks seconds, so 30" is 30 seconds. GetValue(string)
            // needs the quote too; "30" alone returns NotValid.
            values.Add(new CameraValue("30\"", 0x10, 30, PropertyID.Tv));
            values.Add(new CameraValue("25\"", 0x13, 25, PropertyID.Tv));
            values.Add(new CameraValue("20\"", 0x15, 20, PropertyID.Tv));
            values.Add(new CameraValue("15\"", 0x18, 15, PropertyID.Tv));
            values.Add(new CameraValue("13\"", 0x1B, 13, PropertyID.Tv));
            values.Add(new CameraValue("10\"", 0x1D, 10, PropertyID.Tv));
            values.Add(new CameraValue("8\"", 0x20, 8, PropertyID.Tv));
            values.Add(new CameraValue("6\"", 0x23, 6, PropertyID.Tv));
            values.Add(new CameraValue("5\"", 0x25, 5, PropertyID.Tv));
            values.Add(new CameraValue("4\"", 0x28, 4, PropertyID.Tv));
            // Here the quote separates whole seconds from tenths: 3"2 has the number 3.2.
            values.Add(new CameraValue("3\"2", 0x2B, 3.2, PropertyID.Tv));
            values.Add(new CameraValue("2\"5", 0x2D, 2.5, PropertyID.Tv));
            values.Add(new CameraValue("2\"", 0x30, 2, PropertyID.Tv));
            values.Add(new CameraValue("1\"6", 0x33, 1.6, PropertyID.Tv));
            values.Add(new CameraValue("1\"3", 0x35, 1.3, PropertyID.Tv));
            values.Add(new CameraValue("1\"", 0x38, 1, PropertyID.Tv));
            values.Add(new CameraValue("0\"8", 0x3B, 0.8, PropertyID.Tv));
            values.Add(new CameraValue("0\"6", 0x3D, 0.6, PropertyID.Tv));
            values.Add(new CameraValue("0\"5", 0x40, 0.5, PropertyID.Tv));
            values.Add(new CameraValue("0\"4", 0x43, 0.4, PropertyID.Tv));
            values.Add(new CameraValue("0\"3", 0x45, 0.3, PropertyID.Tv));
            // From 1/4 onward the label is a fraction and the number is computed as 1d / n, so 1/4
            // stores 0.25.
            values.Add(new CameraValue("1/4", 0x48, 1d / 4, PropertyID.Tv));
            values.Add(new CameraValue("1/5", 0x4B, 1d / 5, PropertyID.Tv));
            values.Add(new CameraValue("1/6", 0x4D, 1d / 6, PropertyID.Tv));
            values.Add(new CameraValue("1/8", 0x50, 1d / 8, PropertyID.Tv));
            values.Add(new CameraValue("1/10", 0x53, 1d / 10, PropertyID.Tv));
            // 1d / 13 is not a short decimal, so a double lookup must pass 1d / 13 itself; 0.077
            // returns NotValid.
            values.Add(new CameraValue("1/13", 0x55, 1d / 13, PropertyID.Tv));
            values.Add(new CameraValue("1/15", 0x58, 1d / 15, PropertyID.Tv));
            values.Add(new CameraValue("1/20", 0x5B, 1d / 20, PropertyID.Tv));
            values.Add(new CameraValue("1/25", 0x5D, 1d / 25, PropertyID.Tv));
            values.Add(new CameraValue("1/30", 0x60, 1d / 30, PropertyID.Tv));
            values.Add(new CameraValue("1/40", 0x63, 1d / 40, PropertyID.Tv));
            values.Add(new CameraValue("1/50", 0x65, 1d / 50, PropertyID.Tv));
            values.Add(new CameraValue("1/60", 0x68, 1d / 60, PropertyID.Tv));
            values.Add(new CameraValue("1/80", 0x6B, 1d / 80, PropertyID.Tv));
            values.Add(new CameraValue("1/100", 0x6D, 1d / 100, PropertyID.Tv));
            values.Add(new CameraValue("1/125", 0x70, 1d / 125, PropertyID.Tv));
            values.Add(new CameraValue("1/160", 0x73, 1d / 160, PropertyID.Tv));
            values.Add(new CameraValue("1/200", 0x75, 1d / 200, PropertyID.Tv));
            values.Add(new CameraValue("1/250", 0x78, 1d / 250, PropertyID.Tv));
            values.Add(new CameraValue("1/320", 0x7B, 1d / 320, PropertyID.Tv));
            values.Add(new CameraValue("1/400", 0x7D, 1d / 400, PropertyID.Tv));
            values.Add(new CameraValue("1/500", 0x80, 1d / 500, PropertyID.Tv));
            values.Add(new CameraValue("1/640", 0x83, 1d / 640, PropertyID.Tv));
            values.Add(new CameraValue("1/800", 0x85, 1d / 800, PropertyID.Tv));
            values.Add(new CameraValue("1/1000", 0x88, 1d / 1000, PropertyID.Tv));
            values.Add(new CameraValue("1/1250", 0x8B, 1d / 1250, PropertyID.Tv));
            values.Add(new CameraValue("1/1600", 0x8D, 1d / 1600, PropertyID.Tv));
            values.Add(new CameraValue("1/2000", 0x90, 1d / 2000, PropertyID.Tv));
            values.Add(new CameraValue("1/2500", 0x93, 1d / 2500, PropertyID.Tv));
            values.Add(new CameraValue("1/3200", 0x95, 1d / 3200, PropertyID.Tv));
            // Last real entry. The list runs from longest to shortest time, and Values returns
            // entries in that order.
            values.Add(new CameraValue("1/4000", 0x98, 1d / 4000, PropertyID.Tv));

            // Required in the list, because ValueBase finds its fallback by code -1 and throws
            // KeyNotFoundException if it is missing.
            values.Add(NotValid);
        }

        /// <summary>Gets a value object from input value</summary>
        public static CameraValue GetValue(int value)
        {
            return GetValue(value, values);
        }

        /// <summary>Gets a value object from input string</summary>
        public static CameraValue GetValue(string value)
        {
            // Labels are compared with ==, which is ordinal and case-sensitive, so the escaped
            // quote must match exactly.
            return GetValue(value, values);
        }

        /// <summary>Gets a value object from input double</summary>
        public static CameraValue GetValue(double value)
        {
            // Only NotValid has number 0, so GetValue(0.0) returns it, and every real entry has a
            // positive number.
            return GetValue(value, values);
        }
    }
}
