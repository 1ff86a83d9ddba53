/*
 * Turns each change to a deviation analysis option into a journaled command: one class per
 * setting, plus one that swaps source and target. Each class has a private constructor, so callers
 * use its static Execute. Execute stores the argument values in a new instance, passes it to
 * Session.Current.ExecuteCommand and returns that call's result. Of the ICommand steps, only Apply
 * does anything: it forwards the stored values to the shared AnalysisToolsOptionsPanel.Instance.
 * Every Prepare, Finally and Complete body is empty and IsAborted is always false. For the
 * journal, each class gives a fixed Name and builds its Signature from the stored value, and every
 * class returns true for IsJournaledBeforeExecuted.
 */
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Holds one colour and hands it to the panel's OnDeviationOutsideColorChanged when the session
    /// applies the command.
    /// </summary>
    public class DeviationOutsideColorCommand : ICommand, IJournalCommand
    {
        private IInteractionWindow window;
        private Color color;

        /// <summary>
        /// Color is a struct, so the value is copied into the command here, and later changes to
        /// the caller's variable cannot reach it. The bool is whatever
        /// Session.Current.ExecuteCommand reports.
        /// </summary>
        public static bool Execute(IInteractionWindow window, Color color)
        {
            return Session.Current.ExecuteCommand(new DeviationOutsideColorCommand(window, color));
        }

        private DeviationOutsideColorCommand(IInteractionWindow window, Color color)
        {
            this.window = window;
            this.color = color;
        }

        public string Name
        {
            get { return "DeviationOutsideColor"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // This is the only step with an effect, and it always goes through the single panel
            // instance, not through the stored window.
            AnalysisToolsOptionsPanel.Instance.OnDeviationOutsideColorChanged(color);
        }

        public void Finally(bool succeeded)
        {
        }

        public void Complete()
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public string Signature
        {
            // Casting the signed ARGB int to uint keeps the journal text free of a minus sign. For
            // example, opaque red has ToArgb 0xFFFF0000, which is -65536 as an int, and it is
            // written as 4294901760. Because alpha is the top byte, every colour with alpha of 128
            // or more would otherwise print as negative.
            get { return ((uint)color.ToArgb()).ToString(); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }        
    }

    /// <summary>
    /// Same shape as the outside-colour command, but the colour goes to
    /// OnDeviationWithinToleranceColorChanged. Its Signature uses the same unsigned ARGB decimal
    /// form.
    /// </summary>
    public class DeviationWithinToleranceColorCommand : ICommand, IJournalCommand
    {
        private IInteractionWindow window;
        private Color color;

        public static bool Execute(IInteractionWindow window, Color color)
        {
            return Session.Current.ExecuteCommand(new DeviationWithinToleranceColorCommand(window, color));
        }

        private DeviationWithinToleranceColorCommand(IInteractionWindow window, Color color)
        {
            this.window = window;
            this.color = color;
        }

        public string Name
        {
            get { return "DeviationWithinToleranceColor"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            AnalysisToolsOptionsPanel.Instance.OnDeviationWithinToleranceColorChanged(color);
        }

        public void Finally(bool succeeded)
        {
        }

        public void Complete()
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public string Signature
        {
            get { return ((uint)color.ToArgb()).ToString(); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Carries a float transition and an updateControl flag, and passes both to the panel's
    /// OnDeviationColorTransitionChanged unchanged.
    /// </summary>
    public class DeviationColorTransitionCommand : ICommand, IJournalCommand
    {
        private float transition;
        private bool updateControl;

        /// <summary>
        /// The flag travels with the value to the panel handler; this class does not read or change
        /// it.
        /// </summary>
        public static bool Execute(float transition, bool updateControl)
        {
            return Session.Current.ExecuteCommand(new DeviationColorTransitionCommand(transition, updateControl));
        }

        private DeviationColorTransitionCommand(float transition, bool updateControl)
        {
            this.transition = transition;
            this.updateControl = updateControl;
        }

        public string Name
        {
            get { return "DeviationColorTransition"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            AnalysisToolsOptionsPanel.Instance.OnDeviationColorTransitionChanged(transition, updateControl);
        }

        public void Finally(bool succeeded)
        {
        }

        public void Complete()
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public string Signature
        {
            // The journal text is the float's default string form and leaves out updateControl. So
            // transition 0.5 gives the same Signature whether the flag was true or false.
            get { return transition.ToString(); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Like the transition command, but it holds a double tolerance for
    /// OnDeviationToleranceChanged.
    /// </summary>
    public class DeviationToleranceCommand : ICommand, IJournalCommand
    {
        private double tolerance;
        private bool updateControl;

        public static bool Execute(double tolerance, bool updateControl)
        {
            return Session.Current.ExecuteCommand(new DeviationToleranceCommand(tolerance, updateControl));
        }

        private DeviationToleranceCommand(double tolerance, bool updateControl)
        {
            this.tolerance = tolerance;
            this.updateControl = updateControl;
        }

        public string Name
        {
            get { return "DeviationTolerance"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            AnalysisToolsOptionsPanel.Instance.OnDeviationToleranceChanged(tolerance, updateControl);
        }

        public void Finally(bool succeeded)
        {
        }

        public void Complete()
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public string Signature
        {
            // Only tolerance appears here. For example, tolerance 0.1 yields the text from
            // double.ToString whatever updateControl was.
            get { return tolerance.ToString(); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Carries a show flag for sampling points and an updateControl flag, and sends both to
    /// OnDeviationShowSamplingPoints.
    /// </summary>
    public class DeviationShowSamplingPointsCommand : ICommand, IJournalCommand
    {
        private bool show;
        private bool updateControl;

        public static bool Execute(bool show, bool updateControl)
        {
            return Session.Current.ExecuteCommand(new DeviationShowSamplingPointsCommand(show, updateControl));
        }

        private DeviationShowSamplingPointsCommand(bool show, bool updateControl)
        {
            this.show = show;
            this.updateControl = updateControl;
        }

        public string Name
        {
            get { return "DeviationShowSamplingPoints"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            AnalysisToolsOptionsPanel.Instance.OnDeviationShowSamplingPoints(show, updateControl);
        }

        public void Finally(bool succeeded)
        {
        }
        
        public void Complete()
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public string Signature
        {
            // bool.ToString gives "True" or "False", so the journal holds one of only two
            // signatures for this command.
            get { return show.ToString(); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Holds a show flag and an updateControl flag for the panel's OnDeviationShowTargetChanged.
    /// </summary>
    public class DeviationShowTargetCommand : ICommand, IJournalCommand
    {
        private bool show;
        private bool updateControl;

        public static bool Execute(bool show, bool updateControl)
        {
            return Session.Current.ExecuteCommand(new DeviationShowTargetCommand(show, updateControl));
        }

        /// <summary>
        /// Execute passes its show argument in as the first parameter, and it is stored in the show
        /// field.
        /// </summary>
        private DeviationShowTargetCommand(bool transparent, bool updateControl)
        {
            this.show = transparent;
            this.updateControl = updateControl;
        }

        public string Name
        {
            get { return "DeviationShowTarget"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            AnalysisToolsOptionsPanel.Instance.OnDeviationShowTargetChanged(show, updateControl);
        }

        public void Finally(bool succeeded)
        {
        }

        public void Complete()
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public string Signature
        {
            // As with sampling points, the Signature is "True" or "False" from the show flag
            // alone.
            get { return show.ToString(); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Holds a transparent flag and an updateControl flag, and forwards them to
    /// OnDeviationTransparentTargetChanged in Apply.
    /// </summary>
    public class DeviationTransparentTargetCommand : ICommand, IJournalCommand
    {
        private bool transparent;
        private bool updateControl;

        public static bool Execute(bool transparent, bool updateControl)
        {
            return Session.Current.ExecuteCommand(new DeviationTransparentTargetCommand(transparent, updateControl));
        }

        private DeviationTransparentTargetCommand(bool transparent, bool updateControl)
        {
            this.transparent = transparent;
            this.updateControl = updateControl;
        }

        public string Name
        {
            get { return "DeviationTransparentTarget"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            AnalysisToolsOptionsPanel.Instance.OnDeviationTransparentTargetChanged(transparent, updateControl);
        }

        public void Finally(bool succeeded)
        {
        }

        public void Complete()
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public string Signature
        {
            // The journal records only the transparent flag, as "True" or "False".
            get { return transparent.ToString(); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Unlike the other commands, this one acts on the active tool rather than on the options
    /// panel.
    /// </summary>
    public class DeviationSwapSourceTargetCommand : ICommand, IJournalCommand
    {
        private bool reverse;
        private IInteractionContext currentContext;

        public static bool Execute(bool reverse, IInteractionContext currentContext)
        {
            return Session.Current.ExecuteCommand(new DeviationSwapSourceTargetCommand(reverse, currentContext));
        }

        private DeviationSwapSourceTargetCommand(bool reverse, IInteractionContext currentContext)
        {
            this.reverse = reverse;
            this.currentContext = currentContext;
        }

        public string Name
        {
            get { return "DeviationSwapSourceTarget"; }
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// The window is looked up when Apply runs, not when Execute was called, so the swap goes
        /// to whichever window is active at that moment.
        /// </summary>
        public void Apply()
        {
            var window = UserInterface.InteractionWindow.ActiveWindow;
            // The as cast yields null when the active tool is anything other than an
            // AnalysisDeviationTool.
            var tool = window.ActiveTool as AnalysisDeviationTool;
            // With any other tool active, Apply does nothing, yet the command still counts as
            // succeeded because IsAborted stays false.
            if (tool != null)
                tool.SwapSourceTarget(window, reverse);
        }

        public void Finally(bool succeeded)
        {
        }

        public void Complete()
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public string Signature
        {
            // Only the reverse flag goes into the journal, as "True" or "False".
            get { return reverse.ToString(); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }
}
