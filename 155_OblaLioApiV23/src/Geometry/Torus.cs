using System.Collections.Generic;
using ScriptFoundation.Source;
using OblaLio.Collections;
using OblaLio.Geometry;
using CircleGeom = OblaLio.Geometry.Circle;
using PlaneGeom = OblaLio.Geometry.Plane;
using TorusGeom = OblaLio.Geometry.Torus;

namespace OblaLio.Api.V23.Geometry
{
  [ScriptIntellisenseUsage(UsageFilter.Script)]
  public class Torus : Surface, IHasFrame, IHasPlane, IHasAxis
  {
    internal Torus(ITorus subject)
      : base(subject)
    {
    }

    ITorus Subject
    {
      get { return Unwrap("this", this); }
    }

    [Extension(typeof(ITorus))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new Torus((ITorus)subject);
      }
    }

    internal static new Torus Wrap(ITorus subject)
    {
      return (Torus)Wrap((ISurface)subject);
    }

    internal static new ICollection<Torus> Wrap(ICollection<ITorus> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static new IList<Torus> Wrap(IList<ITorus> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static new ITorus Unwrap(string argName, Torus wrapper)
    {
      return (ITorus)Surface.Unwrap(argName, wrapper);
    }

    internal static new ICollection<ITorus> Unwrap(string argName, ICollection<Torus> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal static new IList<ITorus> Unwrap(string argName, IList<Torus> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    static TorusStatic Static
    {
      // The factory is created lazily on first use and then shared by all callers.
      get { return factory ?? (factory = SingleCall.Create<TorusStatic>()); }
    }

    /// <summary>
    /// Creates a new Surface identical to this one with the specified transformation applied.
    /// </summary>
    public static Torus operator *(Matrix trans, Torus torus)
    {
      return torus != null ? torus.CreateTransformedCopy(trans) : null;
    }

    /// <inheritdoc cref="operator*(Matrix, Torus)" />
    public new Torus CreateTransformedCopy(Matrix trans)
    {
      return Wrap(Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans)));
    }

    public static Torus Create(Frame frame, double majorRadius, double minorRadius)
    {
      return Static.Create(frame, majorRadius, minorRadius);
    }

    /// <summary>
    /// The distance from the center of the torus to the center of the tube.
    /// </summary>
    public double MajorRadius
    {
      get { return Subject.MajorRadius; }
    }

    public double MinorRadius
    {
      get { return Subject.MinorRadius; }
    }

    /// <summary>
    /// The parameterization circle used for this torus.
    /// </summary>
    public Circle Circle
    {
      get { return Circle.Wrap(Subject.Circle); }
    }

    public override double GetLength(PointUV paramA, PointUV paramB)
    {
      var paramOffset = paramB - paramA;

      var direction = paramOffset.Direction;
      // A pure V move follows the tube circle, so its length is |ΔV| times the minor radius.
      if (Accuracy.AngleIsZero(direction.U))
        return System.Math.Abs(paramOffset.V * MinorRadius);

      if (Accuracy.AngleIsZero(direction.V))
      {
        // A pure U move follows a circle of radius R + r·cos(V). Example: R = 5, r = 1, V = 0
        // gives 6 per radian.
        var lengthFactor = MajorRadius + MinorRadius * System.Math.Cos(paramA.V);
        return System.Math.Abs(paramOffset.U * lengthFactor);
      }

      // Mixed directions fall back to the chord approximation.
      return base.GetLength(paramA, paramB);
    }

    public override bool TryOffsetParam(PointUV start, DirectionUV dir, double distance, out PointUV result)
    {
      // The check for a pure V move tests dir.U against the angle tolerance, while the check for a
      // pure U move tests dir.V against the length tolerance.
      if (Accuracy.AngleIsZero(dir.U))
      {
        result = start + dir * (distance / MinorRadius);
        return true;
      }

      if (Accuracy.LengthIsZero(dir.V))
      {
        var lengthFactorV = MajorRadius + MinorRadius * System.Math.Cos(start.V); // lengthFactor of 0 indicates a singularity
        // Where the U circle has zero radius, U movement covers no distance, so start is returned
        // as is.
        result = Accuracy.LengthIsZero(lengthFactorV) ? start : start + dir * (distance / lengthFactorV);
        return true;
      }

      return base.TryOffsetParam(start, dir, distance, out result);
    }

    /// <summary>
    /// The reference frame for the torus.
    /// </summary>
    public Frame Frame
    {
      get { return Frame.Wrap(Subject.Frame); }
    }

    /// <summary>
    /// A plane coincident with the torus axis.
    /// </summary>
    public Plane Plane
    {
      get { return Plane.Wrap(new PlaneGeom(Subject.Origin, Subject.DirX, Subject.DirY)); }
    }

    /// <summary>
    /// The central axis of the torus.
    /// </summary>
    public Line Axis
    {
      get { return Line.Wrap(Subject.Axis); }
    }

    static TorusStatic factory;
  }

  class TorusStatic : RemoteStatic
  {
    public Torus Create(Frame frame, double majorRadius, double minorRadius)
    {
      // Both radii must be positive, and this is checked before any remote work starts.
      Argument.LengthIsPositive("majorRadius", majorRadius);
      Argument.LengthIsPositive("minorRadius", minorRadius);
      return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, delegate
      {
        var coord = Frame.Unwrap("frame", frame);
        return Torus.Wrap(new TorusGeom(coord.Origin, coord.DirX, coord.DirY, majorRadius, minorRadius));
      });
    }
  }
}
