/*
 * Formats and parses angle values through the angle unit of the window it was built with; the
 * one-argument constructor passes absolute as true.
 */
using System;
using OblaLio.Api.V20.Extensibility;
namespace OblaLio.Api.V20
{
    public class AngleConverter : ValueConverter
    {
        readonly Window window;
        readonly bool absolute;
        
        /// <summary>
        /// Initializes a new instance of the AngleConverter class.
        /// </summary>
        public AngleConverter(Window window)
            : this(window, true)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the AngleConverter class.
        /// </summary>
        public AngleConverter(Window window, bool absolute)
        {
            Argument.ObjectIsNotNull("window", window);
            this.window = window;
            this.absolute = absolute;
            Api.KeepAlive(window, true);
        }
        
        public override string Format(double value)
        {
            // When absolute is true, -30 formats the same as 30, so the sign is lost on the way to
            // text.
            return window.Units.Angle.Format(this.absolute ? Math.Abs(value) : value);
        }
        
        public override bool TryParse(string text, out double value)
        {
            // Parsing takes no absolute value, so a typed negative angle keeps its sign.
            return window.Units.Angle.TryParse(text, out value);
        }
    }
}
