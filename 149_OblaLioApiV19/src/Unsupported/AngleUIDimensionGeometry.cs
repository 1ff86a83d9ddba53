using System.Collections.Generic;

using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Unsupported;

namespace OblaLio.Api.V19.Unsupported
{
  /// <summary>
  /// <title>AngleUIDimensionGeometry</title>
  /// <para>An object that represents the angle between two directions. Used with <see cref="T:OblaLio.Api.V19.Unsupported.UIDimensionGeometry"/> (which represents distance information in the user interface).</para>
  /// </summary>
  public class AngleUIDimensionGeometry : UIDimensionGeometry
  {
    /// <summary>
    /// Wrappers are built through the Creator below, found by the subject type, so the constructor
    /// only hands the subject to the base.
    /// </summary>
    internal AngleUIDimensionGeometry(OblaLio.UserInterface.AngleUIDimensionGeometry subject) : base(subject)
    {
    }

    /// <summary>
    /// Typed view of the wrapped subject, resolved through Unwrap so it follows the same argument
    /// checks as external callers.
    /// </summary>
    private new OblaLio.UserInterface.AngleUIDimensionGeometry Subject
    {
      get
      {
        return Unwrap("this", this);
      }
    }

    /// <summary>
    /// Wrapping goes through the base class so the registered Creator picks the wrapper type, and
    /// the cast relies on that Creator being registered for this subject type.
    /// </summary>
    internal static new AngleUIDimensionGeometry Wrap(OblaLio.UserInterface.AngleUIDimensionGeometry subject)
    {
      return (AngleUIDimensionGeometry)UIDimensionGeometry.Wrap((OblaLio.UserInterface.IUIDimensionGeometry)subject);
    }

    /// <summary>
    /// Converts element by element into a new array, and the result is an array, not the caller's
    /// collection.
    /// </summary>
    internal static new System.Collections.Generic.ICollection<AngleUIDimensionGeometry> Wrap(System.Collections.Generic.ICollection<OblaLio.UserInterface.AngleUIDimensionGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new System.Collections.Generic.IList<AngleUIDimensionGeometry> Wrap(System.Collections.Generic.IList<OblaLio.UserInterface.AngleUIDimensionGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    /// <summary>
    /// The cast can only succeed when the base unwrap returns the user interface angle geometry
    /// that this wrapper was built around.
    /// </summary>
    internal static new OblaLio.UserInterface.AngleUIDimensionGeometry Unwrap(string argName, AngleUIDimensionGeometry wrapper)
    {
      return (OblaLio.UserInterface.AngleUIDimensionGeometry)UIDimensionGeometry.Unwrap(argName, wrapper);
    }

    /// <summary>
    /// The argument name is passed through for every element, so any error reports the collection's
    /// parameter name.
    /// </summary>
    internal static new System.Collections.Generic.ICollection<OblaLio.UserInterface.AngleUIDimensionGeometry> Unwrap(string argName, System.Collections.Generic.ICollection<AngleUIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(AngleUIDimensionGeometry wrapper)
      {
        return Unwrap(argName, wrapper);
      });
    }

    internal static new System.Collections.Generic.IList<OblaLio.UserInterface.AngleUIDimensionGeometry> Unwrap(string argName, System.Collections.Generic.IList<AngleUIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(AngleUIDimensionGeometry wrapper)
      {
        return Unwrap(argName, wrapper);
      });
    }

    /// <summary>
    /// <para>Creates an angle dimension geometry</para><para>The angle vertex is defined by the origin of direction.<img src="image_5007F803BF67476C97FE27806B1C5F39.png"/></para>
    /// </summary>
    /// <param name="origin">The origin of the angular direction.</param>
    /// <param name="direction">The angular direction to use.</param>
    /// <returns/>
    public static AngleUIDimensionGeometry Create(OblaLio.Api.V19.Geometry.Point origin, OblaLio.Api.V19.Geometry.Direction direction)
    {
			// The two-argument form passes no rotation axis, so the user interface object picks
			// its own.
			return UIDimensionGeometry.Static.CreateAngle(origin, direction);
    }

    /// <overloads>
    /// <para>Creates an angle dimension geometry</para>
    /// </overloads>
    /// <summary>
    /// <para>The direction is the reference direction (first extension line angular position), while dirZ is the angle rotation axis.</para>
    /// </summary>
    /// <param name="origin">The origin of the angular direction.</param>
    /// <param name="direction">The angular direction to use.</param><param name="dirZ">Rotation axis around which the angle should be changed</param>
    /// <returns/>
    public static AngleUIDimensionGeometry Create(OblaLio.Api.V19.Geometry.Point origin, OblaLio.Api.V19.Geometry.Direction direction, OblaLio.Api.V19.Geometry.Direction dirZ)
    {
			// The facade passes two fixed flags ahead of dirZ, and negative angles are not
			// requested here.
			return UIDimensionGeometry.Static.CreateAngle(origin, direction, dirZ);
    }

    /// <overloads>
    /// <para>Creates an angle dimension geometry</para>
    /// </overloads>
    /// <summary>
    /// <para>The direction is the reference direction (first extension line angular position), while dirZ is the angle rotation axis.</para>
    /// </summary>
    /// <param name="origin">The origin of the angular direction.</param>
    /// <param name="direction">The angular direction to use.</param><param name="dirZ">Rotation axis around which the angle should be changed</param><param name="doNegative">Whether the associated angle dimension should take negative values into account or not.</param>
    /// <returns/>
    public static AngleUIDimensionGeometry Create(OblaLio.Api.V19.Geometry.Point origin, OblaLio.Api.V19.Geometry.Direction direction, OblaLio.Api.V19.Geometry.Direction dirZ, bool doNegative)
    {
			// Same as the three-argument form, but the caller decides whether negative values are
			// allowed.
			return UIDimensionGeometry.Static.CreateAngle(origin, direction, dirZ, doNegative);
    }
    /// <summary>
    /// Registers this Creator for the user interface type, so the base wrap returns an
    /// AngleUIDimensionGeometry.
    /// </summary>
    [ExtensionAttribute(typeof(OblaLio.UserInterface.AngleUIDimensionGeometry))]
    internal new class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new AngleUIDimensionGeometry((OblaLio.UserInterface.AngleUIDimensionGeometry)subject);
      }
    }
  }
}
