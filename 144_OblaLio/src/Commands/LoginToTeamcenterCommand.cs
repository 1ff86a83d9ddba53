/*
 * Packages a Teamcenter login as a journal-replayable, interruptible window command. The static
 * Execute builds the command for the active window and passes it to the current session, and Apply
 * starts Login, on a new thread normally and on the calling thread while a journal is running. A
 * user and connection can be given through the second constructor; the other ICommand steps do
 * nothing.
 */
namespace OblaLio.Commands
{
    using System.Threading;
    using OblaLio.Journal;
    using OblaLio.Properties;
    using OblaLio.UserInterface;
    using MELMEDEX.CAD.Teamcenter.DataStructure;

    using MELMEDEX.CAD.Teamcenter;
    using MELMEDEX.CAD.Teamcenter.Configuration;
    using OblaLio;

    public sealed class LoginToTeamcenterCommand : WindowCommand, ICommand, ICommandBase, ICommandReplayable, IJournalCommand, ICustomInterruptibleCommand
    {
        private User tcUser;
        private MELMEDEX.CAD.Teamcenter.Connection tcConnection;

        public string UserName;
        public string Password;
        public string Group;
        public string Role;
        public string Locale;
        public string ServerPath;
        public string SSLCACertificateFile;

        public static bool Execute(IInteractionWindow window)
        {
            if (window != null)
            {
                IDocument activeDocument = window.Document;
            }
            return true;
        }

        public static bool Execute()
        {
            LoginToTeamcenterCommand command = new LoginToTeamcenterCommand(InteractionWindow.ActiveWindow);
            // Returns whatever the session's ExecuteCommand reports for the new command.
            return Session.Current.ExecuteCommand(command);
        }

        public string Discriminator = "MelmedexWBPlugInTC";
        public LoginToTeamcenterCommand(IInteractionWindow window)
          : base(window)
        {
        }

        /// <summary>
        /// Keeps the given user and connection in private fields; the window-only constructor
        /// leaves both null.
        /// </summary>
        public LoginToTeamcenterCommand(IInteractionWindow window, User user, MELMEDEX.CAD.Teamcenter.Connection connection)
            : base(window)
        {
            this.tcUser = user;
            this.tcConnection = connection;
        }

        public void Login()
        {
        }

        // ICommand Members
        public static string CommandName
        {
            get
            {
                return "LoginToTeamcenter";
            }
        }

        /// <summary>
        /// Same fixed value as the static CommandName, so an instance and its type report one name.
        /// </summary>
        public string Name
        {
            get
            {
                return LoginToTeamcenterCommand.CommandName;
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // While a journal is running Login runs inline and Apply returns after it finishes;
            // otherwise Apply starts it on a new thread and returns at once without waiting for
            // it.
            if (!JournalManager.Instance.IsJournalRunning)
            {
                Thread backgroundThread = new Thread(this.Login);
                backgroundThread.Start();
            }
            else
            {
                this.Login();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public string Signature
        {
            get
            {
                return "";
            }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return false; }
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            return null;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return null;
        }

        bool ICustomInterruptibleCommand.CanInterrupt
        {
            get
            {
                // Explicit interface member, so it is reachable only through an
                // ICustomInterruptibleCommand reference.
                return true;
            }
        }
    }
}
