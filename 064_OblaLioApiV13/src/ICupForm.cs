/*
 * Cup form with read-only Height, TaperAngle, TopRadius and BottomRadius, the same four dimensions
 * as IBridgeForm. Copy targets an IDesignFace at a Frame. GetOccurrence is declared new so that it
 * returns ICupForm.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface ICupForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<ICupForm> Moniker { get; }

	CupForm Master { get; }

	ICupForm Original { get; }

	double Height { get; }

	double TaperAngle { get; }

	double TopRadius { get; }

	double BottomRadius { get; }

	ICupForm Copy(IDesignFace substrate, Frame frame);

	new ICupForm GetOccurrence(IList<Instance> pathToMaster);

	new ICupForm GetOccurrence(Instance instance);

	new ICupForm GetOccurrence(IDocObject companionOcc);
}
