/*
 * Holds the settings for showing a reviewer: identity text (user id, display name, email,
 * initials), whether and how an image or initials are drawn, child options with their layout,
 * separate treatment, size, margin and border settings for a flyout and its button, and a
 * reviewing mode. Each property stores its value through the base SetProperty. Image and
 * ImageOrInitialsSize also keep the image's size in step with each other from whichever side is
 * assigned, so the two can be set in either order. All other defaults come from the field
 * initializers.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionReviewerViewModel : OptionBaseViewModel, IOptionReviewerViewModel
    {
        private string _userId;
        /// <inheritdoc/>
        public string UserId
        {
            get { return _userId; }
            set { SetProperty(ref _userId, value); }
        }

        private OptionUserTreatment _userTreatment;
        /// <inheritdoc/>
        public OptionUserTreatment UserTreatment
        {
            get { return _userTreatment; }
            set { SetProperty(ref _userTreatment, value); }
        }

        private OptionUserImageShape _userImageShape;
        /// <inheritdoc/>
        public OptionUserImageShape UserImageShape
        {
            get { return _userImageShape; }
            set { SetProperty(ref _userImageShape, value); }
        }

        private OptionUserImageMargin _userImageSeparation;
        /// <inheritdoc/>
        public OptionUserImageMargin UserImageSeparation
        {
            get { return _userImageSeparation; }
            set { SetProperty(ref _userImageSeparation, value); }
        }

        private OptionUserImageBorder _userImageBorder;
        /// <inheritdoc/>
        public OptionUserImageBorder UserImageBorder
        {
            get { return _userImageBorder; }
            set { SetProperty(ref _userImageBorder, value); }
        }

        /// <summary>
        /// Stored as given and not linked to Image here, so it can be true while Image is null.
        /// </summary>
        private bool _useImage;
        /// <inheritdoc/>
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
        /// <inheritdoc/>
        public IOptionImageViewModel Image
        {
            get { return _image; }
            // The incoming image is changed before it is stored: its stretch is forced to Uniform,
            // and it takes ImageOrInitialsSize unless that is Automatic. For example, with
            // ImageOrInitialsSize at Medium, assigning an image sets its ImageSize to Medium. A
            // null value skips both steps and is stored as null, and the image being replaced
            // keeps whatever size and stretch it had.
            set
            {
                if (value is not null)
                {
                    value.ImageStretch = OptionStretch.Uniform;
                    // Automatic gives no fixed size to push, so the image keeps its own ImageSize.
                    if (ImageOrInitialsSize!= OptionImageSize.Automatic)
                    {
                        value.ImageSize = ImageOrInitialsSize;
                    }
                }
                // The changes above run before SetProperty, so assigning the same instance again
                // still reapplies Uniform stretch and the size.
                SetProperty(ref _image, value);
            }
        }

        private string _displayName;
        /// <inheritdoc/>
        public string DisplayName
        {
            get { return _displayName; }
            set { SetProperty(ref _displayName, value); }
        }

        private string _email;
        /// <inheritdoc/>
        public string Email
        {
            get { return _email; }
            set { SetProperty(ref _email, value); }
        }

        private string _initials;
        /// <inheritdoc/>
        public string Initials
        {
            get { return _initials; }
            set { SetProperty(ref _initials, value); }
        }

        /// <summary>
        /// Starts at Medium and is separate from ImageOrInitialsSize; neither the Image setter nor
        /// the ImageOrInitialsSize setter reads or writes it.
        /// </summary>
        private OptionImageSize _initialsSize = OptionImageSize.Medium;
        /// <inheritdoc/>
        public OptionImageSize InitialsSize
        {
            get { return _initialsSize; }
            set { SetProperty(ref _initialsSize, value); }
        }

        /// <summary>
        /// Initials draw as white text on red until these two colors are set.
        /// </summary>
        private Color _initialsBackground = Color.Red;
        /// <inheritdoc/>
        public Color InitialsBackground
        {
            get { return _initialsBackground; }
            set { SetProperty(ref _initialsBackground, value); }
        }

        private Color _initialsForeground = Color.White;
        /// <inheritdoc/>
        public Color InitialsForeground
        {
            get { return _initialsForeground; }
            set { SetProperty(ref _initialsForeground, value); }
        }

        /// <summary>
        /// Starts as an empty collection so items can be added at once; assigning replaces the
        /// reference, and a null value is stored as given.
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _options = new();
        /// <inheritdoc/>
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get { return _options; }
            set { SetProperty(ref _options, value); }
        }

        /// <summary>
        /// Child options default to a horizontal layout.
        /// </summary>
        private OptionLayoutOrientation _orientation = OptionLayoutOrientation.Horizontal;
        /// <inheritdoc/>
        public OptionLayoutOrientation Orientation
        {
            get { return _orientation; }
            set { SetProperty(ref _orientation, value); }
        }

        private OptionVerticalAlignment _verticalAlignment;
        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalAlignment
        {
            get { return _verticalAlignment; }
            set { SetProperty(ref _verticalAlignment, value); }
        }

        private OptionHorizontalAlignment _horizontalAlignment;
        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get { return _horizontalAlignment; }
            set { SetProperty(ref _horizontalAlignment, value); }
        }

        /// <summary>
        /// Has no initializer, so it starts at the enum's default member until assigned.
        /// </summary>
        private OptionImageSize _imageOrInitialsSize;
        /// <inheritdoc/>
        public OptionImageSize ImageOrInitialsSize
        {
            get { return _imageOrInitialsSize; }
            set {
                // A fixed size is pushed into the current Image before the value is stored, but
                // Automatic is not pushed. For example, setting Medium makes Image.ImageSize
                // Medium, and a later Automatic leaves the image at Medium. With no Image yet, the
                // value is only stored, and the Image setter applies it when an image arrives.
                if (Image is not null && !value.Equals(OptionImageSize.Automatic))
                {
                    Image.ImageSize = value;
                }
                SetProperty(ref _imageOrInitialsSize, value); 
            }
        }

        private OptionImageSize _flyoutImageOrInitialsSize = OptionImageSize.Medium;
        /// <inheritdoc/>
        public OptionImageSize FlyoutImageOrInitialsSize
        {
            get { return _flyoutImageOrInitialsSize; }
            set { SetProperty(ref _flyoutImageOrInitialsSize, value); }
        }

        private OptionImageSize _flyoutButtonImageOrInitialsSize = OptionImageSize.Medium;
        /// <inheritdoc/>
        public OptionImageSize FlyoutButtonImageOrInitialsSize
        {
            get { return _flyoutButtonImageOrInitialsSize; }
            set { SetProperty(ref _flyoutButtonImageOrInitialsSize, value); }
        }

        /// <summary>
        /// The flyout and flyout-button settings are independent of the main treatment, size,
        /// separation and border, and nothing here copies values between these groups or into
        /// Image. By default the flyout shows the display name and the button shows the image, both
        /// at Medium size.
        /// </summary>
        private OptionUserTreatment _flyoutUserTreatment = OptionUserTreatment.DisplayName;
        /// <inheritdoc/>
        public OptionUserTreatment FlyoutUserTreatment
        {
            get { return _flyoutUserTreatment; }
            set { SetProperty(ref _flyoutUserTreatment, value); }
        }

        private OptionUserTreatment _flyoutButtonUserTreatment = OptionUserTreatment.Image;
        /// <inheritdoc/>
        public OptionUserTreatment FlyoutButtonUserTreatment
        {
            get { return _flyoutButtonUserTreatment; }
            set { SetProperty(ref _flyoutButtonUserTreatment, value); }
        }

        private OptionUserImageMargin _flyoutUserImageSeparation;
        /// <inheritdoc/>
        public OptionUserImageMargin FlyoutUserImageSeparation
        {
            get { return _flyoutUserImageSeparation; }
            set { SetProperty(ref _flyoutUserImageSeparation, value); }
        }

        private OptionUserImageMargin _flyoutButtonUserImageSeparation;
        /// <inheritdoc/>
        public OptionUserImageMargin FlyoutButtonUserImageSeparation
        {
            get { return _flyoutButtonUserImageSeparation; }
            set { SetProperty(ref _flyoutButtonUserImageSeparation, value); }
        }

        private OptionUserImageBorder _flyoutUserImageBorder;
        /// <inheritdoc/>
        public OptionUserImageBorder FlyoutUserImageBorder
        {
            get { return _flyoutUserImageBorder; }
            set { SetProperty(ref _flyoutUserImageBorder, value); }
        }

        private OptionUserImageBorder _flyoutButtonUserImageBorder;
        /// <inheritdoc/>
        public OptionUserImageBorder FlyoutButtonUserImageBorder
        {
            get { return _flyoutButtonUserImageBorder; }
            set { SetProperty(ref _flyoutButtonUserImageBorder, value); }
        }

        /// <summary>
        /// Starts at the enum's default member; no other property in this class reacts to it.
        /// </summary>
        private OptionReviewingMode _reviewingMode;
        /// <inheritdoc/>
        public OptionReviewingMode ReviewingMode
        {
            get { return _reviewingMode; }
            set { SetProperty(ref _reviewingMode, value); }
        }
    }
}
