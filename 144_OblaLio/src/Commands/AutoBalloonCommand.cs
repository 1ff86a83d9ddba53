using System;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Balloons every component of the picked (or selected) drawing view that its bill of
    /// materials lists and no balloon shows yet, as one command: the balloon job given (item
    /// number, part number, or item number and quantity) does the work in the window.
    /// </summary>
    public sealed class AutoBalloonCommand : WindowCommand, ICommand
    {
        private readonly Action<IInteractionWindow> autoBalloon;

        public static bool Execute(IInteractionWindow window, Action<IInteractionWindow> autoBalloon)
        {
            return Session.Current.ExecuteCommand(new AutoBalloonCommand(window, autoBalloon));
        }

        public AutoBalloonCommand(IInteractionWindow window, Action<IInteractionWindow> autoBalloon)
            : base(window)
        {
            Argument.IsNotNull("autoBalloon", autoBalloon);
            this.autoBalloon = autoBalloon;
        }

        public string Name
        {
            get { return "Auto Balloon"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            autoBalloon(Window);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
