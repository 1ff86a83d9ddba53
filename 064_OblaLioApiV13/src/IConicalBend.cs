/*
 * Axial bend with a read-only NominalInnerRadius. Its GetOccurrence overloads are new over
 * IAxialBend's, while Moniker, Master and Original only share names with the base members.
 * Implementers therefore give IConicalBend, IAxialBend and IBend versions of each.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V13;

public interface IConicalBend : IAxialBend, IBend, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasBendAngle
{
	Moniker<IConicalBend> Moniker { get; }

	ConicalBend Master { get; }

	IConicalBend Original { get; }

	double NominalInnerRadius { get; }

	new IConicalBend GetOccurrence(IList<Instance> pathToMaster);

	new IConicalBend GetOccurrence(Instance instance);

	new IConicalBend GetOccurrence(IDocObject companionOcc);
}
