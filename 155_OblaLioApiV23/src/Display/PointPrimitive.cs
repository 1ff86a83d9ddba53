using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Display
{
  /// <summary>
  /// Display primitive drawn as a point with a radius at one location (as V19's PointPrimitive).
  /// </summary>
  public class PointPrimitive : Primitive
  {
    internal PointPrimitive(OblaLio.Display.PointPrimitive subject) : base(subject)
    {
    }

    internal static PointPrimitive Wrap(OblaLio.Display.PointPrimitive subject)
    {
      // The cast holds because the Creator below is registered for the internal point type.
      return (PointPrimitive)Primitive.Wrap(subject);
    }

    internal static OblaLio.Display.PointPrimitive Unwrap(string argName, PointPrimitive wrapper)
    {
      return (OblaLio.Display.PointPrimitive)Primitive.Unwrap(argName, (Primitive)wrapper);
    }

    public static PointPrimitive Create(Point point, float radius)
    {
      return Primitive.Static.CreatePointPrimitive(point, radius);
    }

    [Extension(typeof(OblaLio.Display.PointPrimitive))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new PointPrimitive((OblaLio.Display.PointPrimitive)subject);
      }
    }
  }
}
