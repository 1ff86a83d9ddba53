using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.BlockModeler;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateOGridCommand: the block entities (as a script selection), the offset and how it is
    /// measured (absolute: a layer thickness), whether an O-grid is changed and whether its shape is linked.
    /// </summary>
    public class CreateOGridCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> evaluations;

        public CreateOGridCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> evaluations, double offsetValue, bool absolute, bool modify, bool linkShape, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.evaluations = evaluations ?? new List<IEvaluation>();
            OffsetValue = offsetValue;
            OffsetMethod = absolute ? OGridLayerMethod.Absolute : OGridLayerMethod.Relative;
            Modify = modify;
            LinkShape = linkShape;
            Selection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.evaluations.ToList());
        }

        /// <summary>The block entities, as the script selects them.</summary>
        public IScriptSelectionObject Selection { get; private set; }

        public double OffsetValue { get; private set; }

        public OGridLayerMethod OffsetMethod { get; private set; }

        public bool Modify { get; private set; }

        public bool LinkShape { get; private set; }

        public override ICommand GetCommand()
        {
            return new CreateOGridCommand(window ?? InteractionWindow.ActiveWindow, evaluations, OffsetValue, OffsetMethod == OGridLayerMethod.Absolute, Modify, LinkShape);
        }
    }
}
