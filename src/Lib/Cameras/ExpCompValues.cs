/*
 * Holds the fixed table of exposure compensation steps for PropertyID.ExposureCompensation, each
 * with its EV amount as its number. The static constructor builds the list once, from +3 down to
 * -3 with NotValid last. Each GetValue overload passes the list to ValueBase, which returns the
 * first matching entry or the entry with code -1. Values returns a new array on each call.
 */
using System.Collections.Generic;

using EOSDigital.SDK;

namespace EOSDigital.API
{
    /// <summary>
    /// Exposure compensation values
    /// </summary>
    public sealed class ExpCompValues : ValueBase
    {
        static List<CameraValue> values;
        /// <summary>Values list</summary>
        public static CameraValue[] Values { get { return values.ToArray(); } }

        /// <summary>Invalid value</summary>
        public static readonly CameraValue NotValid;

        static ExpCompValues()
        {
            // Created before the final Add, so that Add never puts null into the list.
            NotValid = new CameraValue("Not valid", -1, 0, PropertyID.ExposureCompensation);

            values = new List<CameraValue>();

            values.Add(new CameraValue("+3", 0x18, 3, PropertyID.ExposureCompensation));
            // Thirds are stored as 8d / 3 and so on. A double lookup compares exactly, so the
            // caller must compute the same value, such as 8d / 3; 2.67 gives NotValid.
            values.Add(new CameraValue("+2 2/3", 0x15, 8d / 3, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("+2 1/3", 0x13, 7d / 3, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("+2", 0x10, 2, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("+1 2/3", 0x0D, 5d / 3, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("+1 1/3", 0x0B, 4d / 3, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("+1", 0x08, 1, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("+2/3", 0x05, 2d / 3, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("+1/3", 0x03, 1d / 3, PropertyID.ExposureCompensation));
            // The zero step has number 0, so GetValue(0.0) returns it rather than NotValid.
            values.Add(new CameraValue("0", 0x00, 0, PropertyID.ExposureCompensation));
            // Negative steps are stored as positive ints from 0xE8 to 0xFD. GetValue(int) needs
            // 0xFD, which is 253, for -1/3; passing -3 returns NotValid.
            values.Add(new CameraValue("-1/3", 0xFD, -1d / 3, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("-2/3", 0xFB, -2d / 3, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("-1", 0xF8, -1, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("-1 1/3", 0xF5, -4d / 3, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("-1 2/3", 0xF3, -5d / 3, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("-2", 0xF0, -2, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("-2 1/3", 0xED, -7d / 3, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("-2 2/3", 0xEB, -8d / 3, PropertyID.ExposureCompensation));
            values.Add(new CameraValue("-3", 0xE8, -3, PropertyID.ExposureCompensation));

            // Required in the list, because ValueBase locates its fallback there by code -1 and
            // throws if it is missing.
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
            return GetValue(value, values);
        }
    }
}
