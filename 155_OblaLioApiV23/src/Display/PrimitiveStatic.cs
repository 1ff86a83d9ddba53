/*
 * Creates display primitives from API geometry. Each method checks its arguments first, then runs
 * the construction inside RemoteObject.Result, marked as an immutable value that any thread may
 * build. Inside that call it unwraps the geometry, builds the display-layer primitive and wraps it
 * for return. Callers reach it through a shared instance that is created on first use.
 */
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Display
{
  internal class PrimitiveStatic : RemoteStatic
  {
    /// <summary>
    /// Stays null until Instance is first read, then holds the created object.
    /// </summary>
    static PrimitiveStatic instance;

    public CurvePrimitive CreateCurvePrimitive(ITrimmedCurve segment)
    {
      // This check runs before RemoteObject.Result, so a null segment fails before any remote work
      // begins.
      Argument.ObjectIsNotNull("segment", segment);

      return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        CurvePrimitive.Wrap(new OblaLio.Display.CurvePrimitive(TrimmedCurve.Unwrap("segment", segment)))
      );
    }

    public PointPrimitive CreatePointPrimitive(Point point, float radius)
    {
      return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        PointPrimitive.Wrap(new OblaLio.Display.PointPrimitive(Point.Unwrap("point", point), radius)));
    }

    /// <summary>
    /// Empty text is rejected; the text gets no padding around it.
    /// </summary>
    public TextPrimitive CreateTextPrimitive(string text, LocationPoint anchorPoint, Point location, int offsetX, int offsetY)
    {
      Argument.StringIsNotEmpty("text", text);

      // The anchor is converted to its display-layer form, and the offsets are passed on
      // unchanged.
      return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        TextPrimitive.Wrap(new OblaLio.Display.TextPrimitive(text, LocationPointHelper.ToDisplayAnchor(anchorPoint),
        Point.Unwrap("location", location), offsetX, offsetY, new OblaLio.Display.Padding())));
    }

    public static PrimitiveStatic Instance
    {
      get { return instance ?? (instance = SingleCall.Create<PrimitiveStatic>()); }
    }
  }
}
