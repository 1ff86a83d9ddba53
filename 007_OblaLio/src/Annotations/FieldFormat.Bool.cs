/*
 * Turns values into text with ToString, giving an empty string for null, and reads text back with
 * bool.Parse, which accepts true or false in any letter case.
 */
using System;

namespace OblaLio.Annotations
{
    [Serializable]
    public class BoolFieldFormat : FieldFormat, IBoolFieldFormat
    {
        public override string FormatValue(object value)
        {
            if (value == null) return "";
            return value.ToString();
        }

        public override object Parse(string value)
        {
            // Null text gives a null result rather than false.
            if (value == null) return null;

            bool logical = false;
            try
            {
                logical = bool.Parse(value);
            }
            catch ( Exception x)
            {
                throw x;
            }
            return logical;
        }
    }
}
