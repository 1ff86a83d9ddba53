using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a DeleteBlockMeshCommand: the bodies and meshes (as a script selection made before
    /// the command runs), the delete setting and whether the selection is reset.
    /// </summary>
    public class DeleteBlockMeshCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> items;
        private readonly bool resetSelection;

        public DeleteBlockMeshCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> items, DeleteMeshSetting deleteMeshSettings, bool resetSelection, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.items = items ?? new List<IEvaluation>();
            this.resetSelection = resetSelection;
            DeleteMeshSettings = deleteMeshSettings;
            Selection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.items.ToList());
        }

        /// <summary>The V23 API's delete setting (the same numbers).</summary>
        public DeleteBlockMeshCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> items, OblaLio.Api.V23.Scripting.Commands.DeleteMeshSetting deleteMeshSettings, bool resetSelection, ICommandInfo info = null)
            : this(window, items, (DeleteMeshSetting)(int)deleteMeshSettings, resetSelection, info)
        {
        }

        /// <summary>The bodies and meshes, as the script selects them.</summary>
        public IScriptSelectionObject Selection { get; private set; }

        /// <summary>The delete setting.</summary>
        public DeleteMeshSetting DeleteMeshSettings { get; private set; }

        public override ICommand GetCommand()
        {
            return new DeleteBlockMeshCommand(window ?? InteractionWindow.ActiveWindow, items, DeleteMeshSettings, resetSelection);
        }
    }
}
