using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Imprints the curve or the point of one imprint problem area onto the bodies of its targets:
    /// a curve is imprinted onto each target body's faces, a point onto the body (splitting the
    /// edge it lies on). The body's master is changed, in master space, so every instance of it
    /// shows the imprint.
    /// </summary>
    public sealed class ImprintCurveOrPointCommand : FixCommand
    {
        private ImprintCurveOrPointCommand(IInteractionWindow window, IImprintProblemArea problemArea, double tolerance, ImprintInstanceType instanceType)
            : base(window)
        {
            ProblemArea = problemArea;
            Tolerance = tolerance;
            InstanceType = instanceType;
        }

        /// <summary>The command for one problem area; null when there is no area.</summary>
        public static ImprintCurveOrPointCommand Create(IInteractionWindow window, IImprintProblemArea problemArea, double tolerance, ImprintInstanceType instanceType)
        {
            if (problemArea == null)
                return null;
            return new ImprintCurveOrPointCommand(window, problemArea, tolerance, instanceType);
        }

        /// <summary>The area imprinted.</summary>
        public IImprintProblemArea ProblemArea { get; private set; }

        /// <summary>The distance within which the curve or point counts as lying on a target.</summary>
        public double Tolerance { get; private set; }

        /// <summary>How instances are treated.</summary>
        public ImprintInstanceType InstanceType { get; private set; }

        public override string NameSingular
        {
            get { return "Imprint Curve or Point"; }
        }

        public override string NamePlural
        {
            get { return "Imprint Curves and Points"; }
        }

        public override string ProgressMessage
        {
            get { return "Imprinting..."; }
        }

        public override void Apply()
        {
            if (Imprint(ProblemArea, Tolerance))
                ProblemArea.IsFixed = true;
        }

        /// <summary>
        /// Imprints the area's curve or point onto the bodies of its targets (a target face or
        /// edge stands for its body). True if any body was imprinted on.
        /// </summary>
        internal static bool Imprint(IImprintProblemArea problemArea, double tolerance)
        {
            var curveArea = problemArea as IImprintCurveProblemArea;
            var pointArea = problemArea as IImprintPointProblemArea;
            if (curveArea == null && pointArea == null)
                return false;

            var bodies = new List<INominalBody>();
            foreach (IEvaluation target in problemArea.TargetEvals)
            {
                INominalBody body = target as INominalBody;
                if (body == null && target is INominalFace)
                    body = ((INominalFace)target).Parent;
                if (body == null && target is INominalEdge)
                    body = ((INominalEdge)target).Parent;
                if (body != null && !body.IsDeleted)
                    bodies.AddUnique(body);
            }

            bool imprinted = false;
            var done = new HashSet<INominalBody>();
            foreach (INominalBody body in bodies)
            {
                INominalBody master = Occurrence.GetMaster(body);
                if (!done.Add(master))
                    continue;
                Matrix toMaster = TransformOcc.GetTransformFromMaster(body).Inverse;
                if (curveArea != null)
                {
                    ITrimmedCurve curve = TrimmedCurve.Create(curveArea.TrimmedCurve, toMaster);
                    imprinted |= master.Form.Body.ImprintCurves(new[] { curve }).ValueCount > 0;
                }
                else
                {
                    DefaultModeler.Modeler.ImprintPointOnBody(master.Form.Body, Matrix.Identity, toMaster * pointArea.Point, new BodyTracker(master), tolerance);
                    imprinted = true;
                }
            }
            return imprinted;
        }
    }
}
