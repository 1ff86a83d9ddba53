using System;
using ScriptFoundation.Source;
using OblaLio.Api.V17.Scripting.Selection;

namespace OblaLio.Api.V17.Scripting.PowerSelection
{
    /// <summary>
    /// Provides access to a relation object.
    /// </summary>
    public interface IPowerRelation : ISelection
    {
        /// <summary>
        /// Gets the current relation's category.
        /// </summary>
        RelationCategory Category { get; }
        /// <summary>
        /// Gets the current relation's type.
        /// </summary>
        RelationType Type { get; }
        /// <summary>
        /// Gets the current relation's full name.
        /// </summary>
        string FullName { get; }
        /// <summary>
        /// Gets the PowerSelect criteria to use when updating.
        /// </summary>
        PowerSelectOptions SelectOptions { get; }

        /// <summary>
        /// Re-evaluates the relation. Any objects that are no longer valid are excluded.
        /// </summary>
        /// <returns>Returns true if valid, false if at least one object was removed from the relation.</returns>
        bool Update();
    }
}
