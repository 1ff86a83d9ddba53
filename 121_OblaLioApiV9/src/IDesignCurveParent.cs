using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Document object that owns design curves.
  /// </summary>
  public interface IDesignCurveParent : IDocObject
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the drawing view has been disassociated from its original. If this drawing view is associated with its original, the drawing view returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IDesignCurveParentMaster Master { get; }

    /// <summary>
    /// Design curves owned directly by this parent.
    /// </summary>
    ICollection<IDesignCurve> Curves { get; }
  }
}
