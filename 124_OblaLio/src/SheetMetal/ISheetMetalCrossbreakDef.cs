namespace OblaLio.SheetMetal
{
    using System.Collections.Generic;
    using Modeler;
    using Geometry;

    /// <summary>This is the evaluation definition class of a cross break feature.</summary>
    public interface ISheetMetalCrossBreakDef : ISheetMetalMarkerBaseDef
    {
        /// <summary>
        /// Method to create an evaluation from this definition
        /// </summary>
        /// <param name="context">any valid context to perform the evaluation</param>
        /// <returns>a valid fully functioning evaluation of this type based on this definition</returns>
        new ISheetMetalCrossBreak GetEvaluation(IEvalContext context);

        /// <summary>
        /// The creases of this Cross Break.
        /// </summary>
        ICollection<ITrimmedCurve> Creases
        {
            // The creases are a collection of trimmed curves.
            get;
            // The setter replaces the whole crease collection.
            set;
        }
    }
}
