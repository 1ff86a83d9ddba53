using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns the selected mesh section curves (the curves of a mesh cut by a section plane, fitted
    /// when the window's mesh sections fit curves) into sketch curves of their own; the sketch
    /// curves made are ResultSketchCurves. copy is the modification's copy flag: the section curves
    /// themselves stay, as they are derived from the mesh.
    /// </summary>
    public class MeshFitCurvesToolCommand : SketchCurveModificationCommand
    {
        public MeshFitCurvesToolCommand(IInteractionWindow window, ICollection<IEvaluation> selection, bool copy)
            : base(window.RootContext, "Fit Curves", SketchCommandType.None, copy, CreateTable(selection))
        {
        }

        /// <summary>The sketch curves made, once the command has run.</summary>
        public ICollection<IEvaluation> ResultSketchCurves
        {
            get { return CreatedOrModifiedCurves.Cast<IEvaluation>().ToList(); }
        }

        private static ModifiedCurveTable CreateTable(ICollection<IEvaluation> selection)
        {
            var curves = new List<ITrimmedCurve>();
            foreach (IMeshSectionCurve sectionCurve in (selection ?? new List<IEvaluation>()).OfType<IMeshSectionCurve>())
            {
                if (sectionCurve.IsDeleted || sectionCurve.TrimmedCurve == null)
                    continue;
                curves.Add(sectionCurve.TrimmedCurve);
            }
            var table = new ModifiedCurveTable();
            table.AddRange(null, curves);
            return table;
        }
    }
}
