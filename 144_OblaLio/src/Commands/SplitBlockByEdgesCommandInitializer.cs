using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.BlockModeler;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SplitBlockByEdgesCommand: the block edges or faces and the block (as script selections)
    /// and the split method by name.
    /// </summary>
    public class SplitBlockByEdgesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> evaluations;
        private readonly IBlockVolume block;

        public SplitBlockByEdgesCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> evaluations, IBlockVolume block, string method, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.evaluations = evaluations ?? new List<IEvaluation>();
            this.block = block;
            Method = method;
            Selection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.evaluations.ToList());
            TargetBlockSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(block != null ? new List<IEvaluation> { block } : new List<IEvaluation>());
        }

        /// <summary>The block edges or faces, as the script selects them.</summary>
        public IScriptSelectionObject Selection { get; private set; }

        /// <summary>The block split, as the script selects it.</summary>
        public IScriptSelectionObject TargetBlockSelection { get; private set; }

        /// <summary>The split method, by its name (SplitFreeBlockMethodType; at edges when none).</summary>
        public string Method { get; private set; }

        public override ICommand GetCommand()
        {
            SplitFreeBlockMethodType method;
            if (string.IsNullOrEmpty(Method) || !Enum.TryParse(Method, true, out method))
                method = SplitFreeBlockMethodType.AtEdges;
            return new SplitBlockByEdgesCommand(window ?? InteractionWindow.ActiveWindow, evaluations.OfType<IBlockEdge>().ToList(), block, evaluations.OfType<IBlockFace>().ToList(), method);
        }
    }
}
