using System.Collections.Generic;
using System.Linq;

namespace EOSDigital.API
{
    /// <summary>
    /// Look-ups shared by the camera value lists
    /// </summary>
    public abstract class ValueBase
    {
        /// <summary>Gets the value with the given code, else the list's invalid value</summary>
        protected static CameraValue GetValue(int value, List<CameraValue> values)
        {
            return values.FirstOrDefault(t => t.IntValue == value) ?? NotValid(values);
        }

        /// <summary>Gets the value with the given label, else the list's invalid value</summary>
        protected static CameraValue GetValue(string value, List<CameraValue> values)
        {
            return values.FirstOrDefault(t => t.StringValue == value) ?? NotValid(values);
        }

        /// <summary>Gets the value with the given number, else the list's invalid value</summary>
        protected static CameraValue GetValue(double value, List<CameraValue> values)
        {
            return values.FirstOrDefault(t => t.DoubleValue == value) ?? NotValid(values);
        }

        static CameraValue NotValid(List<CameraValue> values)
        {
            CameraValue notValid = values.FirstOrDefault(t => t.IntValue == -1);
            if (notValid == null)
                throw new KeyNotFoundException("The list has no invalid value");
            return notValid;
        }
    }
}
