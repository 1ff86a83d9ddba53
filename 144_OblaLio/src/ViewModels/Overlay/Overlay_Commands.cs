using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using OblaLio.Journal;
using RalvoLio.ViewModels.Options;
using System;
using System.Linq;
using OblaLio.VisualizationTool;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// This is a command to set a result type
    /// </summary>
    internal class SetResultCommand : SetOptionCommand, IDisposable
    {
        /// <summary>
        /// Constructs the SetResultCommand
        /// </summary>
        /// <param name="resultType">The result type to be shown</param>
        public SetResultCommand(ApolloAdapter.ResultType resultType) : base()
        {
            this.resultType = resultType;
        }
        /// <summary>
        /// The type of result this command shows
        /// </summary>
        public ApolloAdapter.ResultType ResultType
        {
            get
            {
                return resultType;
            }
        }
        public override void Execute(object parameter)
        {
            // Values from the previous result are cleared before the new result is set, so the
            // legend does not keep figures from the earlier result type.
            SpecialResultsResultsManager.Instance.ClearPrevResultsValues();
            SpecialResultsResultsManager.Instance.SetCurrentResult(resultType);

            // The base step runs after the manager has been updated, so anything it does,
            // including journaling, sees the new result.
            base.Execute(parameter);
        }
        protected override void WriteJournalLine()
        {
            // The scene and command name in the key let replay route the line back to
            // JournalExecute on this class. The result type is the value replayed.
            JournalManager.Instance.WriteJournalStepLine ("Set Result Type", $"{ JournalKeyNames.WC }={ JournalScenes.MainForm},DC={ nameof(SetResultCommand) }", resultType);
        }

        public static void JournalExecute(ApolloAdapter.ResultType resultType)
        {
            // Replay finds the menu entry whose command carries this result type, so the journaled
            // run goes through the same Execute path as a click. The entries of the sub-menu are
            // searched too; entries whose command is not a SetResultCommand become null and are
            // skipped.
            var menu = MainForm.Instance.ViewModels.SpecialResults.Legend.Result.ContextMenu;
            var c = menu.Concat(menu.Where((r) => r.ContextMenu != null).SelectMany((r) => r.ContextMenu)).Select((r) => r.Command as SetResultCommand).FirstOrDefault((cmd) => cmd != null && cmd.resultType == resultType);
            c.Execute(null);
        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// There are no resources to release. The flag only makes repeated Dispose calls do
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
        private ApolloAdapter.ResultType resultType;
    }
    /// <summary>
    /// The command handling component switch for Results
    /// </summary>
    internal class SetComponentCommand : SetOptionCommand
    {
        /// <summary>
        /// Constructor for the SetComponent command
        /// </summary>
        /// <param name="component">The component to set for rendering</param>
        public SetComponentCommand(ApolloAdapter.ComponentType component) : base()
        {
            this.component = component;
        }

        public override void Execute(object parameter)
        {
            SpecialResultsResultsManager.Instance.SetComponent(component);
            base.Execute(parameter);
        }

        protected override void WriteJournalLine()
        {
            JournalManager.Instance.WriteJournalStepLine("Set Component", $"{ JournalKeyNames.WC }={ JournalScenes.MainForm},DC={ nameof(SetComponentCommand) }", component);
        }

        public static void JournalExecute(ApolloAdapter.ComponentType component)
        {
            // Matching is by component value, so each component should appear once in the menu.
            // The first entry found is the one replayed.
            var c = MainForm.Instance.ViewModels.SpecialResults.Legend.Component.ContextMenu.Select((r) => r.Command as SetComponentCommand).FirstOrDefault((cmd) => cmd.component == component);
            c.Execute(null);
        }

        private ApolloAdapter.ComponentType component;
    }
    /// <summary>
    /// This is the command to set the render method.
    /// </summary>
    internal class SetRenderingMethodCommand : SetOptionCommand
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="renderingMethod">The method to render with</param>
        public SetRenderingMethodCommand(ResultsRenderMethod renderingMethod) : base()
        {
            this.renderingMethod = renderingMethod;
        }
        /// <summary>
        /// Executes the command
        /// </summary>
        public override void Execute(object parameter)
        {
            SpecialResultsResultsManager.Instance.SetRenderingMethod(renderingMethod);
            base.Execute(parameter);
        }
        protected override void WriteJournalLine()
        {
            JournalManager.Instance.WriteJournalStepLine("Set Rendering Method", $"{ JournalKeyNames.WC }={ JournalScenes.MainForm},DC={ nameof(SetRenderingMethodCommand) }", renderingMethod);
        }

        public static void JournalExecute(ResultsRenderMethod renderingMethod)
        {
            // Replay goes through the rendering method menu so the same manager call and journal
            // line happen as in interactive use.
            var c = MainForm.Instance.ViewModels.SpecialResults.Legend.RenderingMethod.ContextMenu.Select((r) => r.Command as SetRenderingMethodCommand).FirstOrDefault((cmd) => cmd.renderingMethod == renderingMethod);
            c.Execute(null);
        }

        private ResultsRenderMethod renderingMethod;
    }
    /// <summary>
    /// This is the command to set the modes to display
    /// </summary>
    internal class SetModeCommand : SetOptionCommand
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="mode">The mode to set</param>
        public SetModeCommand(int mode) : base()
        {
            this.mode = mode;
        }
        public override void Execute(object parameter)
        {
            // The mode number is handed to the manager as the modal step to display.
            SpecialResultsResultsManager.Instance.SetModalStep(mode);
            base.Execute(parameter);
        }

        protected override void OnExecuted()
        {
            base.OnExecuted();
            // This command writes its journal line after the base executed handling rather than by
            // overriding WriteJournalLine, so the mode is recorded only once execution has
            // finished.
            JournalManager.Instance.WriteJournalStepLine("Set Mode", $"{ JournalKeyNames.WC }={ JournalScenes.MainForm},DC={ nameof(SetModeCommand) }", mode);
        }

        public static void JournalExecute(int mode)
        {
            // Modes are matched by their integer value. A mode with no entry in the menu finds no
            // command here.
            var c = MainForm.Instance.ViewModels.SpecialResults.Legend.Modes.ContextMenu.Select((r) => r.Command as SetModeCommand).FirstOrDefault((cmd) => cmd.mode == mode);
            c?.Execute(null);
        }


        /// <summary>
        /// The mode this command sets
        /// </summary>
        private int mode;
    }
}
