using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9.Unsupported
{
  /// <summary> Defines the geometric properties of a <see cref="UIDimension"/>.</summary>
  public class UIDimensionGeometry : Base
  {
    /// <summary>
    /// Base wrapper for every dimension geometry kind. Subclasses reach their raw type through the
    /// same RawSubject by casting.
    /// </summary>
    internal UIDimensionGeometry(OblaLio.UserInterface.IUIDimensionGeometry subject)
      : base(subject)
    {
    }

    private OblaLio.UserInterface.IUIDimensionGeometry RawSubject
    {
      get { return (OblaLio.UserInterface.IUIDimensionGeometry) base.RawSubject; }
    }

    /// <summary>
    /// This Unwrap does no disposal check, so Subject is only a null-safe name for RawSubject.
    /// </summary>
    private OblaLio.UserInterface.IUIDimensionGeometry Subject
    {
      get { return Unwrap("this", this); }
    }

    /// <summary>
    /// Base.CreateWrapper chooses the creator by the runtime type of the subject, so a shortest,
    /// directed or angle geometry comes back as its matching subclass.
    /// </summary>
    internal static UIDimensionGeometry Wrap(OblaLio.UserInterface.IUIDimensionGeometry subject)
    {
      return (UIDimensionGeometry) Base.CreateWrapper(subject);
    }

    internal static ICollection<UIDimensionGeometry> Wrap(ICollection<OblaLio.UserInterface.IUIDimensionGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.UserInterface.IUIDimensionGeometry, UIDimensionGeometry>(subjects, subject => Wrap(subject));
    }

    internal static IList<UIDimensionGeometry> Wrap(IList<OblaLio.UserInterface.IUIDimensionGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.UserInterface.IUIDimensionGeometry, UIDimensionGeometry>((ICollection<OblaLio.UserInterface.IUIDimensionGeometry>) subjects, subject => Wrap(subject));
    }

    internal static OblaLio.UserInterface.IUIDimensionGeometry Unwrap(string argName, UIDimensionGeometry wrapper)
    {
      // A null wrapper yields null; argName is accepted for signature parity but is not used.
      if ((Base) wrapper == null)
        return null;

      return wrapper.RawSubject;
    }

    internal static ICollection<OblaLio.UserInterface.IUIDimensionGeometry> Unwrap(string argName, ICollection<UIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<UIDimensionGeometry, OblaLio.UserInterface.IUIDimensionGeometry>(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<OblaLio.UserInterface.IUIDimensionGeometry> Unwrap(string argName, IList<UIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<UIDimensionGeometry, OblaLio.UserInterface.IUIDimensionGeometry>((ICollection<UIDimensionGeometry>) wrappers, wrapper => Unwrap(argName, wrapper));
    }

    /// <summary> Whether this dimension is coincident with the other dimension. </summary>
    /// <param name="other">The dimension to check for coincidence.</param>
    /// <returns>True if this dimension is coincident with <paramref name="other"/></returns>
    public bool CoincidentWith(UIDimensionGeometry other)
    {
      // other.Subject is dereferenced directly, so a null other throws NullReferenceException and
      // not an argument error.
      return Subject.CoincidentWith(other.Subject);
    }

    /// <summary> Gets the start point of the dimension. </summary>
    /// <param name="targetPoint">The target point of the dimension.</param>
    /// <returns>The start point of the dimension.</returns>
    public Point GetStartPoint(Point targetPoint)
    {
      // The geometry is evaluated at the given target point, and only the start point of the
      // result is returned.
      var definition = Subject.Evaluate(Point.Unwrap("targetPoint", targetPoint));
      return Point.Wrap(definition.StartPoint);
    }

    /// <summary>
    /// Subclass factories call through this shared singleton.
    /// </summary>
    internal static UIDimensionGeometryStatic Static
    {
      get { return UIDimensionGeometryStatic.Instance; }
    }

    [Extension(typeof(OblaLio.UserInterface.IUIDimensionGeometry))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new UIDimensionGeometry((OblaLio.UserInterface.IUIDimensionGeometry) subject);
      }
    }
  }
}

namespace OblaLio.Api.V9.Unsupported
{
  /// <summary> A <see cref="UIDimensionGeometry"/> that represents the shortest distance to a curve.</summary>
  public class ShortestDistanceUIDimensionGeometry : UIDimensionGeometry
  {
    internal ShortestDistanceUIDimensionGeometry(OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry subject)
      : base(subject)
    {
    }

    private OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static ShortestDistanceUIDimensionGeometry Wrap(OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry subject)
    {
      // The cast works because the base Wrap dispatches to this type's Creator, the one registered
      // for the raw shortest-distance geometry.
      return (ShortestDistanceUIDimensionGeometry) UIDimensionGeometry.Wrap((OblaLio.UserInterface.IUIDimensionGeometry) subject);
    }

    internal static ICollection<ShortestDistanceUIDimensionGeometry> Wrap(ICollection<OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry, ShortestDistanceUIDimensionGeometry>(subjects, subject => Wrap(subject));
    }

    internal static IList<ShortestDistanceUIDimensionGeometry> Wrap(IList<OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry, ShortestDistanceUIDimensionGeometry>((ICollection<OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry>) subjects, subject => Wrap(subject));
    }

    internal static OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry Unwrap(string argName, ShortestDistanceUIDimensionGeometry wrapper)
    {
      // The base Unwrap returns the raw interface, which is narrowed here. A wrapper holding a
      // different geometry kind would make this cast throw.
      return (OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry) UIDimensionGeometry.Unwrap(argName, (UIDimensionGeometry) wrapper);
    }

    internal static ICollection<OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry> Unwrap(string argName, ICollection<ShortestDistanceUIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<ShortestDistanceUIDimensionGeometry, OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry>(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry> Unwrap(string argName, IList<ShortestDistanceUIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<ShortestDistanceUIDimensionGeometry, OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry>((ICollection<ShortestDistanceUIDimensionGeometry>) wrappers, wrapper => Unwrap(argName, wrapper));
    }

    /// <summary> Creates a <see cref="UIDimensionGeometry"/> that represents the shortest distance to a <paramref name="curve"/>.</summary>
    /// <param name="curve">The curve to measure the shortest distance to.</param>
    /// <param name="doubleDistance">A value indicating whether to measure a double distance.</param>
    /// <returns>The new <see cref="UIDimensionGeometry"/>.</returns>
    public static ShortestDistanceUIDimensionGeometry Create(Curve curve, bool doubleDistance)
    {
      // Creation is delegated to the shared static helper, which builds and wraps the raw
      // geometry.
      return Static.CreateShortestDistance(curve, doubleDistance);
    }

    /// <summary>
    /// Registers this creator for the raw shortest-distance geometry type so that wrapping returns
    /// this subclass.
    /// </summary>
    [Extension(typeof(OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new ShortestDistanceUIDimensionGeometry((OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry) subject);
      }
    }
  }
}

namespace OblaLio.Api.V9.Unsupported
{
  /// <summary> A <see cref="UIDimensionGeometry"/> that represents a distance along a direction.</summary>
  public class DirectedDistanceUIDimensionGeometry : UIDimensionGeometry
  {
    internal DirectedDistanceUIDimensionGeometry(OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry subject)
      : base(subject)
    {
    }

    private OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static DirectedDistanceUIDimensionGeometry Wrap(OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry subject)
    {
      // Same dispatch as the shortest-distance Wrap: the registered creator guarantees the cast
      // succeeds.
      return (DirectedDistanceUIDimensionGeometry) UIDimensionGeometry.Wrap((OblaLio.UserInterface.IUIDimensionGeometry) subject);
    }

    internal static ICollection<DirectedDistanceUIDimensionGeometry> Wrap(ICollection<OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry, DirectedDistanceUIDimensionGeometry>(subjects, subject => Wrap(subject));
    }

    internal static IList<DirectedDistanceUIDimensionGeometry> Wrap(IList<OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry, DirectedDistanceUIDimensionGeometry>((ICollection<OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry>) subjects, subject => Wrap(subject));
    }

    internal static OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry Unwrap(string argName, DirectedDistanceUIDimensionGeometry wrapper)
    {
      return (OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry) UIDimensionGeometry.Unwrap(argName, (UIDimensionGeometry) wrapper);
    }

    internal static ICollection<OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry> Unwrap(string argName, ICollection<DirectedDistanceUIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<DirectedDistanceUIDimensionGeometry, OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry>(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry> Unwrap(string argName, IList<DirectedDistanceUIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<DirectedDistanceUIDimensionGeometry, OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry>((ICollection<DirectedDistanceUIDimensionGeometry>) wrappers, wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>Creates a <see cref="UIDimensionGeometry"/> that represents a directed distance.</summary>
    /// <param name="origin">The <see cref="Point"/> to measure a distance from.</param>
    /// <param name="direction">The <see cref="Direction"/> to measure the distance along.</param>
    /// <param name="followTarget"> Whether the dimension follows its target.</param>
    /// <param name="bothSides"> Whether the dimension extends to both sides of <paramref name="origin"/>.</param>
    /// <param name="absoluteValue">Whether to measure an absolute distance or a signed distance along <paramref name="direction"/>.</param>
    /// <returns>The new <see cref="UIDimensionGeometry"/>.</returns>
    public static DirectedDistanceUIDimensionGeometry Create(Point origin, Direction direction, bool followTarget, bool bothSides, bool absoluteValue)
    {
      // All three flags are passed to the static helper in the same order as the parameters.
      return Static.CreateDirected(origin, direction, followTarget, bothSides, absoluteValue);
    }

    [Extension(typeof(OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new DirectedDistanceUIDimensionGeometry((OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry) subject);
      }
    }
  }

  /// <summary> A <see cref="UIDimensionGeometry"/> that represents an angle.</summary>
  public class AngleUIDimensionGeometry : UIDimensionGeometry
  {
    internal AngleUIDimensionGeometry(OblaLio.UserInterface.AngleUIDimensionGeometry subject)
      : base(subject)
    {
    }

    /// <summary>
    /// Like the other subclasses, it hides the base Subject with the narrowed raw type.
    /// </summary>
    private OblaLio.UserInterface.AngleUIDimensionGeometry Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static AngleUIDimensionGeometry Wrap(OblaLio.UserInterface.AngleUIDimensionGeometry subject)
    {
      // Same dispatch through the base Wrap as the other geometry kinds.
      return (AngleUIDimensionGeometry) UIDimensionGeometry.Wrap((OblaLio.UserInterface.IUIDimensionGeometry) subject);
    }

    internal static ICollection<AngleUIDimensionGeometry> Wrap(ICollection<OblaLio.UserInterface.AngleUIDimensionGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.UserInterface.AngleUIDimensionGeometry, AngleUIDimensionGeometry>(subjects, subject => Wrap(subject));
    }

    internal static IList<AngleUIDimensionGeometry> Wrap(IList<OblaLio.UserInterface.AngleUIDimensionGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.UserInterface.AngleUIDimensionGeometry, AngleUIDimensionGeometry>((ICollection<OblaLio.UserInterface.AngleUIDimensionGeometry>) subjects, subject => Wrap(subject));
    }

    internal static OblaLio.UserInterface.AngleUIDimensionGeometry Unwrap(string argName, AngleUIDimensionGeometry wrapper)
    {
      return (OblaLio.UserInterface.AngleUIDimensionGeometry) UIDimensionGeometry.Unwrap(argName, (UIDimensionGeometry) wrapper);
    }

    internal static ICollection<OblaLio.UserInterface.AngleUIDimensionGeometry> Unwrap(string argName, ICollection<AngleUIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<AngleUIDimensionGeometry, OblaLio.UserInterface.AngleUIDimensionGeometry>(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    internal static IList<OblaLio.UserInterface.AngleUIDimensionGeometry> Unwrap(string argName, IList<AngleUIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<AngleUIDimensionGeometry, OblaLio.UserInterface.AngleUIDimensionGeometry>((ICollection<AngleUIDimensionGeometry>) wrappers, wrapper => Unwrap(argName, wrapper));
    }

    #region static

    /// <summary> Creates a <see cref="UIDimensionGeometry"/> that represents an angle.</summary>
    /// <param name="origin">The <see cref="Point"/> to measure the angle from.</param>
    /// <param name="direction">The <see cref="Direction"/> to measure the angle from.</param>
    /// <returns>The new <see cref="UIDimensionGeometry"/>.</returns>
    public static AngleUIDimensionGeometry Create(Point origin, Direction direction)
    {
      // The overloads differ only in how many arguments are forwarded; the defaults for dirZ and
      // doNegative are left to the static helper.
      return Static.CreateAngle(origin, direction);
    }

    /// <summary> Creates a <see cref="UIDimensionGeometry"/> that represents an angle.</summary>
    /// <param name="origin">The <see cref="Point"/> to measure the angle from.</param>
    /// <param name="direction">The <see cref="Direction"/> to measure the angle from.</param>
    /// <param name="dirZ">The Z <see cref="Direction"/> of the dimension.</param>
    /// <returns>The new <see cref="UIDimensionGeometry"/>.</returns>
    public static AngleUIDimensionGeometry Create(Point origin, Direction direction, Direction dirZ)
    {
      return Static.CreateAngle(origin, direction, dirZ);
    }

    /// <summary> Creates a <see cref="UIDimensionGeometry"/> that represents an angle.</summary>
    /// <param name="origin">The <see cref="Point"/> to measure the angle from.</param>
    /// <param name="direction">The <see cref="Direction"/> to measure the angle from.</param>
    /// <param name="dirZ">The Z <see cref="Direction"/> of the dimension.</param>
    /// <param name="doNegative">Whether to measure a negative angle.</param>
    /// <returns>The new <see cref="UIDimensionGeometry"/>.</returns>
    public static AngleUIDimensionGeometry Create(Point origin, Direction direction, Direction dirZ, bool doNegative)
    {
      return Static.CreateAngle(origin, direction, dirZ, doNegative);
    }
    #endregion

    [Extension(typeof(OblaLio.UserInterface.AngleUIDimensionGeometry))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new AngleUIDimensionGeometry((OblaLio.UserInterface.AngleUIDimensionGeometry) subject);
      }
    }
  }
}
