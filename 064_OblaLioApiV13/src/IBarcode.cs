/*
 * Barcode annotation under an IAnnotationParent. Type picks one of the BarcodeType members, and
 * Data and ShowText are settable. IsValid and the Bars collection of RectangleProfile shapes are
 * read-only. Size and placement come from IBlockAnnotation.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface IBarcode : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IBlockAnnotation, IHasText, IHasVisibility
{
	Moniker<IBarcode> Moniker { get; }

	Barcode Master { get; }

	IBarcode Original { get; }

	IAnnotationParent Parent { get; }

	AnnotationSpace AnnotationSpace { get; set; }

	BarcodeType Type { get; set; }

	string Data { get; set; }

	bool ShowText { get; set; }

	bool IsValid { get; }

	ICollection<RectangleProfile> Bars { get; }

	IBarcode GetOccurrence(IList<Instance> pathToMaster);

	IBarcode GetOccurrence(Instance instance);

	IBarcode GetOccurrence(IDocObject companionOcc);
}
