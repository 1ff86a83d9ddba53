#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// Defines a dimension Constraint Proxy. Most properties have to be set before ValueChangedEvents are triggered.
	/// </summary>
	public interface ISketchDimensionProxyDef : ISketchConstraintProxyDef
	{
		/// <summary>
		/// Hides the base GetEvaluation so that callers get a dimension proxy back.
		/// </summary>
		new ISketchDimensionProxy GetEvaluation(IEvalContext context);

		/// <summary>
		/// Gets or sets the current dimensionvalue.
		/// </summary>
		double DimensionValue { get; set; }

		/// <summary>
		/// Gets or sets the ChiralityCase of this DimensionProxy. The ChiralityCase is only important on Angle constraints.
		/// </summary>
		ChiralityFlag ChiralityCase { get; set; }

		/// <summary>
		/// Gets or sets the Dimension.
		/// </summary>
		IMoniker<IEvaluation> Dimension { get; set; }

		/// <summary>
		/// Gets or sets the DimensionPresentation. Only used if Dimension is null.
		/// </summary>
		IMoniker<IEvaluation> DimensionPresentation { get; set; }
	}
}
#pragma warning restore 1591
