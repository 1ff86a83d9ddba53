/*
 * Public wrapper for an internal polyline display primitive. Instances come either from Create,
 * which forwards point lists to the shared primitive factory, or from the nested Creator, which
 * builds the wrapper around an internal polyline. The Wrap and Unwrap overloads narrow the base
 * Primitive conversions to the polyline types, converting collections element by element.
 */
using System.Collections.Generic;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Display;
using OblaLio.Api.V19.Geometry;
using Point = OblaLio.Api.V19.Geometry.Point;

namespace OblaLio.Api.V19.Display
{
  public class PolylinePrimitive : Primitive
  {
    #region Display

    internal PolylinePrimitive(OblaLio.Display.PolylinePrimitive subject)
      : base(subject)
    {
    }

    internal new OblaLio.Display.PolylinePrimitive RawSubject
    {
      get { return (OblaLio.Display.PolylinePrimitive)base.RawSubject; }
    }
    #endregion

    private OblaLio.Display.PolylinePrimitive Subject
    {
      get { return Unwrap("this", this); }
    }

    /// <summary>
    /// Delegates to Primitive.Wrap and casts the result, so it throws InvalidCastException if the
    /// wrapper built for the subject is not a PolylinePrimitive.
    /// </summary>
    internal static new PolylinePrimitive Wrap(OblaLio.Display.PolylinePrimitive subject)
    {
      return (PolylinePrimitive)Primitive.Wrap(subject);
    }

    internal static new ICollection<PolylinePrimitive> Wrap(ICollection<OblaLio.Display.PolylinePrimitive> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new IList<PolylinePrimitive> Wrap(IList<OblaLio.Display.PolylinePrimitive> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    /// <summary>
    /// A null wrapper yields null; otherwise the base raw subject is cast back to the internal
    /// polyline type.
    /// </summary>
    internal static new OblaLio.Display.PolylinePrimitive Unwrap(string argName, PolylinePrimitive wrapper)
    {
      return (OblaLio.Display.PolylinePrimitive)Primitive.Unwrap(argName, wrapper);
    }

    internal static new ICollection<OblaLio.Display.PolylinePrimitive> Unwrap(string argName,
      ICollection<PolylinePrimitive> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    internal static new IList<OblaLio.Display.PolylinePrimitive> Unwrap(string argName,
      IList<PolylinePrimitive> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>
    /// Create PolylinePrimitive from the list of points
    /// </summary>
    public static PolylinePrimitive Create(IList<Point> points)
    {
      return Static.CreatePolylinePrimitive(points);
    }

    /// <summary>
    /// Create PolylinePrimitive from the list of points
    /// </summary>
    public static PolylinePrimitive Create(params Point[] points)
    {
      // The params array reaches the same factory call as the list overload, so Create(a, b, c)
      // and Create(new[] { a, b, c }) behave alike.
      return Static.CreatePolylinePrimitive(points);
    }

    [Extension(typeof(OblaLio.Display.PolylinePrimitive))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new PolylinePrimitive((OblaLio.Display.PolylinePrimitive)subject);
      }
    }
  }
}
