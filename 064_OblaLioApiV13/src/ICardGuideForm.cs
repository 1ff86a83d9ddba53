/*
 * Card guide form with read-only Height, Spacing, TopRadius and BottomRadius. Copy targets an
 * IDesignFace and a Frame. The three GetOccurrence overloads are marked new and return
 * ICardGuideForm.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface ICardGuideForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<ICardGuideForm> Moniker { get; }

	CardGuideForm Master { get; }

	ICardGuideForm Original { get; }

	double Height { get; }

	double Spacing { get; }

	double TopRadius { get; }

	double BottomRadius { get; }

	ICardGuideForm Copy(IDesignFace substrate, Frame frame);

	new ICardGuideForm GetOccurrence(IList<Instance> pathToMaster);

	new ICardGuideForm GetOccurrence(Instance instance);

	new ICardGuideForm GetOccurrence(IDocObject companionOcc);
}
