using System.Collections.Generic;

namespace OblaLio.SheetMetal
{
	using Commands;
	using Geometry;
	using Modeler;
	using Nominal;

	/// <summary>Definition of a bead in a sheet metal body</summary>
    public interface ISheetMetalBeadDef : ISheetMetalObjectWithParametersDef<SheetMetalBeadParameterType>
	{
		/// <summary>
		/// Method to create an evaluation from this definition
		/// </summary>
		/// <param name="context">any valid context to perform the evaluation</param>
		/// <returns>a valid fully functioning evaluation of this type based on this definition</returns>
		new ISheetMetalBead GetEvaluation(IEvalContext context);

        /// <summary>
        /// Gets the type of this definition.
        /// </summary>
        SheetMetalBeadType Type { get; }

        /// <summary>
        /// Gets the collection of curves describing a toolpath sweep profile.
        /// </summary>
        ICollection<ITrimmedCurve> Path { get; set; }
	}
}
