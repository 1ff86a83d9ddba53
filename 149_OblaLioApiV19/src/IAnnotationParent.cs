using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Object on which notes, barcodes, tables and symbols are placed (a drawing sheet, a datum
    /// plane, a symbol), as the earlier versions declare it; Master is its master form.
    /// </summary>
    public interface IAnnotationParent : IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        IAnnotationParentMaster Master { get; }

        /// <summary>
        /// Plane in which block annotations are laid out (as V13's).
        /// </summary>
        Plane AnnotationPlane { get; }

        ICollection<INote> Notes { get; }

        ICollection<IBarcode> Barcodes { get; }

        ICollection<ITable> Tables { get; }

        ICollection<IDatumFeatureSymbol> DatumFeatureSymbols { get; }

        ICollection<ISymbolInsert> SymbolInserts { get; }
    }
}
