using System.Collections.Generic;
using System.ComponentModel;
using Melmedex;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using RalvoLio.ViewModels.Script;

namespace OblaLio.ViewModels.Script
{
    /// <summary>
    /// A block on the OblaLio Tree
    /// </summary>
    public interface IOblaLioFeatureTrackBlockViewModel : IFeatureTrackBlockViewModel, INotifyPropertyChanged, IFeatureTrackUpdateable, IHasIsActive, IFeatureTrackBlockViewBase, IFeatureTrackObject
    {
        /// <summary>
        /// A list of IDs for this block's children
        /// </summary>
        IList<IFeatureTrackBlockViewMoniker> ChildrenIds { get; set; }
        /// <summary>
        /// The ID of the next block in the tree
        /// </summary>
        IFeatureTrackBlockViewMoniker NextBlockId { get; set; }
        /// <summary>
        /// The ID of the previous block in the tree
        /// </summary>
        IFeatureTrackBlockViewMoniker PreviousBlockId { get; set; }
        /// <summary>
        /// The ID of this block's parent block in the tree
        /// </summary>
        IFeatureTrackBlockViewMoniker ParentId { get; set; }

        /// <summary>
        /// Persisted data for an imported file that this block carries.
        /// </summary>
        ImportFilePersistenceData ImportData { get; set; }

        /// <summary>
        /// Handles a change in this block's state; signalNext says whether the next block in the
        /// tree is also told of the change.
        /// </summary>
        void ProcessStateChange(bool signalNext);


        /// <summary>
        /// Sets a tracker for the Document State.
        /// </summary>
        /// <param name="state">The tracker to save.</param>
        void UpdateDocumentState(IScriptObjectTracker<IEvaluation> state);
    }

}
