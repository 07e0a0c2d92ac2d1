/*
 * Defines the fixed set of metering-mode camera values and looks them up by number, name or
 * double. A static constructor builds each value once, tags it with the metering-mode property and
 * collects it into a private list. The GetValue overloads pass that list to the base-class lookup.
 */
using System.Collections.Generic;
using System.Linq;

using EOSDigital.SDK;

namespace EOSDigital.API
{
    /// <summary>
    /// Metering modes
    /// </summary>
    public sealed class MeteringModeValues : ValueBase
    {
        static List<CameraValue> values;
        /// <summary>Values list</summary>
        public static CameraValue[] Values { get { return values.ToArray(); } }

        public static readonly CameraValue Spot;
        public static readonly CameraValue Evaluative;
        public static readonly CameraValue Partial;
        public static readonly CameraValue CenterWeightedAveraging;

        /// <summary>Invalid value</summary>
        public static readonly CameraValue NotValid;

        static MeteringModeValues()
        {
            Spot = new CameraValue("Spot", 1, 0, PropertyID.MeteringMode);
            Evaluative = new CameraValue("Evaluative", 3, 0, PropertyID.MeteringMode);
            Partial = new CameraValue("Partial", 4, 0, PropertyID.MeteringMode);
            CenterWeightedAveraging = new CameraValue("Center-weighted averaging", 5, 0, PropertyID.MeteringMode);

            // NotValid holds -1 and is also added to the list, so lookups can return it like any
            // real mode.
            NotValid = new CameraValue("Not valid", -1, 0, PropertyID.MeteringMode);

            // The list is filled only after every field is assigned, so it never holds a null
            // entry.
            values = new List<CameraValue>();

            values.Add(Spot);
            values.Add(Evaluative);
            values.Add(Partial);
            values.Add(CenterWeightedAveraging);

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
