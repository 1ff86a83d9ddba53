using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Shows angles in the angle unit of a window. An angle is shown without its sign; parsing
    /// keeps the sign the text carries.
    /// </summary>
    public class AngleConverter : ValueConverter
    {
        readonly Window window;

        public AngleConverter(Window window)
        {
            Argument.ObjectIsNotNull("window", window);
            this.window = window;
            // The window's units are read on every call, so it is kept alive with the converter.
            Api.KeepAlive(window, true);
        }

        public override string Format(double value)
        {
            return window.FormatAngle(Math.Abs(value));
        }

        public override bool TryParse(string text, out double value)
        {
            return window.TryParseAngle(text, out value);
        }
    }
}
