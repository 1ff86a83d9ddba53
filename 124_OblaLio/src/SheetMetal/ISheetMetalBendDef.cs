namespace OblaLio.SheetMetal
{
    using Commands;
    using Geometry;
    using Modeler;
    using Nominal;

    /// <summary>This interface represents the definition of a Bend feature for a sheet metal feature.</summary>
    public interface ISheetMetalBendDef : ISheetMetalJunctionDef
    {
        /// <summary>
        /// Creates a Bend feature based on the current definition is given an evaluation context.
        /// </summary>
        /// <param name="context">Any context to evaluate the definitions.</param>
        /// <returns>An instance of the Bend feature.</returns>
        new ISheetMetalBend GetEvaluation(IEvalContext context);

        /// <summary>
        /// The parent of this sheetmetal evaluation.
        /// </summary>
        new IPartDef Parent { get; set; }
    }
}
