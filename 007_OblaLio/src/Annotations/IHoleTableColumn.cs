namespace OblaLio.Annotations
{
    /// <summary>
    /// A column of information in a <see cref="IHoleTable"/>.
    /// </summary>
    public interface IHoleTableColumn
    {
        /// <summary>
        /// An internal id that must be unique within a <see cref="IHoleTable"/>.
        /// </summary>
        ulong Id { get; }

        /// <summary>
        /// A title suitable to labeling this properties column.
        /// </summary>
        string DefaultTitle { get; }

        /// <summary>
        /// Retrieve the title of this column custimized for this table.
        /// </summary>
        /// <param name="holeTable">The hole table this column is in.</param>
        /// <returns>The title for this column customized for this table.</returns>
        string Title(IHoleTable holeTable);

        /// <summary>
        /// Retrieve the value of this column for an individual hole.
        /// </summary>
        /// <param name="label">The label that this properties column resides in.</param>
        /// <returns>The value of this column for the label.</returns>
        string Value(IHoleTableLabel label);

        /// <summary>
        /// Retrieve the value of this column for a similar group of features.
        /// </summary>
        /// <param name="similarlyShapedFeatures">The similarly shaped group of features that this properties column resides in.</param>
        /// <returns>The value of this column for the group of features.</returns>
        string Value(ISimilarlyShapedFeatures similarlyShapedFeatures);
    }
}
