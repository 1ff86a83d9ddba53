/*
 * Formats and parses dates with the DateTime pattern held in Style, and this object also serves as
 * the IFormatProvider passed to parsing. Compare adds a check for equal Style strings to the base
 * type check.
 */
using System;

namespace OblaLio.Annotations
{
    [Serializable]
    public class DateFieldFormat : FieldFormat, IDateFieldFormat, IFormatProvider
    {
        //Format is created using this site:
        //http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpref/html/frlrfsystemglobalizationdatetimeformatinfoclasstopic.asp

        string format = String.Empty;
        public override string FormatValue(object value)
        {
            if (value == null) return "";
            // Non-DateTime values, and an empty or null Style, fall back to plain ToString, so no
            // pattern is applied.
            if (!(value is DateTime) || this.Style == null || this.Style.Length == 0)
                return value.ToString();

            DateTime d = (DateTime)value;
            return d.ToString(this.Style);
        }

        public override object Parse(string value)
        {
            if (value == null) return value;

            DateTime d;
            // ParseExact throws when the text does not match Style exactly, or when Style is empty
            // or null. The general DateTime.Parse is then tried, and only its failure reaches the
            // caller.
            try
            {
                d = DateTime.ParseExact(value, this.Style, this);
            }
            catch (Exception )
            {
                try
                {
                    d = DateTime.Parse(value);
                }
                catch (Exception x)
                {
                    throw x;
                }
            }
            return d;
        }

        public override bool Compare(IFieldFormat other)
        {
            if (!base.Compare(other)) return false;
            return this.Style == ((IDateFieldFormat)other).Style;
        }
        public string Style
        {
            get { return format; }
            set { format = value; }
        }

        #region IFormatProvider Members

        /// <summary>
        /// Answers every requested format type with this object.
        /// </summary>
        public object GetFormat(Type argType)
        {
            return this;
        }
        #endregion
    }
}
