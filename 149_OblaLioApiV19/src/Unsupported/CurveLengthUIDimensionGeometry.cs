/*
 * Exposes an internal curve-length geometry object as a public API type and converts single
 * objects and collections in both directions through the base class's Wrap and Unwrap. Create
 * forwards to the shared static helper, which validates the curve and builds the internal object.
 * The nested Creator builds the wrapper for an internal CurveLengthGeometry and is tagged with
 * ExtensionAttribute naming that type. The typed Wrap and Unwrap cast what the base returns, so a
 * subject of any other type ends in an InvalidCastException rather than a null.
 */
using System.Collections.Generic;

using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Unsupported;

namespace OblaLio.Api.V19.Unsupported
{
  /// <summary>
  /// <title>CurveLengthUIDimensionGeometry</title>
  /// <para>An object that represents the length along a <see cref="T:OblaLio.Api.V19.Geometry.Curve"/>, starting from the position specified by the <c>basePointParam</c>. Used with <see cref="T:OblaLio.Api.V19.Unsupported.UIDimensionGeometry"/> (which represents distance information in the user interface).</para>
  /// </summary>
  public class CurveLengthUIDimensionGeometry : UIDimensionGeometry
  {
    /// <summary>
    /// Internal, so callers get instances through Creator or Wrap instead of constructing them
    /// directly.
    /// </summary>
    internal CurveLengthUIDimensionGeometry(OblaLio.UserInterface.CurveLengthGeometry subject) : base(subject)
    {
    }

    /// <summary>
    /// Hides the base Subject with the narrower internal type by routing through the typed Unwrap,
    /// using "this" as the argument name.
    /// </summary>
    private new OblaLio.UserInterface.CurveLengthGeometry Subject
    {
      get
      {
        return Unwrap("this", this);
      }
    }

    internal static new CurveLengthUIDimensionGeometry Wrap(OblaLio.UserInterface.CurveLengthGeometry subject)
    {
      // The cast to IUIDimensionGeometry selects the base overload for a single subject, and the
      // result is cast down to this type.
      return (CurveLengthUIDimensionGeometry)UIDimensionGeometry.Wrap((OblaLio.UserInterface.IUIDimensionGeometry)subject);
    }

    internal static new System.Collections.Generic.ICollection<CurveLengthUIDimensionGeometry> Wrap(System.Collections.Generic.ICollection<OblaLio.UserInterface.CurveLengthGeometry> subjects)
    {
      // The method group Wrap binds to the single-object overload, so each element is converted
      // one at a time in collection order.
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new System.Collections.Generic.IList<CurveLengthUIDimensionGeometry> Wrap(System.Collections.Generic.IList<OblaLio.UserInterface.CurveLengthGeometry> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
    }

    internal static new OblaLio.UserInterface.CurveLengthGeometry Unwrap(string argName, CurveLengthUIDimensionGeometry wrapper)
    {
      // The base Unwrap does the work, and the cast narrows its result to CurveLengthGeometry.
      return (OblaLio.UserInterface.CurveLengthGeometry)UIDimensionGeometry.Unwrap(argName, wrapper);
    }

    internal static new System.Collections.Generic.ICollection<OblaLio.UserInterface.CurveLengthGeometry> Unwrap(string argName, System.Collections.Generic.ICollection<CurveLengthUIDimensionGeometry> wrappers)
    {
      // The anonymous delegate captures argName, so every element is unwrapped under the same
      // argument name.
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(CurveLengthUIDimensionGeometry wrapper)
      {
        return Unwrap(argName, wrapper);
      });
    }

    internal static new System.Collections.Generic.IList<OblaLio.UserInterface.CurveLengthGeometry> Unwrap(string argName, System.Collections.Generic.IList<CurveLengthUIDimensionGeometry> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(CurveLengthUIDimensionGeometry wrapper)
      {
        return Unwrap(argName, wrapper);
      });
    }

    /// <summary>
    /// <para>Creates a length dimension geometry for the given curve.</para>
    /// </summary>
    /// <param name="curve">The subject curve for this length measurement.</param><param name="basePointParam">Parameter on the curve from which the dimension measurement is calculated.</param>
    /// <returns/>
    public static CurveLengthUIDimensionGeometry Create(OblaLio.Api.V19.Geometry.ITrimmedCurve curve, double basePointParam)
    {
			// Delegates to the shared helper, which rejects a null curve before anything is
			// created; basePointParam is passed on unchecked.
			return UIDimensionGeometry.Static.CreateCurveLength(curve, basePointParam);
    }
    /// <summary>
    /// ExtensionAttribute ties this creator to the internal CurveLengthGeometry type.
    /// </summary>
    [ExtensionAttribute(typeof(OblaLio.UserInterface.CurveLengthGeometry))]
    internal new class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        // The subject arrives as object and is cast, so a subject of another type throws
        // InvalidCastException here.
        return new CurveLengthUIDimensionGeometry((OblaLio.UserInterface.CurveLengthGeometry)subject);
      }
    }
  }
}
