using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V20.Geometry;
using OblaLio.Api.V20.Modeler;
using Body = OblaLio.Api.V20.Modeler.Body;
using Accuracy = OblaLio.Api.V20.Geometry.Accuracy;
using CollectionHelper = OblaLio.Collections.CollectionHelper;
using EmptyCollection = OblaLio.Collections.EmptyCollection<OblaLio.Api.V20.Geometry.ITrimmedCurve>;
using EdgeHelper = OblaLio.Modeler.EdgeHelper;
using GeometryCommandOptions = OblaLio.Commands.GeometryCommandOptions;
using ISketchCurve = OblaLio.Sketch.ISketchCurve;
using ISolidBody = OblaLio.Modeler.ISolidBody;
using MoveOrCopyObjectCommand = OblaLio.Commands.MoveOrCopyObjectCommand;
using PullResults = OblaLio.Commands.PullResults;

namespace OblaLio.Api.V20.Unsupported
{
    // Inside the namespace: the native glue declares a global Edge, which a file-level alias would clash with.
    using Edge = OblaLio.Api.V20.Modeler.Edge;

    /// <summary>
    /// <para>By using this class you acknowledge that you are accessing unsupported APIs. 
    /// Please be aware that the implementation of these APIs may be changed or the APIs may be removed in the 
    /// following releases of OblaLio.</para>
    /// 
    /// <para>This class contains a number of static methods that may be of interest to some add-ins, but are not 
    /// considered primary functionality. </para>
    /// </summary>
    public class DesignBodyMethods
    {
        /// <summary>
        /// Created lazily on first use and then cached; the null check is not synchronized, so two
        /// threads racing on first access may each create one and the last assignment wins.
        /// </summary>
        static UnsupportedDesignBodyMethodsStatic factory;
        static UnsupportedDesignBodyMethodsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<UnsupportedDesignBodyMethodsStatic>()); }
        }

        /// <summary>This API simplifies the behavior of the offset edge command. If multiple surfaces are connected 
        /// to an edge, then the offset will be applied to each face independently (i.e. they will not be blended). </summary>
        /// <param name="desEdges">The edges to be offset.</param>
        /// <param name="distance">The offset distance applied.</param>
        public static void OffsetEdges(ICollection<DesignEdge> desEdges, double distance)
        {
            Static.OffsetEdges(desEdges, distance);
        }

        /// <summary>This API applies the offset edge command. </summary>
        /// <param name="edges">The edges to be offset.</param>
        /// <param name="distance">The offset distance applied.</param>
        public static void OffsetEdges(ICollection<Edge> edges, double distance)
        {
            Static.OffsetEdges(edges, distance);
        }

        /// <summary>This API simplifies the behaviour of the sweep command when sweeping with a guide curve. 
        /// The OblaLio Commands library offers a version of SweepFaces that can execute a sweep along a path
        /// with an optional guide curve. Since the parameters of that command are restrictive, this option
        /// on the command is exposed via this API.</summary>
        /// <param name="profile">The profile cross section of the sweep</param>
        /// <param name="path">The path along which to sweep.</param>
        /// <param name="guide">The guide curve.</param>
        /// <returns>The created body.</returns>
        public static IDesignBody SweepWithGuide(IList<DesignCurve> profile, DesignCurve path, DesignCurve guide)
        {
            return Static.SweepWithGuide(profile, path, guide);
        }

        /// <summary>This API simplifies the behaviour of the sweep command when sweeping with a guide curve. 
        /// The OblaLio Commands library offers a version of SweepFaces that can execute a sweep along a path
        /// with an optional guide curve. Since the parameters of that command are restrictive, this option
        /// on the command is exposed via this API.</summary>
        /// <param name="profile">The profile cross section of the sweep</param>
        /// <param name="path">The path along which to sweep.</param>
        /// <param name="guide">The guide curve.</param>
        /// <returns>The created body.</returns>
        public static Body SweepWithGuide(IList<ITrimmedCurve> profile, ITrimmedCurve path, ITrimmedCurve guide)
        {
            return Static.SweepWithGuide(profile, path, guide);
        }

        /// <summary>Obtains the facet mesh for a particular face.</summary>
        /// <param name="desFace">The input face.</param>
        public static FaceTessellation GetTessellation(DesignFace desFace)
        {
            return Static.GetTessellation(desFace);
        }

        /// <summary>Unstitches a nonmanifold edge.</summary>
        /// <param name="desEdge">The input edge.</param>
        public static bool UnstitchNonmanifoldEdge(DesignEdge desEdge)
        {
            return Static.UnstitchNonmanifoldEdge(desEdge);
        }

        /// <summary>Unstitches an edge.</summary>
        /// <param name="edge">The input edge.</param>
        /// <param name="tracker">The tracker associated with this operation.</param>
        /// <returns>Returns newly-created edge if the unstitching operation was succesful, otherwise returns null.</returns>
        public static Edge UnstitchNonmanifoldEdge(Edge edge, Tracker tracker)
        {
            return Static.UnstitchNonmanifoldEdge(edge, tracker);
        }

        /// <summary>Merges an edge.</summary>
        /// <param name="edge">The input edge.</param>
        /// <param name="tracker">The tracker associated with this operation.</param>
        public static bool TryMergeEdge(Edge edge, Tracker tracker)
        {
            return Static.TryMergeEdge(edge, tracker);
        }

        /// <summary>Extracts a sketchcurve from a natural spline.</summary>
        /// <param name="desFace">The input face.</param>
        /// <param name="u">The parametric direction.</param>
        /// <param name="param">The natural surface parameters (u,v).</param>
        /// <returns>If succesful returns 1 sketchcurve, otherwise returns an empty collection.</returns>
        public static ICollection<ITrimmedCurve> GetUVCurves(DesignFace desFace, bool u, double param)
        {
            return Static.GetUVCurves(desFace, u, param);
        }

        /// <summary>Moves a body to a new part.</summary>
        /// <param name="part">The part to move the body to.</param>
        /// <param name="desBody">The nominal body to be moved.</param>
        public static void MoveToNewPart(IPart part, IDesignBody desBody)
        {
            Static.MoveToNewPart(part, desBody);
        }

        /// <summary>Moves an collection of bodies to a new part.</summary>
        /// <param name="part">The part to move the body to.</param>
        /// <param name="desBodies">The collection of nominal bodies to be moved.</param>
        public static void MoveToNewPart(IPart part, ICollection<IDesignBody> desBodies)
        {
            Static.MoveToNewPart(part, desBodies);
        }

        /// <summary>
        /// Attempts to return the total transform to since a saved state of the body. If the body has been edited in any way
        /// such that geometry has been changed aside from pure transforms, this will return false.
        /// </summary>
        /// <param name="desBody">The body to determine transform state for.</param>
        /// <param name="sinceState">The prior change state of a body.</param>
        /// <param name="trans">If true is returned, the transform required to bring a body from the previous change state to the current one.</param>
        public static bool TryGetTransformChange(DesignBody desBody, ChangeStateToken sinceState, out Matrix trans)
        {
            return Static.TryGetTransformChange(desBody, sinceState, out trans);
        }
        /// <summary>Obtains a change state token from an exisitng body.</summary>
        /// <param name="desBody">The input body.</param>
        public static ChangeStateToken GetChangeState(DesignBody desBody)
        {
            return Static.GetChangeState(desBody);
        }
    }

    [Private]
    class UnsupportedDesignBodyMethodsStatic : RemoteStatic
    {
        [Private]
        public void OffsetEdges(ICollection<DesignEdge> desEdges, double distance)
        {
            // The body runs through RemoteObject with write access because offsetting edits the
            // model; any failure inside surfaces as Error.OperationFailed, hiding the original
            // exception.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() =>
            {
                ICollection<INominalEdge> nomEdges = DesignEdge.Unwrap("desEdges", desEdges);
                ICollection<INominalEdge> faceReferences = new List<INominalEdge>();
                try
                {
                    // Clipping is attempted before the offset so an offset past a cone's apex is
                    // shortened to stop just short of it; when clipping does not apply the
                    // caller's distance is used unchanged.
                    if(TryToClipConeDistance(nomEdges, distance, out double clippedDistance))
                    {
                        distance = clippedDistance;
                    }
                    // faceReferences receives the faces produced by the offset but is not returned
                    // to the caller.
                    OblaLio.Commands.OffsetEdgesCommand.ApplyOffsetIndependently(nomEdges, distance, out faceReferences);
                }
                catch { throw Error.OperationFailed; }
            }));
        }

        [Private]
        public void OffsetEdges(ICollection<Edge> edges, double distance)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() =>
            {
                ICollection<OblaLio.Modeler.IEdge> modelerEdges = Edge.Unwrap("edges", edges);
                try
                {
                    OblaLio.Commands.OffsetEdgesCommand.OffsetEdges(modelerEdges, distance);
                }
                catch { throw Error.OperationFailed; }
            }));
        }

        [Private]
        public DesignBody SweepWithGuide(IList<DesignCurve> profile, DesignCurve path, DesignCurve guide)
        {
            // Each profile curve is unwrapped in order so trimmedProfile keeps the caller's order;
            // an unwrap failure stops before any command is built.
            ICollection<ISketchCurve> trimmedProfile = new List<ISketchCurve>();
            foreach (DesignCurve curve in profile)
            {
                ISketchCurve trimmed = DesignCurve.Unwrap("designCurve", curve);
                trimmedProfile.Add(trimmed);
            }
            ISketchCurve trimmedPath = DesignCurve.Unwrap("designCurve", path);
            ISketchCurve trimmedGuide = DesignCurve.Unwrap("designCurve", guide);

            // pullResults is filled by the command when it executes, and the new body is read from
            // it afterwards.
            PullResults pullResults = new PullResults();
            UserInterface.IRootContext rootContext = UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<UserInterface.IRootContext>();
            var options = new GeometryCommandOptions(false, false, false);

            // Empty face sets are passed because this sweep uses only the profile curves, never
            // existing faces.
            ICollection<INominalFace> noFaces = new Collections.Set<INominalFace>();
            ICollection<IEvaluation> noFacesOut = new Collections.Set<IEvaluation>();

            // The sweep length is the full length of the trimmed path, so the profile travels the
            // whole path.
            double length = trimmedPath.TrimmedCurve.Length;
            OblaLio.Commands.SweepFacesCommand sweep = new OblaLio.Commands.SweepFacesCommand(rootContext, noFaces, trimmedProfile,
                noFacesOut, CollectionHelper.Create(trimmedPath), length, null,
                OblaLio.Commands.ExtrudeType.Add, true, options, pullResults, true, trimmedGuide);

            // Unlike the other overload, this runs as a session command rather than inside
            // RemoteObject.Execute, so it uses the active window's context and needs an active
            // window.
            OblaLio.UserInterface.Session.Current.ExecuteCommand(sweep);

            return DesignBody.Wrap(pullResults.FirstNominalBody);
        }

        [Private]
        public Body SweepWithGuide(IList<ITrimmedCurve> profile, ITrimmedCurve path, ITrimmedCurve guide)
        {
            // Assigned inside the task; it stays null if the task never reaches the wrap.
            Body outputBody = null;

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() =>
            {
                ICollection<OblaLio.Geometry.ITrimmedCurve> profiles = TrimmedCurve.Unwrap("profile", profile);
                OblaLio.Geometry.ITrimmedCurve trimmedPath = TrimmedCurve.Unwrap("path", path);
                double pathLength = trimmedPath.Length;
                OblaLio.Geometry.ITrimmedCurve trimmedGuide = TrimmedCurve.Unwrap("guide", guide);
                try
                {
                    // Path and guide are each passed as a one-element list, and the path length is
                    // the whole trimmed path length.
                    ISolidBody body = Commands.SweepFacesCommand.Sweep(profiles, new List<OblaLio.Geometry.ITrimmedCurve>() { trimmedPath }, pathLength, true, new List<OblaLio.Geometry.ITrimmedCurve>() { trimmedGuide });
                    outputBody = Body.Wrap(body);
                }
                catch { throw Error.OperationFailed; }
            }));

            return outputBody;
        }

        [Private]
        private bool TryToClipConeDistance(ICollection<INominalEdge> nomEdges, double distance, out double clippedDistance)
        {
            // Margin kept between the clipped offset and the apex. For example, with the apex 5.0
            // from the edge midpoint, a distance of 7 is clipped to 4.9999.
            const double tolerance = 0.0001;

            clippedDistance = 0.0;

            // Clipping only applies to a single edge with a positive distance, bordering one
            // conical face along a circle.
            if (nomEdges.Count != 1)
            {
                return false;
            }

            if (!Accuracy.LengthIsPositive(distance))
            {
                return false;
            }

            INominalEdge edge = nomEdges.First();
            if (edge.Faces.Count != 1)
            {
                return false;
            }

            if (!edge.ModelerEdge.IsGeometry<OblaLio.Geometry.ICircle>())
            {
                return false;
            }

            INominalFace face = System.Linq.Enumerable.First<INominalFace>((IEnumerable<INominalFace>)edge.Faces);
            OblaLio.Geometry.ICone c = face.ModelerFace.GetGeometry<OblaLio.Geometry.ICone>();
            if (c == null)
            {
                return false;
            }

            // The check is taken at the edge's midpoint (proportion 0.5); the face normal there
            // must point toward the apex, meaning the offset moves toward the cone's tip.
            OblaLio.Geometry.Point3D evalPoint = edge.ModelerEdge.EvalProportion(0.5).Point;
            OblaLio.Geometry.Direction normalInner = EdgeHelper.OutwardNormal(face.ModelerFace, edge.ModelerEdge, 0.5);
            OblaLio.Geometry.Direction normalToCenter = (c.Apex - evalPoint).Direction;
            if (!normalInner.IsSameAs(normalToCenter))
            {
                return false;
            }

            double distanceToApex = (evalPoint - c.Apex).Magnitude;
            // Distances that stay at least one tolerance short of the apex are left alone; e.g.
            // apex at 5.0 with distance 4.99 returns false.
            if (distance + tolerance < distanceToApex)
            {
                return false;
            }

            clippedDistance = distanceToApex - tolerance;

            return true;
        }

        [Private]
        public FaceTessellation GetTessellation(DesignFace desFace)
        {
            // Read access only; it returns null when the facet rendering for the face is not
            // produced.
            return RemoteObject.Result<FaceTessellation>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, new GetValue<FaceTessellation>(() =>
            {
                INominalFace nominalFace = DesignFace.Unwrap("desFace", desFace);
                // Uses the body's display tessellation settings so the mesh matches what is drawn
                // on screen.
                OblaLio.Geometry.TessellationInfo displaytess = UserInterface.GraphicsSceneContext.GetBodyDisplayTessellationInfo(nominalFace.Parent);
                OblaLio.Modeler.IFaceRendering renderdata;
                if (!nominalFace.ModelerFace.Body.GetFacetRendering(CollectionHelper.Create(nominalFace.ModelerFace), displaytess).FaceRendering.TryGetValue(nominalFace.ModelerFace, out renderdata))
                    return null;
                return new FaceTessellation(renderdata);
            }));
        }

        [Private]
        public bool UnstitchNonmanifoldEdge(DesignEdge desEdge)
        {
            // This split changes topology, so it runs under write access. The tracker is built for the
            // edge's parent with no bodies and is then discarded, so the split's changes are not
            // reported to the caller.
            return RemoteObject.Result<bool>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new GetValue<bool>(() =>
            {
                INominalEdge edge = DesignEdge.Unwrap("desEdge", desEdge);
                OblaLio.Modeler.IEdge internalEdge = edge.ModelerEdge;
                BodyTracker unusedTracker = new BodyTracker(edge.Parent, System.Array.Empty<INominalBody>());
                return internalEdge.NonmanifoldSplit(unusedTracker, out OblaLio.Modeler.IEdge newEdge);
            }));
        }

        [Private]
        public Edge UnstitchNonmanifoldEdge(Edge edge, Tracker tracker)
        {
            return RemoteObject.Result<Edge>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, new GetValue<Edge>(() =>
            {
                OblaLio.Modeler.IEdge internalEdge = Edge.Unwrap("edge", edge);
                // A null tracker is passed through as null to the split.
                OblaLio.Modeler.ITracker internalTracker = tracker == null ? null : tracker.InternalTracker;
                OblaLio.Modeler.IEdge newEdge;
                if (!internalEdge.NonmanifoldSplit(internalTracker, out newEdge))
                    return null;

                return Edge.Wrap(newEdge);
            }));
        }

        [Private]
        public bool TryMergeEdge(Edge edge, Tracker tracker)
        {
            return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, new GetValue<bool>(() =>
            {
                OblaLio.Modeler.IEdge internalEdge = Edge.Unwrap("edge", edge);
                OblaLio.Modeler.ITracker internalTracker = tracker == null ? null : tracker.InternalTracker;
                // The true argument is passed unchanged to the modeler's merge.
                return internalEdge.TryMergeEdge(internalTracker, true);
            }));
        }

        [Private]
        public ICollection<ITrimmedCurve> GetUVCurves(DesignFace desFace, bool u, double param)
        {
            return RemoteObject.Result<ICollection<ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, new GetValue<ICollection<ITrimmedCurve>>(() =>
            {
                OblaLio.IDesignFace face = DesignFace.Unwrap("desFace", desFace);
                IList<OblaLio.Geometry.ITrimmedCurve> curves;
                // u selects the U parameter direction; false selects V.
                OblaLio.Geometry.UorV paramDirection = u ? OblaLio.Geometry.UorV.UPar : OblaLio.Geometry.UorV.VPar;
                OblaLio.Modeler.IFace modelerFace = face.ModelerFace;
                if (modelerFace.ExtractIsoParamCurve(paramDirection, param, out curves))
                {
                    return TrimmedCurve.Wrap(curves);
                }
                else
                {
                    // A failed extraction gives an empty collection rather than null.
                    return EmptyCollection.Default;
                }

            }));
        }

        [Private]
        public void MoveToNewPart(IPart part, IDesignBody desBody)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() =>
            {
                OblaLio.IPart internalPart = PartGeneral.Unwrap("part", part);
                // Wraps the single body in a one-element array and uses the same move command as
                // the collection overload; false selects move rather than copy.
                MoveOrCopyObjectCommand command = new MoveOrCopyObjectCommand(new INominalBody[1]
                {
                    DesignBodyGeneral.Unwrap("desBody", desBody)
                }, internalPart, false);
                OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
            }));
        }

        [Private]
        public void MoveToNewPart(IPart part, ICollection<IDesignBody> desBodies)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() =>
            {
                OblaLio.IPart internalPart = PartGeneral.Unwrap("part", part);
                // Bodies are cast to IEvaluation, the element type the command takes.
                MoveOrCopyObjectCommand command = new MoveOrCopyObjectCommand(DesignBodyGeneral.Unwrap("desBodies", desBodies).Cast<IEvaluation>().ToArray(), internalPart, false);
                OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
            }));
        }

        [Private]
        public bool TryGetTransformChange(DesignBody desBody, ChangeStateToken sinceState, out Matrix trans)
        {
            // The transform is resolved on the master body, so for an occurrence it compares
            // master geometry against the token's state.
            if (DesignBody.Unwrap("desBody", desBody).GetMaster(out var nominalBody).TryGetTransformChange(sinceState.Subject, out var internalTrans))
            {
                trans = Matrix.Wrap(internalTrans);
                return true;
            }
            // On failure trans is Identity, never left unassigned.
            trans = Matrix.Identity;
            return false;
        }

        [Private]
        public ChangeStateToken GetChangeState(DesignBody desBody)
        {
            // The token captures the current change state of the body's definition.
            return new ChangeStateToken(DesignBody.Unwrap("desBody", desBody).Definition.ChangeState);
        }

    }
}
