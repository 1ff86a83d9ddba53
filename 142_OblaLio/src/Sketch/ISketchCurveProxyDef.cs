/*
 * The definition of a sketch curve proxy, which takes part in DCM proxy updates as a node in a
 * linked list of IDefinitionWithUpdate.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface ISketchCurveProxyDef : IGenericCurveProxyDef, IGenericDCMProxyDef, IDefinition, ICloneable, IDefinitionWithUpdate, ILinkedListNode<IDefinitionWithUpdate>
	{
		/// <summary>
		/// Refers to the curve through IHasCurveProxy, which ISketchCurve implements.
		/// </summary>
		IMoniker<IHasCurveProxy> SketchEvalMoniker { get; }
		bool IsReference { get; }
		/// <summary>
		/// The curve type the proxy expects.
		/// </summary>
		CurveType ExpectedCurveType { get; }
	}
}
#pragma warning restore 1591
