using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for any option which will show a Barycentric Triangle control.
    /// </summary>
    public interface IOptionBarycentricTriangleViewModel : IOptionBaseViewModel, IBaseDisplayValueViewModel
    {
        /// <summary>
        /// Gets or sets the tuple that contains each option value.
        /// </summary>
        System.Tuple<double, double, double> Value { get; set; }

        /// <summary>
        /// Gets or sets the option bound to the first element of the Value.
        /// </summary>
        IOptionBaseViewModel Value1Option { get; set; }

        /// <summary>
        /// Gets or sets the option bound to the second element of the Value.
        /// </summary>
        IOptionBaseViewModel Value2Option { get; set; }

        /// <summary>
        /// Gets or sets the option bound to the third element of the Value.
        /// </summary>
        IOptionBaseViewModel Value3Option { get; set; }

        /// <summary>
        /// Gets or sets the orientation of the Barycentric Triangle item within the option.
        /// </summary>
        OptionLayoutOrientation ContentOrientation { get; set; }
    }
}
