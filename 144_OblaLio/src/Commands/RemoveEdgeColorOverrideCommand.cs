using System.Collections.Generic;
using System.Drawing;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Removes the edge color of the bodies of the selected edges and of the selected bodies: their edges are
    /// then drawn in a shade of the body's color.
    /// </summary>
    public class RemoveEdgeColorOverrideCommand : PresentationCommand
    {
        public RemoveEdgeColorOverrideCommand(IInteractionWindow window)
            : base(window)
        {
        }

        public static bool Execute(IInteractionWindow window)
        {
            return Session.Current.ExecuteCommand(new RemoveEdgeColorOverrideCommand(window));
        }

        /// <summary>
        /// Runs the step of a journal (it has no values).
        /// </summary>
        public static void JournalExecute(object sender, JournalActionEventArgs e)
        {
            if (InteractionWindow.ActiveWindow != null)
                Execute(InteractionWindow.ActiveWindow);
        }

        public override string Name
        {
            get { return "Remove Edge Color Override"; }
        }

        public override void Apply()
        {
            IHasVisualOverride overrides = VisualOverrides;
            HashSet<INominalBody> bodies = new HashSet<INominalBody>();
            foreach (IEvaluation eval in RootContext.Selection)
            {
                if (eval == null || eval.IsDeleted)
                    continue;
                INominalEdge edge = eval as INominalEdge;
                if (edge != null)
                    bodies.Add(Occurrence.GetMaster(edge).Parent);
                INominalBody body = eval as INominalBody;
                if (body != null)
                    bodies.Add(Occurrence.GetMaster(body));
            }
            foreach (INominalBody body in bodies)
            {
                if (body == null)
                    continue;
                // The edges of a body share its edge color: removing it through one edge removes it for all.
                foreach (INominalEdge bodyEdge in body.Edges)
                {
                    ((IHasParentColorOverride)bodyEdge).UpdateOverrideColor(Color.Empty, AppearanceHelper.GetColor(body, overrides), overrides);
                    break;
                }
            }
        }
    }
}
