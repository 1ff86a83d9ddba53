/*
 * Bridge form with four read-only dimensions: Height, TaperAngle, TopRadius and BottomRadius. Copy
 * places it on an IDesignFace at a Frame. GetOccurrence is re-declared with new so that it returns
 * IBridgeForm.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface IBridgeForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<IBridgeForm> Moniker { get; }

	BridgeForm Master { get; }

	IBridgeForm Original { get; }

	double Height { get; }

	double TaperAngle { get; }

	double TopRadius { get; }

	double BottomRadius { get; }

	IBridgeForm Copy(IDesignFace substrate, Frame frame);

	new IBridgeForm GetOccurrence(IList<Instance> pathToMaster);

	new IBridgeForm GetOccurrence(Instance instance);

	new IBridgeForm GetOccurrence(IDocObject companionOcc);
}
