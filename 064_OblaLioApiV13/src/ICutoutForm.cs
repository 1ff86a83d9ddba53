/*
 * Cutout form that, like ICustomForm, declares no dimensions. Copy takes a target IDesignFace and
 * Frame. The three GetOccurrence overloads are declared new and return ICutoutForm.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface ICutoutForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<ICutoutForm> Moniker { get; }

	CutoutForm Master { get; }

	ICutoutForm Original { get; }

	ICutoutForm Copy(IDesignFace substrate, Frame frame);

	new ICutoutForm GetOccurrence(IList<Instance> pathToMaster);

	new ICutoutForm GetOccurrence(Instance instance);

	new ICutoutForm GetOccurrence(IDocObject companionOcc);
}
