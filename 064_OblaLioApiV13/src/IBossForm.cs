/*
 * Boss form with read-only Height and InnerRadius. Copy takes a target IDesignFace and Frame and
 * returns the result as IBossForm. The GetOccurrence overloads are declared new, so calls through
 * this interface return IBossForm without a cast.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface IBossForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<IBossForm> Moniker { get; }

	BossForm Master { get; }

	IBossForm Original { get; }

	double Height { get; }

	double InnerRadius { get; }

	IBossForm Copy(IDesignFace substrate, Frame frame);

	new IBossForm GetOccurrence(IList<Instance> pathToMaster);

	new IBossForm GetOccurrence(Instance instance);

	new IBossForm GetOccurrence(IDocObject companionOcc);
}
