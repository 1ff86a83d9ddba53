using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sketches a curve on a body: the curve through the points picked on the body (a spline,
    /// closed when periodic) becomes a sketch curve of the body's part, on the window's creation
    /// layer.
    /// </summary>
    public sealed class SketchOnSolidCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly ITrimmedCurve curve;
        private readonly IList<KeyValuePair<Point3D, IEvaluation>> vertices;
        private readonly INominalBody nomBody;
        private readonly bool isPeriodic;
        private readonly List<ISketchCurve> createdCurves = new List<ISketchCurve>();
        private SketchOnSolidCommandInitializer initializer;

        public SketchOnSolidCommand(IInteractionWindow window, ITrimmedCurve curve, IList<KeyValuePair<Point3D, IEvaluation>> vertices,
            INominalBody nomBody, bool isPeriodic)
            : base(window)
        {
            Argument.IsNotNull("curve", curve);
            Argument.IsNotNull("nomBody", nomBody);
            this.curve = curve;
            this.vertices = vertices ?? new List<KeyValuePair<Point3D, IEvaluation>>();
            this.nomBody = nomBody;
            this.isPeriodic = isPeriodic;
        }

        /// <summary>The sketch curves made, once the command has run.</summary>
        public ICollection<ISketchCurve> CreatedCurves
        {
            get { return createdCurves; }
        }

        public string Name
        {
            get { return "Sketch on Solid"; }
        }

        public void Prepare()
        {
            if (nomBody.IsDeleted)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            createdCurves.Clear();
            ISketchCurve created = CreateSketchCurve(Window, nomBody, Occurrence.GetMaster(nomBody).Parent, curve);
            if (created == null)
                throw CommandException.Create(Name);
            createdCurves.Add(created);
        }

        /// <summary>
        /// Makes the curve picked on an object (a body or a mesh, or an occurrence of one) a sketch
        /// curve of the object's master part, on the window's creation layer; null when it cannot.
        /// </summary>
        internal static ISketchCurve CreateSketchCurve(IInteractionWindow window, IEvaluation pickedOn, IPart masterPart, ITrimmedCurve curve)
        {
            ITrimmedCurve masterCurve = curve;
            if (pickedOn is IOccurrence)
                masterCurve = TrimmedCurve.Create(curve, TransformOcc.GetTransformFromMaster(pickedOn).Inverse);

            ISketchCurveContainer sketch = SketchHelper.DemandSketch(masterPart, null, SketchCurveContainerType.Generic);
            return SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, window.RootContext.CreationLayer), masterCurve);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #region ICommandReplayable Members

        public IHasExecutableCommand StartExecutableCommand()
        {
            initializer = new SketchOnSolidCommandInitializer(Window, curve, vertices, nomBody, isPeriodic);
            return initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return initializer;
        }

        #endregion
    }
}
