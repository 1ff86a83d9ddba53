/*
 * Connects a step-by-step tool guide to a handler that does the tool's work inside an interaction
 * window. Enabling the tool turns on the handler, attaches this instance's handlers to the shared
 * guide buttons, subscribes to preselection changes and pushes the tool as a selection post
 * filter; disabling undoes each of these. Pressing a guide button sets the handler's current step,
 * and each button's Update event enables and checks it from the handler's state. The buttons are
 * static, built once by the static constructor and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.UICommands;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    internal class TracelinesTool : WindowTool, ITracelinesTool, ISelectionPostFilter, IHasToolHints, IToolGuide
    {
        private readonly TracelinesToolHandler handler;

        public TracelinesTool(IInteractionWindow window) : base(window)
            => handler = new TracelinesToolHandler(window);

        /// <summary>
        /// Once the tool is pushed as a selection post filter, the window can ask this method
        /// whether a target is acceptable, and the handler decides.
        /// </summary>
        public bool IsValid(OblaLio.IEvaluation target, bool preselection)
            => handler.IsValid(target, preselection);

        string IHasToolHints.Hint => this.handler.Hint;

        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The two reference-selection buttons form one group and the Complete button forms
            // another; both arrays come from the static constructor.
            dialog.AddButtonGroup(TracelinesTool.selectReferences, 2, 1);
            dialog.AddButtonGroup(TracelinesTool.complete, 1, 1);
        }

        public bool Locked => false;

        public event EventHandler Reset;

        public void ResetToolGuide()
            => Reset?.Invoke(this, EventArgs.Empty);

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                // Guard against repeated sets: SetCommandHandlers and the window subscriptions use
                // +=, so enabling twice would attach duplicate handlers and each button press
                // would run twice.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                // The base flag, the handler and the button handlers are switched before the
                // window checks below, so an early return there skips only the window
                // subscription.
                this.EnableHandler(this.handler, value);
                this.SetCommandHandlers(value);
                if (value)
                {
                    if (InteractionWindow.ActiveWindow != null)
                    {
                        if (this.Window != null)
                        {
                            // The handler then receives every preselection change through
                            // PreselectionChanged for as long as the tool stays enabled.
                            this.Window.PreselectionChanged += new EventHandler(this.PreselectionChanged);
                            this.Window.PushSelectionPostFilter((ISelectionPostFilter)this, true);
                        }
                        else
                            return;
                    }
                }
                else
                {
                    if (InteractionWindow.ActiveWindow == null)
                        return;
                    if (this.Window != null)
                    {
                        // A new delegate to the same method and target compares equal, so this
                        // removes the one added on enable.
                        this.Window.PreselectionChanged -= new EventHandler(this.PreselectionChanged);
                        this.Window.PopSelectionPostFilter((ISelectionPostFilter)this, true);
                    }
                    else
                        return;
                }
            }
        }

        /// <summary>
        /// The commands are static and shared, so each enabled instance adds its own handlers to
        /// them; the IsActive checks inside those handlers make an inactive instance ignore the
        /// events.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            foreach (UICommand command in TracelinesTool.toolGuideCommands)
            {
                if (add)
                {
                    command.Execute += new UICommandEventHandler(this.TracelinesToolStep_Execute);
                    command.Update += new EventHandler(this.TracelinesToolStep_Update);
                    command.ChangeLanguage += new UICommandEventHandler(this.TracelinesToolStep_ChangeLanguage);
                }
                else
                {
                    command.Execute -= new UICommandEventHandler(this.TracelinesToolStep_Execute);
                    command.Update -= new EventHandler(this.TracelinesToolStep_Update);
                    command.ChangeLanguage -= new UICommandEventHandler(this.TracelinesToolStep_ChangeLanguage);
                }
            }
        }

        private void TracelinesToolStep_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;
            // The Tag holds the TracelinesToolStep that the static constructor assigned, so a
            // button press moves the handler directly to that step.
            this.handler.Step = (TracelinesToolStep)((UICommand)sender).Tag;
        }

        private void TracelinesToolStep_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;
            UICommand command = (UICommand)sender;
            if (!(command.Tag is TracelinesToolStep))
                return;
            TracelinesToolStep tag = (TracelinesToolStep)command.Tag;
            // Select1stReference is always enabled, while the other two buttons depend on flags
            // the handler exposes. Whichever button matches the handler's current step is shown as
            // checked.
            switch (tag)
            {
                case TracelinesToolStep.Select1stReference:
                    command.Enabled = true;
                    command.Checked = this.handler.Step == tag;
                    break;

                case TracelinesToolStep.Select2stReference:
                    command.Enabled = this.handler.IsSelect2stReferenceButtonAllowed;
                    command.Checked = this.handler.Step == tag;
                    break;

                case TracelinesToolStep.Complete:
                    command.Enabled = this.handler.IsCompleteButtonAllowed;
                    command.Checked = this.handler.Step == tag;
                    break;
            }
        }

        private void TracelinesToolStep_ChangeLanguage(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;
            UICommand command = (UICommand)sender;
            if (!(command.Tag is TracelinesToolStep))
                return;
            TracelinesToolStep tag = (TracelinesToolStep)command.Tag;
            switch (tag)
            {
                // The labels are read from the resources again, so after a language change the
                // buttons show text in the new culture.
                case TracelinesToolStep.Select1stReference:
                    command.Text = Properties.Resources.TracelinesToolSelect1stReference;
                    command.Hint = Properties.Resources.TracelinesToolSelect1stReferenceHint;
                    break;

                case TracelinesToolStep.Select2stReference:
                    command.Text = Properties.Resources.TracelinesToolSelect2ndReference;
                    command.Hint = Properties.Resources.TracelinesToolSelect2ndReferenceHint;
                    break;

                case TracelinesToolStep.Complete:
                    command.Text = Properties.Resources.TracelinesToolComplete;
                    command.Hint = Properties.Resources.TracelinesToolCompleteHint;
                    break;
            }
        }

        /// <summary>
        /// Copies the current context's preselection into the handler each time the window reports
        /// a change.
        /// </summary>
        private void PreselectionChanged(object sender, EventArgs e)
            => this.handler.CurrentContextPreselection = this.CurrentContext.Preselection;

        public void Abort()
            => this.handler.AbortTool();

        private static List<UICommand> commands = new List<UICommand>();
        private static List<UICommand> toolGuideCommands = new List<UICommand>();
        private static UICommand[] selectReferences;
        private static UICommand[] complete;

        /// <summary>
        /// Runs once for the type, so every tool instance shares these same UICommand objects along
        /// with their Text, Hint and Tag values.
        /// </summary>
        static TracelinesTool()
        {
            selectReferences = new UICommand[]
            {
                new UICommand()
                {
                    CommandName = "TracelinesToolSelect1stReference",
                    Image = Properties.ImageResources.TracelineReference1,
                    Text = Properties.Resources.TracelinesToolSelect1stReference,
                    Hint = Properties.Resources.TracelinesToolSelect1stReferenceHint,
                    Tag = TracelinesToolStep.Select1stReference
                },
                new UICommand()
                {
                    CommandName = "TracelinesToolSelect2stReference",
                    Image = Properties.ImageResources.TracelineReference2,
                    Text = Properties.Resources.TracelinesToolSelect2ndReference,
                    Hint = Properties.Resources.TracelinesToolSelect2ndReferenceHint,
                    Tag = TracelinesToolStep.Select2stReference
                }
            };
            // toolGuideCommands ends up holding both reference buttons followed by Complete, and
            // SetCommandHandlers walks this list to add or remove handlers.
            toolGuideCommands.AddRange(selectReferences);

            complete = new UICommand[]
            {
                new UICommand()
                {
                    CommandName = "TracelinesToolComplete",
                    Image = Properties.ImageResources.Complete32,
                    Text = Properties.Resources.TracelinesToolComplete,
                    Hint = Properties.Resources.TracelinesToolCompleteHint,
                    Tag = TracelinesToolStep.Complete
                }
            };
            toolGuideCommands.AddRange(complete);
        }
    }
}
