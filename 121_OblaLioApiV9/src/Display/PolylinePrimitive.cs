/*
 * Wraps an internal polyline display primitive so API callers can build polylines and pass them
 * around. Create hands the points to the shared primitive factory reached through the Primitive
 * base. The Wrap and Unwrap methods convert single items and collections between the wrapper and
 * internal types by casting what the Primitive base versions return, so a subject of the wrong
 * type fails at the cast.
 */
namespace OblaLio.Api.V9.Display
{
  using System.Collections.Generic;
  using System.Linq;
  using OblaLio.Api.V9.Geometry;
  using OblaLio.Collections;

  /// <summary>
  /// A curve defined by points that are connected by straight lines.
  /// </summary>
  public class PolylinePrimitive : Primitive
  {
    /// <summary>
    /// The Extension attribute ties this creator to the internal polyline type, and "new" hides the
    /// Creator nested in Primitive.
    /// </summary>
    [Extension(typeof(OblaLio.Display.PolylinePrimitive))]
    internal new class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new PolylinePrimitive((OblaLio.Display.PolylinePrimitive)subject);
      }
    }

    /// <summary>
    /// Only Creator constructs wrappers; the subject is stored by the Base constructor.
    /// </summary>
    internal PolylinePrimitive(OblaLio.Display.PolylinePrimitive subject) : base(subject) { }

    internal new OblaLio.Display.PolylinePrimitive RawSubject { get { return (OblaLio.Display.PolylinePrimitive)base.RawSubject; } }

    /// <summary>
    /// Unwrap on a non-null "this" simply returns RawSubject typed as the internal polyline.
    /// </summary>
    private OblaLio.Display.PolylinePrimitive Subject { get { return Unwrap("this", this); } }

    internal new static PolylinePrimitive Wrap(OblaLio.Display.PolylinePrimitive subject) { return (PolylinePrimitive)Primitive.Wrap(subject); }

    /// <summary>
    /// Each element goes through the single-item Wrap, so every element gets the same cast.
    /// </summary>
    internal new static ICollection<PolylinePrimitive> Wrap(ICollection<OblaLio.Display.PolylinePrimitive> subjects) { return subjects.ToArray(delegate (OblaLio.Display.PolylinePrimitive subject) { return Wrap(subject); }); }

    internal new static IList<PolylinePrimitive> Wrap(IList<OblaLio.Display.PolylinePrimitive> subjects) { return subjects.ToArray(delegate (OblaLio.Display.PolylinePrimitive subject) { return Wrap(subject); }); }

    /// <summary>
    /// A null wrapper yields null, because the base Unwrap returns null for it before any cast.
    /// </summary>
    internal new static OblaLio.Display.PolylinePrimitive Unwrap(string argName, PolylinePrimitive wrapper) { return (OblaLio.Display.PolylinePrimitive)Primitive.Unwrap(argName, wrapper); }

    internal new static ICollection<OblaLio.Display.PolylinePrimitive> Unwrap(string argName, ICollection<PolylinePrimitive> wrappers) { return wrappers.ToArray(delegate (PolylinePrimitive wrapper) { return Unwrap(argName, wrapper); }); }

    internal new static IList<OblaLio.Display.PolylinePrimitive> Unwrap(string argName, IList<PolylinePrimitive> wrappers) { return wrappers.ToArray(delegate (PolylinePrimitive wrapper) { return Unwrap(argName, wrapper); }); }

    /// <summary>
    /// Creates a new Polyline from a list of points.
    /// </summary>
    /// <param name="points">The points connected by the polyline.</param>
    /// <returns>The newly-created polyline primitive.</returns>
    public static PolylinePrimitive Create(IList<Point> points)
    {
      // Static is PrimitiveStatic.Instance, inherited from Primitive.
      return Static.CreatePolylinePrimitive(points);
    }
  }
}
