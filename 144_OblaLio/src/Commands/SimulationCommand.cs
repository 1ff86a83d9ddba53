/*
 * Five journaled commands carry changes to deviation-analysis options: sampling mode, sampling
 * percentage, sampling length, default graphics mode and inside color. Each static Execute wraps
 * its arguments in a command and hands it to Session.Current.ExecuteCommand. Each Apply forwards
 * those arguments unchanged to the matching handler on the AnalysisToolsOptionsPanel singleton.
 * The commands do nothing in Prepare, Complete or Finally, never report themselves aborted, and
 * write their values as plain text in Signature.
 */
using OblaLio.UserInterface;
using OblaLio.UICommands;


namespace OblaLio.Commands
{
    public class DeviationSamplingModeCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// Both the new and the old mode are passed to the panel handler, and both appear in the
        /// signature.
        /// </summary>
        private AnalysisDeviationSamplingMode newMode;
        private AnalysisDeviationSamplingMode oldMode;
        /// <summary>
        /// Passed through to the panel handler but left out of the signature, so the journal text
        /// does not record it.
        /// </summary>
        private bool updateControl;

        public static bool Execute(AnalysisDeviationSamplingMode newMode, AnalysisDeviationSamplingMode oldMode, bool updateControl)
        {
            return Session.Current.ExecuteCommand(new DeviationSamplingModeCommand(newMode, oldMode, updateControl));
        }

        public DeviationSamplingModeCommand(AnalysisDeviationSamplingMode newMode, AnalysisDeviationSamplingMode oldMode, bool updateControl)
        {
            this.newMode = newMode;
            this.oldMode = oldMode;
            this.updateControl = updateControl;
        }

        public string Name
        {
            get { return "DeviationSamplingMode"; }
        }

        public void Prepare() { }

        public void Apply()
        {
            AnalysisToolsOptionsPanel.Instance.OnDeviationSamplingModeChanged(newMode, oldMode, updateControl);
        }

        public void Finally(bool succeeded) { }
        public void Complete() { }

        public bool IsAborted { get { return false; } }

        public string Signature
        {
            get
            {
                // Example: the two modes are journaled as their enum names separated by one space,
                // with the new mode first.
                return string.Format("{0} {1}", newMode.ToString(), oldMode.ToString());
            }
        }
        public bool IsJournaledBeforeExecuted { get => true; }
    }

    public class DeviationSamplingPercentageCommand : ICommand, IJournalCommand
    {
        private double percentage;
        /// <summary>
        /// Passed through to the panel but not journaled; only the percentage reaches the
        /// signature.
        /// </summary>
        private bool updateControl;

        public static bool Execute(double percentage, bool updateControl)
        {
            return Session.Current.ExecuteCommand(new DeviationSamplingPercentageCommand(percentage, updateControl));
        }

        public DeviationSamplingPercentageCommand(double percentage, bool updateControl)
        {
            this.percentage = percentage;
            this.updateControl = updateControl;
        }

        public string Name
        {
            // The same name is returned by DeviationSamplingLengthCommand, so both sampling-step
            // commands show the same text.
            get { return "DeviationSamplingStep"; }
        }

        public void Prepare() { }

        public void Apply()
        {
            AnalysisToolsOptionsPanel.Instance.OnDeviationSamplingPercentageChanged(percentage, updateControl);
        }

        public void Finally(bool succeeded) { }
        public void Complete() { }

        public bool IsAborted { get { return false; } }

        public string Signature
        {
            get
            {
                return percentage.ToString();
            }
        }
        public bool IsJournaledBeforeExecuted { get => true; }
    }

    public class DeviationSamplingLengthCommand : ICommand, IJournalCommand
    {
        private double length;
        /// <summary>
        /// Passed through to the panel but not journaled; only the length reaches the signature.
        /// </summary>
        private bool updateControl;

        public static bool Execute(double length, bool updateControl)
        {
            return Session.Current.ExecuteCommand(new DeviationSamplingLengthCommand(length, updateControl));
        }

        public DeviationSamplingLengthCommand(double length, bool updateControl)
        {
            this.length = length;
            this.updateControl = updateControl;
        }

        public string Name
        {
            get { return "DeviationSamplingStep"; }
        }

        public void Prepare() { }

        public void Apply()
        {
            AnalysisToolsOptionsPanel.Instance.OnDeviationSamplingLengthChanged(length, updateControl);
        }

        public void Finally(bool succeeded) { }
        public void Complete() { }

        public bool IsAborted { get { return false; } }

        public string Signature
        {
            get
            {
                return length.ToString();
            }
        }
        public bool IsJournaledBeforeExecuted { get => true; }
    }

    public class DeviationGraphicsCommand : ICommand, IJournalCommand
    {
        private AnalysisDeviationGraphicsMode graphics;
        private bool updateControl;

        public static bool Execute(AnalysisDeviationGraphicsMode graphics, bool updateControl)
        {
            return Session.Current.ExecuteCommand(new DeviationGraphicsCommand(graphics, updateControl));
        }

        /// <summary>
        /// Private: instances are created only through Execute.
        /// </summary>
        private DeviationGraphicsCommand(AnalysisDeviationGraphicsMode graphics, bool updateControl)
        {
            this.graphics = graphics;
            this.updateControl = updateControl;
        }

        public string Name
        {
            get { return "DeviationGraphics"; }
        }

        public void Prepare() { }

        public void Apply()
        {
            AnalysisToolsOptionsPanel.Instance.OnDeviationDefaultGraphicsChanged(graphics, updateControl);
        }

        public void Finally(bool succeeded) { }
        public void Complete() { }

        public bool IsAborted { get { return false; } }

        public string Signature
        {
            get
            {
                // The graphics mode is journaled by its enum name; updateControl is not recorded.
                return graphics.ToString();
            }
        }
        public bool IsJournaledBeforeExecuted { get => true; }
    }

    public class DeviationInsideColorCommand : ICommand, IJournalCommand
    {
        private IInteractionWindow window;
        private System.Drawing.Color color;

        public static bool Execute(IInteractionWindow window, System.Drawing.Color color)
        {
            return Session.Current.ExecuteCommand(new DeviationInsideColorCommand(window, color));
        }

        /// <summary>
        /// Private: instances are created only through Execute.
        /// </summary>
        private DeviationInsideColorCommand(IInteractionWindow window, System.Drawing.Color color)
        {
            this.window = window;
            this.color = color;
        }

        public string Name
        {
            get { return "DeviationInsideColor"; }
        }

        public void Prepare() { }

        public void Apply()
        {
            AnalysisToolsOptionsPanel.Instance.OnDeviationInsideColorChanged(color);
        }

        public void Finally(bool succeeded) { }
        public void Complete() { }

        public bool IsAborted { get { return false; } }

        public string Signature
        {
            get
            {
                // ToArgb returns a signed int, and the cast to uint keeps colors with full alpha
                // positive. Example: opaque red, ARGB 0xFFFF0000, is journaled as 4294901760
                // instead of -65536.
                return ((uint) color.ToArgb()).ToString();
            }
        }
        public bool IsJournaledBeforeExecuted { get => true; }
    }

}
