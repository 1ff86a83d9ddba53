using ScriptFoundation.Source;
using TypeDerivationContracts.Contexts;

namespace ScriptingContext.Intellisense
{
    /// <summary>
    /// Defines the contract for intellisense member information.
    /// </summary>
    public interface IIntellisenseMember
    {
        /// <summary>
        /// Gets an optional filter for this item.
        /// </summary>
        string CustomFilter { get; }
        /// <summary>
        /// Gets access to the description of the member.
        /// </summary>
        IIntellisenseDescription DescriptionProvider { get; }
        /// <summary>
        /// Gets or sets the filter that should be applied for the item.
        /// </summary>
        UsageFilter Filter { get; set; }
        /// <summary>
        /// Gets information about the image icon to display for the member.
        /// </summary>
        IntellisenseImageType Image { get; }
        /// <summary>
        /// Gets the name of the member.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Gets any post text that should appear following the replacement range.
        /// </summary>
        string PostText { get; }
        /// <summary>
        /// Gets any pre text that should appear prior to the replacement range.
        /// </summary>
        string PreText { get; }
        /// <summary>
        /// Gets the starting location for the replacement range.
        /// </summary>
        ISourceLocation StartLocation { get; set; }

        /// <summary>
        /// Called when the item is cancelled out.
        /// </summary>
        /// <param name="startContext">The starting point for the intellisense location.</param>
        /// <param name="currentLocation">The ending point for the intellisense location.</param>
        void OnCancel(IContext startContext, ISourceSpan currentLocation);
        /// <summary>
        /// Called when the item is selected.
        /// </summary>
        /// <param name="startContext">The starting point for the intellisense location.</param>
        /// <param name="currentLocation">The ending point for the intellisense location.</param>
        void OnComplete(IContext startContext, ISourceSpan currentLocation);
    }
}
