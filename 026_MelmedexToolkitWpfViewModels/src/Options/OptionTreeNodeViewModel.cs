/*
 * Holds the display state of one option tree node as bindable properties: a nullable check state,
 * its text and an editing flag, image settings, text layout, child options, and four attached
 * sub-options (comment, note, left and persistent) with their treatment enums. Every setter hands
 * its backing field and the new value to SetProperty, inherited from OptionBaseViewModel. No
 * property reads or changes another, so they can be set in any order. Child nodes go in Options,
 * which starts null and must be assigned before items are added.
 */
using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionTreeNodeViewModel : OptionBaseViewModel, IOptionTreeNodeViewModel
    {
        /// <summary>
        /// Starts false, so a new node shows as unchecked rather than indeterminate; null is the
        /// third, indeterminate state of the bool?.
        /// </summary>
        private bool? _checked = false;
        /// <summary>
        /// The setter accepts null whether or not ThreeState is set; this class does not tie the
        /// two together.
        /// </summary>
        public bool? Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                SetProperty(ref _checked, value);
            }
        }

        private string _text;
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                SetProperty(ref _text, value);
            }
        }

        /// <summary>
        /// A plain flag held beside Text; this class neither reads it nor changes Text when it
        /// flips.
        /// </summary>
        private bool _textEditing;
        public bool TextEditing
        {
            get
            {
                return _textEditing;
            }
            set
            {
                SetProperty(ref _textEditing, value);
            }
        }

        /// <summary>
        /// ImageKey and ImageSource are both typed object and kept independently; this class sets
        /// no precedence between them and checks neither value's type.
        /// </summary>
        private object _imageKey;
        public object ImageKey
        {
            get
            {
                return _imageKey;
            }
            set
            {
                SetProperty(ref _imageKey, value);
            }
        }

        private object _imageSource;
        public object ImageSource
        {
            get
            {
                return _imageSource;
            }
            set
            {
                SetProperty(ref _imageSource, value);
            }
        }

        /// <summary>
        /// Defaults to Uniform, while fields without an initializer, such as ImagePosition, start
        /// at their enum's zero value.
        /// </summary>
        private OptionStretch _imageStretch = OptionStretch.Uniform;
        public OptionStretch ImageStretch
        {
            get
            {
                return _imageStretch;
            }
            set
            {
                SetProperty(ref _imageStretch, value);
            }
        }

        private OptionLayoutPosition _imagePosition;
        public OptionLayoutPosition ImagePosition
        {
            get
            {
                return _imagePosition;
            }
            set
            {
                SetProperty(ref _imagePosition, value);
            }
        }

        private IOptionToolTipViewModel _imageToolTip;
        public IOptionToolTipViewModel ImageToolTip
        {
            get
            {
                return _imageToolTip;
            }
            set
            {
                SetProperty(ref _imageToolTip, value);
            }
        }

        /// <summary>
        /// Only stored; it does not limit the values Checked may take.
        /// </summary>
        private bool _threeState;
        public bool ThreeState
        {
            get
            {
                return _threeState;
            }
            set
            {
                SetProperty(ref _threeState, value);
            }
        }

        /// <summary>
        /// Starts true, so the check is shown unless a caller turns it off.
        /// </summary>
        private bool _showCheck = true;
        public bool ShowCheck
        {
            get
            {
                return _showCheck;
            }
            set
            {
                SetProperty(ref _showCheck, value);
            }
        }

        private bool _semiTransparent;
        public bool SemiTransparent
        {
            get
            {
                return _semiTransparent;
            }
            set
            {
                SetProperty(ref _semiTransparent, value);
            }
        }

        /// <summary>
        /// Has no initializer, so Options is null on a new node, unlike the grid and user view
        /// models, which create an empty collection. Add children only after assigning one. Adding
        /// to or removing from the collection raises ObservableCollection's own change events and
        /// does not go through SetProperty, which runs only when the whole collection is replaced.
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _options;
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get
            {
                return _options;
            }
            set
            {
                SetProperty(ref _options, value);
            }
        }

        /// <summary>
        /// Defaults to NoWrap; TextAlignment and TextTrimming below start at their enum's zero
        /// value.
        /// </summary>
        private OptionTextWrapping _textWrapping = OptionTextWrapping.NoWrap;
        public OptionTextWrapping TextWrapping
        {
            get
            {
                return _textWrapping;
            }
            set
            {
                SetProperty(ref _textWrapping, value);
            }
        }

        private OptionTextAlignment _textAlignment;
        public OptionTextAlignment TextAlignment
        {
            get
            {
                return _textAlignment;
            }
            set
            {
                SetProperty(ref _textAlignment, value);
            }
        }

        private OptionTextTrimming _textTrimming;
        public OptionTextTrimming TextTrimming
        {
            get
            {
                return _textTrimming;
            }
            set
            {
                SetProperty(ref _textTrimming, value);
            }
        }

        /// <summary>
        /// CommentOption, NoteOption, LeftOption and PersistentOption can each hold any
        /// IOptionBaseViewModel and are null by default. The treatment enums beside them are stored
        /// separately, and nothing here checks that one is set when the other is.
        /// </summary>
        private IOptionBaseViewModel _commentOption;
        public IOptionBaseViewModel CommentOption
        {
            get
            {
                return _commentOption;
            }
            set
            {
                SetProperty(ref _commentOption, value);
            }
        }

        private OptionTreeNodeCommentTreatment _treeNodeCommentTreatment;
        public OptionTreeNodeCommentTreatment TreeNodeCommentTreatment
        {
            get
            {
                return _treeNodeCommentTreatment;
            }
            set
            {
                SetProperty(ref _treeNodeCommentTreatment, value);
            }
        }

        private IOptionBaseViewModel _noteOption;
        public IOptionBaseViewModel NoteOption
        {
            get
            {
                return _noteOption;
            }
            set
            {
                SetProperty(ref _noteOption, value);
            }
        }

        private IOptionBaseViewModel _leftOption;
        public IOptionBaseViewModel LeftOption
        {
            get
            {
                return _leftOption;
            }
            set
            {
                SetProperty(ref _leftOption, value);
            }
        }

        private OptionTreeNodeNoteTreatment _treeNodeNoteTreatment;
        public OptionTreeNodeNoteTreatment TreeNodeNoteTreatment
        {
            get
            {
                return _treeNodeNoteTreatment;
            }
            set
            {
                SetProperty(ref _treeNodeNoteTreatment, value);
            }
        }

        private IOptionBaseViewModel _persistentOption;
        public IOptionBaseViewModel PersistentOption
        {
            get
            {
                return _persistentOption;
            }
            set
            {
                SetProperty(ref _persistentOption, value);
            }
        }

        private OptionTreeNodeTreatment _treeNodeTreatment;
        public OptionTreeNodeTreatment TreeNodeTreatment
        {
            get
            {
                return _treeNodeTreatment;
            }
            set
            {
                SetProperty(ref _treeNodeTreatment, value);
            }
        }

        /// <summary>
        /// Defaults to Medium, the same default that OptionUserViewModel uses for InitialsSize.
        /// </summary>
        private OptionImageSize _imageSize = OptionImageSize.Medium;
        public OptionImageSize ImageSize
        {
            get
            {
                return _imageSize;
            }
            set
            {
                SetProperty(ref _imageSize, value);
            }
        }

        /// <summary>
        /// Starts at the enum's zero value and is stored apart from ImageSize, with no check
        /// between the two.
        /// </summary>
        private OptionImageSizeConstraint _imageSizeConstraint;
        public OptionImageSizeConstraint ImageSizeConstraint
        {
            get
            {
                return _imageSizeConstraint;
            }
            set
            {
                SetProperty(ref _imageSizeConstraint, value);
            }
        }
    }
}
