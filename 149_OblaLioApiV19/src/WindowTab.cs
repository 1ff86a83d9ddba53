using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Api.V19.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// The WindowTab class represents a tab created with a <see cref="Window"/>.
    /// </summary>
    public class WindowTab : Tab
    {
        /// <summary>
        /// Occurs when the active tab has changed.
        /// </summary>
        public static event EventHandler<EventArgs> ActiveTabChanged
        {
            // Each add and remove creates a new shim around the handler. Removing a handler
            // depends on the shim or the static side matching by the wrapped delegate.
            add{ Static.Add_ActiveTabChanged(new EventHandlerShim<EventArgs>(value)); }
            remove { Static.Remove_ActiveTabChanged(new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Wraps an ICustomWindow. Instances come from the registered Creator, which is reached
        /// through Tab.Wrap.
        /// </summary>
        internal WindowTab(ICustomWindow subject)
            : base(subject)
        {
        }

        private ICustomWindow Subject { get { return Unwrap("this", this); } }

        /// <summary>
        /// Returns a single <see cref="WindowTab"/> for a given command and control.
        /// </summary>
        /// <param name="command">A command that <see cref="WindowTab"/> object should be added to.</param>
        /// <param name="control">A control that should be hosted in the <see cref="WindowTab"/> object.</param>
        /// <param name="handler">A handler that contains custom code for a tab.</param>
        /// <remarks>See <see cref="WindowTab"/> for an example.</remarks>
        public static WindowTab Create(Command command, Control control, WindowTabHandler handler)
        {
            Argument.ObjectIsNotNull("command", command);
            Argument.ObjectIsNotNull("control", control);
            
            // Command and control must not be null, but handler may be null, in which case a
            // default WindowTabHandler is used. The control is passed to the static side inside a
            // ControlCaddy.
            return Static.Create(command, OblaLio.Api.V19.Internal.ControlCaddy.FromControl(control), handler ?? new WindowTabHandler());
        }

        /// <summary>
        /// Returns the active <see cref="WindowTab"/> for the main interface window.
        /// </summary>
        /// <returns>The active <see cref="WindowTab"/> object for the main window.</returns>
        public static WindowTab ActiveTab
        {
            get { return Static.ActiveTab; }
        }

        /// <summary>
        /// Returns a list of tabs for a given command.
        /// </summary>
        /// <param name="command">The add-in command to get a list of tabs for.</param>
        /// <paramref>See <see cref="WindowTab"/> for an example.</paramref>
        /// <returns>A list of tabs that contains the <see cref="WindowTab"/> object with the specified <paramref name="command"/>.</returns>
        public static ICollection<WindowTab> GetTabs( Command command )
        {
            // Command is passed on without a null check here, unlike in Create.
            return Static.GetTabs(command);
        }


        #region Internal Static Members

        internal static WindowTab Wrap( ICustomWindow subject )
        {
            // The cast holds because the ICustomWindow creator below always builds a WindowTab.
            return (WindowTab)Tab.Wrap(subject);
        }

        internal static ICollection<WindowTab> Wrap( ICollection<ICustomWindow> subjects )
        {
            return OblaLio.Collections.CollectionHelper.ToArray( subjects , new Converter<ICustomWindow,WindowTab>(WindowTab.Wrap));
        }
 
        internal static IList<WindowTab> Wrap( IList<ICustomWindow> subjects )
        {
            return OblaLio.Collections.CollectionHelper.ToArray( subjects , new Converter<ICustomWindow,WindowTab>(WindowTab.Wrap));
        }
 
        internal static ICustomWindow Unwrap( string argName , WindowTab wrapper )
        {
            return (ICustomWindow) Tab.Unwrap( argName , wrapper );
        }

        internal static ICollection<ICustomWindow> Unwrap( string argName , ICollection<WindowTab> wrappers )
        {
            return OblaLio.Collections.CollectionHelper.ToArray( wrappers , delegate( WindowTab wrapper )
            {
                return Unwrap( argName , wrapper );
            } );
        }

        internal static IList<ICustomWindow> Unwrap( string argName , IList<WindowTab> wrappers )
        {
            return OblaLio.Collections.CollectionHelper.ToArray( wrappers , delegate( WindowTab wrapper )
            {
                return Unwrap( argName , wrapper );
            } );
        }

        #endregion

        #region Static WindowTabStatic Singleton

        /// <summary>
        /// All static operations go through the single WindowTabStatic instance.
        /// </summary>
        private static WindowTabStatic Static { get { return WindowTabStatic.Instance; } }

        #endregion

        #region Creator

        /// <summary>
        /// Registers this creator for ICustomWindow subjects. Tab.Wrap relies on it to produce
        /// WindowTab wrappers.
        /// </summary>
        [Extension(typeof(OblaLio.ICustomWindow))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new WindowTab((ICustomWindow)subject);
            }
        }

        #endregion
    }
}
