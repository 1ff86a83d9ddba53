using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.BlockModeler;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Runs an AddToBlockMaterialCommand from a script and keeps the blocks and the material as
    /// recorded selections for the script generator.
    /// </summary>
    public class AddToBlockMaterialCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockVolume> blockVolumes;
        private readonly IBlockMaterial blockMaterial;

        public AddToBlockMaterialCommandInitializer(IInteractionWindow window, ICollection<IBlockVolume> blockVolumes, IBlockMaterial blockMaterial, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.blockVolumes = blockVolumes;
            this.blockMaterial = blockMaterial;
            // The selections are made now, before the command changes the blocks.
            var generator = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger;
            this.BlockSelection = generator.GenerateSelection(blockVolumes.Cast<IEvaluation>().ToList());
            this.BlockMaterial = generator.GenerateSelection(blockMaterial == null ? new List<IEvaluation>() : new List<IEvaluation> { blockMaterial });
        }

        public IScriptSelectionObject BlockSelection { get; private set; }

        public IScriptSelectionObject BlockMaterial { get; private set; }

        public override ICommand GetCommand()
        {
            return new AddToBlockMaterialCommand(this.window, this.blockVolumes, this.blockMaterial);
        }
    }
}
