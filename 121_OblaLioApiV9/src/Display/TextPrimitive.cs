namespace OblaLio.Api.V9.Display
{
  using System.Collections.Generic;
  using OblaLio.Api.V9.Geometry;
  using OblaLio.Collections;

  /// <summary>
  /// Displays graphical text
  /// </summary>
  public class TextPrimitive : Primitive
  {
    /// <summary>
    /// Registers this creator for the host text primitive type, so wrapping returns a
    /// TextPrimitive.
    /// </summary>
    [Extension(typeof(OblaLio.Display.TextPrimitive))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new OblaLio.Api.V9.Display.TextPrimitive((OblaLio.Display.TextPrimitive)subject);
      }
    }

    internal TextPrimitive(OblaLio.Display.TextPrimitive subject) : base(subject) { }

    internal new OblaLio.Display.TextPrimitive RawSubject { get { return (OblaLio.Display.TextPrimitive)base.RawSubject; } }

    private OblaLio.Display.TextPrimitive Subject { get { return Unwrap("this", this); } }

    internal new static TextPrimitive Wrap(OblaLio.Display.TextPrimitive subject) { return (TextPrimitive)Primitive.Wrap(subject); }

    /// <summary>
    /// Passes the method group directly. Overload resolution picks the single-item Wrap because of
    /// the element type.
    /// </summary>
    internal new static ICollection<TextPrimitive> Wrap(ICollection<OblaLio.Display.TextPrimitive> subjects) { return subjects.ToArray(Wrap); }

    internal new static IList<TextPrimitive> Wrap(IList<OblaLio.Display.TextPrimitive> subjects) { return subjects.ToArray(Wrap); }

    /// <summary>
    /// Null passes through as null; any other value is cast from the base unwrap result.
    /// </summary>
    internal new static OblaLio.Display.TextPrimitive Unwrap(string argName, TextPrimitive wrapper) { return (OblaLio.Display.TextPrimitive)Primitive.Unwrap(argName, wrapper); }

    internal new static ICollection<OblaLio.Display.TextPrimitive> Unwrap(string argName, ICollection<TextPrimitive> wrappers) { return wrappers.ToArray(delegate (TextPrimitive wrapper) { return Unwrap(argName, wrapper); }); }

    internal new static IList<OblaLio.Display.TextPrimitive> Unwrap(string argName, IList<TextPrimitive> wrappers) { return wrappers.ToArray(delegate (TextPrimitive wrapper) { return Unwrap(argName, wrapper); }); }

    /// <summary>
    /// Creates a new text primitive.
    /// </summary>
    /// <param name="text">The text to display.</param>
    /// <param name="anchorPoint">Clockface anchor point for the text.</param>
    /// <param name="location">Location of the text, in world coordinates.</param>
    /// <param name="offsetX">The horizontal offset from the specified location, in pixels.</param>
    /// <param name="offsetY">The vertical offset from the specified location, in pixels.</param>
    /// <param name="padding">Padding between the text and its bounding box. The text will appear with a transparent background.</param>
    /// <returns>The newly-created text primitive.</returns>
    public static TextPrimitive Create(string text, TextPoint anchorPoint, Point location, int offsetX, int offsetY, TextPadding padding)
    {
      // The offsets are in pixels and the location is in world coordinates; all values are
      // forwarded unchanged to the remote static.
      return Static.CreateTextPrimitive(text, anchorPoint, location, offsetX, offsetY, padding);
    }
  }
}
