namespace OblaLio
{
    /// <summary>
    /// Represents evaluation definition providing access to evaluation members.
    /// </summary>
    public interface IBillOfMaterialsDef : IDefinition, IVersionedDefinition
    {
        /// <summary>
        /// Gets the evaluation of this definition in the given context.
        /// </summary>
        IBillOfMaterials GetEvaluation(IEvalContext context);

        /// <summary>
        /// A type the defines how the table is displayed on the sheet.
        /// </summary>
        ExtensibleEnum<BillOfMaterialsType> Type { get; set; }

        /// <summary>
        /// A position where the headers of the BOM table are displayed.
        /// </summary>
        HeaderPosition HeaderPosition { get; set; }

        /// <summary>
        /// Hidden components category
        /// </summary>
        ExtensibleEnum<HiddenComponents> HiddenComponents { get; set; }

        /// <summary>
        /// Property used for grouping start.
        /// </summary>
        string GroupingProperty { get; set; }

        /// <summary>
        /// Step on which to start grouping.
        /// </summary>
        int GroupsStartingStep { get; set; }
    }
}
