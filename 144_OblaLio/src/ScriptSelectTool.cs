/*
 * Provides a selection tool for script input. It hands its guide dialog, tool options, extra
 * validity check and fallback hint to a ScriptSelectToolHandler built in the constructor, and adds
 * these on top of the base selection tool. Initialization happens only while a script is running.
 * A completion delegate is stored for later use. On cancel the tool reports an abort status and
 * calls InteractiveScriptInput.CallBack before running the base cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class ScriptSelectTool : SelectionTool, IToolGuide, IScriptSelectionTool
    {
        public HudScriptSelectToolExtendedOptionsGroup scriptSelectToolExtendedOptionsGroup;

        public override string CommandName => "ScriptSelectTool";

        public override string ToolState => string.Empty;

        /// <summary>
        /// A new empty list is created on each get.
        /// </summary>
        public override IList<UICommand> GestureHints => OblaLio.Collections
            .EmptyCollection<UICommand>.Default.ToList();

        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            while (true)
            {
                // The group is built on enable and the live one is disposed on disable, so the
                // field is null whenever extended options are off.
                if (enable)
                {
                    scriptSelectToolExtendedOptionsGroup = new HudScriptSelectToolExtendedOptionsGroup(extended,
                        _baseToolHandler);
                    scriptSelectToolExtendedOptionsGroup.AddInputControls(extended);
                    return;
                }

                scriptSelectToolExtendedOptionsGroup?.Dispose();
                scriptSelectToolExtendedOptionsGroup = null;
                return;
            }
        }

        public override void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
        }

        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        public ScriptSelectTool(IInteractionWindow window, string title, IList<IScriptParameterGroup> parameters) :
            base(window, SelectionToolMode.Normal)
        {
            // The handler receives this tool, so the handler and the tool refer to each other.
            this._baseToolHandler = new ScriptSelectToolHandler(window, this, title, parameters);
        }

        private readonly ScriptSelectToolHandler _baseToolHandler;

        /// <summary>
        /// Null until SetCompletionDelegate is called; RunCompletionDelegate invokes it directly,
        /// so it must be set first.
        /// </summary>
        private Action _cb;

        public void SetCompletionDelegate(Action cb)
        {
            this._cb = cb;
        }

        public void RunCompletionDelegate()
        {
            this._cb();
        }

        public override void Initialize()
        {
            // Outside a running script the base setup is skipped and the tool stays uninitialized.
            if (ScriptHelper.IsScriptRunning)
            {
                base.Initialize();
            }
        }

        public bool Completed { get; set; }

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            this._baseToolHandler.InitializeToolGuideDialog(dialog);
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            this._baseToolHandler.InitializeToolOptions(optionsPanel, enable);
        }

        public override bool IsValid(IEvaluation target, bool preselection)
        {
            // Both the base selection check and the handler must accept the target.
            return base.IsValid(target, preselection) && this._baseToolHandler.IsValid(target, preselection, false);
        }

        public override string Hint
        {
            get
            {
                var text = base.Hint;
                // The condition means "text is the basic selection hint or null": in either case
                // the handler's hint replaces it, and any other base hint is kept.
                if (!(text != Properties.HintResources.SelectBasic) || text == null)
                {
                    text = this._baseToolHandler.Hint;
                }

                return text;
            }
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                // Assigning the current value does nothing, so EnableHandler runs only on a real
                // change.
                if (value == this.IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;
                EnableHandler(_baseToolHandler, value);
            }
        }

        public override bool CancelInteraction()
        {
            // CallBack detaches the script-input handlers and queues the main-thread cleanup
            // before the base cancel result is returned.
            ApplicationManager.Application.ReportStatus("Script Aborted", StatusMessageType.Information, null);
            InteractiveScriptInput.CallBack();
            return base.CancelInteraction();
        }
    }
}
