using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CheckGeometryCommand: the bodies checked, the check level, whether
    /// warnings are gathered, and the dictionary that receives the messages.
    /// </summary>
    public class CheckGeometryCommandInitializer : CommandInitializer
    {
        private readonly IDictionary<INominalBody, IList<CheckMessage>> results;

        public CheckGeometryCommandInitializer(ICollection<INominalBody> bodies, ModelerCheckLevel checkLevel, bool showWarnings, IDictionary<INominalBody, IList<CheckMessage>> results)
        {
            NomBodies = bodies;
            CheckLevel = checkLevel;
            ShowWarnings = showWarnings;
            this.results = results;
        }

        /// <summary>The bodies checked.</summary>
        public ICollection<INominalBody> NomBodies { get; private set; }

        public ModelerCheckLevel CheckLevel { get; private set; }

        public bool ShowWarnings { get; private set; }

        public override ICommand GetCommand()
        {
            return new CheckGeometryCommand(NomBodies ?? new List<INominalBody>(), CheckLevel, ShowWarnings, results ?? new Dictionary<INominalBody, IList<CheckMessage>>());
        }
    }
}
