using OblaLio.Api.V23.Scripting.Selection;

namespace OblaLio.Api.V23.Scripting.PowerSelection
{
    /// <summary>
    /// A selection of items related to the original selection.
    /// </summary>
    public interface IPowerRelation : ISelection
    {
        /// <summary> Gets the category of the relation. </summary>
        RelationCategory Category { get; }

        /// <summary> Gets the type of the relation. </summary>
        RelationType Type { get; }

        /// <summary> Gets the full name of the relation. </summary>
        string FullName { get; }

        /// <summary> Gets the select options of the relation. </summary>
        PowerSelectOptions SelectOptions { get; }

        /// <summary> Updates the relation. </summary>
        /// <returns>The result of the update.</returns>
        bool Update();
    }
}
