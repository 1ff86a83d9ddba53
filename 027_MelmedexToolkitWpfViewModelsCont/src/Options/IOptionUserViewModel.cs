/*
 * Defines the contract for a user option. It carries identity fields such as id, display name,
 * email and initials, plus an image. Enums choose how the user is drawn, the image's shape,
 * spacing and border, and the initials' size.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using System.Drawing;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    public interface IOptionUserViewModel : IOptionBaseViewModel,
                                            IBaseAutomatableViewModel,
                                            IBaseOptionListViewModel,
                                            IBaseAlignableViewModel,
                                            IBaseOrientedViewModel
    {
        string UserId { get; set; }

        OptionUserTreatment UserTreatment { get; set; }

        OptionUserImageShape UserImageShape { get; set; }

        OptionUserImageMargin UserImageSeparation { get; set; }

        OptionUserImageBorder UserImageBorder { get; set; }

        bool UseImage { get; set; }

        IOptionImageViewModel Image { get; set; }

        string DisplayName { get; set; }

        string Email { get; set; }

        string Initials { get; set; }

        /// <summary>
        /// Reuses OptionImageSize, whose members carry pixel values such as Medium = 32. Its zero
        /// value is Undefined, also named None and Automatic.
        /// </summary>
        OptionImageSize InitialsSize { get; set; }

        /// <summary>
        /// This Color is System.Drawing.Color, taken from the using directive, not the WPF media
        /// colour type.
        /// </summary>
        Color InitialsBackground { get; set; }

        Color InitialsForeground { get; set; }
    }
}
