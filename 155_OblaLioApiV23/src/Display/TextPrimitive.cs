using System.Collections.Generic;
using Point = OblaLio.Api.V23.Geometry.Point;

namespace OblaLio.Api.V23.Display
{
  /// <summary>
  /// Display primitive drawn as text anchored at one location (as V19's TextPrimitive).
  /// </summary>
  public class TextPrimitive : Primitive
  {
    internal TextPrimitive(OblaLio.Display.TextPrimitive subject)
      : base(subject)
    {
    }

    internal static TextPrimitive Wrap(OblaLio.Display.TextPrimitive subject)
    {
      // The cast holds because the Creator below is registered for the internal text type.
      return (TextPrimitive)Primitive.Wrap(subject);
    }

    internal static OblaLio.Display.TextPrimitive Unwrap(string argName, TextPrimitive wrapper)
    {
      return (OblaLio.Display.TextPrimitive)Primitive.Unwrap(argName, (Primitive)wrapper);
    }

    /// <summary>
    /// Creates a text primitive: the text, the point of the text that is anchored, the location of
    /// the anchor and its offset in pixels along X and Y.
    /// </summary>
    public static TextPrimitive Create(string text, LocationPoint anchorPoint, Point location, int offsetX = 0, int offsetY = 0)
    {
      return Static.CreateTextPrimitive(text, anchorPoint, location, offsetX, offsetY);
    }

    [Extension(typeof(OblaLio.Display.TextPrimitive))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new TextPrimitive((OblaLio.Display.TextPrimitive)subject);
      }
    }
  }
}
