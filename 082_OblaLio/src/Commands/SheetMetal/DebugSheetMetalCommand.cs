using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// The developers' sheet metal dump: writes to the trace, for each selected (and secondarily
    /// selected) object, what sheet metal it is: a sheet metal object with its faces, or a face
    /// with its sheet metal role (sheet, end or bend face). It changes nothing.
    /// </summary>
    public sealed class DebugSheetMetalCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> selection;
        private readonly ICollection<IEvaluation> secondarySelection;

        public DebugSheetMetalCommand(IInteractionWindow window, ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection)
        {
            this.window = window;
            this.selection = selection ?? new List<IEvaluation>();
            this.secondarySelection = secondarySelection ?? new List<IEvaluation>();
        }

        /// <summary>
        /// Runs a new instance through the current session's command system and returns whatever
        /// that call reports.
        /// </summary>
        public static bool Execute(IInteractionWindow window, ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection)
        {
            return Session.Current.ExecuteCommand(new DebugSheetMetalCommand(window, selection, secondarySelection));
        }

        public string Name
        {
            get { return "DebugSheetMetalCommand"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            Dump("Selection", selection);
            Dump("Secondary selection", secondarySelection);
        }

        private static void Dump(string title, ICollection<IEvaluation> evals)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("{0}: {1} object(s)", title, evals.Count));
            foreach (IEvaluation eval in evals)
            {
                ISheetMetalBase sheetMetalObject = eval as ISheetMetalBase;
                if (sheetMetalObject != null)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("  {0}: {1} face(s)", eval.GetType().Name, sheetMetalObject.Faces.Count));
                    continue;
                }
                INominalFace face = eval as INominalFace;
                if (face != null)
                {
                    string role = SheetMetalGeometry.IsBendFace(face) ? "bend face" : SheetMetalGeometry.IsEndFace(face) ? "end face" : "sheet face";
                    System.Diagnostics.Trace.WriteLine(string.Format("  face: {0}", role));
                    continue;
                }
                System.Diagnostics.Trace.WriteLine(string.Format("  {0}", eval == null ? "null" : eval.GetType().Name));
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
