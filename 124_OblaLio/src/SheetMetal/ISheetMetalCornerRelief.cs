namespace OblaLio.SheetMetal
{
    using Commands;
    using Geometry;
    using Modeler;
    using Nominal;

    /// <summary>
    /// This is the evaluation class that represents an instance of a corner relief feature.
    /// </summary>
    public interface ISheetMetalCornerRelief : IHasMoniker<ISheetMetalCornerRelief>, ISheetMetalRelief<SheetMetalCornerReliefParameterType>, IHasIndirectParentBody
    {
        /// <summary>
        /// This method gets the moniker to this evaluation. A moniker is a pointer to the evaluation and can resolved to the 
        /// evaluation for any given context (queried or geometric, input/output/modified). This method can be used to get the 
        /// specific moniker that points to this instance of the evaluation.
        /// Overridden in base type. Do not hide.
        /// </summary>
        new IMoniker<ISheetMetalCornerRelief> Moniker { get; }

        /// <summary>
        /// This method gets a the analogous moniker to this evaluation as viewed from a given source context. 
        /// A moniker is a pointer to the evaluation and can resolved to the evaluation for any given context (queried or geometric, input/output/modified). 
        /// This method can be used to get the specific moniker that points to the analogous instance of the evaluation given a starting context. 
        /// Overridden in base type. Do not hide.
        /// </summary>
        /// <param name="sourceContext">The source context (geometric or queried) of the desired moniker.</param>
        /// <returns>A moniker from the source context to this evaluation.</returns>
        new IMoniker<ISheetMetalCornerRelief> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The definition of this evaluation
        /// </summary> 
        new ISheetMetalCornerReliefDef Definition { get; }

        /// <summary>Gets or sets the corner relief option.</summary>
        SheetMetalCornerReliefType Type { get; set;  }

        /// <summary>Gets or sets a value indicating the reference used to measure against when the type is <see cref="SheetMetalCornerReliefType.Obround"/>.</summary>
        SheetMetalReliefReferenceType Reference { get; set;}

        /// <summary>Gets or sets a value indicating whether the relief is for 2D conrers or 3D corners.</summary>
        bool? Is2DCorner { get; set; }

        /// <summary>Gets or sets a value indicating the distance from the original node used to measure against.</summary>
        /// <remarks>When not applicable, returns zero.</remarks>
        double Offset { get; set; }

        /// <summary>Gets or sets the width of the relief.</summary>
        /// <remarks>When not applicable, returns zero.</remarks>
        double Width { get; set; }

        /// <summary>Gets or sets the diameter of the relief.</summary>
        /// <remarks>When not applicable, returns zero.</remarks>
        double Diameter { get; set; }

        /// <summary>Gets the numeric value of the given size of the relief.</summary>
        /// <remarks>Throws when the relief has no numeric value of that size.</remarks>
        double GetParameter(SheetMetalCornerReliefParameterType paramType);
    }
}
