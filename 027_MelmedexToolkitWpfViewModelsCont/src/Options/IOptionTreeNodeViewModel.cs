/*
 * Defines the contract for a tree node option. It combines text, image, tooltip image and
 * option-list contracts with a three-state check. It adds flags for editing, check display and
 * transparency, slots for attached comment, note, left and persistent options, and three treatment
 * enums.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    public interface IOptionTreeNodeViewModel : IOptionBaseViewModel,
                                                IBaseAutomatableViewModel,
                                                IBaseTextViewModel,
                                                IBaseOptionListViewModel,
                                                IBaseCheckableThreeStateViewModel,
                                                IBaseAlignableTextViewModel,
                                                IBaseImageSizeViewModel,
                                                IBaseImageViewModel,
                                                IBaseImageWithToolTipViewModel,
                                                IBasePositionedImageViewModel
    {
        bool TextEditing { get; set; }

        /// <summary>
        /// ThreeState is a flag separate from the inherited three-state checkable contract, so the
        /// two can be set independently.
        /// </summary>
        bool ThreeState { get; set; }

        bool ShowCheck { get; set; }

        bool SemiTransparent { get; set; }

        /// <summary>
        /// Each of these four slots is typed as the base option contract, so any option view model
        /// can be placed in it.
        /// </summary>
        IOptionBaseViewModel CommentOption { get; set; }

        IOptionBaseViewModel NoteOption { get; set; }

        IOptionBaseViewModel LeftOption { get; set; }

        IOptionBaseViewModel PersistentOption { get; set; }

        OptionTreeNodeTreatment TreeNodeTreatment { get; set; }

        /// <summary>
        /// The comment and note treatments each run Default, then a started state, then the
        /// finished Comment or Note state.
        /// </summary>
        OptionTreeNodeCommentTreatment TreeNodeCommentTreatment { get; set; }

        OptionTreeNodeNoteTreatment TreeNodeNoteTreatment { get; set; }
    }
}
