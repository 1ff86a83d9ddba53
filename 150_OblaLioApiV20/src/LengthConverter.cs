/*
 * Formats and parses length values through the length unit of the window it was built with; the
 * one-argument constructor passes absolute as true.
 */
using System;
using OblaLio.Api.V20.Extensibility;
namespace OblaLio.Api.V20
{
    public class LengthConverter : ValueConverter
    {
        readonly Window window;
        readonly bool absolute;
        
        /// <summary>
        /// Initializes a new instance of the LengthConverter class.
        /// </summary>
        public LengthConverter(Window window)
            : this(window, true)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the LengthConverter class.
        /// </summary>
        public LengthConverter(Window window, bool absolute)
        {
            Argument.ObjectIsNotNull("window", window);
            this.window = window;
            this.absolute = absolute;
            Api.KeepAlive(window, true);
        }
        
        public override string Format(double value)
        {
            // When absolute is true, -5 formats the same as 5, so the sign is lost on the way to
            // text.
            return window.Units.Length.Format(this.absolute ? Math.Abs(value) : value);
        }
        
        public override bool TryParse(string text, out double value)
        {
            // Parsing takes no absolute value, so a typed negative length keeps its sign.
            return window.Units.Length.TryParse(text, out value);
        }
    }
}
