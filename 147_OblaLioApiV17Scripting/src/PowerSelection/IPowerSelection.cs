using System;
using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.PowerSelection
{
    /// <summary>
    /// Provides access to selected relations.
    /// </summary>
    public interface IPowerSelection : IPowerRelation, IEnumerator<IPowerRelation>
    {
        /// <summary>
        /// Gets all categories that have available relations between the selected objects.
        /// </summary>
        ICollection<RelationCategory> AvailableCategories { get; }
        /// <summary>
        /// Gets all relation types that are available between the selected objects.
        /// </summary>
        ICollection<RelationType> AvailableTypes { get; }

        /// <summary>
        /// Runs a new power selection, filtering on the specified relation category.
        /// </summary>
        /// <param name="category">Category to filter on.</param>
        void FilterCategory(RelationCategory category);

        /// <summary>
        /// Runs a new power selection, filtering on the specified relation type.
        /// </summary>
        /// <param name="type">Type to filter on.</param>
        void FilterType(RelationType type);

        /// <summary>
        /// Gets a string containing all available relation names in a friendly format.
        /// </summary>
        string AvailableString { get; }

        /// <summary>
        /// Gets the maintained list of relations. Setting this list will have no effect.
        /// </summary>
        ICollection<IPowerRelation> InnerSelections { get; }

        /// <summary>
        /// Gets all relation types for the specified relation category that are valid between the selected objects.
        /// </summary>
        /// <param name="category">RelationCategory defining desired relation types.</param>
        IEnumerable<RelationType> TypesPerCategory(RelationCategory category);

        /// <summary>
        /// Re-evaluates all relations. Any objects that are no longer valid are excluded from the relation.
        /// </summary>
        /// <returns>Returns true if valid, false if at least one object was removed from the relation.</returns>
        bool UpdateAll();
    }
}
