using System;
using System.ComponentModel;

namespace OblaLio.UICommands
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// Data of the manager's ComponentFormatText event: a handler may replace the text a bound control is about to
    /// show (the control's Tag holds "formattext").
    /// </summary>
    public class FormatTextEventArgs : EventArgs
    {
        public FormatTextEventArgs(UICommand command, IComponent component, string text)
        {
            this.Command = command;
            this.Component = component;
            this.Text = text;
        }

        public UICommand Command { get; private set; }

        public IComponent Component { get; private set; }

        public string Text { get; set; }
    }
}
