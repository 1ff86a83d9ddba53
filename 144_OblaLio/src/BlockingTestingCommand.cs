using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Runs the named blocking tests in the window's root part, one after the other, keeping each
    /// test's shape and blocking to look at, and reports how many failed.
    /// </summary>
    public sealed class BlockingTestingCommand : WindowCommand, ICommand
    {
        private readonly ICollection<string> testNames;
        private readonly bool createLogFile;

        public BlockingTestingCommand(IInteractionWindow window, ICollection<string> testNames, bool createLogFile)
            : base(window)
        {
            this.testNames = (testNames ?? new List<string>()).Where(n => !string.IsNullOrEmpty(n)).ToList();
            this.createLogFile = createLogFile;
        }

        /// <summary>The number of tests that failed, once the command has run.</summary>
        public int FailedCount { get; private set; }

        public string Name
        {
            get { return "Blocking Tests"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IPart rootPart = CurrentPartHelper.GetRootPart(Window);
            FailedCount = testNames.Count(name => !BlkTestingHelper.RunTest(rootPart, name, createLogFile, true, false));
            if (testNames.Count < 2)
                return;
            if (FailedCount == 0)
                Session.Current.StatusQueue.ReportStatus("All tests passed.", StatusMessageType.Information);
            else if (FailedCount == 1)
                Session.Current.StatusQueue.ReportStatus("1 test failed.", StatusMessageType.Error);
            else
                Session.Current.StatusQueue.ReportStatus(FailedCount + " tests failed.", StatusMessageType.Error);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
