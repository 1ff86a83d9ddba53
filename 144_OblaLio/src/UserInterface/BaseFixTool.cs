/*
 * Window tool that hands its behavior to a handler of type T, built by reflection from the window.
 * Enabling the tool enables the handler and pushes the tool as a selection post-filter, which
 * answers through the handler's IsValid. Disabling it pops that filter. Navigation, zoom,
 * clipping, hints, options and escape handling are forwarded to the handler. Completion goes
 * through a UI command looked up by name.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal class BaseFixTool<T> : WindowTool, ISupportPreviousNext, ISupportClipView, ISupportToolComplete, ISelectionPostFilter, IHasToolHints, IToolGuide, IPickboxUpselectable, IHasToolOptions where T : BaseFixHandler
    {
        readonly Flag creatingSelectionFilter = false;
        readonly T handler;
        readonly BaseFixToolPickboxPlugin pickboxPlugin;
        string completeCommandName = "ToolGuideFixComplete";

        protected BaseFixTool(IInteractionWindow window) : base(window)
        {
            // T needs a public constructor that accepts the window; otherwise Activator throws.
            handler = Activator.CreateInstance(typeof(T), window) as T; 
            // Must follow handler creation because the plugin takes the handler and its pickbox
            // filter.
            pickboxPlugin = new BaseFixToolPickboxPlugin(this, handler, handler.PickBoxFilter);
            RegisterPlugin(pickboxPlugin);
        }

        public T Handler { get { return handler; } }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Acting only on an actual change keeps each filter push matched by one pop.
                if (value != IsEnabled)
                {
                    base.IsEnabled = value;
                    EnableHandler(handler, value);
                    if (value)
                    {
                        // The flag stays set while the filter is pushed, so IsValid accepts every
                        // item during the push instead of consulting the handler.
                        using (new SetFlag(creatingSelectionFilter, true, true))
                        {
                            Window.PushSelectionPostFilter(this, true);
                        }
                    }
                    else
                    {
                        Window.PopSelectionPostFilter(this, true);
                    }
                }
            }
        }

        public override void Initialize()
        {
            handler.Initialize();

            // Refilters the current selection against the now-initialized handler with selection
            // validation suspended.
            using (new SetFlag(OblaLio.Commands.SetSelectionCommand.SuspendValidation, true, true))
            {
                Window.RefilterSelection();
            }
        }


        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.None; }
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.ThreeD; }
        }

        public override bool CancelInteraction()
        {
            // The handler's escape processing always runs, even when the base already consumed the
            // cancel; either one returning true gives true.
            bool result = base.CancelInteraction();

            if (handler.ProcessEscape())
                result = true;

            return result;
        }

        public override bool CancelMode()
        {
            return handler.CancelMode();
        }

        bool ISelectionPostFilter.IsValid(IEvaluation selection, bool preselection)
        {
            if (creatingSelectionFilter)
                return true;

            if (selection == null || selection.IsDeleted)
                return false;

            // Items that are null or deleted are rejected before the handler is asked.
            return handler.IsValid(selection);
        }

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The dialog is left untouched when the interaction handler is not a tool guide.
            IToolGuide toolGuide = InteractionHandler as IToolGuide;
            if (toolGuide != null)
                toolGuide.InitializeToolGuideDialog(dialog);
        }

        public bool Locked { get { return false; } }

        public event EventHandler Reset;

        public void OnReset()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }

        /// <summary>
        /// Options come through InitializeToolOptions instead, so reading this panel always throws.
        /// </summary>
        System.Windows.Forms.UserControl IHasToolOptions.OptionsPanel { get { throw new NotSupportedException(); } }

        string IHasToolOptions.OptionsPanelName { get { return OblaLio.Properties.Resources.FindFixToolOptionsTitle; } }

        public event EventHandler PanelChanged;

        private void OnPanelChanged(EventArgs e)
        {
            if (PanelChanged != null)
                PanelChanged(this, e);
        }

        public void Next()
        {
            handler.SelectNext();
        }

        public void Previous()
        {
            handler.SelectPrevious();
        }

        public bool IsPreviousNextEnabled
        {
            get { return handler.IsNextPreviousEnabled; }
        }

        public bool ZoomToFit
        {
            get { return handler.ZoomToFit; }
            set { handler.ZoomToFit = value; }
        }

        public bool ClipView
        {
            get { return handler.ClipView; }
            set { handler.ClipView = value; }
        }

        string IHasToolHints.Hint
        {
            get { return handler.Hint(); }
        }

        #region ISupportToolComplete Members

        /// <summary>
        /// Enabled state comes from the UI command registered under the completion command name,
        /// which Complete then executes.
        /// </summary>
        bool ISupportToolComplete.CanComplete
        {
            get
            {
                return UICommandManager.Instance.IsUICommandEnabled(completeCommandName, true);
            }
        }

        void ISupportToolComplete.Complete()
        {
            UICommandManager.Instance.ExecuteUICommand(completeCommandName, false);
        }

        string ISupportToolComplete.CompleteCommandName
        {
            get { return completeCommandName; }
        }

        #endregion

        #region IPickboxUpselectable Members

        /// <summary>
        /// Returns the pickbox selection unchanged; subclasses may override this to widen it.
        /// </summary>
        public virtual ICollection<SelectionPoint> UpselectPickbox(ICollection<SelectionPoint> selection)
        {
            return selection;
        }

        #endregion

        #region  IHasToolOptions Members

        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            handler.InitializeToolOptions(optionsPanel, enable);
        }
        #endregion
    }
}
