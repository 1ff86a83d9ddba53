using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Shows lengths in the length unit of a window. A length is shown without its sign; parsing
    /// keeps the sign the text carries.
    /// </summary>
    public class LengthConverter : ValueConverter
    {
        readonly Window window;

        public LengthConverter(Window window)
        {
            Argument.ObjectIsNotNull("window", window);
            this.window = window;
            // The window's units are read on every call, so it is kept alive with the converter.
            Api.KeepAlive(window, true);
        }

        public override string Format(double value)
        {
            return window.FormatLength(Math.Abs(value));
        }

        public override bool TryParse(string text, out double value)
        {
            return window.TryParseLength(text, out value);
        }
    }
}
