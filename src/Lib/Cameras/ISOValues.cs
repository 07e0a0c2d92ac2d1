/*
 * Holds the fixed table of ISO speeds for PropertyID.ISOSpeed and finds entries by code, label or
 * speed. The static constructor fills the list once: Auto first, then speeds from 100 to 25600,
 * then NotValid. Each GetValue overload passes that list to ValueBase, which returns the first
 * match or the entry with code -1. Values returns a new array on each call.
 */
using System.Collections.Generic;

using EOSDigital.SDK;

namespace EOSDigital.API
{
    /// <summary>
    /// ISO speeds
    /// </summary>
    public sealed class ISOValues : ValueBase
    {
        /// <summary>
        /// Order matters, because ValueBase returns the first match and never looks further.
        /// </summary>
        static List<CameraValue> values;
        /// <summary>Values list</summary>
        public static CameraValue[] Values { get { return values.ToArray(); } }

        /// <summary>Invalid value</summary>
        public static readonly CameraValue NotValid;

        static ISOValues()
        {
            // Assigned before the final Add, so the list never holds null, which the lookup
            // lambdas would throw on.
            NotValid = new CameraValue("Not valid", -1, 0, PropertyID.ISOSpeed);

            values = new List<CameraValue>();

            // Auto has code 0x00 and number 0. NotValid also has number 0, but Auto comes first,
            // so GetValue(0.0) returns Auto.
            values.Add(new CameraValue("Auto", 0x00, 0, PropertyID.ISOSpeed));
            // From here each number is the speed itself, so GetValue(400.0) returns the 0x58 entry
            // and GetValue("400") returns the same one.
            values.Add(new CameraValue("100", 0x48, 100, PropertyID.ISOSpeed));
            values.Add(new CameraValue("125", 0x4B, 125, PropertyID.ISOSpeed));
            values.Add(new CameraValue("160", 0x4D, 160, PropertyID.ISOSpeed));
            values.Add(new CameraValue("200", 0x50, 200, PropertyID.ISOSpeed));
            values.Add(new CameraValue("250", 0x53, 250, PropertyID.ISOSpeed));
            values.Add(new CameraValue("320", 0x55, 320, PropertyID.ISOSpeed));
            values.Add(new CameraValue("400", 0x58, 400, PropertyID.ISOSpeed));
            values.Add(new CameraValue("500", 0x5B, 500, PropertyID.ISOSpeed));
            values.Add(new CameraValue("640", 0x5D, 640, PropertyID.ISOSpeed));
            values.Add(new CameraValue("800", 0x60, 800, PropertyID.ISOSpeed));
            values.Add(new CameraValue("1000", 0x63, 1000, PropertyID.ISOSpeed));
            values.Add(new CameraValue("1250", 0x65, 1250, PropertyID.ISOSpeed));
            values.Add(new CameraValue("1600", 0x68, 1600, PropertyID.ISOSpeed));
            values.Add(new CameraValue("2000", 0x6B, 2000, PropertyID.ISOSpeed));
            values.Add(new CameraValue("2500", 0x6D, 2500, PropertyID.ISOSpeed));
            values.Add(new CameraValue("3200", 0x70, 3200, PropertyID.ISOSpeed));
            values.Add(new CameraValue("4000", 0x73, 4000, PropertyID.ISOSpeed));
            values.Add(new CameraValue("5000", 0x75, 5000, PropertyID.ISOSpeed));
            values.Add(new CameraValue("6400", 0x78, 6400, PropertyID.ISOSpeed));
            values.Add(new CameraValue("8000", 0x7B, 8000, PropertyID.ISOSpeed));
            values.Add(new CameraValue("10000", 0x7D, 10000, PropertyID.ISOSpeed));
            values.Add(new CameraValue("12800", 0x80, 12800, PropertyID.ISOSpeed));
            values.Add(new CameraValue("16000", 0x83, 16000, PropertyID.ISOSpeed));
            values.Add(new CameraValue("20000", 0x85, 20000, PropertyID.ISOSpeed));
            values.Add(new CameraValue("25600", 0x88, 25600, PropertyID.ISOSpeed));

            // Required in the list, because ValueBase finds its fallback by scanning for code -1
            // and throws KeyNotFoundException otherwise.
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
            // Labels are compared with ==, which is ordinal and case-sensitive, so "auto" returns
            // NotValid.
            return GetValue(value, values);
        }

        /// <summary>Gets a value object from input double</summary>
        public static CameraValue GetValue(double value)
        {
            return GetValue(value, values);
        }
    }
}
