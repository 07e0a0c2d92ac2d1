/*
 * Holds the fixed table of shooting modes for PropertyID.AEMode and finds entries by code, label
 * or number. The static constructor fills the private list once, before any member is used. Each
 * GetValue overload passes that list to ValueBase, which returns the first match, or else the
 * entry whose code is -1. Values returns a new array on each call, so callers cannot change the
 * list.
 */
using System.Collections.Generic;

using EOSDigital.SDK;

namespace EOSDigital.API
{
    /// <summary>
    /// Shooting modes
    /// </summary>
    public sealed class AEModeValues : ValueBase
    {
        /// <summary>
        /// Filled only by the static constructor. Order matters, because ValueBase stops at the
        /// first match.
        /// </summary>
        static List<CameraValue> values;
        /// <summary>Values list</summary>
        public static CameraValue[] Values { get { return values.ToArray(); } }

        /// <summary>Invalid value</summary>
        public static readonly CameraValue NotValid;

        static AEModeValues()
        {
            // Created before the final Add, so the list never holds null; ValueBase's lambdas read
            // t.IntValue and would throw on a null entry.
            NotValid = new CameraValue("Not valid", -1, 0, PropertyID.AEMode);

            values = new List<CameraValue>();

            values.Add(new CameraValue("Program", 0x00, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Tv", 0x01, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Av", 0x02, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Manual", 0x03, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Bulb", 0x04, 0, PropertyID.AEMode));
            values.Add(new CameraValue("A-DEP", 0x05, 0, PropertyID.AEMode));
            values.Add(new CameraValue("DEP", 0x06, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Custom", 0x07, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Lock", 0x08, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Green", 0x09, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Night Portrait", 0x0A, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Sports", 0x0B, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Portrait", 0x0C, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Landscape", 0x0D, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Close-up", 0x0E, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Flash Off", 0x0F, 0, PropertyID.AEMode));
            // Codes 0x10 to 0x12 are absent, so GetValue(0x11) finds nothing and returns NotValid.
            values.Add(new CameraValue("Creative Auto", 0x13, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Movie", 0x14, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Photo In Movie", 0x15, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Scene Intelligent Auto", 0x16, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Night Scenes", 0x17, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Backlit Scenes", 0x18, 0, PropertyID.AEMode));
            values.Add(new CameraValue("SCN", 0x19, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Children", 0x1A, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Food", 0x1B, 0, PropertyID.AEMode));
            values.Add(new CameraValue("Candlelight Portraits", 0x1C, 0, PropertyID.AEMode));

            // Must stay in the list, because ValueBase finds its fallback by scanning for code -1
            // and throws KeyNotFoundException if there is none. It also lets GetValue(-1) and
            // GetValue("Not valid") return it directly.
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
            // Every entry here, NotValid included, has number 0. GetValue(0.0) therefore returns
            // Program, the first entry, and any other number returns NotValid.
            return GetValue(value, values);
        }
    }
}
