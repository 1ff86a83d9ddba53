using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the deletion of the mesh of objects as the Delete Mesh tool does it
    /// (AmiMeshingToolHelper.DeleteBlocksAndMeshOnTopos: the objects' mesh controls as the setting asks, their mesh
    /// and, for blocked bodies, the blocks and block mesh): the objects (as a script selection made before the
    /// command runs), the delete setting, whether the selection is reset and whether the blocking is deleted in all
    /// cases.
    /// </summary>
    public class AmiDeleteMeshObjectsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> items;

        public AmiDeleteMeshObjectsCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> items, DeleteMeshSetting deleteMeshSettings,
            bool resetSelection, bool forceBlockingDelete, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.items = items ?? new List<IEvaluation>();
            DeleteMeshSettings = deleteMeshSettings;
            ResetSelection = resetSelection;
            ForceBlockingDelete = forceBlockingDelete;
            Selection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.items.ToList());
        }

        /// <summary>The V23 API's delete setting (the same numbers).</summary>
        public AmiDeleteMeshObjectsCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> items, OblaLio.Api.V23.Scripting.Commands.DeleteMeshSetting deleteMeshSettings,
            bool resetSelection, bool forceBlockingDelete, ICommandInfo info = null)
            : this(window, items, (DeleteMeshSetting)(int)deleteMeshSettings, resetSelection, forceBlockingDelete, info)
        {
        }

        /// <summary>The objects, as the script selects them.</summary>
        public IScriptSelectionObject Selection { get; private set; }

        /// <summary>The delete setting.</summary>
        public DeleteMeshSetting DeleteMeshSettings { get; private set; }

        public bool ResetSelection { get; private set; }

        public bool ForceBlockingDelete { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow target = window ?? InteractionWindow.ActiveWindow;
            return new CustomCommand("Delete Mesh", () => AmiMeshingToolHelper.DeleteBlocksAndMeshOnTopos(items, target, DeleteMeshSettings, ResetSelection, ForceBlockingDelete));
        }
    }
}
