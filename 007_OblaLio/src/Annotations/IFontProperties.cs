/*
 * Holds font settings for a text run. Every value property is nullable, so a property can stay
 * unset instead of holding a default. Instances compare through IEquatable, and the interface also
 * offers a separate AreFieldsWithValuesEqual check and an IsEmpty test.
 */
namespace OblaLio.Annotations
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Drawing;
  using OblaLio.Xml.Serialization;

  public interface IFontProperties : IEquatable<IFontProperties>
  {
    Nullable<Color> Color { get; set; }

    string FontName { get; set; }

    Nullable<double> FontSize { get; set; }

    Nullable<double> WidthFactor { get; set; }

    Nullable<bool> Bold { get; set; }

    Nullable<bool> Italic { get; set; }

    Nullable<bool> Underline { get; set; }

    Nullable<bool> Strikethrough { get; set; }

    /// <summary>
    /// Each offset has its own nullable unit, so an offset value can be set without its units, and
    /// the reverse.
    /// </summary>
    Nullable<RunOffsetUnits> VerticalOffsetUnits { get; set; }

    Nullable<RunOffsetUnits> HorizontalOffsetUnits { get; set; }

    Nullable<double> VerticalOffset { get; set; }

    Nullable<double> HorizontalOffset { get; set; }

    Nullable<double> CharacterSpace { get; set; }

    void SetFontProperties(IFontProperties fontProperties);

    void CopyFontProperties(IFontProperties fontProperties);

    bool AreFieldsWithValuesEqual(IFontProperties other);

    bool IsEmpty { get; }
  }
}
