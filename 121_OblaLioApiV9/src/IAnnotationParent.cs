using System.Collections.Generic;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Object that owns notes and symbol inserts on an annotation plane, in addition to design
  /// curves.
  /// </summary>
  public interface IAnnotationParent : IDesignCurveParent
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the drawing view has been disassociated from its original. If this drawing view is associated with its original, the drawing view returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IAnnotationParentMaster Master { get; }

    /// <inheritdoc/>
    OblaLio.Api.V9.Geometry.Plane AnnotationPlane { get; }

    /// <summary>
    /// Read-only view of the notes attached to this parent.
    /// </summary>
    ICollection<INote> Notes { get; }

    /// <summary>
    /// Symbol inserts attached to this parent.
    /// </summary>
    ICollection<ISymbolInsert> SymbolInserts { get; }
  }
}
