using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Master form of a curve parent exposing the concrete DesignCurve type.
  /// </summary>
  public interface IDesignCurveParentMaster : IDesignCurveParent
  {
    /// <inheritdoc cref="IDesignCurveParent.Curves"/>
    /// <remarks>It is safe to call AddCurve while enumerating the collection given by this property.</remarks>
    new ICollection<DesignCurve> Curves { get; }
  }
}
