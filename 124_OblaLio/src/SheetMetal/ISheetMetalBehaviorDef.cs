namespace OblaLio.SheetMetal
{

    /// <summary>Definition for the Behavior of an SheetMetalPart.</summary>
    public interface ISheetMetalBehaviorDef : IDefinition
    {
        /// <summary>
        /// Method to create an evaluation from this definition
        /// </summary>
        /// <param name="context">any valid context to perform the evaluation</param>
        /// <returns>a valid fully functioning evaluation of this type based on this definition</returns>
        new ISheetMetalBehavior GetEvaluation(IEvalContext context);

        /// <summary>Gets or sets the material thickness</summary>
        double Thickness { get; set; }

        /// <summary>Gets or sets the inner radius definition.</summary>
        ValueDefinition InnerRadiusDefinition
        {
            // The definition stores the ValueDefinition, and evaluations expose the radius it
            // yields.
            get;
            set;
        }

        /// <summary>Gets or sets the bending algorithm for the sheet metal part.</summary>
        KFactorType KFactorType
        {
            // The definition's comment ties KFactor to the algorithm chosen here.
            get;
            set;
        }

        /// <summary>Gets or sets the K Factor when that bending algorithm is used.</summary>
        double KFactor { get; set; }

        /// <summary>Gets or sets the bend table in string form using comma separated values.</summary>
        string BendTable
        {
            // The bend table is stored as comma-separated text.
            get; 
            set;
        }

        /// <summary>Gets or sets the Flat Form Type for the flat form feature.</summary>
        FlattenFormType FlattenFormType
        {
            // This matches the evaluation's FlattenFormType.
            get;
            set;
        }
    }
}
