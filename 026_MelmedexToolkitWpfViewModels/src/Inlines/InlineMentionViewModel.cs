using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Inlines
{
    /// <summary>
    /// Defines a view model targeting an inline object of type mention.
    /// </summary>
    public class InlineMentionViewModel : InlineTextViewModel, IInlineMentionViewModel
    {
        private string _userId;
        private IOptionUserViewModel _user;

        /// <summary>
        /// Gets or sets a user identifier.
        /// </summary>
        public string UserId
        {
            get
            {
                return _userId;
            }

            set
            {
                // SetProperty receives the field by reference, so the backing field and the
                // property name stay paired. Renaming either one changes what a binding sees.
                SetProperty(ref _userId, value);
            }
        }

        /// <summary>
        /// Gets or sets an user object.
        /// </summary>
        public IOptionUserViewModel User
        {
            get
            {
                return _user;
            }

            set
            {
                // The user object is stored as given, with no check against UserId. Nothing in
                // this class keeps the two in step.
                SetProperty(ref _user, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineMentionViewModel"/> class.
        /// </summary>
        public InlineMentionViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineMentionViewModel"/> class.
        /// </summary>
        /// <param name="user"> User associated with this mention. </param>
        public InlineMentionViewModel(IOptionUserViewModel user)
            : this(user, InlineFontWeight.Normal, InlineFontStyle.Normal, InlineTextDecoration.None, InlineFontVariant.Normal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineMentionViewModel"/> class.
        /// </summary>
        /// <param name="user"> User associated with this mention. </param>
        /// <param name="weight"> Font weight to apply on the text. </param>
        public InlineMentionViewModel(IOptionUserViewModel user, InlineFontWeight weight)
            : this(user, weight, InlineFontStyle.Normal, InlineTextDecoration.None, InlineFontVariant.Normal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineMentionViewModel"/> class.
        /// </summary>
        /// <param name="user"> User associated with this mention. </param>
        /// <param name="style"> Font style to apply on the text. </param>
        public InlineMentionViewModel(IOptionUserViewModel user, InlineFontStyle style)
            : this(user, InlineFontWeight.Normal, style, InlineTextDecoration.None, InlineFontVariant.Normal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineMentionViewModel"/> class.
        /// </summary>
        /// <param name="user"> User associated with this mention. </param>
        /// <param name="decoration"> Font decoration to apply on the text. </param>
        public InlineMentionViewModel(IOptionUserViewModel user, InlineTextDecoration decoration)
            : this(user, InlineFontWeight.Normal, InlineFontStyle.Normal, decoration, InlineFontVariant.Normal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineMentionViewModel"/> class.
        /// </summary>
        /// <param name="user"> User associated with this mention. </param>
        /// <param name="variant"> Font variant to apply on the text. </param>
        public InlineMentionViewModel(IOptionUserViewModel user, InlineFontVariant variant)
            : this(user, InlineFontWeight.Normal, InlineFontStyle.Normal, InlineTextDecoration.None, variant)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineMentionViewModel"/> class.
        /// </summary>
        /// <param name="user"> User associated with this mention. </param>
        /// <param name="weight"> Font weight to apply on the text. </param>
        /// <param name="style"> Font style to apply on the text. </param>
        /// <param name="decoration"> Font decoration to apply on the text. </param>
        /// <param name="variant"> Font variant to apply on the text. </param>
        public InlineMentionViewModel(IOptionUserViewModel user, InlineFontWeight weight, InlineFontStyle style, InlineTextDecoration decoration, InlineFontVariant variant)
        {
            // The mention's text is never set here, because this chain does not pass text to the
            // base. A mention built through these constructors starts with no text unless a caller
            // assigns it.
            User = user;
            // Style is assigned before Weight, unlike the parameter order. A listener that reacts
            // to Style will still see the old Weight.
            Style = style;
            Weight = weight;
            Decoration = decoration;
            Variant = variant;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineMentionViewModel"/> class.
        /// </summary>
        /// <param name="userId"> User identifier associated with this mention. </param>
        /// <param name="user"> User associated with this mention. </param>
        /// <param name="weight"> Font weight to apply on the text. </param>
        /// <param name="style"> Font style to apply on the text. </param>
        /// <param name="decoration"> Font decoration to apply on the text. </param>
        /// <param name="variant"> Font variant to apply on the text. </param>
        public InlineMentionViewModel(string userId, IOptionUserViewModel user, InlineFontWeight weight, InlineFontStyle style, InlineTextDecoration decoration, InlineFontVariant variant)
        {
            // This is the only constructor that sets UserId. The other overloads leave it null,
            // even when a user is given.
            UserId = userId;
            // UserId is assigned before User. A handler that runs when User changes will therefore
            // already see the new identifier.
            User = user;
            Style = style;
            Weight = weight;
            Decoration = decoration;
            Variant = variant;
        }
    }
}
