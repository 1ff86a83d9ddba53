using System;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// Converts IDocument Lengths to strings and vice versa using the DesignWindow Length settings
    /// </summary>
    public class LengthConverter : ValueConverter
    {
        private readonly Window window;
        /// <summary>
        /// Fixed for the converter's lifetime; the one-argument constructor sets it to true.
        /// </summary>
        private readonly bool absolute;

        /// <summary>
        /// Constructs a new LengthConverter
        /// </summary>
        /// <param name="window">The window used to configure default lengths.</param>
        public LengthConverter(Window window)
            : this(window, true)
        {
        }

        /// <summary>
        /// Constructs a new LengthConverter
        /// </summary>
        /// <param name="window">The window used to configure default lengths.</param>
        /// <param name="absolute">If true, any value is taken to be the absolute value.</param>
        public LengthConverter(Window window, bool absolute)
        {
            // The null check comes before anything is stored or passed to Api.KeepAlive, so a null
            // window throws here and never reaches either.
            Argument.ObjectIsNotNull("window", window);
            this.window = window;
            this.absolute = absolute;
            Api.KeepAlive(window, true);
        }

        /// <summary>
        /// Converts a value to a string
        /// </summary>
        /// <param name="value">The document length distance value.</param>
        /// <returns>The string representation of the value passed in.</returns>
        public override string Format(double value)
        {
            // With absolute set, the sign is dropped before formatting, so -5 and 5 give the same
            // text. Units is read on every call rather than captured in the constructor, so each
            // call uses the window's length settings as they are at that moment.
            return window.Units.Length.Format(absolute ? Math.Abs(value) : value);
        }

        /// <summary>
        /// Converts a string to a numeric value - the returning value is in document distance units.
        /// The string can have a value followed by a "space" followed by a string naming a distance unit.
        /// example: 12 mm
        /// example: 0.2 ft
        /// example: 34,763.09 inches
        /// 
        /// if the result has no extra text on the end, the result is in document units.
        /// if not, the result is in that unit (e.g. inches) as long as the text represents a valid unit.
        /// </summary>
        /// <param name="text">The string to convert.</param>
        /// <param name="value">The parsed value, if [see cref="TryParse"/] returns true; otherwise undefined.</param>
        /// <returns> True if the parse succeeded, otherwise false </returns>
        public override bool TryParse(string text, out double value)
        {
            // The sign is never altered here, even when absolute is set, so parsing text that
            // Format produced from a negative value yields a positive one.
            return window.Units.Length.TryParse(text, out value);
        }
    }

    /// <summary>
    /// Converts IDocument Angles to strings and vice versa using the DesignWindow Angle settings
    /// </summary>
    public class AngleConverter : ValueConverter
    {
        private readonly Window window;
        private readonly bool absolute;

        /// <summary>
        /// Constructs a new AngleConverter
        /// </summary>
        /// <param name="window">The window used to configure default angles.</param>
        public AngleConverter(Window window)
            : this(window, true)
        {
        }

        /// <summary>
        /// Constructs a new AngleConverter
        /// </summary>
        /// <param name="window">The window used to configure default angles.</param>
        /// <param name="absolute">If true, any value is taken to be the absolute value.</param>
        public AngleConverter(Window window, bool absolute)
        {
            // Checked before storing or KeepAlive, as in LengthConverter.
            Argument.ObjectIsNotNull("window", window);
            this.window = window;
            this.absolute = absolute;
            Api.KeepAlive(window, true);
        }

        /// <summary>
        /// Converts an angle value to a string
        /// </summary>
        /// <param name="value">The angle value in document units (radians).</param>
        /// <returns>The string that represents the angle value.</returns>
        public override string Format(double value)
        {
            // Same rule as lengths: with absolute set, -0.5 and 0.5 give the same text. The angle
            // settings are read on each call.
            return window.Units.Angle.Format(absolute ? Math.Abs(value) : value);
        }

        /// <summary>
        /// Converts a string to a numeric value - the returning value is in document angle units (radians).
        /// The string can have a value followed by a "space" followed by a string naming an angle unit
        /// example: 12 deg
        /// example: 0.2 rad
        /// example: 37 gon
        /// 
        /// if the result has no extra text on the end, the result is in document units (radians).
        /// if not, the result is in that unit (e.g. degrees) as long as the text represents a valid unit.
        /// </summary>
        /// <param name="text">The string to convert.</param>
        /// <param name="value">The parsed value, if [see cref="TryParse"/] returns true; otherwise undefined.</param>
        /// <returns> True if the parse succeeded, otherwise false.</returns>
        public override bool TryParse(string text, out double value)
        {
            // The parsed value keeps its sign regardless of absolute.
            return window.Units.Angle.TryParse(text, out value);
        }
    }
}
