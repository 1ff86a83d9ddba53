using System.Collections.Generic;

namespace OblaLio.SheetMetal
{
    using Geometry;

	/// <summary>Evaluation of a bead in a sheet metal body</summary>
	public interface ISheetMetalBead : ISheetMetalObjectWithParameters<SheetMetalBeadParameterType>, IHasIndirectParentBody, IHasMoniker<ISheetMetalBead>
	{
		/// <summary>
		/// This method gets the moniker to this evaluation. A moniker is a pointer to the evaluation and can resolved to the 
		/// evaluation for any given context (queried or geometric, input/output/modified). This method can be used to get the 
		/// specific moniker that points to this instance of the evaluation. Overridden in base type. Do not hide.
		/// </summary>
		new IMoniker<ISheetMetalBead> Moniker { get; }

		/// <summary>
		/// This method gets a the analogous moniker to this evaluation as viewed from a given source context. A moniker is a pointer to the 
		/// evaluation and can resolved to the evaluation for any given context (queried or geometric, input/output/modified). This method can be used to get the 
		/// specific moniker that points to the analogous instance of the evaluation given a starting context. Overridden in base type. Do not hide.
		/// </summary>
		/// <param name="sourceContext">The source context (geometric or queried) of the desired moniker.</param>
		/// <returns>A moniker from the source context to this evaluation.</returns>
		new IMoniker<ISheetMetalBead> GetTargetMoniker(IEvalContext sourceContext);

		/// <summary>
		/// The definition of this evaluation
		/// </summary>
		new ISheetMetalBeadDef Definition { get; }

		/// <summary>
		/// This method gets the parent of the sheet metal bead
		/// </summary>
		IPart Parent { get; set; }

        /// <summary>
        /// The type of this instance of the bead.
        /// </summary>
        SheetMetalBeadType Type { get; }

		/// <summary>
		/// This property gets the override bend allowance for the sheet metal bend.
		/// </summary>
		/// <returns> The override for the bend allowance for this feature, if set. Null otherwise.</returns>
		double? OverrideBendAllowance { get; }

        /// <summary>
        /// Gets the collection of curves describing a toolpath sweep profile.
        /// </summary>
        ICollection<ITrimmedCurve> Path { get; set; }

	}
}
