using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ShowBlockMaterialCommand: the block materials shown or hidden (as a
    /// script selection) and whether they are shown.
    /// </summary>
    public class ShowBlockMaterialCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockMaterial> blockMaterials;

        public ShowBlockMaterialCommandInitializer(IInteractionWindow window, ICollection<IBlockMaterial> blockMaterials, bool show, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.blockMaterials = blockMaterials ?? new List<IBlockMaterial>();
            Show = show;
            Materials = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.blockMaterials.Cast<IEvaluation>().ToList());
        }

        /// <summary>The block materials, as the script selects them.</summary>
        public IScriptSelectionObject Materials { get; private set; }

        /// <summary>Whether the block materials are shown (else hidden).</summary>
        public bool Show { get; private set; }

        public override ICommand GetCommand()
        {
            return new ShowBlockMaterialCommand(window ?? InteractionWindow.ActiveWindow, blockMaterials, Show);
        }
    }
}
