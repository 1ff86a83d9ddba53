using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    ///     Represents a User control
    /// </summary>
    public class MelmedexUser : ItemsControl
    {
        /// <summary>
        ///     Identifies the <see cref="UserId" />
        /// </summary>
        public static readonly DependencyProperty UserIdProperty =
            DependencyProperty.Register("UserId", typeof(string), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="UserTreatment" />
        /// </summary>
        public static readonly DependencyProperty UserTreatmentProperty =
            DependencyProperty.Register("UserTreatment", typeof(MelmedexUserTreatment), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(MelmedexUserTreatment.Default));

        /// <summary>
        ///     Identifies the <see cref="UserImageBorder" />
        /// </summary>
        public static readonly DependencyProperty UserImageBorderProperty =
            DependencyProperty.Register("UserImageBorder", typeof(MelmedexUserImageBorder), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(MelmedexUserImageBorder.Default));

        /// <summary>
        ///     Identifies the <see cref="UserImageMargin" />
        /// </summary>
        public static readonly DependencyProperty UserImageMarginProperty =
            DependencyProperty.Register("UserImageMargin", typeof(MelmedexUserImageMargin), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(MelmedexUserImageMargin.Default));

        /// <summary>
        ///     Identifies the <see cref="UserImageShape" />
        /// </summary>
        public static readonly DependencyProperty UserImageShapeProperty =
            DependencyProperty.Register("UserImageShape", typeof(MelmedexUserImageShape), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(MelmedexUserImageShape.Default));

        /// <summary>
        ///     Identifies the <see cref="UseImage" />
        /// </summary>
        public static readonly DependencyProperty UseImageProperty =
            DependencyProperty.Register("UseImage", typeof(bool), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        ///     Identifies the <see cref="Image" />
        /// </summary>
        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register("Image", typeof(object), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="ImageTemplate" />
        /// </summary>
        public static readonly DependencyProperty ImageTemplateProperty =
            DependencyProperty.Register("ImageTemplate", typeof(DataTemplate), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="DisplayName" />
        /// </summary>
        public static readonly DependencyProperty DisplayNameProperty =
            DependencyProperty.Register("DisplayName", typeof(string), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="Email" />
        /// </summary>
        public static readonly DependencyProperty EmailProperty =
            DependencyProperty.Register("Email", typeof(string), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="Initials" />
        /// </summary>
        public static readonly DependencyProperty InitialsProperty =
            DependencyProperty.Register("Initials", typeof(string), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="InitialsFontWeight" />
        /// </summary>
        public static readonly DependencyProperty InitialsFontWeightProperty =
            DependencyProperty.Register("InitialsFontWeight", typeof(FontWeight), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(FontWeights.Bold));

        /// <summary>
        ///     Identifies the <see cref="InitialsFontStyle" />
        /// </summary>
        public static readonly DependencyProperty InitialsFontStyleProperty =
            DependencyProperty.Register("InitialsFontStyle", typeof(FontStyle), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(FontStyles.Normal));

        /// <summary>
        ///     Identifies the <see cref="InitialsFontCapitals" />
        /// </summary>
        public static readonly DependencyProperty InitialsFontCapitalsProperty =
            DependencyProperty.Register("InitialsFontCapitals", typeof(FontCapitals), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(FontCapitals.Normal));

        /// <summary>
        ///     Identifies the <see cref="InitialsFontFamily" />
        /// </summary>
        public static readonly DependencyProperty InitialsFontFamilyProperty =
            DependencyProperty.Register("InitialsFontFamily", typeof(FontFamily), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="ImageMargin" />
        /// </summary>
        public static readonly DependencyProperty ImageMarginProperty =
            DependencyProperty.Register("ImageMargin", typeof(Thickness), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(new Thickness()));

        /// <summary>
        ///     Identifies the <see cref="DisplayNameMargin" />
        /// </summary>
        public static readonly DependencyProperty DisplayNameMarginProperty =
            DependencyProperty.Register("DisplayNameMargin", typeof(Thickness), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(new Thickness()));

        /// <summary>
        ///     Identifies the <see cref="EmailMargin" />
        /// </summary>
        public static readonly DependencyProperty EmailMarginProperty =
            DependencyProperty.Register("EmailMargin", typeof(Thickness), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(new Thickness()));

        /// <summary>
        ///     Identifies the <see cref="ItemsMargin" />
        /// </summary>
        public static readonly DependencyProperty ItemsMarginProperty =
            DependencyProperty.Register("ItemsMargin", typeof(Thickness), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(new Thickness()));

        /// <summary>
        ///     Identifies the <see cref="EmailFontSize" />
        /// </summary>
        public static readonly DependencyProperty EmailFontSizeProperty =
            DependencyProperty.Register("EmailFontSize", typeof(double), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(10.0));

        /// <summary>
        ///     Identifies the <see cref="InitialsBackground" />
        /// </summary>
        public static readonly DependencyProperty InitialsBackgroundProperty =
            DependencyProperty.Register("InitialsBackground", typeof(Brush), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(Brushes.Red));

        /// <summary>
        ///     Identifies the <see cref="InitialsForeground" />
        /// </summary>
        public static readonly DependencyProperty InitialsForegroundProperty =
            DependencyProperty.Register("InitialsForeground", typeof(Brush), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(Brushes.White));

        /// <summary>
        ///     Identifies the <see cref="InitialsSize" />
        /// </summary>
        public static readonly DependencyProperty InitialsSizeProperty =
            DependencyProperty.Register("InitialsSize", typeof(double), typeof(MelmedexUser),
                new FrameworkPropertyMetadata(DefaultInitialsAndImageSize, null, InitialsSizePropertyCoerceValue));

        /// <summary>
        ///     Gets/sets the <see cref="UserId" />
        /// </summary>
        public string UserId
        {
            get => (string)GetValue(UserIdProperty);
            set => SetValue(UserIdProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="UserTreatment" />
        /// </summary>
        public MelmedexUserTreatment UserTreatment
        {
            get => (MelmedexUserTreatment)GetValue(UserTreatmentProperty);
            set => SetValue(UserTreatmentProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="UserImageBorder" />
        /// </summary>
        public MelmedexUserImageBorder UserImageBorder
        {
            get => (MelmedexUserImageBorder)GetValue(UserImageBorderProperty);
            set => SetValue(UserImageBorderProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="UserImageMargin" />
        /// </summary>
        public MelmedexUserImageMargin UserImageMargin
        {
            get => (MelmedexUserImageMargin)GetValue(UserImageMarginProperty);
            set => SetValue(UserImageMarginProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="UserImageShape" />
        /// </summary>
        public MelmedexUserImageShape UserImageShape
        {
            get => (MelmedexUserImageShape)GetValue(UserImageShapeProperty);
            set => SetValue(UserImageShapeProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="UseImage" />
        /// </summary>
        public bool UseImage
        {
            // This switches AreEqual between comparing initials and comparing the image. Two users
            // are compared only when both have the same setting.
            get => (bool)GetValue(UseImageProperty);
            set => SetValue(UseImageProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="Image" />
        /// </summary>
        public object Image
        {
            // Image is typed as object, so any value can be stored here. How it is shown is left
            // to ImageTemplate and the control's style, and AreEqual treats MelmedexImage values
            // specially.
            get => GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="ImageTemplate" />
        /// </summary>
        public DataTemplate ImageTemplate
        {
            get => (DataTemplate)GetValue(ImageTemplateProperty);
            set => SetValue(ImageTemplateProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="DisplayName" />
        /// </summary>
        public string DisplayName
        {
            get => (string)GetValue(DisplayNameProperty);
            set => SetValue(DisplayNameProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="Email" />
        /// </summary>
        public string Email
        {
            get => (string)GetValue(EmailProperty);
            set => SetValue(EmailProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="Initials" />
        /// </summary>
        public string Initials
        {
            get => (string)GetValue(InitialsProperty);
            set => SetValue(InitialsProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="InitialsFontWeight" />
        /// </summary>
        public FontWeight InitialsFontWeight
        {
            get => (FontWeight)GetValue(InitialsFontWeightProperty);
            set => SetValue(InitialsFontWeightProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="InitialsFontStyle" />
        /// </summary>
        public FontStyle InitialsFontStyle
        {
            get => (FontStyle)GetValue(InitialsFontStyleProperty);
            set => SetValue(InitialsFontStyleProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="InitialsFontCapitals" />
        /// </summary>
        public FontCapitals InitialsFontCapitals
        {
            get => (FontCapitals)GetValue(InitialsFontCapitalsProperty);
            set => SetValue(InitialsFontCapitalsProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="InitialsFontFamily" />
        /// </summary>
        public FontFamily InitialsFontFamily
        {
            get => (FontFamily)GetValue(InitialsFontFamilyProperty);
            set => SetValue(InitialsFontFamilyProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="ImageMargin" />
        /// </summary>
        public Thickness ImageMargin
        {
            get => (Thickness)GetValue(ImageMarginProperty);
            set => SetValue(ImageMarginProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="DisplayNameMargin" />
        /// </summary>
        public Thickness DisplayNameMargin
        {
            get => (Thickness)GetValue(DisplayNameMarginProperty);
            set => SetValue(DisplayNameMarginProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="EmailMargin" />
        /// </summary>
        public Thickness EmailMargin
        {
            get => (Thickness)GetValue(EmailMarginProperty);
            set => SetValue(EmailMarginProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="ItemsMargin" />
        /// </summary>
        public Thickness ItemsMargin
        {
            get => (Thickness)GetValue(ItemsMarginProperty);
            set => SetValue(ItemsMarginProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="EmailFontSize" />
        /// </summary>
        public double EmailFontSize
        {
            get => (double)GetValue(EmailFontSizeProperty);
            set => SetValue(EmailFontSizeProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="InitialsBackground" />
        /// </summary>
        public Brush InitialsBackground
        {
            get => (Brush)GetValue(InitialsBackgroundProperty);
            set => SetValue(InitialsBackgroundProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="InitialsForeground" />
        /// </summary>
        public Brush InitialsForeground
        {
            get => (Brush)GetValue(InitialsForegroundProperty);
            set => SetValue(InitialsForegroundProperty, value);
        }

        /// <summary>
        ///     Gets/sets the <see cref="InitialsSize" />
        /// </summary>
        public double InitialsSize
        {
            // Reading this gives the coerced value, so it is always positive or the default after
            // coercion, even if zero or a negative number was set.
            get => (double)GetValue(InitialsSizeProperty);
            set => SetValue(InitialsSizeProperty, value);
        }

        /// <summary>
        ///     Initialize the static parameters
        /// </summary>
        static MelmedexUser()
        {
            // Set the DefaultStyle
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexUser),
                new FrameworkPropertyMetadata(typeof(MelmedexUser)));
        }

        /// <summary>
        ///     Compare if two users are equal.
        ///     The users are equal only if display name, email and either the initials and their brushes
        ///     or the image and image template are equal.
        /// </summary>
        public static bool AreEqual(MelmedexUser user1, MelmedexUser user2)
        {
            // Null on either side is never equal, and that includes two nulls.
            if (user1 == null || user2 == null)
                return false;

            // Every rule below needs non-empty values on both sides, so two users with null or
            // empty names, e-mails or initials are never equal. That includes the same instance
            // compared with itself. Strings are compared with string.Equals, which is ordinal and
            // case-sensitive, so "A@x" and "a@x" differ.
            if (string.IsNullOrEmpty(user1.DisplayName) == false && string.IsNullOrEmpty(user2.DisplayName) == false &&
                string.Equals(user1.DisplayName, user2.DisplayName))
                if (string.IsNullOrEmpty(user1.Email) == false && string.IsNullOrEmpty(user2.Email) == false &&
                    string.Equals(user1.Email, user2.Email))
                    if (user1.UseImage == false && user2.UseImage == false)
                        return string.IsNullOrEmpty(user1.Initials) == false &&
                               string.IsNullOrEmpty(user2.Initials) == false &&
                               string.Equals(user1.Initials, user2.Initials) &&
                               user1.InitialsBackground != null && user1.InitialsBackground.Equals(user2.InitialsBackground) &&
                               user1.InitialsForeground != null && user1.InitialsForeground.Equals(user2.InitialsForeground);
                    else
                        if (user1.UseImage && user2.UseImage)
                        if (user1.ImageTemplate == null && user2.ImageTemplate == null || user1.ImageTemplate != null && user1.ImageTemplate.Equals(user2.ImageTemplate)) {
                            var user1image = user1.Image;
                            var user2image = user2.Image;
                            // In image mode a missing image on either side means not equal, even
                            // if both are null. This mirrors the rule for empty strings above.
                            if (user1image == null || user2image == null)
                                return false;

                            // A MelmedexImage is compared with its own AreEqual only when both
                            // images are of that type. If just one side is a MelmedexImage, the
                            // code falls through to object.Equals below.
                            var user1ansysImage = user1image as MelmedexImage;
                            if (user1ansysImage != null) {
                                var user2ansysImage = user2image as MelmedexImage;
                                if (user2ansysImage != null)
                                    return MelmedexImage.AreEqual(user1ansysImage, user2ansysImage);
                            }

                            // For any other image object, the result depends on that type's
                            // Equals. Types that do not override it compare references, so two
                            // separately built but identical images count as different.
                            return user1image.Equals(user2image);
                        }

            // This is reached whenever the name or e-mail checks fail, or the template check fails
            // in image mode, or the two users are in different modes.
            return false;
        }

        /// <summary>
        ///     Coerce the <see cref="InitialsSize" />
        /// </summary>
        private static object InitialsSizePropertyCoerceValue(DependencyObject d, object baseValue)
        {
            // The coerce callback is registered only on this type's InitialsSize, so these checks
            // should always pass. Any other owner or value type is handed back unchanged rather
            // than throwing.
            if (d is MelmedexUser && baseValue is double)
            {
                var value = (double)baseValue;
                // Only strictly positive sizes are kept. Zero, negative values and NaN all fail
                // this test, because any comparison with NaN is false, so each of them becomes the
                // default. For example, -4 or 0 gives 16, while 24 stays 24. Positive infinity
                // passes this test and is kept.
                if (value > 0)
                    return value;
                // The coerced value is what readers of InitialsSize see, while the value that was
                // set is still held as the base value. If the default constant changes, sizes that
                // were coerced earlier do not update until the property is coerced again.
                return DefaultInitialsAndImageSize;
            }

            // A base value that is not a double is returned as is, and the property system then
            // decides whether to accept it.
            return baseValue;
        }

        /// <summary>
        ///     Return a string that represents the current object
        /// </summary>
        public override string ToString()
        {
            // This returns null when no display name is set, so callers that format the control as
            // text may get an empty result.
            return DisplayName;
        }

        public MelmedexUser() {
        }

        /// <summary>
        ///     Default initials and image size
        /// </summary>
        protected const double DefaultInitialsAndImageSize = 16;
    }
}
