namespace OblaLio.SheetMetal
{

    /// <summary>
    /// This is the base interface for the Supports feature for sheet metal and defines the properties and operations 
    /// of the feature.
    /// </summary>
    public interface ISheetMetalBehavior : IEvaluation, IHasMoniker<ISheetMetalBehavior>
    {
        /// <summary>
        /// This method gets the moniker to this evaluation. A moniker is a pointer to the evaluation and can resolved to the 
        // evaluation for any given context (queried or geometric, input/output/modified). This method can be used to get the 
        // specific moniker that points to this instance of the evaluation.
        // Overridden in base type. Do not hide.
        /// </summary>
        new IMoniker<ISheetMetalBehavior> Moniker { get; }

        /// <summary>
        /// This method gets a the analogous moniker to this evaluation as viewed from a given source context. A moniker is a pointer to the 
        // evaluation and can resolved to the evaluation for any given context (queried or geometric, input/output/modified). This method can be used to get the 
        // specific moniker that points to the analogous instance of the evaluation given a starting context.
        // Overridden in base type. Do not hide.
        /// </summary>
        /// <param name="sourceContext">The source context (geometric or queried) of the desired moniker.</param>
        /// <returns>A moniker from the source context to this evaluation.</returns>
        new IMoniker<ISheetMetalBehavior> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The definition of this evaluation
        /// </summary>
        new ISheetMetalBehaviorDef Definition { get; }

        /// <summary>Gets the parent evaluation, accounting for features contained below this behavior (like alterations).</summary>
        new IEvaluation Parent { get; set; }

        /// <summary>Gets or sets the material thickness.</summary>
        double Thickness { get; set; }

        /// <summary>Gets the inner radius.</summary>
        double InnerRadius { get; }

        /// <summary>Gets or sets the inner radius definition.</summary>
        ValueDefinition InnerRadiusDefinition
        {
            // Assigning a ValueDefinition is the only way this interface offers to change the
            // inner radius.
            get;
            set;
        }

        /// <summary>Gets or sets the bending algorithm for the sheet metal part.</summary>
        KFactorType KFactorType
        {
            // KFactorType selects the bending algorithm, and KFactor and BendTable are its inputs.
            get;
            set;
        }

        /// <summary>Gets or sets the K Factor.</summary>
        /// <remarks>Value must between 0 and 1.</remarks>
        double KFactor { get; set; }

        /// <summary>Gets or sets the bend table in string form using comma separated values.</summary>
        string BendTable
        {
            // The table is one comma-separated string, so its format must hold when setting it.
            get;
            set;
        }

        /// <summary>Gets or sets the Flat Form Type for the flat form feature.</summary>
        FlattenFormType FlattenFormType
        {
            // This is the behavior's own flatten type, with Outline as the zero default.
            get;
            set;
        }

    }
}
