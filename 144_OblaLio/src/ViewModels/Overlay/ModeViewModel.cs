/*
 * Binds one command view model to a mode control location, with optional text and an enabled flag,
 * each exposed as a property that notifies only on a real change.
 */
using System.Linq.Expressions;
using System.Windows;
using RalvoLio.ViewModels;

namespace OblaLio.ViewModels.Overlay
{
    /// <inheritdoc/>
    public class ModeViewModel : BaseViewModel, IModeViewModel
    {

        private ICommandViewModel _Command;
        /// <inheritdoc/>
        public ModeViewModel(ModeControlLocation location, ICommandViewModel command)
        {

            // Assigning through the properties rather than the fields means notifications fire
            // during construction whenever the arguments differ from the defaults.
            Location = location;
            Command = command;
        }
        /// <inheritdoc/>
        public ICommandViewModel Command
        {
            get {
                return _Command;
            }
            set {
                // Commands are compared by reference, so replacing one with an equal but distinct
                // instance still notifies.
                if (_Command != value) {
                    _Command = value;
                    Notify(nameof(Command));
                }
            }
        }

        private ModeControlLocation _Location;

        /// <inheritdoc/>
        public ModeControlLocation Location
        {
            get {
                return _Location;
            }
            set {
                if (_Location != value) {
                    _Location = value;
                    Notify(nameof(Location));
                }
            }
        }

        private string _Text;

        /// <inheritdoc/>
        public string Text
        {
            get {
                return _Text;
            }
            set {
                if (_Text != value) {
                    _Text = value;
                    Notify(nameof(Text));
                }
            }
        }

        /// <summary>
        /// Enabled starts false and Text starts null until they are set; the constructor sets
        /// neither.
        /// </summary>
        private bool _Enabled;

        /// <inheritdoc/>
        public bool Enabled
        {
            get {
                return _Enabled;
            }
            set {
                if (_Enabled != value) {
                    _Enabled = value;
                    Notify(nameof(Enabled));
                }
            }
        }
    }
}
