using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ConvertBlockElementShapeCommand: the blocks and faces (as a script selection) and the
    /// element shape.
    /// </summary>
    public class ConvertBlockElementShapeCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> evaluations;

        public ConvertBlockElementShapeCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> evaluations, ElementShapeType elementShape, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.evaluations = evaluations ?? new List<IEvaluation>();
            ElementShape = elementShape;
            FaceSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.evaluations.ToList());
        }

        public ConvertBlockElementShapeCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> evaluations, OblaLio.Api.V23.Scripting.Commands.ElementShapeType elementShape, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.evaluations = evaluations ?? new List<IEvaluation>();
            // The API's element shapes carry the program's numbers.
            ElementShape = (ElementShapeType)(int)elementShape;
            FaceSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.evaluations.ToList());
        }

        /// <summary>The blocks and faces, as the script selects them.</summary>
        public IScriptSelectionObject FaceSelection { get; private set; }

        /// <summary>The element shape given.</summary>
        public ElementShapeType ElementShape { get; private set; }

        public override ICommand GetCommand()
        {
            return new ConvertBlockElementShapeCommand(window ?? InteractionWindow.ActiveWindow, evaluations, ElementShape);
        }
    }
}
