/*
 * Holds the view-model state for one button in a radial menu. It is a toolkit option button built
 * from a command name. It adds two bindable properties: an angle, which starts at 30, and an image
 * source of any type. Both setters go through SetProperty.
 */
using System.Windows.Controls;
using OblaLio.ViewModels.Toolkit.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;



namespace OblaLio.ViewModels.Toolkit.Radial
{
    internal class MelmedexRadialButtonViewModel : MelmedexOptionButtonBaseViewModel, IRadialButtonViewModel
    {
        #region constructors

        /// <summary>
        /// Always passes the same fixed flags false, true, false to the base class, the same flags
        /// ToolGuidesViewModel uses for its buttons.
        /// </summary>
        public MelmedexRadialButtonViewModel(string commandName) :
            base(commandName, false, true, false)
        {
        }

        #endregion constructors

        #region fields

        private double _angle = 30;
        private object _imageSource;

        #endregion fields

        #region properties

        public double Angle
        {
            get
            {
                return _angle;
            }
            set
            {
                SetProperty(ref _angle, value);
            }
        }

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

        #endregion properties
    }
}
