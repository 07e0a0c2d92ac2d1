using EOSDigital.SDK;

namespace EOSDigital.API
{
    /// <summary>
    /// A camera setting: its label, its EDSDK code and its numeric value
    /// </summary>
    public sealed class CameraValue
    {
        /// <summary>Label of the value</summary>
        public string StringValue { get; }
        /// <summary>EDSDK code of the value</summary>
        public int IntValue { get; }
        /// <summary>Numeric value (ISO, seconds, f-number, EV)</summary>
        public double DoubleValue { get; }
        /// <summary>Property the value belongs to</summary>
        public PropertyID ValueType { get; }

        public CameraValue(string stringValue, int intValue, double doubleValue, PropertyID valueType)
        {
            StringValue = stringValue;
            IntValue = intValue;
            DoubleValue = doubleValue;
            ValueType = valueType;
        }
    }
}
