using System.Collections.Generic;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Removes the faces' own colors (and surface materials): of the selected faces, and of every face of the
    /// selected bodies. The faces then show their body's color.
    /// </summary>
    public class RemoveFaceColorOverrideCommand : PresentationCommand
    {
        public RemoveFaceColorOverrideCommand(IInteractionWindow window)
            : base(window)
        {
        }

        public static bool Execute(IInteractionWindow window)
        {
            return Session.Current.ExecuteCommand(new RemoveFaceColorOverrideCommand(window));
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
            get { return "Remove Face Color Override"; }
        }

        public override void Apply()
        {
            IHasVisualOverride overrides = VisualOverrides;
            foreach (IEvaluation eval in new List<IEvaluation>(RootContext.Selection))
            {
                if (eval == null || eval.IsDeleted)
                    continue;
                INominalFace face = eval as INominalFace;
                if (face != null)
                {
                    SetColorCommand.SetFaceOverride(Occurrence.GetMaster(face), null, overrides);
                    continue;
                }
                INominalBody body = eval as INominalBody;
                if (body != null)
                {
                    foreach (INominalFace bodyFace in Occurrence.GetMaster(body).Faces)
                        SetColorCommand.SetFaceOverride(bodyFace, null, overrides);
                }
            }
        }
    }
}
