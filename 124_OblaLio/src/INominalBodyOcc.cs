/*
 * An occurrence of a nominal body that keeps the whole INominalBody contract. It adds the
 * occurrence interfaces for design bodies and layers, and ITransformOcc. Original and Master lead
 * back to the bodies it comes from.
 */
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface INominalBodyOcc : INominalBody, IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasFillStyle, IHasMaterial, IHasMasterColor, ISkipClip, IClip, IHasSuppressState, IDesignBody, IHasMoniker<IDesignBody>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<INominalBody>, ITransformable, IScalable, IHasModificationLock, IOccurrence<INominalBody>, IOccurrence, IHasMoniker<IOccurrence>, IDesignBodyOcc, IOccurrence<IDesignBody>, IOccurrence<IHasLayer>, ITransformOcc
	{
		INominalBody Original { get; }

		INominalBody Master { get; }
	}
}
