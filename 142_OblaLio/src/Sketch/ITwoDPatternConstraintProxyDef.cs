#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// Definition of a constraint that repeats prototypes on a grid spanned by Vector1 and Vector2.
	/// For example, CountX 3 and CountY 2 gives 6 placements.
	/// </summary>
	public interface ITwoDPatternConstraintProxyDef : IPatternConstraintProxyDef, ISketchConstraintProxyDef
	{
		/// <summary>
		/// Hides the base GetEvaluation so that callers get the 2D pattern proxy back.
		/// </summary>
		new ITwoDPatternConstraintProxy GetEvaluation(IEvalContext context);

		/// <summary>
		/// Gets or sets the first direction vector.
		/// </summary>
		Vector Vector1 { get; set; }
		/// <summary>
		/// Gets or sets the second direction vector.
		/// </summary>
		Vector Vector2 { get; set; }
		/// <summary>
		/// Gets or sets the number of prototypes in the x-direction.
		/// </summary>
		int CountX { get; set; }
		/// <summary>
		/// Gets or sets the number of prototypes in the y-direction.
		/// </summary>
		int CountY { get; set; }
	}
}
#pragma warning restore 1591
