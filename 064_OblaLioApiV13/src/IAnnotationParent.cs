/*
 * Object that carries annotations on an AnnotationPlane. Get-only collection properties, typed
 * with interfaces, expose its notes, barcodes, tables, datum feature symbols and symbol inserts.
 * Master returns the variant that narrows some of these collections.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface IAnnotationParent : IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	IAnnotationParentMaster Master { get; }

	Plane AnnotationPlane { get; }

	ICollection<INote> Notes { get; }

	ICollection<IBarcode> Barcodes { get; }

	ICollection<ITable> Tables { get; }

	ICollection<IDatumFeatureSymbol> DatumFeatureSymbols { get; }

	ICollection<ISymbolInsert> SymbolInserts { get; }
}
