using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the merge of one open-form (surface) target body with a datum plane
    /// in the active window: the body is cut where the datum's plane meets it (a
    /// SliceBodyByDatumCommand of the body by the datum), the pieces staying in the body's part.
    /// </summary>
    public class MergeOpenFormWithDatumCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The open-form body merged with the datum.</summary>
        public readonly INominalBody targetBody;

        /// <summary>The datum plane the body is merged with.</summary>
        public readonly IDatum datum;

        private readonly CommandResults results;

        public MergeOpenFormWithDatumCommandInitializer(INominalBody targetBody, IDatum datum, CommandResults results = null, ICommandInfo info = null)
            : base(true, info)
        {
            this.targetBody = targetBody;
            this.datum = datum;
            this.results = results ?? new CommandResults();
        }

        public override ICommand GetCommand()
        {
            return new SliceBodyByDatumCommand(new List<INominalBody> { targetBody }, new List<IDatum> { datum }, results);
        }
    }
}
