/*
 * Bend around a Line axis with a settable list of BendStep values and a collection of sheet-metal
 * corners. Moniker, Master, Original and GetOccurrence share names and parameters with IBend's
 * members but carry IAxialBend types. An implementer therefore provides both sets, and at least
 * one set must be explicit.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface IAxialBend : IBend, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasBendAngle
{
	Moniker<IAxialBend> Moniker { get; }

	AxialBend Master { get; }

	IAxialBend Original { get; }

	Line Axis { get; }

	IList<BendStep> BendSteps { get; set; }

	ICollection<ISheetMetalCorner> Corners { get; }

	IAxialBend GetOccurrence(IList<Instance> pathToMaster);

	IAxialBend GetOccurrence(Instance instance);

	IAxialBend GetOccurrence(IDocObject companionOcc);
}
