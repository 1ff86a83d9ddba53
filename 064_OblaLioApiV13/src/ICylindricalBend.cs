/*
 * Axial bend that also has a bend radius, plus a nullable, settable VDieWidth. ConvertToHem
 * returns an IHemBend. GetOccurrence is declared new so that calls through this interface return
 * ICylindricalBend.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V13;

public interface ICylindricalBend : IAxialBend, IBend, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasBendAngle, IHasBendRadius
{
	Moniker<ICylindricalBend> Moniker { get; }

	CylindricalBend Master { get; }

	ICylindricalBend Original { get; }

	double? VDieWidth { get; set; }

	IHemBend ConvertToHem();

	new ICylindricalBend GetOccurrence(IList<Instance> pathToMaster);

	new ICylindricalBend GetOccurrence(Instance instance);

	new ICylindricalBend GetOccurrence(IDocObject companionOcc);
}
