using System.Collections.Generic;

namespace OblaLio.Api.V23.Scripting.PowerSelection
{
    /// <summary>
    /// A set of relations found for a selection.
    /// </summary>
    public interface IPowerSelection : IPowerRelation, IEnumerator<IPowerRelation>
    {
        /// <summary> Gets the available categories. </summary>
        ICollection<RelationCategory> AvailableCategories { get; }

        /// <summary> Gets the available types. </summary>
        ICollection<RelationType> AvailableTypes { get; }

        /// <summary> Filters the relations by category. </summary>
        /// <param name="category">The category to keep.</param>
        void FilterCategory(RelationCategory category);

        /// <summary> Filters the relations by type. </summary>
        /// <param name="type">The type to keep.</param>
        void FilterType(RelationType type);

        /// <summary> Gets a description of the available relations. </summary>
        string AvailableString { get; }

        /// <summary> Gets the inner relations. </summary>
        ICollection<IPowerRelation> InnerSelections { get; }

        /// <summary> Gets the types belonging to a category. </summary>
        /// <param name="category">The category.</param>
        /// <returns>The types of the category.</returns>
        IEnumerable<RelationType> TypesPerCategory(RelationCategory category);

        /// <summary> Updates all relations. </summary>
        /// <returns>The result of the update.</returns>
        bool UpdateAll();
    }
}
