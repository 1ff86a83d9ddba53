/*
 * Public wrapper for an internal text display primitive. Create hands the text, anchor, location,
 * offsets and padding to the shared primitive factory, and the nested Creator builds the wrapper
 * around an internal text primitive. The Wrap and Unwrap overloads narrow the base Primitive
 * conversions to the text types, converting collections element by element.
 */
using System.Collections.Generic;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Display;
using Point = OblaLio.Api.V19.Geometry.Point;

namespace OblaLio.Api.V19.Display
{
  public class TextPrimitive : Primitive
  {
    #region Display

    internal TextPrimitive(OblaLio.Display.TextPrimitive subject)
      : base(subject)
    {
    }

    internal new OblaLio.Display.TextPrimitive RawSubject
    {
      get { return (OblaLio.Display.TextPrimitive)base.RawSubject; }
    }
    #endregion

    private OblaLio.Display.TextPrimitive Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static new TextPrimitive Wrap(OblaLio.Display.TextPrimitive subject)
    {
      // Casts the wrapper produced by Primitive.Wrap, so it throws InvalidCastException if that
      // wrapper is not a TextPrimitive.
      return (TextPrimitive)Primitive.Wrap(subject);
    }

    internal static new ICollection<TextPrimitive> Wrap(ICollection<OblaLio.Display.TextPrimitive> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new IList<TextPrimitive> Wrap(IList<OblaLio.Display.TextPrimitive> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new OblaLio.Display.TextPrimitive Unwrap(string argName, TextPrimitive wrapper)
    {
      // Null gives null; other wrappers yield the base raw subject cast to the internal text type.
      return (OblaLio.Display.TextPrimitive)Primitive.Unwrap(argName, wrapper);
    }

    internal static new ICollection<OblaLio.Display.TextPrimitive> Unwrap(string argName,
      ICollection<TextPrimitive> wrappers)
    {
      return
        OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    internal static new IList<OblaLio.Display.TextPrimitive> Unwrap(string argName,
      IList<TextPrimitive> wrappers)
    {
      return
        OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>
    /// Create TextPrimitive from the following specifications:
    /// - Display text
    /// - Anchor point
    /// - Location
    /// - Offset in X axis
    /// - Offset in Y axis
    /// - Text padding
    /// </summary>
    public static TextPrimitive Create(string text, LocationPoint anchorPoint, OblaLio.Api.V19.Geometry.Point location,
      int offsetX, int offsetY, TextPadding padding)
    {
      // No argument is checked here; offsets and padding pass unchanged to the shared factory. For
      // example, offsets 4 and -2 with TextPadding(3) carry a padding whose Horizontal and
      // Vertical are both 6.
      return Static.CreateTextPrimitive(text, anchorPoint, location, offsetX, offsetY, padding);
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
