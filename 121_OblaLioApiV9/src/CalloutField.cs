using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A field shown in a callout: a label and the converter that formats and parses its value.
    /// </summary>
    [Serializable]
    public struct CalloutField
    {
        readonly string label;
        readonly ValueConverter converter;

        public CalloutField(string label, ValueConverter converter)
        {
            this.label = label;
            this.converter = converter;
        }

        /// <summary>
        /// The text shown with the field's value ("R", "Ø"...); empty when none was given.
        /// </summary>
        public string Label
        {
            get { return label ?? string.Empty; }
        }

        public ValueConverter Converter
        {
            get { return converter; }
        }
    }
}
