/*
 * Serves the static WindowTab operations inside OblaLio's process: creating custom window tabs,
 * reading the active tab, listing tabs per command, and relaying active-tab changes. Each query
 * runs through RemoteStatic.Result with an access level and a thread choice. One shared
 * ActiveTabChangedForwarder connects add-in event shims to the application's
 * ActiveCustomWindowChanged event.
 */
using OblaLio.Api.V19.Internal;
using OblaLio.UICommands;
using System;
using System.Linq;

namespace OblaLio.Api.V19
{
    internal class WindowTabStatic : RemoteStatic
    {
        public void Add_ActiveTabChanged(EventHandlerShim<EventArgs> handler)
        {
            ActiveTabChanged.AddShim(handler);
        }
        public void Remove_ActiveTabChanged(EventHandlerShim<EventArgs> handler)
        {
            ActiveTabChanged.RemoveShim(handler);
        }
        /// <summary>
        /// Created on first access and shared statically, so add and remove calls reach the same
        /// forwarder.
        /// </summary>
        static ActiveTabChangedForwarder activeTabChangedForwarder;
        static ActiveTabChangedForwarder ActiveTabChanged
        {
            get { return activeTabChangedForwarder ?? (activeTabChangedForwarder = new ActiveTabChangedForwarder()); }
        }
        private class ActiveTabChangedForwarder : EventForwarder<object, EventHandlerArgs<EventArgs>>
        {
            protected override void AddHandler()
            {
                ApplicationManager.Application.ActiveCustomWindowChanged += HandleEvent;
            }
            protected override void RemoveHandler()
            {
                ApplicationManager.Application.ActiveCustomWindowChanged -= HandleEvent;
            }
            private void HandleEvent(object sender, EventArgs args)
            {
                // OblaLio's sender and args are dropped, and shims receive typeof(WindowTab) and
                // EventArgs.Empty instead.
                ForwardEvent(new EventHandlerArgs<EventArgs>(typeof(WindowTab), EventArgs.Empty));
            }
        }
        static WindowTabStatic instance;
        public static WindowTabStatic Instance
        {
            get { return instance ?? (instance = SingleCall.Create<WindowTabStatic>()); }
        }
        public WindowTab Create(Command command, ControlCaddy caddy, WindowTabHandler handler)
        {
            // Creating a tab writes application state, so it runs on the main thread with
            // PermittedWrite access; the CustomWindowHandler wrapper also sponsors the handler's
            // lease.
            return Result<WindowTab>(Access.PermittedWrite, UseThread.Main, delegate
            {
                var control = caddy.ToControl();
                return WindowTab.Wrap(ApplicationManager.Application.CreateCustomWindow(Command.Unwrap("command", command), control, new CustomWindowHandler(handler)));
            });
        }
        public WindowTab ActiveTab
        {
            get { return Result<WindowTab>(Access.Read, UseThread.Any, delegate { return WindowTab.Wrap(ApplicationManager.Application.ActiveCustomWindow); }); }
        }
        public System.Collections.Generic.ICollection<WindowTab> GetTabs(Command command)
        {
            return Result<System.Collections.Generic.IList<WindowTab>>(Access.Read, UseThread.Any, delegate
            {
                UICommand uiCommand = Command.Unwrap("command", command);
                // Keeps the windows whose UICommand equals the given command's; for example, three
                // open windows with two from that command give two tabs.
                return WindowTab.Wrap(ApplicationManager.Application.CustomWindows.
                    Where((item) => UICommandManager.Instance.GetUICommand(item) == uiCommand).ToArray());
            });
        }
    }
}
