using System.Collections.Generic;

using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Unsupported;

namespace OblaLio.Api.V19.Unsupported
{
  /// <summary>
  /// <title>DirectedDistanceUIDimensionGeometry</title>
  /// <para>An object that represents the signed distance along a direction between two <see cref="T:OblaLio.Api.V19.Geometry.Point"/> objects. Used with <see cref="T:OblaLio.Api.V19.Unsupported.UIDimensionGeometry"/> (which represents distance information in the user interface).</para>
  /// </summary>
  public class DirectedDistanceUIDimensionGeometry : UIDimensionGeometry
  {
    /// <summary>
    /// Built only by the Creator below or by a subclass path, and the subject must be the
    /// directed-distance user interface type.
    /// </summary>
    internal DirectedDistanceUIDimensionGeometry(OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry subject) : base(subject)
    {
    }

    private new OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry Subject
    {
      get
      {
        return Unwrap("this", this);
      }
    }

    /// <summary>
    /// The base wrap selects the wrapper through the registered Creator, and the cast assumes that
    /// Creator is the one below.
    /// </summary>
    internal static new DirectedDistanceUIDimensionGeometry Wrap(OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry subject)
    {
      return (DirectedDistanceUIDimensionGeometry)UIDimensionGeometry.Wrap((OblaLio.UserInterface.IUIDimensionGeometry)subject);
    }

    internal static new System.Collections.Generic.ICollection<DirectedDistanceUIDimensionGeometry> Wrap(System.Collections.Generic.ICollection<OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new System.Collections.Generic.IList<DirectedDistanceUIDimensionGeometry> Wrap(System.Collections.Generic.IList<OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    /// <summary>
    /// The cast holds only for wrappers made around the directed-distance user interface type.
    /// </summary>
    internal static new OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry Unwrap(string argName, DirectedDistanceUIDimensionGeometry wrapper)
    {
      return (OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry)UIDimensionGeometry.Unwrap(argName, wrapper);
    }

    /// <summary>
    /// Each element is unwrapped with the same argument name, so errors point at the collection
    /// parameter.
    /// </summary>
    internal static new System.Collections.Generic.ICollection<OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry> Unwrap(string argName, System.Collections.Generic.ICollection<DirectedDistanceUIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(DirectedDistanceUIDimensionGeometry wrapper)
      {
        return Unwrap(argName, wrapper);
      });
    }

    internal static new System.Collections.Generic.IList<OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry> Unwrap(string argName, System.Collections.Generic.IList<DirectedDistanceUIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(DirectedDistanceUIDimensionGeometry wrapper)
      {
        return Unwrap(argName, wrapper);
      });
    }

    /// <summary>
    /// <para>Creates the directed distance dimension geometry, which is constrained by design.DirectedDistanceUIDimensionGeometry.</para>
    /// </summary>
    /// <param name="origin"><para>The start position (accurate only with followTarget is <c>false</c>.)</para></param>
    /// <param name="direction">The dimension direction.</param><param name="followTarget"><para>Whether the dimension start and end points should follow the target design.</para></param><param name="bothSides"><para>Whether the dimension should be displayed on both sides of the start and end points.</para><para>If <c>true</c>, then negative values can occur, regardless of the <paramref name="absoluteValue"/>.</para></param><param name="absoluteValue">Whether the dimension should be displayed like an absolute Euclidean distance.</param>
    /// <returns/>
    public static DirectedDistanceUIDimensionGeometry Create(OblaLio.Api.V19.Geometry.Point origin, OblaLio.Api.V19.Geometry.Direction direction, bool followTarget, bool bothSides, bool absoluteValue)
    {
			// Only the direction is checked here (it must be non-zero), while origin and the flags
			// go through unchanged.
			return UIDimensionGeometry.Static.CreateDirected(origin, direction, followTarget, bothSides, absoluteValue);
    }
    /// <summary>
    /// Maps the user interface directed-distance type to this wrapper for the base Wrap lookup.
    /// </summary>
    [ExtensionAttribute(typeof(OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry))]
    internal new class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new DirectedDistanceUIDimensionGeometry((OblaLio.UserInterface.DirectedDistanceUIDimensionGeometry)subject);
      }
    }
  }
}
