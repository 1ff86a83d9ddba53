using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AssocBlockingCommand: the block entities and geometry (as a script selection), and its
    /// options (delete, decompose, snap, update, group by an angle in degrees).
    /// </summary>
    public class AssocBlockingCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> evaluations;

        public AssocBlockingCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> evaluations, bool deleteAssociation, bool decomposeEdges, bool snapVertices, bool updateAssociations, bool groupEdgesByAngle, double angle, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.evaluations = evaluations ?? new List<IEvaluation>();
            DeleteAssociation = deleteAssociation;
            DecomposeEdges = decomposeEdges;
            SnapVertices = snapVertices;
            UpdateAssociations = updateAssociations;
            GroupEdgesByAngle = groupEdgesByAngle;
            Angle = angle;
            Evaluations = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.evaluations.ToList());
        }

        /// <summary>The block entities and geometry, as the script selects them.</summary>
        public IScriptSelectionObject Evaluations { get; private set; }

        public bool DeleteAssociation { get; private set; }

        public bool DecomposeEdges { get; private set; }

        public bool SnapVertices { get; private set; }

        public bool UpdateAssociations { get; private set; }

        public bool GroupEdgesByAngle { get; private set; }

        /// <summary>The angle curves are grouped by, in degrees.</summary>
        public double Angle { get; private set; }

        public override ICommand GetCommand()
        {
            return new AssocBlockingCommand(window ?? InteractionWindow.ActiveWindow, evaluations, DeleteAssociation, DecomposeEdges, SnapVertices, UpdateAssociations, GroupEdgesByAngle, Angle);
        }
    }
}
