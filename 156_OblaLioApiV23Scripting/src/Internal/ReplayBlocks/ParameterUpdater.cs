/*
 * Repeats a parameter change during a replay. Each Update call writes progress to the
 * feature-track console and assigns a new value to the parameter's script variable by running an
 * update expression. It then reads the resulting value back and, if a RegenerateFrom block is set,
 * replays from that block. The update text is converted to script form once, when UpdateParam is
 * set, and cached. Code rebuilds the ReplayInputHelper.GetCreateParameterUpdater call that
 * recreates this updater, writing None for any block that is absent.
 */
using OblaLio.Api.V23.Scripting.ReplayBlocks;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    using Session = OblaLio.UserInterface.Session;
    public class ParameterUpdater : IParameterUpdater
    {
        private string _updateParam;
        /// <summary>
        /// Counts the current pass: Update raises it before DoUpdate checks it against LoopCount,
        /// and sets it back to zero afterwards.
        /// </summary>
        private int _loopCounter;
        /// <summary>
        /// Script text that is actually run for the update; it equals _updateParam unless
        /// conversion to script succeeded.
        /// </summary>
        private string _updateParamScript;

        internal ParameterUpdater(IBlockBase block, IBlockBase testBlock, int loopCount, string update,
            IBlockBase regenerateFrom)
        {
            this.Parameter = block;
            this.TestBlock = testBlock;
            this.LoopCount = loopCount;
            // A null update is stored as empty text, so the setter and Code never receive null.
            this.UpdateParam = update ?? string.Empty;
            this.RegenerateFrom = regenerateFrom;
        }

        public string Code => "ReplayInputHelper.GetCreateParameterUpdater(self, " +
                              (Parameter?.__ScriptName ?? "None") + ", " +
                              (TestBlock?.__ScriptName ?? "None") + "," +
                              ScriptingHelper.GenerateCodeForParameter(this.LoopCount, paramName: null) + ", " +
                              ScriptingHelper.GenerateCodeForParameter(this.UpdateParam, paramName: null) + ", " +
                              (RegenerateFrom?.__ScriptName ?? "None") + ")";

        public void Update()
        {
            _loopCounter++;
            Session.Current.ScriptingContext.FeatureTrackEnvironment.ConsoleViewModel.WriteMessage("");
            Session.Current.ScriptingContext.FeatureTrackEnvironment.ConsoleViewModel.WriteMessage("");
            DoUpdate();
            _loopCounter = 0;
        }

        private void DoUpdate()
        {
            var scriptingContext = Session.Current.ScriptingContext;

            Session.Current.ScriptingContext.FeatureTrackEnvironment.ConsoleViewModel.WriteMessage("Iterating: " + Parameter.__Name);
            Session.Current.ScriptingContext.FeatureTrackEnvironment.ConsoleViewModel.WriteMessage(
                $"Loop Count: {_loopCounter}");
            // Example: Update has just made the counter 1, so with LoopCount 0 this check stops
            // here and nothing runs; with LoopCount 1 or more the update goes ahead.
            if (_loopCounter > this.LoopCount)
            {
                _loopCounter = 0;
                return;
            }
            // Runs as a plain script assignment; for example, parameter p with update text 'p * 2'
            // runs 'p = p * 2'.
            scriptingContext.ActiveEnvironment.RunScriptNoCommand(Parameter.__Name + " = " + this._updateParamScript);
            var helper = new ReplayBlockHelper();
            var value = helper.ComputeValue(null, Parameter.__Name ?? "");
            Session.Current.ScriptingContext.FeatureTrackEnvironment.ConsoleViewModel.WriteMessage($"New Parameter Value: {value}");
            // Replaying is skipped when no regenerate block is set, so only the variable changes.
            if(this.RegenerateFrom!=null)
                ReplayBlockHelper.ReplayFrom(this.RegenerateFrom, true);
        }

        public IBlockBase Parameter { get; }
        public IBlockBase TestBlock { get; set; }
        public int LoopCount { get; set; }

        public string UpdateParam
        {
            get => _updateParam;
            set
            {
                _updateParam = value;
                _updateParamScript = value;
                // If conversion fails, the raw text assigned above stays as the script.
                if (ExpressionHelper.TryConvertToScript(_updateParam, null, out var expression))
                {
                    _updateParamScript = expression.Text;
                }
            }
        }

        public IBlockBase RegenerateFrom { get; set; }
    }
}
