#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System.Collections.Generic;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// A constraint proxy that carries a numeric dimension value.
	/// </summary>
	public interface ISketchDimensionProxy : IHasMoniker<ISketchDimensionProxy>, ISketchConstraintProxy
	{
		/// <summary>
		/// Moniker typed so that it resolves back to a dimension proxy.
		/// </summary>
		IMoniker<ISketchDimensionProxy> Moniker { get; }
		/// <summary>
		/// Moniker that reaches this proxy from the given source context.
		/// </summary>
		IMoniker<ISketchDimensionProxy> GetTargetMoniker(IEvalContext sourceContext);
		/// <summary>
		/// Gets or sets the value of this dimension proxy.
		/// </summary>
		double DimensionValue { get; set; }
		/// <summary>
		/// Gets ChiralityCase of this DimensionProxy. The ChiralityCase is only important on Angle constraints.
		/// </summary>
		ChiralityFlag ChiralityCase { get; }

		/// <summary>
		/// Gets or sets the GraphicConnection of this proxy, if <see cref="ISketchDimensionProxyDef.Dimension"/> is null.
		/// </summary>
		IEvaluation ParentDimensionPresentation { get; set; }

		/// <summary>
		/// Gets or sets the Dimension of this proxy, if the <see cref="IGenericConstraintProxyDef.Dimension"/> is no GraphicConnection.
		/// </summary>
		IEvaluation ParentDimension { get; set; }

		/// <summary>
		/// Gets the chiral helper points, which are used when the chirality is ambiguous.
		/// </summary>
		IList<Point3D?> HelpPoints { get; }

		/// <summary>
		/// Narrows Definition to the dimension proxy definition, which holds the value and
		/// chirality.
		/// </summary>
		ISketchDimensionProxyDef Definition { get; }
	}
}
#pragma warning restore 1591
