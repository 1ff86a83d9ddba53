using System.Collections.Generic;

namespace OblaLio.Inference
{
    /// <summary>
    /// Class for an Inferred Relation object
    /// </summary>
    public interface IInferredRelation
    {
        /// <summary>
        /// Display name of the underlying IInferredRelation when no seed items are selected
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Tag that determines which command items will be shown during user interaction
        /// </summary>
        RelationCategory Category { get; }

        /// <summary>
        /// A reference to an image resource that matches the existing images in the WPF Thunder.dll
        /// </summary>
        ImageType ImageType { get; }

        /// <summary>
        /// Option to add items to the reference group as selected by the user
        /// </summary>
        bool SupportsGroups { get; }

        /// <summary>
        /// Option to support a single item as a captured match, instead of expanding to a group of items.
        /// </summary>
        bool SupportsSingleItemExpansion { get; }

        /// <summary>
        /// Display name of the underlying IInferredRelation when the <see cref="SupportsSingleItemExpansion"/>
        /// property is true and a single member can be captured with the relation.
        /// </summary>
        string SingleItemName { get; }

        /// <summary>
        /// Display name of the underlying IInferredRelation when multiple members are selected in the relation.
        /// </summary>
        string GroupName { get; }

        /// <summary>
        /// Flag to carry hints across different commands
        /// </summary>
        bool IncludeVerticesWithSelection { get; }

        /// <summary>
        /// Flag to carry hints across different commands
        /// </summary>
        bool SelectSeedItem { get; }

        /// <summary>
        /// Scripting interface to script this instance of a relationship
        /// </summary>
        IPowerSelectionScripter Scripter { get; }

        /// <summary>
        /// The Seed Item of this relation; if not null, relationship search is performed over this item alone.
        /// </summary>
        IEvaluation Seed { get; }

        /// <summary>
        /// A list of Design Objects with which to expand selection by the associated command
        /// </summary>
        ICollection<IEvaluation> Friends { get; }

        /// <summary>
        /// Friends filtered to one evaluation type.
        /// </summary>
        ICollection<TEval> GetTypedFriends<TEval>() where TEval : class, IEvaluation;

        /// <summary>
        /// Replaces the whole friend list instead of adding to it.
        /// </summary>
        void ReplaceFriends(IEnumerable<IEvaluation> newFriends);

        /// <summary>
        /// Re-runs the search; the result tells whether the relation still holds.
        /// </summary>
        bool Update(RelationSyncEvents syncEvents);

        /// <summary>
        /// Relations built in these files use 99.
        /// </summary>
        int Priority { get; }

        void Add(IEvaluation obj);

        /// <summary>
        /// True when other is a relation of the same kind as this one.
        /// </summary>
        bool IsSameType(IInferredRelation other);

        /// <summary>
        /// When true, the relation is hidden once all its items are selected.
        /// </summary>
        bool HideItIfAllItemsSelected { get; }

        /// <summary>
        /// Returns the display name to use for a single captured item.
        /// </summary>
        string UpdateSingleItemName(IEvaluation eval);
    }
}
