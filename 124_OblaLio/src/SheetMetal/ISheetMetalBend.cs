namespace OblaLio.SheetMetal
{
    using Geometry;
    using Nominal;

    /// <summary>This interface represents the Bend feature for sheet metal features.</summary>
    public interface ISheetMetalBend : ISheetMetalJunction
    {
        /// <summary>
        /// This method gets the moniker to this evaluation. A moniker is a pointer to the evaluation and can resolved to the evaluation 
        /// for any given context (queried or geometric, input/output/modified). This method can be used to get the specific moniker 
        /// that points to this instance of the evaluation.
        /// Overridden in base type. Do not hide.
        /// </summary>
        new IMoniker<ISheetMetalBend> Moniker { get; }

        /// <summary>
        /// This method gets a the analogous moniker to this evaluation as viewed from a given source context. A moniker is a pointer to the 
        /// evaluation and can resolved to the evaluation for any given context (queried or geometric, input/output/modified). This method can be used to get the 
        /// specific moniker that points to the analogous instance of the evaluation given a starting context.
        /// Overridden in base type. Do not hide.
        /// </summary>
        /// <param name="sourceContext">The source context (geometric or queried) of the desired moniker.</param>
        /// <returns>A moniker from the source context to this evaluation.</returns>
        new IMoniker<ISheetMetalBend> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The definition of this evaluation
        /// </summary> 
        new ISheetMetalBendDef Definition { get; }

        /// <summary>
        /// The parent of this sheetmetal evaluation.
        /// </summary>
        IPart Parent { get; set; }
    }
}
