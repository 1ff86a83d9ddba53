/*
 * Countersink form whose only dimension here is a read-only InnerRadius. Copy takes an IDesignFace
 * and a Frame and returns ICountersinkForm. The GetOccurrence overloads are declared new for the
 * same return type.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface ICountersinkForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<ICountersinkForm> Moniker { get; }

	CountersinkForm Master { get; }

	ICountersinkForm Original { get; }

	double InnerRadius { get; }

	ICountersinkForm Copy(IDesignFace substrate, Frame frame);

	new ICountersinkForm GetOccurrence(IList<Instance> pathToMaster);

	new ICountersinkForm GetOccurrence(Instance instance);

	new ICountersinkForm GetOccurrence(IDocObject companionOcc);
}
