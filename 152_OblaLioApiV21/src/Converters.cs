/*
 * Two value converters turn doubles into text and back through a window's unit settings, one for
 * lengths and one for angles. Formatting drops the sign by default. Parsing hands the text to the
 * same unit with no absolute-value step. Each constructor checks the window for null before
 * storing it and registers it with Api.KeepAlive.
 */
using System;
using OblaLio.Api.V21.Modeler;
using OblaLio.Api.V21.Geometry;
using Spatial = OblaLio.Api.V21.Geometry;
#pragma warning disable 1591

namespace OblaLio.Api.V21
{
    public class LengthConverter : ValueConverter
    {
        readonly Window window;
        readonly bool absolute;

        /// <summary>
        /// Defaults absolute to true, so Format(-2.5) formats 2.5.
        /// </summary>
        public LengthConverter(Window window) : this(window, true)
        {
        }

        public LengthConverter(Window window, bool absolute)
        {
            Argument.ObjectIsNotNull("window", window);
            this.window = window;
            this.absolute = absolute;
            Api.KeepAlive(window, true);
        }

        public override string Format(double value)
        {
            // With absolute set, -3 and 3 produce the same text.
            return window.Units.Length.Format(absolute ? System.Math.Abs(value) : value);
        }

        public override bool TryParse(string text, out double value)
        {
            return window.Units.Length.TryParse(text, out value);
        }
    }

    public class AngleConverter : ValueConverter
    {
        readonly Window window;
        readonly bool absolute;

        /// <summary>
        /// Defaults absolute to true, as the length converter does.
        /// </summary>
        public AngleConverter(Window window) : this(window, true)
        {
        }

        public AngleConverter(Window window, bool absolute)
        {
            Argument.ObjectIsNotNull("window", window);
            this.window = window;
            this.absolute = absolute;
            Api.KeepAlive(window, true);
        }

        public override string Format(double value)
        {
            return window.Units.Angle.Format(absolute ? System.Math.Abs(value) : value);
        }

        public override bool TryParse(string text, out double value)
        {
            // No absolute-value step here, unlike Format.
            return window.Units.Angle.TryParse(text, out value);
        }
    }
}
