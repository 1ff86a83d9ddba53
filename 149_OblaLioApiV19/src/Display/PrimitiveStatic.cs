/*
 * Factory for the public display primitives. Each Create method first checks its arguments outside
 * the remote call. It then builds the internal primitive and its wrapper inside
 * RemoteObject.Result, marked as an immutable value that may run on any thread, and unwraps public
 * geometry arguments into internal types there. The shared instance is reached through Instance,
 * which creates it on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Geometry;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio.Api.V19.Display
{
  internal class PrimitiveStatic : RemoteStatic
  {
    /// <summary>
    /// Cached by Instance; it stays null until the first read.
    /// </summary>
    static PrimitiveStatic instance;

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public PointPrimitive CreatePointPrimitive(Point point, float radius)
    {
      // No argument checks here; the point is unwrapped inside the lambda under the name "point".
      return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () => PointPrimitive.Wrap(new OblaLio.Display.PointPrimitive(Point.Unwrap("point", point), radius)));
    }
    
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public LinePrimitive CreateLinePrimitive(IList<LineSegment> segments)
    {
      // Null and empty lists are rejected before RemoteObject.Result is entered.
      Argument.ObjectIsNotNull("segments", segments);
      Argument.CollectionIsNotEmpty("segments", segments);
      
      return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        LinePrimitive.Wrap(new OblaLio.Display.LinePrimitive(segments.Select(segment => 
        {
          OblaLio.Geometry.Point3D startPoint = Point.Unwrap(string.Empty, segment.Start);
          OblaLio.Geometry.Point3D endPoint = Point.Unwrap(string.Empty, segment.End);
          return new OblaLio.Display.LineSegment(startPoint, endPoint);
        }).ToList()))
      );
    }

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public PolypointPrimitive CreatePolypointPrimitive(IList<Point> points, float radius)
    {
      Argument.ObjectIsNotNull("points", points);
      // A single point is enough here, unlike the polyline, which needs two.
      if (points.Count < 1)
        throw new ArgumentException("Polypoint must have at least one points", "points");

      return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        PolypointPrimitive.Wrap(new OblaLio.Display.PolypointPrimitive(Point.Unwrap("points", points), radius))
      );
    }

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public NotePrimitive CreateNotePrimitive(string text, string fontName, double fontSize,
      LocationPoint anchorPoint, Frame frame, Spacing padding)
    {
      // Only the text is checked; fontName, fontSize, frame and padding are passed on as given.
      Argument.StringIsNotEmpty("text", text);
      
      return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        NotePrimitive.Wrap(new OblaLio.Display.NotePrimitive(text, fontName, fontSize,
        LocationPointHelper.ToDisplayAnchor(anchorPoint), Frame.Unwrap("frame", frame), padding.ToInternal()))
      );
    }

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public ArrowPrimitive CreateArrowPrimitive(Frame frame, double length, double width)
    {
      return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        ArrowPrimitive.Wrap(new OblaLio.Display.ArrowPrimitive(Frame.Unwrap("frame", frame), length, width))
      );
    }

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public CurvePrimitive CreateCurvePrimitive(ITrimmedCurve segment)
    {
      // A null curve is rejected before the remote call; the curve is then unwrapped under the
      // name "segment".
      Argument.ObjectIsNotNull("segment", segment);

      return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        CurvePrimitive.Wrap(new OblaLio.Display.CurvePrimitive(TrimmedCurve.Unwrap("segment", segment)))
      );
    }

    public static PrimitiveStatic Instance
    {
      // Created on the first read with SingleCall.Create and kept in the static field for later
      // reads; there is no lock around the null check.
      get { return instance ?? (instance = SingleCall.Create<PrimitiveStatic>()); }
    }

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public PolylinePrimitive CreatePolylinePrimitive(IList<Point> points)
    {
      Argument.ObjectIsNotNull("points", points);
      // For example, a list with one point throws an ArgumentException naming points, while a list
      // of two or more points passes.
      if (points.Count < 2)
        throw new ArgumentException("Polyline must have at least two points.", "points");

      return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        PolylinePrimitive.Wrap(new OblaLio.Display.PolylinePrimitive(Point.Unwrap("points", points)))
      );
    }

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public TextPrimitive CreateTextPrimitive(String text, LocationPoint anchorPoint,
      Point location, int offsetX, int offsetY, TextPadding padding)
    {
      // Only empty text is rejected; the pixel offsets and the location are passed through as
      // given.
      Argument.StringIsNotEmpty("text", text);

      return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
        TextPrimitive.Wrap(new OblaLio.Display.TextPrimitive(text, LocationPointHelper.ToDisplayAnchor(anchorPoint),
        Point.Unwrap("location", location), offsetX, offsetY, padding.ToInternal())));
    }
  }
}
