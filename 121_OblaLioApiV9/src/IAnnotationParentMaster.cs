using System.Collections.Generic;

namespace OblaLio.Api.V9
{
  using OblaLio.Api.V9.Geometry;

  /// <summary>
  /// Master form of an annotation parent, exposing the concrete Note and SymbolInsert types.
  /// </summary>
  public interface IAnnotationParentMaster : IAnnotationParent, IDesignCurveParentMaster
  {
    /// <inheritdoc cref="IAnnotationParent.Notes"/>
    /// <remarks>It is safe to call AddNote while enumerating the collection given by this property.</remarks>
    new ICollection<Note> Notes { get; }

    /// <inheritdoc cref="IAnnotationParent.SymbolInserts"/>
    /// <remarks>It is safe to call AddSymbolInsert while enumerating the collection given by this property.</remarks>
    new ICollection<SymbolInsert> SymbolInserts { get; }
  }
}
