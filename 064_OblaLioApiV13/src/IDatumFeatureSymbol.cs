/*
 * Datum symbol annotation under an IAnnotationParent that refers to one IDatumFeature through
 * Feature. IAnnotationParent exposes such symbols through its DatumFeatureSymbols collection.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V13;

public interface IDatumFeatureSymbol : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<IDatumFeatureSymbol> Moniker { get; }

	DatumFeatureSymbol Master { get; }

	IDatumFeatureSymbol Original { get; }

	IAnnotationParent Parent { get; }

	IDatumFeature Feature { get; }

	IDatumFeatureSymbol GetOccurrence(IList<Instance> pathToMaster);

	IDatumFeatureSymbol GetOccurrence(Instance instance);

	IDatumFeatureSymbol GetOccurrence(IDocObject companionOcc);
}
