/*
 * Sheet-metal form that declares no dimensions. Besides its identity members it offers Copy onto
 * an IDesignFace at a Frame, and GetOccurrence overloads declared new that return ICustomForm.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface ICustomForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<ICustomForm> Moniker { get; }

	CustomForm Master { get; }

	ICustomForm Original { get; }

	ICustomForm Copy(IDesignFace substrate, Frame frame);

	new ICustomForm GetOccurrence(IList<Instance> pathToMaster);

	new ICustomForm GetOccurrence(Instance instance);

	new ICustomForm GetOccurrence(IDocObject companionOcc);
}
