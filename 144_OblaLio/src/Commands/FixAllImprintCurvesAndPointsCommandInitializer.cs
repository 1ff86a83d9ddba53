using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the imprint of curves and points found by a search: the commands set
    /// (<see cref="SetCommand"/>) run as one, and the search options and excluded areas are those
    /// of the first <see cref="ImprintCurvesAndPointsCommand"/> among them (all faces, edges and
    /// curves at the accuracy of lengths, instances ignored, when there is none).
    /// </summary>
    public class FixAllImprintCurvesAndPointsCommandInitializer : EvalTrackerCommandInitializer
    {
        private List<ICommand> commands = new List<ICommand>();

        public FixAllImprintCurvesAndPointsCommandInitializer(ICommandInfo info = null)
            : base(true, info)
        {
        }

        /// <summary>Sets the commands run.</summary>
        public void SetCommand(IEnumerable<ICommand> imprintCommands)
        {
            commands = imprintCommands == null ? new List<ICommand>() : imprintCommands.Where(c => c != null).ToList();
        }

        private ImprintCurvesAndPointsCommand First
        {
            get { return commands.OfType<ImprintCurvesAndPointsCommand>().FirstOrDefault(); }
        }

        /// <summary>The selection points of each excluded problem area.</summary>
        public ICollection<ICollection<SelectionPoint>> ExcludedAreas
        {
            get { return First == null ? new List<ICollection<SelectionPoint>>() : First.ExcludedAreas; }
        }

        /// <summary>The distance within which a curve or point counts as lying on a target.</summary>
        public double Tolerance
        {
            get { return First == null ? Geometry.Accuracy.LengthAccuracy : First.Tolerance; }
        }

        /// <summary>Whether faces were searched for imprints.</summary>
        public bool SearchFaces
        {
            get { return First == null || First.SearchFaces; }
        }

        /// <summary>Whether edges were searched for imprints.</summary>
        public bool SearchEdges
        {
            get { return First == null || First.SearchEdges; }
        }

        /// <summary>Whether beams and curves were searched for imprints.</summary>
        public bool SearchCurves
        {
            get { return First == null || First.SearchCurves; }
        }

        /// <summary>How instances were treated, as the scripting interface of version 23 spells it (same numbers).</summary>
        public Api.V23.ImprintInstanceType ImprintInstanceType
        {
            get { return (Api.V23.ImprintInstanceType)(int)(First == null ? Commands.ImprintInstanceType.IgnoreInstances : First.InstanceType); }
        }

        public override ICommand GetCommand()
        {
            return new CommandArrayCommand(commands, First == null ? "Imprint Curves and Points" : First.NamePlural);
        }
    }
}
