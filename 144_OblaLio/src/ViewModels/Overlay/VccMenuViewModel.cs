/*
 * Registers placeholder UI commands for a radial view-cube menu, with toolkit image keys on four
 * of them, and holds two bindable collections of radial buttons. Options adds no data of its own
 * and returns Views.
 */
using System.Collections.ObjectModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Contexts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;
using RalvoLio.ViewModels.Overlay;
using OblaLio.AddInLibrary;
using OblaLio.ViewModels.Toolkit;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Brushes = System.Windows.Media.Brushes;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using Control = System.Windows.Controls.Control;
using Image = System.Windows.Controls.Image;
using DrawingColor = System.Drawing.Color;
using Point = System.Windows.Point;
using OptionBaseViewModel = Melmedex.Toolkit.Wpf.ViewModels.Options.OptionBaseViewModel;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// For sample - CircularButtonMenu client outside VCC
    /// This represents the majority of the View Cube settings whereas AvailableViewCube... in the IHostWindowViewModel is a 
    /// repeat but opened for other Tools
    /// </summary>
    internal class VccMenuViewModel: OptionBaseViewModel, IVccMenuViewModel, IRadialMenuViewModel
    {
        #region Overlay constructors

        /// <summary>
        /// The static constructor runs once, before the type is first used, so these commands exist
        /// before any instance or binding looks them up by name.
        /// </summary>
        static VccMenuViewModel()
        {
            UICommandHelper.CreateTemporaryCommand("HomeOptions", "Home View Settings").ToolkitImageResource = "HomeIcon";
            UICommandHelper.CreateTemporaryCommand("DefaultViews", "Default Views").ToolkitImageResource = "BoxIsometricIconWithOutline";
            UICommandHelper.CreateTemporaryCommand("RenderingOptions", "Rendering Style").ToolkitImageResource = "HatchedSpereIcon2";
            UICommandHelper.CreateTemporaryCommand("StyleOptions", "Style Override").ToolkitImageResource = "BoxSemiTransparentIcon";
            // This command gets no toolkit image resource, unlike the four above it.
            UICommandHelper.CreateTemporaryCommand("OrientationsEmptyCommand");
             }

        #endregion

        #region overlay properties

        ObservableCollection<IRadialButtonViewModel> _Views;
        /// <summary>
        /// Replacing the whole collection goes through SetProperty so that bindings can be told;
        /// changes to items inside it are reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<IRadialButtonViewModel> Views
        {
            get { return _Views; }
            set { SetProperty(ref _Views, value); }
        }

        ObservableCollection<IRadialButtonViewModel> _Actions;
        public ObservableCollection<IRadialButtonViewModel> Actions
        {
            get { return _Actions; }
            set { SetProperty(ref _Actions, value); }
        }

        /// <summary>
        /// Options has no backing field: it reads Views on each access, so both names always refer
        /// to the same collection object.
        /// </summary>
        public ObservableCollection<IRadialButtonViewModel> Options => Views;

        #endregion

    }

}
