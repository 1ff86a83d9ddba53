/*
 * Narrows the section curve to a planar section sketch: it adds its own moniker type and a Parent
 * typed as IPlanarSectionSketch.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface IPlanarSectionCurve : ISectionCurve, IHasMoniker<IPlanarSectionCurve>
	{
		/// <summary>
		/// Get-only here, while ISectionCurve.Parent also has a setter.
		/// </summary>
		IPlanarSectionSketch Parent { get; }
	}
}
#pragma warning restore 1591
