/*
 * Describes how one user is displayed: identity fields (UserId, DisplayName, Email), an optional
 * image with shape, margin and border settings, an initials badge with its size and colors, and
 * child options laid out by orientation and alignment. All properties store through the inherited
 * SetProperty. Only the Image setter does extra work: it forces UniformToFill stretch on each
 * image assigned. ToString returns DisplayName, so list controls without a template show that
 * name, and a user with no DisplayName yields null.
 */
using System.Collections.ObjectModel;
using System.Drawing;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionUserViewModel : OptionBaseViewModel, IOptionUserViewModel
    {
        private string _userId;
        public string UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                SetProperty(ref _userId, value);
            }
        }

        /// <summary>
        /// UserTreatment, UserImageShape, UserImageSeparation and UserImageBorder start at their
        /// enum's zero value and are only stored, with no check between them.
        /// </summary>
        private OptionUserTreatment _userTreatment;
        public OptionUserTreatment UserTreatment
        {
            get
            {
                return _userTreatment;
            }
            set
            {
                SetProperty(ref _userTreatment, value);
            }
        }

        private OptionUserImageShape _userImageShape;
        public OptionUserImageShape UserImageShape
        {
            get
            {
                return _userImageShape;
            }
            set
            {
                SetProperty(ref _userImageShape, value);
            }
        }

        private OptionUserImageMargin _userImageSeparation;
        public OptionUserImageMargin UserImageSeparation
        {
            get
            {
                return _userImageSeparation;
            }
            set
            {
                SetProperty(ref _userImageSeparation, value);
            }
        }

        private OptionUserImageBorder _userImageBorder;
        public OptionUserImageBorder UserImageBorder
        {
            get
            {
                return _userImageBorder;
            }
            set
            {
                SetProperty(ref _userImageBorder, value);
            }
        }

        /// <summary>
        /// Stored independently of Image; this class neither sets it when an image is assigned nor
        /// clears Image when it is false.
        /// </summary>
        private bool _useImage;
        public bool UseImage
        {
            get
            {
                return _useImage;
            }
            set
            {
                SetProperty(ref _useImage, value);
            }
        }

        private IOptionImageViewModel _image;
        public IOptionImageViewModel Image
        {
            get
            {
                return _image;
            }
            set
            {
                // The stretch is changed on the caller's image object itself before it is stored.
                // That overrides any stretch the caller set, and the change stays even if the same
                // object is shown elsewhere. A null image is stored without this step.
                if (value != null)
                    value.ImageStretch = OptionStretch.UniformToFill;
                SetProperty(ref _image, value);
            }
        }

        private string _displayName;
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                SetProperty(ref _displayName, value);
            }
        }

        private string _email;
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                SetProperty(ref _email, value);
            }
        }

        /// <summary>
        /// Not derived from DisplayName here; a caller sets it separately.
        /// </summary>
        private string _initials;
        public string Initials
        {
            get
            {
                return _initials;
            }
            set
            {
                SetProperty(ref _initials, value);
            }
        }

        private OptionImageSize _initialsSize = OptionImageSize.Medium;
        public OptionImageSize InitialsSize
        {
            get
            {
                return _initialsSize;
            }
            set
            {
                SetProperty(ref _initialsSize, value);
            }
        }

        /// <summary>
        /// The defaults give white text on a red background. These are System.Drawing colors rather
        /// than WPF media colors, so a view binding them to brushes needs a conversion.
        /// </summary>
        private Color _initialsBackground = Color.Red;
        public Color InitialsBackground
        {
            get
            {
                return _initialsBackground;
            }
            set
            {
                SetProperty(ref _initialsBackground, value);
            }
        }

        private Color _initialsForeground = Color.White;
        public Color InitialsForeground
        {
            get
            {
                return _initialsForeground;
            }
            set
            {
                SetProperty(ref _initialsForeground, value);
            }
        }

        /// <summary>
        /// Created empty so children can be added at once, unlike OptionTreeNodeViewModel, whose
        /// Options starts null.
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _options = new ObservableCollection<IOptionBaseViewModel>();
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
        /// Defaults to Horizontal; the two alignments below start at their enum's zero value.
        /// </summary>
        private OptionLayoutOrientation _orientation = OptionLayoutOrientation.Horizontal;
        public OptionLayoutOrientation Orientation
        {
            get
            {
                return _orientation;
            }
            set
            {
                SetProperty(ref _orientation, value);
            }
        }

        private OptionVerticalAlignment _verticalAlignment;
        public OptionVerticalAlignment VerticalAlignment
        {
            get
            {
                return _verticalAlignment;
            }
            set
            {
                SetProperty(ref _verticalAlignment, value);
            }
        }

        private OptionHorizontalAlignment _horizontalAlignment;
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get
            {
                return _horizontalAlignment;
            }
            set
            {
                SetProperty(ref _horizontalAlignment, value);
            }
        }

        public override string ToString() => DisplayName;
    }
}
