namespace OblaLio.SheetMetal
{
    using System.Collections.Generic;
    using Commands;
    using Modeler;
    using Geometry;
    using Nominal;

    /// <summary>This is the evaluation class that represents an instance of a cross break feature.</summary>
    public interface ISheetMetalCrossBreak : IHasMoniker<ISheetMetalCrossBreak>, ISheetMetalMarkerBase, IHasIndirectParentBody
    {
        /// <summary>
        /// This method gets the moniker to this evaluation. A moniker is a pointer to the evaluation and can resolved to the 
        /// evaluation for any given context (queried or geometric, input/output/modified). This method can be used to get the 
        /// specific moniker that points to this instance of the evaluation.
        /// Overridden in base type. Do not hide.
        /// </summary>
        new IMoniker<ISheetMetalCrossBreak> Moniker { get; }

        /// <summary>
        /// This method gets a the analogous moniker to this evaluation as viewed from a given source context. A moniker is a pointer to the 
        /// evaluation and can resolved to the evaluation for any given context (queried or geometric, input/output/modified). This method can be used to get the 
        /// specific moniker that points to the analogous instance of the evaluation given a starting context.
        /// Overridden in base type. Do not hide.
        /// </summary>
        /// <param name="sourceContext">The source context (geometric or queried) of the desired moniker.</param>
        /// <returns>A moniker from the source context to this evaluation.</returns>
        new IMoniker<ISheetMetalCrossBreak> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The definition of this evaluation
        /// </summary> 
        new ISheetMetalCrossBreakDef Definition { get; }

        /// <summary>
        /// The parent of this sheetmetal evaluation.
        /// </summary>
        IPart Parent { get; set; }

        /// <summary>
        /// The nominal face snapshot representing the offset body.  
        /// </summary>
        /// <remarks>This face represents a copy of the resulting body (101) to disambiguate it from the original body. It is helpful in flat extent calculations.
        /// </remarks>
        INominalFace OffsetFace { get; }

        /// <summary>
        /// Gets the collection of curves that make up the base crease of the crossbreak feature profile. For example, the cross break profile edge that was on the base surface before the offset. 
        /// </summary>
        ICollection<ITrimmedCurve> OffsetCreases { get; }

        /// <summary>
        /// The creases of this Cross Break.
        /// </summary>
        ICollection<ITrimmedCurve> Creases { get; set; }
    }
}
