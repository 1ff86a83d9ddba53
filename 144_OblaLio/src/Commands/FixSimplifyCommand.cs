using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Simplifies faces and sketch curves: each face's surface is replaced by the simplest surface
    /// the modeler finds within the length accuracy, and each sketch curve that is a spline is
    /// replaced by the analytic curves it splits into (<see cref="SketchHelper.SimplifyCurves"/>).
    /// </summary>
    public sealed class FixSimplifyCommand : FixCommand
    {
        private readonly ICollection<ISketchCurve> curves;
        private readonly ICollection<INominalFace> faces;

        public FixSimplifyCommand(IInteractionWindow window, ICollection<ISketchCurve> curves, ICollection<INominalFace> faces)
            : base(window)
        {
            this.curves = curves ?? new List<ISketchCurve>();
            this.faces = faces ?? new List<INominalFace>();
            Simplified = new List<INominalFace>();
        }

        /// <summary>The faces whose surface was simplified, once the command has run.</summary>
        public ICollection<INominalFace> Simplified { get; private set; }

        public override string NameSingular
        {
            get { return "Simplify"; }
        }

        public override string NamePlural
        {
            get { return "Simplify"; }
        }

        public override string ProgressMessage
        {
            get { return "Simplifying..."; }
        }

        public override void Apply()
        {
            var simplified = new List<INominalFace>();
            foreach (INominalFace face in faces.Where(f => f != null && !f.IsDeleted).Select(f => Occurrence.GetMaster(f)).Distinct().ToList())
            {
                if (face.IsDeleted || face.Parent.IsDeleted)
                    continue;
                using (Transaction trans = new Transaction())
                {
                    if (face.Parent.Form.Body.SimplifyFaceSurfaceModeler(face.ModelerFace, new BodyTracker(face.Parent), Accuracy.LengthAccuracy))
                    {
                        trans.Commit();
                        simplified.Add(face);
                    }
                }
            }
            Simplified = simplified;

            List<ISketchCurve> liveCurves = curves.Where(c => c != null && !c.IsDeleted).ToList();
            if (liveCurves.Count > 0)
            {
                ModifiedCurveTable table = SketchHelper.SimplifyCurves(liveCurves);
                SketchCurveModificationCommand.DoModification(Window.RootContext, Window.RootContext, NameSingular, SketchCommandType.Other, table);
            }
        }
    }
}
