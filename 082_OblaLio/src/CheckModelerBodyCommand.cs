using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Checks the modeler bodies of the selected objects (the bodies themselves, or every body of a
    /// selected part or component) at a check level, and reports what the modeler finds: each
    /// message to the trace, and a status line per body with problems (with reportAll, also a line
    /// when every body is fine).
    /// </summary>
    public class CheckModelerBodyCommand : WindowCommand, ICommand
    {
        private readonly ModelerCheckLevel level;
        private readonly ICollection<IEvaluation> objects;
        private readonly bool reportAll;

        public CheckModelerBodyCommand(IInteractionWindow window, ModelerCheckLevel level, ICollection<IEvaluation> objects, bool reportAll)
            : base(window)
        {
            this.level = level;
            this.objects = objects;
            this.reportAll = reportAll;
        }

        public static bool Execute(IInteractionWindow window, ModelerCheckLevel level, ICollection<IEvaluation> objects, bool reportAll)
        {
            return Session.Current.ExecuteCommand(new CheckModelerBodyCommand(window, level, objects, reportAll));
        }

        /// <summary>
        /// Checks every body of the part (its components' too) at the level; allValid tells whether
        /// no body had an error. Returns the number of bodies checked.
        /// </summary>
        public static int CheckPart(IPart part, ModelerCheckLevel level, out bool allValid)
        {
            allValid = true;
            if (part == null)
            {
                return 0;
            }

            int count = 0;
            foreach (INominalBody body in part.WalkAllBodies)
            {
                count++;
                if (!CheckBody(body, level, null))
                {
                    allValid = false;
                }
            }

            return count;
        }

        public string Name
        {
            get { return "Check Modeler Body"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var bodies = new List<INominalBody>();
            foreach (IEvaluation eval in objects)
            {
                var body = eval as INominalBody;
                if (body != null)
                {
                    bodies.Add(body);
                    continue;
                }

                IPart part = eval as IPart ?? (eval as IComponent)?.SourceOccurrence;
                if (part != null)
                {
                    bodies.AddRange(part.WalkAllBodies);
                }
            }

            int failed = 0;
            foreach (INominalBody body in bodies.Distinct())
            {
                if (!CheckBody(body, level, body.GetName(true)))
                {
                    failed++;
                }
            }

            if (failed == 0 && reportAll)
            {
                Session.Current.StatusQueue.ReportStatus(string.Format("Check ({0}): {1} bodies checked, no problems found.", level, bodies.Count), StatusMessageType.Information);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Checks one body; its messages go to the trace and, when a name is given, a status line
        /// reports a body with errors. False when the modeler reports an error.
        /// </summary>
        private static bool CheckBody(INominalBody body, ModelerCheckLevel level, string name)
        {
            var messages = new List<CheckMessage>();
            bool valid = ((IBodyForm)body.Form).Body.Check(level, true, messages);
            foreach (CheckMessage message in messages)
            {
                Trace.WriteLine(string.Format("Check ({0}) {1}: {2} {3}", level, name ?? body.GetName(true), message.MessageType, message.ModelerMessage));
            }

            bool hasError = !valid || messages.Any(message => message.MessageType == CheckMessageType.Error);
            if (hasError && name != null)
            {
                Session.Current.StatusQueue.ReportStatus(string.Format("Check ({0}): {1} has problems ({2} messages).", level, name, messages.Count), StatusMessageType.Warning);
            }

            return !hasError;
        }
    }
}
