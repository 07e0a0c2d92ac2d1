/*
 * Holds the fixed table of apertures for PropertyID.Av, each with its f-number as its number, and
 * finds entries by code, label or f-number. The static constructor builds the list once. Each
 * GetValue overload hands it to ValueBase, which returns the first match or the entry with code
 * -1. Values returns a new array on each call.
 */
using System.Collections.Generic;

using EOSDigital.SDK;

namespace EOSDigital.API
{
    /// <summary>
    /// Apertures (f-numbers)
    /// </summary>
    public sealed class AvValues : ValueBase
    {
        /// <summary>
        /// Runs from the widest aperture to the narrowest. A duplicate code added later would never
        /// be found, because lookups stop at the first match.
        /// </summary>
        static List<CameraValue> values;
        /// <summary>Values list</summary>
        public static CameraValue[] Values { get { return values.ToArray(); } }

        /// <summary>Invalid value</summary>
        public static readonly CameraValue NotValid;

        static AvValues()
        {
            // Created first, so the final Add puts a real object into the list rather than null.
            NotValid = new CameraValue("Not valid", -1, 0, PropertyID.Av);

            values = new List<CameraValue>();

            // Each label and number are written separately, so a change to one must be repeated in
            // the other or the string and double lookups will disagree.
            values.Add(new CameraValue("1.4", 0x10, 1.4, PropertyID.Av));
            values.Add(new CameraValue("1.6", 0x13, 1.6, PropertyID.Av));
            values.Add(new CameraValue("1.8", 0x15, 1.8, PropertyID.Av));
            values.Add(new CameraValue("2", 0x18, 2, PropertyID.Av));
            values.Add(new CameraValue("2.2", 0x1B, 2.2, PropertyID.Av));
            values.Add(new CameraValue("2.5", 0x1D, 2.5, PropertyID.Av));
            values.Add(new CameraValue("2.8", 0x20, 2.8, PropertyID.Av));
            values.Add(new CameraValue("3.2", 0x23, 3.2, PropertyID.Av));
            values.Add(new CameraValue("3.5", 0x25, 3.5, PropertyID.Av));
            values.Add(new CameraValue("4", 0x28, 4, PropertyID.Av));
            values.Add(new CameraValue("4.5", 0x2B, 4.5, PropertyID.Av));
            values.Add(new CameraValue("5", 0x2D, 5, PropertyID.Av));
            values.Add(new CameraValue("5.6", 0x30, 5.6, PropertyID.Av));
            values.Add(new CameraValue("6.3", 0x33, 6.3, PropertyID.Av));
            values.Add(new CameraValue("7.1", 0x35, 7.1, PropertyID.Av));
            values.Add(new CameraValue("8", 0x38, 8, PropertyID.Av));
            values.Add(new CameraValue("9", 0x3B, 9, PropertyID.Av));
            values.Add(new CameraValue("10", 0x3D, 10, PropertyID.Av));
            values.Add(new CameraValue("11", 0x40, 11, PropertyID.Av));
            values.Add(new CameraValue("13", 0x43, 13, PropertyID.Av));
            values.Add(new CameraValue("14", 0x45, 14, PropertyID.Av));
            values.Add(new CameraValue("16", 0x48, 16, PropertyID.Av));
            values.Add(new CameraValue("18", 0x4B, 18, PropertyID.Av));
            values.Add(new CameraValue("20", 0x4D, 20, PropertyID.Av));
            values.Add(new CameraValue("22", 0x50, 22, PropertyID.Av));
            values.Add(new CameraValue("25", 0x53, 25, PropertyID.Av));
            values.Add(new CameraValue("29", 0x55, 29, PropertyID.Av));
            values.Add(new CameraValue("32", 0x58, 32, PropertyID.Av));

            // Required in the list, because ValueBase finds its fallback there by code -1.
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
            return GetValue(value, values);
        }

        /// <summary>Gets a value object from input double</summary>
        public static CameraValue GetValue(double value)
        {
            // Uses exact equality. GetValue(5.6) finds the 0x30 entry, but 5.60001 gives NotValid.
            // Only NotValid has number 0, so GetValue(0.0) returns it as well.
            return GetValue(value, values);
        }
    }
}
