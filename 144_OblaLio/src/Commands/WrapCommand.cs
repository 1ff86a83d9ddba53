using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Wraps planar geometry (curves, edges, faces and the curves of notes) onto a target body. The
    /// geometry's plane is laid on the target at the alignment: the source point of the plane goes
    /// to the target point on the body, along the alignment direction. The wrapped curves are
    /// imprinted on the target's faces (<see cref="Imprint"/>) or made into curves of the target's
    /// part (<see cref="Extrude"/>); <see cref="Delete"/> removes the source geometry.
    /// </summary>
    public sealed class WrapCommand : WindowCommand, ICommand
    {
        private ICollection<IEvaluation> targets;
        private ICollection<IEvaluation> geometry;
        private ICollection<ITrimmedCurve> curves;
        private bool partial;

        // The alignment given by the caller (script directions); unset points and a zero direction
        // ask the command to choose them.
        private readonly Point3D givenTargetPoint = Point3D.UnDefined;
        private readonly Point3D givenSourcePoint = Point3D.UnDefined;
        private readonly Direction givenTargetDirection = Direction.Zero;
        private readonly Direction givenSourceDirection = Direction.Zero;
        private readonly IPlane basePlane;

        // The last wrap: its alignment (target point, source point, direction) in the target's
        // master space and in window space, the faces it reached and the wrapped curves.
        private Tuple<Point3D, Point3D, Direction> alignment;
        private Tuple<Point3D, Point3D, Direction> alignmentInTargetSpace;
        private INominalFace baseFace;
        private ICollection<INominalFace> activeFaces;
        private ICollection<ITrimmedCurve> wrappedCurves;

        /// <summary>
        /// Wraps the geometry onto the target body along the normal of the geometry's plane, from
        /// the centre of the geometry to the point of the body it faces.
        /// </summary>
        public WrapCommand(IInteractionWindow window, ICollection<IEvaluation> targets, ICollection<IEvaluation> geometry, ICollection<ITrimmedCurve> curves, bool partial)
            : base(window)
        {
            this.targets = targets;
            this.geometry = geometry;
            this.curves = curves;
            this.partial = partial;
            Extrude = true;
        }

        /// <summary>
        /// Wraps the geometry onto the target body with the given alignment: the source point of
        /// the base plane goes to the target point.
        /// </summary>
        public WrapCommand(IInteractionWindow window, ICollection<IEvaluation> targets, ICollection<IEvaluation> geometry, ICollection<ITrimmedCurve> curves,
            Point3D targetPoint, Direction targetDirection, Point3D sourcePoint, Direction sourceDirection, IPlane basePlane)
            : this(window, targets, geometry, curves, false)
        {
            givenTargetPoint = targetPoint;
            givenTargetDirection = targetDirection;
            givenSourcePoint = sourcePoint;
            givenSourceDirection = sourceDirection;
            this.basePlane = basePlane;
        }

        /// <summary>
        /// Makes the wrapped curves into curves of the target's part.
        /// </summary>
        public bool Extrude { get; set; }

        /// <summary>
        /// Imprints the wrapped curves on the target's faces.
        /// </summary>
        public bool Imprint { get; set; }

        /// <summary>
        /// Removes the source geometry once it is wrapped.
        /// </summary>
        public bool Delete { get; set; }

        /// <summary>
        /// Forgets the last wrap, so the next one chooses its alignment again.
        /// </summary>
        public void Clear()
        {
            alignment = null;
            alignmentInTargetSpace = null;
            baseFace = null;
            activeFaces = null;
            wrappedCurves = null;
        }

        /// <summary>
        /// The alignment of the last wrap in the target body's master space: target point, source
        /// point, direction; null before a wrap.
        /// </summary>
        public Tuple<Point3D, Point3D, Direction> Alignment()
        {
            return alignment;
        }

        /// <summary>
        /// The alignment of the last wrap where the window shows the target body; null before a wrap.
        /// </summary>
        public Tuple<Point3D, Point3D, Direction> AlignmentInTargetSpace()
        {
            return alignmentInTargetSpace;
        }

        /// <summary>
        /// The target face the source point was laid on by the last wrap, or null.
        /// </summary>
        public INominalFace BaseFace()
        {
            return baseFace;
        }

        /// <summary>
        /// The target faces the last wrap could reach (the tangent chain of the base face), or null.
        /// </summary>
        public ICollection<INominalFace> ActiveFaces()
        {
            return activeFaces;
        }

        /// <summary>
        /// Wraps the geometry with the given alignment (unset parts are chosen) and keeps the result
        /// for <see cref="Apply"/>. Returns the wrapped curves in window space, or null when there is
        /// nothing to wrap. Without force, a wrap that loses any of the curves gives null; with force
        /// the curves that wrapped are kept.
        /// </summary>
        public ICollection<ITrimmedCurve> Preview(IInteractionWindow window, ICollection<IEvaluation> targets, ICollection<IEvaluation> geometry, ICollection<ITrimmedCurve> curves,
            Tuple<Point3D, Point3D, Direction> alignment, bool partial, bool force)
        {
            Window = window;
            this.targets = targets;
            this.geometry = geometry;
            this.curves = curves;
            this.partial = partial;
            return DoWrap(alignment, force);
        }

        #region ICommand Members

        public string Name
        {
            get { return "Wrap"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (wrappedCurves == null)
                DoWrap(alignmentInTargetSpace, false);
            if (wrappedCurves == null || wrappedCurves.Count == 0)
                throw CommandException.Create(Properties.Resources.WrapFailedNonDevelopableTarget);

            INominalBody target = GetTarget(targets);
            Matrix fromMaster = target.GetTransformFromMaster();
            INominalBody targetMaster = target.GetMaster<INominalBody>();

            if (Imprint)
            {
                // Each wrapped curve is imprinted on the reached faces that hold it.
                var curvesToFaces = new MultiValueDictionary<ITrimmedCurve, INominalFace>();
                foreach (ITrimmedCurve curve in wrappedCurves)
                {
                    foreach (INominalFace face in activeFaces)
                    {
                        INominalFace masterFace = face.GetMaster<INominalFace>();
                        if (masterFace.ModelerFace.ContainsCurve(curve, true))
                            curvesToFaces.Add(curve, masterFace);
                    }
                }
                if (curvesToFaces.Keys.Count > 0)
                    ProjectToSolidHelper.Project(curvesToFaces, new Dictionary<INominalFace, double>(), Accuracy.LengthAccuracy, null);
            }

            if (Extrude)
            {
                var container = targetMaster.Parent as ISketchCurveContainer;
                if (container != null)
                {
                    foreach (ITrimmedCurve curve in wrappedCurves)
                        SketchCurve.CreateComplete(new SketchCurveCreationInfo(container, targetMaster.Layer), curve);
                }
            }

            if (Delete)
            {
                // The source geometry goes; notes only lend their curves and stay.
                var sources = geometry.Where(e => e != target && (e is INominalEdge || e is INominalFace || e is ISketchCurve)).ToList();
                if (sources.Count > 0)
                    DeleteHelper.DeleteObjects(sources);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #endregion

        private static INominalBody GetTarget(ICollection<IEvaluation> evals)
        {
            if (evals == null)
                return null;
            foreach (IEvaluation eval in evals)
            {
                if (eval is INominalBody body)
                    return body;
                if (eval is INominalFace face)
                    return face.Parent;
            }
            return null;
        }

        /// <summary>
        /// The curves to wrap, in window space: the given curves, then those of the selected
        /// curves, edges and faces.
        /// </summary>
        private List<ITrimmedCurve> GetSourceCurves(INominalBody target)
        {
            var result = new List<ITrimmedCurve>();
            if (curves != null)
                result.AddRange(curves);
            if (geometry == null)
                return result;
            foreach (IEvaluation eval in geometry)
            {
                if (eval == target)
                    continue;
                if (eval is ISketchCurve sketchCurve)
                    result.Add(sketchCurve.TrimmedCurve);
                else if (eval is INominalEdge edge)
                    result.Add(edge.TrimmedCurve);
                else if (eval is INominalFace face)
                {
                    foreach (INominalEdge faceEdge in face.Edges)
                        result.Add(faceEdge.TrimmedCurve);
                }
            }
            return result;
        }

        private ICollection<ITrimmedCurve> DoWrap(Tuple<Point3D, Point3D, Direction> requested, bool force)
        {
            Clear();

            INominalBody target = GetTarget(targets);
            if (target == null)
                return null;
            List<ITrimmedCurve> sourceCurves = GetSourceCurves(target);
            if (sourceCurves.Count == 0)
                return null;

            IPlane plane = basePlane;
            if (plane == null && !TrimmedCurve.IsPlanarSet(sourceCurves, out plane))
                return null;

            Matrix fromMaster = target.GetTransformFromMaster();
            Matrix toMaster = fromMaster.Inverse;
            ISolidBody body = target.GetMaster<INominalBody>().Form.Body;

            // Source point: asked, given, else the centre of the geometry.
            Point3D sourcePoint;
            if (requested != null && requested.Item2.IsSet)
                sourcePoint = requested.Item2;
            else if (givenSourcePoint.IsSet)
                sourcePoint = givenSourcePoint;
            else
            {
                Box box = Box.Empty;
                foreach (ITrimmedCurve curve in sourceCurves)
                    box = Box.Unite(box, curve.GetBoundingBox(Matrix.Identity));
                sourcePoint = plane.ProjectPoint(box.Center).Point;
            }

            // Direction: asked, given, else the plane's normal; it runs from the geometry to the
            // target.
            Direction direction;
            if (requested != null && !requested.Item3.IsZero)
                direction = requested.Item3;
            else if (!givenSourceDirection.IsZero)
                direction = givenSourceDirection;
            else
                direction = ((IHasFrame)plane).DirZ;

            // Target point: asked, given, else where the direction from the source point (either
            // way) first meets the target.
            Point3D masterSource = toMaster * sourcePoint;
            Point3D hitPoint;
            ICollection<IFace> hitFaces;
            Point3D targetPoint;
            if (requested != null && requested.Item1.IsSet)
                targetPoint = requested.Item1;
            else if (givenTargetPoint.IsSet)
                targetPoint = givenTargetPoint;
            else if (ProjectToSolidHelper.ProjectPointToSolid(masterSource, toMaster * direction, body, out hitPoint, out hitFaces) ||
                     ProjectToSolidHelper.ProjectPointToSolid(masterSource, toMaster * -direction, body, out hitPoint, out hitFaces))
                targetPoint = fromMaster * hitPoint;
            else
                return null;

            Point3D masterTarget = toMaster * targetPoint;
            if (!ProjectToSolidHelper.ProjectPointToSolid(masterTarget, toMaster * direction, body, out hitPoint, out hitFaces) || hitFaces.Count == 0)
            {
                if (!ProjectToSolidHelper.ProjectPointToSolid(masterTarget, toMaster * -direction, body, out hitPoint, out hitFaces) || hitFaces.Count == 0)
                    return null;
            }

            // Only the faces tangent-joined to the hit face are reached, so the wrap does not cross
            // sharp edges.
            IFace hitFace = hitFaces.First();
            ICollection<IFace> faces = ConnectivityHelper.GetTangentChain(hitFace);
            ICollection<INominalFace> nominalFaces = target.GetNominalFaces(faces);

            Direction masterNormal = (toMaster * direction);
            Direction sourceNormal = -masterNormal;
            Direction dirX = toMaster * ((IHasFrame)plane).DirX;
            if (!givenTargetDirection.IsZero && requested == null)
                dirX = toMaster * givenTargetDirection;

            var masterCurves = sourceCurves.Select(c => TrimmedCurve.Create(c, toMaster)).ToList();
            IList<ITrimmedCurve> wrapped;
            IModelerStatus status = new ModelerStatus(false);
            DefaultModeler.Modeler.WrapPlanarCurves(masterCurves, masterSource, dirX, sourceNormal, faces.ToList(), hitPoint, dirX, sourceNormal,
                out wrapped, null, null, status, !partial);
            if (wrapped == null || (!force && wrapped.Count < masterCurves.Count))
                return null;

            alignment = Tuple.Create(hitPoint, masterSource, masterNormal);
            alignmentInTargetSpace = Tuple.Create(fromMaster * hitPoint, sourcePoint, direction);
            baseFace = target.GetNominalFaces(new[] { hitFace }).FirstOrDefault();
            activeFaces = nominalFaces;
            wrappedCurves = wrapped;
            return wrapped.Select(c => TrimmedCurve.Create(c, fromMaster)).ToList();
        }
    }
}
