/*
 * Wraps an internal display point primitive in a public API type. Wrap and Unwrap convert single
 * objects and collections between the public and internal types by delegating to Primitive and
 * casting the result. Create builds a point primitive from a point and a radius through
 * Primitive.Static. The nested Creator constructs the wrapper object for an internal subject that
 * arrives as a plain object.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;

namespace OblaLio.Api.V19.Display
{
  public class PointPrimitive : Primitive
  {
    internal PointPrimitive(OblaLio.Display.PointPrimitive subject) : base(subject)
    {
    }

    /// <summary>
    /// A plain cast of the base subject; unlike Subject it does not go through Unwrap.
    /// </summary>
    internal new OblaLio.Display.PointPrimitive RawSubject
    {
      get { return (OblaLio.Display.PointPrimitive)base.RawSubject; }
    }

    /// <summary>
    /// Private accessor that resolves the subject through Unwrap, using "this" as the argument
    /// name.
    /// </summary>
    OblaLio.Display.PointPrimitive Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static new PointPrimitive Wrap(OblaLio.Display.PointPrimitive subject)
    {
      // The cast assumes Primitive.Wrap returns a PointPrimitive for this subject type; any other
      // result throws InvalidCastException.
      return (PointPrimitive)Primitive.Wrap(subject);
    }

    internal new static ICollection<PointPrimitive> Wrap(ICollection<OblaLio.Display.PointPrimitive> subjects)
    {
      // Maps each subject through the single-item Wrap into an array.
      return subjects.ToArray(subject => PointPrimitive.Wrap(subject));
    }

    internal new static IList<PointPrimitive> Wrap(IList<OblaLio.Display.PointPrimitive> subjects)
    {
      return subjects.ToArray(subject => PointPrimitive.Wrap(subject));
    }

    internal static new OblaLio.Display.PointPrimitive Unwrap(string argName, PointPrimitive wrapper)
    {
      return (OblaLio.Display.PointPrimitive)Primitive.Unwrap(argName, wrapper);
    }

    internal new static ICollection<OblaLio.Display.PointPrimitive> Unwrap(string argName, ICollection<PointPrimitive> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal new static IList<OblaLio.Display.PointPrimitive> Unwrap(string argName, IList<PointPrimitive> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }
    
    /// <summary>
    /// Forwards to Primitive.Static.CreatePointPrimitive, which does no argument checks of its own
    /// on point or radius.
    /// </summary>
    public static PointPrimitive Create(Point point, float radius)
    {
      return Primitive.Static.CreatePointPrimitive(point, radius);
    }

    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    [Extension(typeof(OblaLio.Display.PointPrimitive))]
    internal class Creator : WrapperCreator<object, Base>
    {
      /// <summary>
      /// The Extension attribute ties this creator to the internal point primitive; the cast throws
      /// InvalidCastException for any other subject type.
      /// </summary>
      public override Base CreateWrapper(object subject)
      {
        return new PointPrimitive((OblaLio.Display.PointPrimitive)subject);
      }
    }
  }
}
