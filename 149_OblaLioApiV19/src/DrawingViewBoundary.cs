using System;
using System.Collections.Generic;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// Provides the data for the boundary of a detail view.
  /// </summary>
  [Serializable]
  public class DrawingViewBoundary
  {
    readonly DerivedPoint anchorPoint;
    readonly ICollection<Geometry.ITrimmedCurve> profile;

    /// <summary>
    /// Generates a drawing view boundary from the specified parameters.
    /// </summary>
    /// <param name="anchorPoint">The anchor point of this boundary.</param>
    /// <param name="profile">
    /// The collection of trimmed curves that make up the boundary profile.
    /// The curves can be connected in any order and are not required to physically connect without gaps and might even cross each other.
    /// </param>
    /// <returns>The new drawing view boundary.</returns>
    public static DrawingViewBoundary Create(DerivedPoint anchorPoint, ICollection<Geometry.ITrimmedCurve> profile)
    {
      // Both arguments are checked here; the internal constructor does no checks, so internal
      // callers must pass non-null values.
      Argument.ObjectIsNotNull("anchorPoint", anchorPoint);
      Argument.ObjectIsNotNull("profile", profile);
      return new DrawingViewBoundary(anchorPoint, profile);
    }

    /// <summary>
    /// The collection is stored as given, not copied, so later changes made by the caller show
    /// through Profile.
    /// </summary>
    internal DrawingViewBoundary(DerivedPoint anchorPoint, ICollection<Geometry.ITrimmedCurve> profile)
    {
      this.anchorPoint = anchorPoint;
      // The curves are not checked for order, gaps or crossings, as the Create documentation
      // allows.
      this.profile = profile;
    }

    /// <summary>
    /// Gets the anchor point of this boundary.
    /// </summary>
    public DerivedPoint AnchorPoint
    {
      get { return anchorPoint; }
    }

    /// <summary>
    /// Gets the collection of trimmed curves that make up the boundary profile.
    /// </summary>
    public ICollection<Geometry.ITrimmedCurve> Profile
    {
      get { return profile; }
    }
  }
}
