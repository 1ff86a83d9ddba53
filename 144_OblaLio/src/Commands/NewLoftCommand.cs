using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a loft (blend) in the model: the bodies the aggregator's sections and guides make,
    /// shaped by its options (ruled, periodic, rotational, centerline...), each a new body in the
    /// part of the sections, merged with the bodies it meets as the extrude type says.
    /// </summary>
    public sealed class NewLoftCommand : WindowCommand, ICommand
    {
        /// <summary>
        /// What the loft is made for: a loft from the tool or a script (Loft, Create, Boss, Model),
        /// a preview (nothing enters the model), the surfaces and curves of a loft, or the loft of
        /// the meshes picked (the mesh shortcut; nothing when no mesh is picked).
        /// </summary>
        public enum OperationType
        {
            Loft,
            Create,
            Boss,
            Model,
            Preview,
            SurfaceCurve,
            DefaultWithMeshShortCut
        }

        private readonly IDesignContext context;
        private readonly GeometryCommandOptions options;
        private readonly LoftAggregator aggregator;
        private readonly OperationType operationType;
        private readonly LoftHelper.ChangeType changeType;
        private readonly ExtrudeType extrudeType;
        private readonly bool isRotational;
        private readonly bool isCenterLine;

        /// <summary>A loft merged as the aggregator's options say.</summary>
        public NewLoftCommand(IInteractionWindow window, IDesignContext context, GeometryCommandOptions options, LoftAggregator aggregator,
            OperationType operationType, LoftHelper.ChangeType changeType)
            : this(window, context, options, aggregator, operationType, changeType, ExtrudeType.Default, false, false)
        {
        }

        /// <summary>
        /// extrudeType Default takes the merge type of the aggregator's options; isRotational and
        /// isCenterLine ask for a rotational or centerline loft whatever the options say.
        /// </summary>
        public NewLoftCommand(IInteractionWindow window, IDesignContext context, GeometryCommandOptions options, LoftAggregator aggregator,
            OperationType operationType, LoftHelper.ChangeType changeType, ExtrudeType extrudeType, bool isRotational, bool isCenterLine)
            : base(window)
        {
            Argument.IsNotNull("aggregator", aggregator);
            this.context = context;
            this.options = options;
            this.aggregator = aggregator;
            this.operationType = operationType;
            this.changeType = changeType;
            this.extrudeType = extrudeType;
            this.isRotational = isRotational;
            this.isCenterLine = isCenterLine;
        }

        public OperationType Operation
        {
            get { return operationType; }
        }

        public LoftHelper.ChangeType Change
        {
            get { return changeType; }
        }

        /// <summary>The bodies the loft made (after merging, those left), once it has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        /// <summary>The loft bodies of a preview, in the scratch partition.</summary>
        public IList<ISolidBody> PreviewBodies { get; private set; }

        public string Name
        {
            get { return "Blend"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedBodies = new List<INominalBody>();
            if (operationType == OperationType.DefaultWithMeshShortCut && !aggregator.Selection.OfType<IMesh>().Any())
                return;
            if (aggregator.LoftUnit == null)
                aggregator.SetupSections();
            if (aggregator.LoftUnit == null)
                throw CommandException.Create(Name);

            UILoftOptions loftOptions = aggregator.GetLoftOptions();
            loftOptions.RotationalSegments |= isRotational;
            loftOptions.CenterLine |= isCenterLine;

            if (operationType == OperationType.Preview)
            {
                using (new SetPartition(Partition.Scratch))
                    PreviewBodies = aggregator.MakeBodies(loftOptions);
                return;
            }

            IList<ISolidBody> bodies = aggregator.MakeBodies(loftOptions);
            if (bodies.Count == 0)
                throw CommandException.Create(Name);

            IDesignContext designContext = context ?? Window.GetActiveContext<IDesignContext>();
            IPart part;
            BodyAppearanceHelper appearance;
            FindPartContext(aggregator, designContext, out part, out appearance);
            Matrix toMaster = TransformOcc.GetTransformFromMaster(part).Inverse;
            IPart master = Occurrence.GetMaster(part);

            ExtrudeType mergeType = extrudeType == ExtrudeType.Default ? aggregator.OptionsHandler.MergeType : extrudeType;
            var created = new List<INominalBody>();
            foreach (ISolidBody body in bodies)
            {
                if (!toMaster.IsIdentity)
                    body.Transform(toMaster);
                created.Add(NominalBody.Create(master, body));
            }
            if (mergeType != ExtrudeType.ForceIndependent && mergeType != ExtrudeType.ForceNewSurface)
            {
                foreach (INominalBody nomBody in created)
                    PullHelper.MergeNomBody(Window.RootContext, nomBody, mergeType, null);
            }
            created.RemoveAll(b => b.IsDeleted);
            aggregator.OptionsHandler.OnLoftEnd(false);

            if (options != null && options.Select && created.Count > 0)
                ((IHasSelection)Window.RootContext).Selection = created.Cast<IEvaluation>().ToList();
            CreatedBodies = created;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The part a loft goes in (that of the sections, else the context's current part) and the
        /// appearance of the body of the first section (null when the sections are not of a body).
        /// </summary>
        public static void FindPartContext(LoftAggregator aggregator, IDesignContext designContext, out IPart part, out BodyAppearanceHelper body)
        {
            part = aggregator.GetParentPart(null) ?? designContext.CurrentPart;
            INominalBody nomBody = aggregator.Selection.Where(e => !e.IsDeleted).Select(e => e.GetParentOrSelf<INominalBody>()).FirstOrDefault(b => b != null);
            body = nomBody == null ? null : new BodyAppearanceHelper(nomBody);
        }

        /// <summary>
        /// The tangents the guides give at the first and last of the points (a guide passing
        /// through the point), pointing along the run of the points; zero where no guide passes.
        /// </summary>
        public static void GetGuides(IEnumerable<IGeometric> guides, Point3D[] points, out Vector startDerivative, out Vector endDerivative)
        {
            startDerivative = Vector.Zero;
            endDerivative = Vector.Zero;
            if (points == null || points.Length < 2)
                return;
            Point3D first = points[0];
            Point3D last = points[points.Length - 1];
            foreach (IGeometric guide in guides ?? Enumerable.Empty<IGeometric>())
            {
                ITrimmedCurve curve = GetGuideCurve(guide);
                if (curve == null)
                    continue;
                if (startDerivative == Vector.Zero)
                    startDerivative = TangentAt(curve, first, points[1] - first);
                if (endDerivative == Vector.Zero)
                    endDerivative = TangentAt(curve, last, last - points[points.Length - 2]);
            }
        }

        private static ITrimmedCurve GetGuideCurve(IGeometric guide)
        {
            INominalEdge nomEdge = guide as INominalEdge;
            if (nomEdge != null)
                return ((IDesignEdge)nomEdge).ModelerEdge;
            Sketch.ISketchCurve sketchCurve = guide as Sketch.ISketchCurve;
            if (sketchCurve != null)
                return sketchCurve.TrimmedCurve;
            return null;
        }

        /// <summary>The unit tangent of the curve at the point, turned along run; zero when the curve misses the point.</summary>
        private static Vector TangentAt(ITrimmedCurve curve, Point3D point, Vector run)
        {
            ICurveEvaluation eval = curve.ProjectPointToCurve(point);
            if (eval == null || (eval.Point - point).Magnitude > Accuracy.LengthAccuracy)
                return Vector.Zero;
            Vector tangent = eval.Tangent.UnitVector;
            return Vector.Dot(tangent, run) < 0 ? -1 * tangent : tangent;
        }
    }
}
