/*
 * Wraps an internal display line primitive in a public API type. Wrap and Unwrap convert single
 * objects and collections between the public and internal types by delegating to Primitive and
 * casting the result. Create builds a new line primitive from segments through Primitive.Static.
 * The nested Creator constructs the wrapper object for an internal subject that arrives as a plain
 * object.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;

namespace OblaLio.Api.V19.Display
{
  public class LinePrimitive : Primitive
  {
    internal LinePrimitive(OblaLio.Display.LinePrimitive subject) : base(subject)
    {
    }

    /// <summary>
    /// A plain cast of the base subject; unlike Subject it does not go through Unwrap.
    /// </summary>
    internal new OblaLio.Display.LinePrimitive RawSubject
    {
      get { return (OblaLio.Display.LinePrimitive)base.RawSubject; }
    }

    /// <summary>
    /// Private accessor that resolves the subject through Unwrap, passing "this" as the argument
    /// name for any error raised there.
    /// </summary>
    OblaLio.Display.LinePrimitive Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static new LinePrimitive Wrap(OblaLio.Display.LinePrimitive subject)
    {
      // The cast assumes Primitive.Wrap returns a LinePrimitive for this subject type; any other
      // result throws InvalidCastException.
      return (LinePrimitive)Primitive.Wrap(subject);
    }

    internal new static ICollection<LinePrimitive> Wrap(ICollection<OblaLio.Display.LinePrimitive> subjects)
    {
      // Maps each subject through the single-item Wrap into an array, and the array is returned as
      // the collection.
      return subjects.ToArray(subject => LinePrimitive.Wrap(subject));
    }

    internal new static IList<LinePrimitive> Wrap(IList<OblaLio.Display.LinePrimitive> subjects)
    {
      return subjects.ToArray(subject => LinePrimitive.Wrap(subject));
    }

    internal static new OblaLio.Display.LinePrimitive Unwrap(string argName, LinePrimitive wrapper)
    {
      return (OblaLio.Display.LinePrimitive)Primitive.Unwrap(argName, wrapper);
    }

    internal new static ICollection<OblaLio.Display.LinePrimitive> Unwrap(string argName, ICollection<LinePrimitive> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal new static IList<OblaLio.Display.LinePrimitive> Unwrap(string argName, IList<LinePrimitive> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>
    /// Both Create overloads pass straight to Primitive.Static.CreateLinePrimitive, which rejects a
    /// null or empty segment list.
    /// </summary>
    public static LinePrimitive Create(IList<LineSegment> segments)
    {
      return Primitive.Static.CreateLinePrimitive(segments);
    }

    public static LinePrimitive Create(params LineSegment[] segments)
    {
      return Primitive.Static.CreateLinePrimitive(segments);
    }

    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    [Extension(typeof(OblaLio.Display.LinePrimitive))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new LinePrimitive((OblaLio.Display.LinePrimitive)subject);
      }
    }
  }
}
