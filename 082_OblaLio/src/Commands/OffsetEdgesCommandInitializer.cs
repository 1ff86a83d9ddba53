using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an OffsetEdgesCommand: the edges (as selection points) offset by a
    /// distance in a window, with natural extensions unless told otherwise (as the command's own
    /// default).
    /// </summary>
    public class OffsetEdgesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private IScriptSelectionObject selection;

        public bool DimensionDriven;
        public double? Dimension;
        public IScriptSelectionObject Reference;
        public IEvaluation ReferenceEval;

        public OffsetEdgesCommandInitializer(IInteractionWindow window, double offset, ICollection<ISelectionPoint> edges, bool track = false, ICommandInfo info = null)
            : this(window, offset, true, edges, track, info)
        {
        }

        public OffsetEdgesCommandInitializer(IInteractionWindow window, double offset, bool naturalExtension, ICollection<ISelectionPoint> edges, bool track = false, ICommandInfo info = null)
            : base(track, info)
        {
            this.window = window;
            Offset = offset;
            NaturalExtension = naturalExtension;
            inputEdges = edges;
        }

        /// <summary>
        /// The offset distance.
        /// </summary>
        public double Offset { get; private set; }

        /// <summary>
        /// Whether the extended faces follow their own surfaces.
        /// </summary>
        public bool NaturalExtension { get; private set; }

        /// <summary>
        /// The edges offset, as picked.
        /// </summary>
        public ICollection<ISelectionPoint> inputEdges { get; private set; }

        /// <summary>
        /// The edges, as the script selects them (made when first asked for).
        /// </summary>
        public IScriptSelectionObject Selection
        {
            get
            {
                if (selection == null)
                {
                    selection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(inputEdges.ToList());
                }

                return selection;
            }
        }

        public override ICommand GetCommand()
        {
            return new OffsetEdgesCommand(window, Offset, NaturalExtension, inputEdges);
        }
    }
}
