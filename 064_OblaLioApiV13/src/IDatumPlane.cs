/*
 * Datum plane with a Plane shape that is itself an IAnnotationParent, so it exposes notes,
 * barcodes, tables and other annotation collections. Determinants is a read-only collection of
 * document objects, and Parent is its IPart.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface IDatumPlane : IAnnotationParent, IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasSurfaceShape<Plane>, IHasSurfaceShape, IHasShape, ITransformable, IHasVisibility
{
	Moniker<IDatumPlane> Moniker { get; }

	DatumPlane Master { get; }

	IDatumPlane Original { get; }

	IPart Parent { get; }

	ICollection<IDocObject> Determinants { get; }

	IDatumPlane GetOccurrence(IList<Instance> pathToMaster);

	IDatumPlane GetOccurrence(Instance instance);

	IDatumPlane GetOccurrence(IDocObject companionOcc);
}
