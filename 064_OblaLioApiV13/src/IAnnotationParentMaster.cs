/*
 * Re-declares Notes, DatumFeatureSymbols and SymbolInserts with concrete element types.
 * ICollection<T> is invariant, so these are separate new members and an implementer supplies both
 * versions. Barcodes and Tables keep their interface element types.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V13;

public interface IAnnotationParentMaster : IAnnotationParent, IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IDesignCurveParentMaster
{
	new ICollection<Note> Notes { get; }

	new ICollection<DatumFeatureSymbol> DatumFeatureSymbols { get; }

	new ICollection<SymbolInsert> SymbolInserts { get; }
}
