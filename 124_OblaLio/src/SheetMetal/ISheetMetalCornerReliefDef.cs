namespace OblaLio.SheetMetal
{
    /// <summary>
    /// This is the definition of a corner relief feature.
    /// </summary>
    public interface ISheetMetalCornerReliefDef : ISheetMetalReliefDef<SheetMetalCornerReliefParameterType>
    {
        /// <summary>
        /// Method to create an evaluation from this definition
        /// </summary>
        /// <param name="context">any valid context to perform the evaluation</param>
        /// <returns>a valid fully functioning evaluation of this type based on this definition</returns>
        new ISheetMetalCornerRelief GetEvaluation(IEvalContext context);

        /// <summary>Gets or sets the corner relief option.</summary>
        SheetMetalCornerReliefType Type { get; set;}

        /// <summary>Gets or sets a value indicating the reference used to measure against when the type is <see cref="SheetMetalCornerReliefType.Obround"/>.</summary>
        SheetMetalReliefReferenceType Reference { get; set;}

        /// <summary>Gets or sets a value indicating whether the relief is for 2D conrers or 3D corners.</summary>
        bool? Is2DCorner { get; set; }
    }
}
