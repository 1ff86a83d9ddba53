/*
 * Forwards a window tool's hint, selection filtering, escape handling, tool guide setup and
 * options setup to one handler object, and adds tool-level behaviour on top. The generic subclass
 * only re-types the Handler property, so derived tools reach their own handler type without casts.
 * Enabling the tool enables the handler and pushes the tool onto the window's selection
 * post-filter stack; disabling reverses both. The handler must be assigned before the forwarding
 * members are used, because they call it without a null check.
 */
using OblaLio.UICommands;
using System;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
  public abstract class BaseTool<THandler> : BaseTool where THandler : BaseToolHandler
  {
    protected BaseTool(IInteractionWindow window)
      : base(window)
    {
    }

    /// <summary>
    /// Hides the base Handler with a typed view. The getter casts the stored handler to THandler,
    /// so it throws InvalidCastException if a handler of another type was assigned through the base
    /// property.
    /// </summary>
    protected new THandler Handler
    {
      get
      {
        return (THandler) base.Handler;
      }
      set
      {
        base.Handler = (BaseToolHandler) value;
      }
    }
  }

    public abstract class BaseTool : WindowTool, IHasToolHints, IHasToolOptions, IToolGuide, ISelectionPostFilter, ISupportToolComplete
    {
        private BaseToolHandler handler;
        /// <summary>
        /// Set by the SetFlag scope around PushSelectionPostFilter, so any IsValid call made during
        /// that push passes true as the handler's initializing argument.
        /// </summary>
        private readonly Flag creatingSelectionFilter = (Flag)false;

        protected BaseTool(IInteractionWindow window)
          : base(window)
        {
        }

        protected BaseToolHandler Handler
        {
            get
            {
                return this.handler;
            }
            set
            {
                this.handler = value;
            }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning early on an unchanged value keeps pushes and pops paired, so the
                // filter is never pushed twice or popped without a push.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;

                // The handler follows the tool's state and is switched only after the base state
                // has changed.
                this.EnableHandler((IInteractionHandler)this.handler, value);

                IInteractionWindow window = Window;
                // The window must implement IHasSelectionPostFilters, or the casts below throw.
                if (value)
                {
                    using (new SetFlag(this.creatingSelectionFilter, true, true))
                        ((IHasSelectionPostFilters)window).PushSelectionPostFilter((ISelectionPostFilter)this, true);
                }
                else
                {
                    ((IHasSelectionPostFilters)window).PopSelectionPostFilter((ISelectionPostFilter)this, true);
                }
            }
        }

        public override bool CancelInteraction()
        {
            // The base cancel and the handler's escape processing both run every time. The result
            // is true if either reports a cancel; for example, base false and handler true gives
            // true.
            bool cancelled = base.CancelInteraction();
            if (this.handler.ProcessEscape())
                cancelled = true;
            return cancelled;
        }

        string IHasToolHints.Hint
        {
            get
            {
                return this.handler.Hint;
            }
        }

        bool ISelectionPostFilter.IsValid(OblaLio.IEvaluation target, bool preselection)
        {
            return this.handler.IsValid(target, preselection, (bool)this.creatingSelectionFilter);
        }

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            Handler.InitializeToolGuideDialog(dialog);
        }

        /// <summary>
        /// Always false, so the tool guide is never reported as locked.
        /// </summary>
        bool IToolGuide.Locked
        {
            get
            {
                return false;
            }
        }

        public event EventHandler Reset;

        public void ResetToolGuide()
        {
            if (this.Reset == null)
                return;
            this.Reset((object)this, EventArgs.Empty);
        }

        UserControl IHasToolOptions.OptionsPanel
        {
            get
            {
                return null;
            }
        }

        public virtual string OptionsPanelName
        {
            get
            {
                return string.Empty;
            }
        }

        public event EventHandler PanelChanged;

        private void OnPanelChanged(EventArgs e)
        {
            if (this.PanelChanged == null)
                return;
            this.PanelChanged((object)this, e);
        }

        /// <summary>
        /// Completion needs a command name and an enabled command. An empty name gives false
        /// without asking the UICommandManager.
        /// </summary>
        bool ISupportToolComplete.CanComplete
        {
            get
            {
                string completeCommandNameInternal = CompleteCommandNameInternal;
                if (!string.IsNullOrEmpty(completeCommandNameInternal))
                    return UICommandManager.Instance.IsUICommandEnabled(completeCommandNameInternal, true);
                return false;
            }
        }

        void ISupportToolComplete.Complete()
        {
            string completeCommandNameInternal = CompleteCommandNameInternal;
            if (string.IsNullOrEmpty(completeCommandNameInternal))
                return;
            UICommandManager.Instance.ExecuteUICommand(completeCommandNameInternal, false);
        }

        string ISupportToolComplete.CompleteCommandName
        {
            get
            {
                return this.CompleteCommandNameInternal;
            }
        }

        /// <summary>
        /// Derived tools override this to name their completion command; the default empty string
        /// turns completion off.
        /// </summary>
        protected virtual string CompleteCommandNameInternal
        {
            get
            {
                return string.Empty;
            }
        }

        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            handler.InitializeToolOptions(optionsPanel, enable);
        }
    }
}
