using System;
using System.Linq;
using OblaLio.Xml.Serialization;
using Sc = OblaLio;

namespace OblaLio.Annotations
{
    /// <summary>
    /// This interface represents a numerical formatter for decimal geometry unit schemes.
    /// </summary>
    public interface IDecimalFormatter : IDoubleFormatter
    {
        /// <summary>
        /// The number of digits of precision to display.
        /// </summary>
        int NumberOfDigits { get; }
    }

    /// <summary>
    /// This interface represents a formatter for a generic <see cref="OblaLio"/> model units.
    /// </summary>
    public interface IDoubleFormatter
    {
        /// <summary>
        /// Formats a <see cref="Double"/> value and returns it as a string.
        /// </summary>
        /// <param name="value">The <see cref="Double"/> value to format.</param>
        /// <param name="units">The <see cref="Numeric.IUnits"/> class for the formatting.</param>
        /// <param name="settings">The <see cref="IUserDetailSettings"/> class for the formatting.</param>
        /// <returns>A string representing the formatted value.</returns>
        string Format(double value, Numeric.IUnits units, IUserDetailSettings settings);

        /// <summary>
        /// Returns a rounded <see cref="Double"/>.
        /// </summary>
        /// <param name="value">The <see cref="Double"/> value to round.</param>
        /// <returns>Rounded <see cref="Double"/></returns>
        double Round(double value);
    }

    /// <summary>
    /// Represents a fractional number formatter.
    /// </summary>
    public interface IFractionalFormatter : IDoubleFormatter
    {
        /// <summary>
        /// Gets a string representing the fractional divider.
        /// </summary>
        /// <param name="settings">The <see cref="IUserDetailSettings"/> to specify resolution.</param>
        /// <returns>The fractional divider.</returns>
        string GetFractionalDivider(IUserDetailSettings settings);

        /// <summary>
        /// Gets the denominator of the fractional divider.
        /// </summary>
        double Denominator { get; }
    }

    /// <summary>
    /// Represents a fractional number formatter.
    /// </summary>
    public interface IFractionalScaleFormat : IScaleFormat, IDoubleFormatter, IEquatable<IScaleFormat>, IFractionalFormatter
    {
        /// <summary>
        /// Creates a new fractional scale format.
        /// </summary>
        /// <param name="denominator">The denominator.</param>
        /// <returns>The new format.</returns>
        IFractionalScaleFormat Create(double denominator);
    }

    /// <summary>
    /// Represents a fractional number formatter with a specified divider.
    /// </summary>
    public interface IFractionalScaleFormatWithDivider : IFractionalScaleFormat, IScaleFormat, IDoubleFormatter, IEquatable<IScaleFormat>, IFractionalFormatter
    {
        /// <summary>
        /// Gets the divider.
        /// </summary>
        string Divider { get; }    
    }

    /// <summary>
    /// Represents the formatter for a <see cref="INamedView"/>.
    /// </summary>
    [XmlFallback(typeof(StubScaleFormat))]
    public interface IScaleFormat : IDoubleFormatter, IEquatable<IScaleFormat>
    {
        /// <summary>
        /// Gets the style.
        /// </summary>
        ScaleFormatStyle Style { get; }

        /// <summary>
        /// Tries to create the appropriate format for the given value.
        /// </summary>
        /// <param name="value">The inputted value.</param>
        /// <param name="newFormat">The resulting format.</param>
        ///<returns>True if <paramref name="newFormat"/> is not this object and isn't null.</returns>
        bool TryCreateCompatibleFormat(double value, out IScaleFormat newFormat);

        /// <summary>
        /// Acts as a label operation to create a settings object from this format.
        /// </summary>
        /// <returns>Equivalent but detached detail settings object.</returns>
        DefaultDrawingScaleFormat ToSettings();
    }
    /// <summary>
    /// Represents potential scale format styles.
    /// </summary>
    public enum ScaleFormatStyle
    {
        /// <summary>
        /// Fractional style.
        /// </summary>
        Fractional,
        /// <summary>
        /// Decimal style.
        /// </summary>
        Decimal
    }
}
