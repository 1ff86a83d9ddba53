using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateBlockMaterialCommand: the block volumes (as a script selection) and the material
    /// names (as the script's comma-separated string, or None); after it runs, the materials made and the volumes.
    /// </summary>
    public class CreateBlockMaterialCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockVolume> volumes;
        private readonly ICollection<string> names;

        public CreateBlockMaterialCommandInitializer(IInteractionWindow window, ICollection<IBlockVolume> volumes, ICollection<string> names, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.volumes = volumes ?? new List<IBlockVolume>();
            this.names = names;
            MatTable = names != null && names.Any() ? "\"" + string.Join(",", names) + "\"" : null;
            CreatedMaterials = new List<IBlockMaterial>();
            Blocks = new List<IBlockVolume>();
            BlockSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.volumes.Cast<IEvaluation>().ToList());
        }

        /// <summary>The block volumes, as the script selects them.</summary>
        public IScriptSelectionObject BlockSelection { get; private set; }

        /// <summary>The material names as the script writes them (a quoted comma-separated string), or null.</summary>
        public string MatTable { get; private set; }

        /// <summary>The materials made.</summary>
        public ICollection<IBlockMaterial> CreatedMaterials { get; private set; }

        /// <summary>The block volumes put in them.</summary>
        public ICollection<IBlockVolume> Blocks { get; private set; }

        public override ICommand GetCommand()
        {
            CreatedMaterials.Clear();
            Blocks.Clear();
            return new CreateBlockMaterialCommand(window ?? InteractionWindow.ActiveWindow, volumes, names, CreatedMaterials, Blocks);
        }
    }
}
