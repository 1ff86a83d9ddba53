using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Checks the modeler bodies of design bodies at a check level and gathers the check messages
    /// of each body (warnings too when asked) into the dictionary given. Nothing in the model
    /// changes.
    /// </summary>
    public class CheckGeometryCommand : ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly ModelerCheckLevel checkLevel;
        private readonly bool showWarnings;
        private readonly IDictionary<INominalBody, IList<CheckMessage>> results;

        public CheckGeometryCommand(IEnumerable<INominalBody> bodies, ModelerCheckLevel checkLevel, bool showWarnings, IDictionary<INominalBody, IList<CheckMessage>> results)
        {
            Argument.IsNotNull("bodies", bodies);
            Argument.IsNotNull("results", results);
            this.bodies = bodies.ToList();
            this.checkLevel = checkLevel;
            this.showWarnings = showWarnings;
            this.results = results;
        }

        /// <summary>Runs the check; results receives the messages of each body checked.</summary>
        public static bool Execute(IEnumerable<INominalBody> bodies, ModelerCheckLevel checkLevel, bool showWarnings, IDictionary<INominalBody, IList<CheckMessage>> results)
        {
            if (bodies == null || results == null)
                return false;
            return Session.Current.ExecuteCommand(new CheckGeometryCommand(bodies, checkLevel, showWarnings, results));
        }

        public string Name
        {
            get { return "Check Geometry"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (INominalBody body in bodies)
            {
                if (body == null || body.IsDeleted)
                    continue;
                ISolidBody solidBody = Occurrence.GetMaster(body).Form.Body;
                var messages = new List<CheckMessage>();
                if (solidBody != null)
                    solidBody.Check(checkLevel, showWarnings, messages);
                results[body] = messages;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
