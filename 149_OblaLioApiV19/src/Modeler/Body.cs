/*
 * Wraps a modeler solid body and exposes modeling operations on it: booleans, fusing, stitching,
 * filleting, imprinting, copying, offsetting, tapering, deleting faces, tessellation, queries and
 * wrapping planar curves onto the body. Most public members run their work in a
 * RemoteObject.Result or RemoteObject.Execute delegate with Read, Write or PermittedWrite access,
 * and reach the internal body through Subject. When the internal body backs a design body,
 * operations build a BodyTracker so the design body follows topology changes, and sets that mix
 * design-backed and free bodies are rejected. New bodies made here are registered in NewBodies.
 * The wrap family validates and orients a plane, builds a temporary wrap body from faces of this
 * body, passes it to DoWrap and then disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V19.Unsupported;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;
using RuledCutting = OblaLio.Api.V19.Unsupported.RuledCutting;

namespace OblaLio.Api.V19.Modeler
{
    /// <summary>
    /// Represents a set of solid volumes (valid or invalid), which together form a region of space.
    /// </summary>
    /// <remarks>
    /// You must use <see cref="Dispose"/> when you are no longer using this object, or use a
    /// using block.
    /// </remarks>
    public class Body : Topology, OblaLio.Api.V19.Geometry.ITrimmedSpace, OblaLio.Api.V19.Geometry.ITrimmedGeometry, OblaLio.Api.V19.Geometry.IShape, OblaLio.Api.V19.Geometry.IBounded, OblaLio.Api.V19.Geometry.ISpatial, OblaLio.Api.V19.Geometry.ISpaceShape, IDisposable, ITransformable, OblaLio.Api.V19.Geometry.IHasCollisionData, OblaLio.Api.V19.Geometry.IHasSeparationData, IHasMassProperties
    {
        /// <summary>
        /// Cached BodyStatic instance, filled on the first read of the Static property and reused
        /// by every static factory method further down.
        /// </summary>
        private static BodyStatic factory;

        /// <summary>
        /// Fillets a subset of the edges in the body.
        /// </summary>
        /// <param name="edgeRounds">The edges to fillet, and the round to apply to each edge.</param>
        /// <returns>A mapping from faces that were inserted in the body as a result of filleting, to the edges those filleting faces were created from. Faces with no corresponding edge map to null. Always returns a non-null dictionary.</returns>
        /// <remarks>
        /// All fillets are applied as a single operation.
        /// </remarks>
        public IDictionary<Face, Edge> RoundEdges(ICollection<KeyValuePair<Edge, EdgeRound>> edgeRounds)
        {
            // A null or empty request returns the shared empty dictionary without entering the
            // remote call, so nothing is filleted and no transaction is opened.
            if (edgeRounds == null || edgeRounds.Count == 0)
                return EmptyDictionary<Face, Edge>.Default;

            // All filleting runs in one write-access delegate: build blend details for each edge,
            // blend them all in one transaction, then map each resulting blend face back to the
            // edge it came from.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                // One blend detail per requested pair, so the list is sized to the request count.
                List<OblaLio.Modeler.IBlendDetails> blends = new List<OblaLio.Modeler.IBlendDetails>(edgeRounds.Count);
                ISolidBody body = this.Subject;

                // A non-null nominal body means this modeler body backs a design body. Only then
                // are fillet points remembered and a BodyTracker created, so the design body
                // learns of the new faces.
                INominalBody nominalBody = NominalBodyHelper.GetNominalBody(body);
                // Keyed by internal edge and left null for a free modeler body; every later use of
                // this map is therefore guarded by the nominalBody check.
                Dictionary<IEdge, ICollection<FilletPoint>> filletPoints = nominalBody != null
                                                                               ? new Dictionary<IEdge, ICollection<FilletPoint>>()
                                                                               : null;
                foreach (KeyValuePair<Edge, EdgeRound> pair in edgeRounds)
                {
                    // A bad key is reported under the argument name edgeRounds. The unwrapped edge
                    // is also the key that IBlendedEdge.Edge is matched against after blending.
                    OblaLio.Modeler.IEdge edge = Edge.Unwrap("edgeRounds", pair.Key);
                    // Each EdgeRound builds the modeler blend details for its own edge, including
                    // any fillet points.
                    OblaLio.Modeler.BlendDetails details = pair.Value.CreateBlendDetails(edge);
                    if (nominalBody != null &&
                        details.FilletPoints.Count > 0)
                    {
                        // Only edges that carry fillet points are stored, downcast to the concrete
                        // FilletPoint type that SetFilletPoints takes later. An edge listed twice
                        // overwrites its earlier entry.
                        filletPoints[edge] = CollectionHelper.DownCast<IFilletPoint, FilletPoint>(details.FilletPoints);
                    }
                    blends.Add(details);
                }

                // The tracker has the nominal body as target and an empty tool list, because
                // filleting involves no other body.
                BodyTracker tracker = nominalBody != null ? new BodyTracker(nominalBody, new INominalBody[0]) : null;
                // BlendFaceTracker gathers every blend face the operation creates. Faces that
                // never come back as a blended edge stay in its BlendFaces set and are mapped to
                // null after the transaction.
                BlendFaceTracker blendFaceTracker = new BlendFaceTracker();
                // CompoundTracker lets the modeler feed both trackers from one call; tracker is
                // null for a free body.
                ITracker combinedTracker = CompoundTracker.Create(tracker, blendFaceTracker);

                // Result map; it stays non-null and is returned even when empty.
                Dictionary<Face, Edge> blendFaceToEdge = new Dictionary<Face, Edge>();

                // Commit is reached only after every blended edge has been processed without an
                // exception, so a rejected face leaves the transaction uncommitted.
                using (Transaction transaction = new Transaction())
                {
                    // The cast reaches the internal interface that offers BlendEdges; each result
                    // pairs a new face with its source edge.
                    foreach (IBlendedEdge blendedEdge in ((IBodyWithFacesInternal)body).BlendEdges(blends, combinedTracker))
                    {
                        // Removing the face here leaves only faces with no source edge in
                        // BlendFaces for the null mapping afterwards.
                        blendFaceTracker.BlendFaces.Remove(blendedEdge.Face);
                        // Indexer assignment, so a face reported twice keeps the last edge
                        // reported for it.
                        blendFaceToEdge[Face.Wrap(blendedEdge.Face)] = Edge.Wrap(blendedEdge.Edge);

                        // With this incubator option on, a blended face that is not recognised as
                        // a fillet face aborts the whole operation before Commit.
                        if (IncubatorOptions.ValdanoRoundEdgesFix && !FilletFace.IsFilletFace(blendedEdge.Face))
                        {
                            throw Error.OperationFailed;
                        }
                        ICollection<FilletPoint> points;
                        // Fillet points are put back on the design face built from the blended
                        // face, found through the edge the face was made from; free bodies and
                        // edges without stored points skip this.
                        if (nominalBody != null && blendedEdge.Edge != null && filletPoints.TryGetValue(blendedEdge.Edge, out points))
                        {
                            Fillet3DHelper.SetFilletPoints(nominalBody.Form.GetDesignFace(blendedEdge.Face), points, true);
                        }
                    }

                    transaction.Commit();
                }

                // Blend faces created without a matching edge map to null, which is the documented
                // meaning of a null value in the result.
                foreach (OblaLio.Modeler.IFace face in blendFaceTracker.BlendFaces)
                {
                    blendFaceToEdge[Face.Wrap(face)] = null;
                }
                return blendFaceToEdge;
            });
        }

        /// <summary>
        /// Instances come from the Creator extension at the bottom of the class; the base Topology
        /// keeps the subject.
        /// </summary>
        internal Body(OblaLio.Modeler.ISolidBody subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Returns the held subject cast to ISolidBody without the checks Unwrap makes; Dispose
        /// reads this so it can reach the subject directly.
        /// </summary>
        internal new OblaLio.Modeler.ISolidBody RawSubject
        {
            get { return (OblaLio.Modeler.ISolidBody)base.RawSubject; }
        }

        /// <summary>
        /// Goes through Unwrap with argument name this, so whatever validation Topology.Unwrap
        /// performs runs on every access.
        /// </summary>
        public OblaLio.Modeler.ISolidBody Subject
        {
            get { return Unwrap("this", this); }
        }

        /// <summary>
        /// Topology.Wrap picks the wrapper for the subject; the cast relies on Creator building
        /// Body wrappers for ISolidBody subjects.
        /// </summary>
        internal static Body Wrap(OblaLio.Modeler.ISolidBody subject)
        {
            return (Body)Topology.Wrap((OblaLio.Modeler.ITopology)subject);
        }

        /// <summary>
        /// Both collection overloads return arrays made by passing each subject through the
        /// single-subject Wrap.
        /// </summary>
        internal static ICollection<Body> Wrap(ICollection<OblaLio.Modeler.ISolidBody> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.Modeler.ISolidBody, Body>(subjects, Wrap);
        }

        internal static IList<Body> Wrap(IList<OblaLio.Modeler.ISolidBody> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.Modeler.ISolidBody, Body>(subjects, Wrap);
        }

        /// <summary>
        /// argName names the parameter in any error Topology.Unwrap raises for a bad wrapper.
        /// </summary>
        internal static OblaLio.Modeler.ISolidBody Unwrap(string argName, Body wrapper)
        {
            return (OblaLio.Modeler.ISolidBody)Topology.Unwrap(argName, (Topology)wrapper);
        }

        /// <summary>
        /// Every wrapper is unwrapped with the same argName, so an error points at the collection
        /// parameter rather than at one element.
        /// </summary>
        internal static ICollection<OblaLio.Modeler.ISolidBody> Unwrap(string argName, ICollection<Body> wrappers)
        {
            return CollectionHelper.ToArray<Body, OblaLio.Modeler.ISolidBody>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.Modeler.ISolidBody> Unwrap(string argName, IList<Body> wrappers)
        {
            return CollectionHelper.ToArray<Body, OblaLio.Modeler.ISolidBody>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Creates the BodyStatic through SingleCall.Create on first use and keeps it in factory
        /// for every later call.
        /// </summary>
        private static BodyStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<BodyStatic>()); }
        }

        /// <summary>
        /// Lambdas cannot capture out parameters, so the topology found inside the delegate travels
        /// through the local projectedTopology and is copied to topy after the call returns.
        /// </summary>
        public OblaLio.Api.V19.Geometry.Point ProjectPoint(OblaLio.Api.V19.Geometry.Point point, out Topology topy)
        {
            Topology projectedTopology = null;
            OblaLio.Api.V19.Geometry.Point projection = RemoteObject.Result<OblaLio.Api.V19.Geometry.Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Modeler.ITopology topology;
                // The internal projection returns both the closest point and the face, edge or
                // vertex it lies on.
                OblaLio.Geometry.Point3D projected = ((OblaLio.Modeler.IBodyInternal)Subject).ProjectPoint(OblaLio.Api.V19.Geometry.Point.Unwrap("point", point), out topology);
                projectedTopology = Topology.Wrap(topology);
                return OblaLio.Api.V19.Geometry.Point.Wrap(projected);
            });
            topy = projectedTopology;
            return projection;
        }

        /// <summary>
        /// The path is checked before the remote call and the export license inside it, so either
        /// failure throws before anything is written.
        /// </summary>
        public void Save(BodySaveFormat format, string path)
        {
            Argument.PathIsValid("path", path);
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
            {
                License.CheckLicenseToExport(path, ExportDataType.Geometry);
                // Binary is the only format that sets the binary flag; any other BodySaveFormat
                // value saves without it.
                OblaLio.Modeler.ModelerFileSaveOptions saveOptions = new OblaLio.Modeler.ModelerFileSaveOptions(format == BodySaveFormat.Binary);
                // A fresh model is created just for this save and receives a one-element
                // collection holding this body; a false return becomes OperationFailed.
                if (!OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().SaveBody(path, CollectionHelper.Create(new[] { Subject }), saveOptions))
                {
                    throw Error.OperationFailed;
                }
            });
        }

        public bool IsClosed
        {
            get
            {
                return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // Reads the modeler flag directly; Volume, ContainsPoint and DoWrapFull all
                    // branch on this same closed state.
                    return ((OblaLio.Modeler.IBodyWithFacesInternal)Subject).IsClosedBody;
                });
            }
        }

        public int PieceCount
        {
            get
            {
                return RemoteObject.Result<int>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // Reported by the modeler without changing the body; SeparatePieces is the
                    // call that actually splits it.
                    return ((OblaLio.Modeler.IBodyOperations<OblaLio.Modeler.ISolidBody>)Subject).PieceCount;
                });
            }
        }

        public ICollection<Body> SeparatePieces()
        {
            return RemoteObject.Result<ICollection<Body>>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Modeler.ISolidBody body = Subject;
                // A body that backs a design body is refused with InvalidOperationException before
                // anything is split.
                if (NominalBodyHelper.GetNominalBody(body) != null)
                {
                    throw new InvalidOperationException("SeparatePieces cannot be used on a modeler body that belongs to a design body.");
                }

                // SeparateDisjoint returns the split-off pieces; they are registered as new bodies
                // and this body is appended last, so the result ends with the original body.
                List<OblaLio.Modeler.ISolidBody> pieces = new List<OblaLio.Modeler.ISolidBody>(((OblaLio.Modeler.IBodyOperations<OblaLio.Modeler.ISolidBody>)body).SeparateDisjoint(false));
                NewBodies.AddRange(pieces);
                pieces.Add(body);
                return Wrap(pieces);
            });
        }

        public ICollection<Body> SeparateNonManifold()
        {
            return RemoteObject.Result<ICollection<Body>>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Modeler.ISolidBody body = Subject;
                // A manifold body is returned alone, before the design-body check, so even a
                // design-backed manifold body succeeds here.
                if (((OblaLio.Modeler.IBodyInternal)body).IsManifold)
                {
                    return Wrap(ListHelper.List<OblaLio.Modeler.ISolidBody>(body));
                }

                if (NominalBodyHelper.GetNominalBody(body) != null)
                {
                    throw new InvalidOperationException("SeparateNonManifold cannot be used on a modeler body that belongs to a design body.");
                }

                OblaLio.Modeler.SeparateOptions options = new OblaLio.Modeler.SeparateOptions();
                // Default SeparateOptions; every piece returned is registered as a new body.
                List<OblaLio.Modeler.ISolidBody> pieces = new List<OblaLio.Modeler.ISolidBody>(((OblaLio.Modeler.IBodyOperations<OblaLio.Modeler.ISolidBody>)body).SeparateManifold(options));
                NewBodies.AddRange(pieces);
                // Unlike SeparatePieces, the original body may be deleted by the separation, so it
                // is added to the result only while it still exists.
                if (!((OblaLio.Modeler.ITopology)body).IsDeleted)
                {
                    pieces.Add(body);
                }
                return Wrap(pieces);
            });
        }

        public void CombinePieces(ICollection<Body> otherPieces)
        {
            // Null is rejected up front. Duplicates and this body itself are removed before
            // combining, so listing this body among the pieces does not combine it with itself.
            Argument.ObjectIsNotNull("otherPieces", otherPieces);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Modeler.ISolidBody body = Subject;
                ICollection<OblaLio.Modeler.ISolidBody> pieces = CollectionHelper.GetUniqueMembers(Unwrap("otherPieces", otherPieces));
                CollectionHelper.Remove(ref pieces, body);
                ((OblaLio.Modeler.IBodyOperations<OblaLio.Modeler.ISolidBody>)body).CombineDisjoint(pieces, false, null);
            });
        }

        public void Unite(ICollection<Body> toolBodies)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                // All three boolean entry points funnel into Boolean with the matching operation,
                // inside a write-access delegate.
                Boolean(toolBodies, OblaLio.Modeler.BooleanOperation.Unite);
            });
        }

        public void Unite(params Body[] toolBodies)
        {
            // The params overloads check for null first, then reuse the collection overload
            // through the array's ICollection view.
            Argument.ObjectIsNotNull("toolBodies", toolBodies);
            Unite((ICollection<Body>)toolBodies);
        }

        public void Subtract(ICollection<Body> toolBodies)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                Boolean(toolBodies, OblaLio.Modeler.BooleanOperation.Subtract);
            });
        }

        public void Subtract(params Body[] toolBodies)
        {
            Argument.ObjectIsNotNull("toolBodies", toolBodies);
            Subtract((ICollection<Body>)toolBodies);
        }

        public void Intersect(ICollection<Body> toolBodies)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                Boolean(toolBodies, OblaLio.Modeler.BooleanOperation.Intersect);
            });
        }

        public void Intersect(params Body[] toolBodies)
        {
            Argument.ObjectIsNotNull("toolBodies", toolBodies);
            Intersect((ICollection<Body>)toolBodies);
        }

        /// <summary>
        /// Checks that the target and tools are either all design-backed bodies of one part or all
        /// free bodies, then runs the operation, with a buffered tracker and appearance handling
        /// when design bodies are involved.
        /// </summary>
        private void Boolean(ICollection<Body> toolBodies, OblaLio.Modeler.BooleanOperation operation)
        {
            Argument.ObjectIsNotNull("toolBodies", toolBodies);

            OblaLio.Modeler.ISolidBody target = Subject;
            // Duplicates collapse and the target is dropped from the tools, so Unite(this) or a
            // tool listed twice never reaches the modeler twice.
            ICollection<OblaLio.Modeler.ISolidBody> tools = CollectionHelper.GetUniqueMembers(Unwrap("toolBodies", toolBodies));
            CollectionHelper.Remove(ref tools, target);

            BodyAppearanceHelper appearance;
            BodyTracker tracker;
            // The target decides the mode: a design-backed target requires every tool to be
            // design-backed and in the same part.
            INominalBody nominalTarget = NominalBodyHelper.GetNominalBody(target);
            if (nominalTarget != null)
            {
                OblaLio.IPart part = nominalTarget.Parent;
                List<INominalBody> nominalTools = new List<INominalBody>(tools.Count);
                foreach (OblaLio.Modeler.ISolidBody tool in tools)
                {
                    INominalBody nominalTool = NominalBodyHelper.GetNominalBody(tool);
                    // A free tool next to a design-backed target throws InconsistentBodies; a tool
                    // from another part throws DifferentParts on the next check.
                    if (nominalTool == null)
                        throw InconsistentBodies;
                    if (nominalTool.Parent != part)
                        throw DifferentParts;
                    nominalTools.Add(nominalTool);
                }

                // Captures the target's appearance before the operation so it can be applied again
                // to the target and to any bodies split off afterwards.
                appearance = new BodyAppearanceHelper(nominalTarget);
                tracker = new BodyTracker(nominalTarget, nominalTools, (INominalBodyTracker)null);
            }
            else
            {
                // With a free target, any design-backed tool is an error too, so mixed sets fail
                // whichever side the design bodies are on.
                if (tools.Any(tool => NominalBodyHelper.GetNominalBody(tool) != null))
                    throw InconsistentBodies;

                appearance = null;
                tracker = null;
            }

            if (tracker != null)
            {
                // The buffered block hands DoBoolean its Tracker and is committed only after
                // DoBoolean returns without throwing.
                using (OblaLio.Modeler.BufferedTrackerBlock trackerBlock = new OblaLio.Modeler.BufferedTrackerBlock(tracker))
                {
                    DoBoolean(target, tools, operation, trackerBlock.Tracker);
                    trackerBlock.Commit();
                }

                // If the design body was deleted by the operation, no appearance is reapplied.
                if (!((IDeleteStateProvider)nominalTarget).IsDeleted)
                {
                    appearance.Apply(nominalTarget);
                    // For bodies that are not OpenForm, separate bodies the tracker split off also
                    // receive the captured appearance.
                    if (((OblaLio.IDesignBody)nominalTarget).Type != DesignBodyType.OpenForm)
                    {
                        appearance.Apply(tracker.SeparateBodies());
                    }
                }
            }
            else
            {
                // Free bodies skip tracking and appearance handling entirely.
                DoBoolean(target, tools, operation, null);
            }
        }

        /// <summary>
        /// Each read builds a fresh exception, so every throw site gets its own instance and stack
        /// trace.
        /// </summary>
        private static Exception InconsistentBodies
        {
            get { return new ArgumentException("Some modeler bodies belong to design bodies and some do not."); }
        }

        private static Exception DifferentParts
        {
            get { return new ArgumentException("Design bodies do not belong to the same part."); }
        }

        /// <summary>
        /// An empty tool set, for example after the target and duplicates were removed, leaves the
        /// body untouched and opens no transaction.
        /// </summary>
        private static void DoBoolean(OblaLio.Modeler.ISolidBody target, ICollection<OblaLio.Modeler.ISolidBody> tools, OblaLio.Modeler.BooleanOperation operation, OblaLio.Modeler.ITracker tracker)
        {
            if (tools.Count == 0)
                return;

            using (ModelerTransaction transaction = new ModelerTransaction())
            {
                // Open bodies and disjoint results are accepted, so an open body or a result in
                // several lumps does not count as failure.
                OblaLio.Modeler.BooleanOptions options = new OblaLio.Modeler.BooleanOptions
                {
                    NeedsClosedBody = false,
                    AcceptOpenBody = true,
                    AllowDisjoint = true
                };

                foreach (OblaLio.Modeler.ISolidBody tool in tools)
                {
                    // Tools are applied one at a time in collection order; the first false return
                    // throws OperationFailed and skips the commit.
                    if (!((OblaLio.Modeler.IBodyOperations<OblaLio.Modeler.ISolidBody>)target).Boolean(tool, operation, options, tracker, null))
                        throw Error.OperationFailed;

                    // Once a subtract or intersect leaves the target empty, later tools cannot
                    // change that, so the loop stops early; unite never stops early. Example:
                    // intersecting A with B then C, where A and B do not overlap, stops after B.
                    if (operation != OblaLio.Modeler.BooleanOperation.Unite && ((OblaLio.Modeler.IBodyInternal)target).IsEmpty)
                        break;
                }

                ((Transaction)transaction).Commit();
            }
        }

        /// <summary>
        /// Merges the tools into this body with disjoint and non-manifold results allowed.
        /// skipProblemBodies becomes AllowPartialSuccess, and the caller's Tracker, if any,
        /// receives the changes through its internal tracker.
        /// </summary>
        public void Fuse(ICollection<Body> toolBodies, bool skipProblemBodies, Tracker tracker)
        {
            Argument.ObjectIsNotNull("toolBodies", toolBodies);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Modeler.ISolidBody target = Subject;
                ICollection<OblaLio.Modeler.ISolidBody> tools = Unwrap("toolBodies", toolBodies);
                // Walk.Over covers the tools and the target together, so a design-backed body
                // anywhere in the set throws.
                if (Walk.Over(tools, target).Any(body => NominalBodyHelper.GetNominalBody(body) != null))
                    throw ModelerBodyBelongsToDesignBody;

                OblaLio.Modeler.ITracker internalTracker = tracker == null ? null : tracker.InternalTracker;
                OblaLio.Modeler.MergeBodiesOptions options = new OblaLio.Modeler.MergeBodiesOptions
                {
                    AllowDisjoint = true,
                    AllowNonManifold = true,
                    AllowNonManifoldSTOperation = true,
                    AllowPartialSuccess = skipProblemBodies
                };

                // A false return from Merge throws OperationFailed.
                if (!((OblaLio.Modeler.IBodyOperations<OblaLio.Modeler.ISolidBody>)target).Merge(tools, options, internalTracker, null))
                    throw Error.OperationFailed;
            });
        }

        /// <summary>
        /// This overload allows non-manifold stitching.
        /// </summary>
        public void Stitch(ICollection<Body> toolBodies, double tolerance, Tracker tracker)
        {
            Stitch(toolBodies, tolerance, tracker, true);
        }

        public void Stitch(ICollection<Body> toolBodies, double tolerance, Tracker tracker, bool allowNonManifold)
        {
            Argument.ObjectIsNotNull("toolBodies", toolBodies);
            // tolerance must be a positive length and is passed to Sew unchanged.
            Argument.LengthIsPositive("tolerance", tolerance);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Modeler.ISolidBody target = Subject;
                ICollection<OblaLio.Modeler.ISolidBody> tools = Unwrap("toolBodies", toolBodies);
                if (Walk.Over(tools, target).Any(body => NominalBodyHelper.GetNominalBody(body) != null))
                    throw ModelerBodyBelongsToDesignBody;

                // The tracker block and the transaction are committed only when Sew reports
                // success; after a failure neither Commit runs.
                using (OblaLio.Modeler.BufferedTrackerBlock trackerBlock = new OblaLio.Modeler.BufferedTrackerBlock(tracker == null ? null : tracker.InternalTracker))
                using (Transaction transaction = new Transaction())
                {
                    if (((OblaLio.Modeler.ISolidBodyInternal)target).Sew(tools, tolerance, allowNonManifold, trackerBlock.Tracker, (IProgressTrackerTask)null))
                    {
                        transaction.Commit();
                        trackerBlock.Commit();
                    }

                    // This loop runs whether or not Sew succeeded: any tool still not deleted is
                    // combined into the target as a disjoint piece, so tools that were not sewn
                    // still join this body.
                    foreach (OblaLio.Modeler.ISolidBody tool in tools)
                    {
                        if (!((OblaLio.Modeler.ITopology)tool).IsDeleted)
                            ((OblaLio.Modeler.IBodyOperations<OblaLio.Modeler.ISolidBody>)target).CombineDisjoint(ListHelper.List(tool), false, null);
                    }
                }
            });
        }

        private static Exception ModelerBodyBelongsToDesignBody
        {
            get { return new ArgumentException("The modeler body belongs to a design body."); }
        }

        public bool IsManifold
        {
            get
            {
                return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // The same manifold flag lets SeparateNonManifold return early.
                    return ((OblaLio.Modeler.IBodyInternal)Subject).IsManifold;
                });
            }
        }

        /// <summary>
        /// Both bodies must be design-backed in the same part, or both free; the imprint is applied
        /// to this body with the other as tool.
        /// </summary>
        public void Imprint(Body other)
        {
            Argument.ObjectIsNotNull("other", other);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Modeler.ISolidBody body = Subject;
                OblaLio.Modeler.ISolidBody otherBody = Unwrap("other", other);
                INominalBody nominalBody = NominalBodyHelper.GetNominalBody(body);
                INominalBody nominalOther = NominalBodyHelper.GetNominalBody(otherBody);
                // Exactly one side being design-backed throws InconsistentBodies.
                if ((nominalBody == null) != (nominalOther == null))
                    throw InconsistentBodies;

                BodyTracker tracker;
                if (nominalBody != null)
                {
                    if (nominalBody.Parent != nominalOther.Parent)
                        throw DifferentParts;

                    // The other body's design body is the tracker's only tool, and ExpectLiveTool
                    // is set on it.
                    tracker = new BodyTracker(nominalBody, new INominalBody[] { nominalOther }) { ExpectLiveTool = true };
                }
                else
                {
                    tracker = null;
                }

                ((OblaLio.Modeler.IBodyWithFacesInternal)body).ImprintBodies(otherBody, tracker);
            });
        }

        /// <summary>
        /// Imprints the curves onto the given faces and turns the modeler's curve-to-edges map
        /// around into edge-to-curve, one entry per new edge.
        /// </summary>
        public IDictionary<Edge, OblaLio.Api.V19.Geometry.ITrimmedCurve> ImprintCurves(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, ICollection<Face> faces)
        {
            Argument.ObjectIsNotNull("segments", segments);
            return RemoteObject.Result<Dictionary<Edge, OblaLio.Api.V19.Geometry.ITrimmedCurve>>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Modeler.ISolidBody body = Subject;
                INominalBody nominalBody = NominalBodyHelper.GetNominalBody(body);
                // The tracker exists only for a design-backed body; a free body passes null.
                BodyTracker tracker = nominalBody == null ? null : new BodyTracker(nominalBody, new INominalBody[0]);

                IMultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Modeler.IEdge> curveToEdges = ((OblaLio.Modeler.IBodyWithFacesInternal)body).ImprintCurves(OblaLio.Api.V19.Geometry.TrimmedCurve.Unwrap("segments", segments), Face.Unwrap("faces", faces), tracker);

                // Capacity is the total count of edges across all curves, which equals the number
                // of entries added below.
                Dictionary<Edge, OblaLio.Api.V19.Geometry.ITrimmedCurve> edgeToCurve = new Dictionary<Edge, OblaLio.Api.V19.Geometry.ITrimmedCurve>(curveToEdges.ValueCount);
                foreach (KeyValuePair<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>> pair in (IEnumerable<KeyValuePair<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IEdge>>>)curveToEdges)
                {
                    foreach (OblaLio.Modeler.IEdge edge in pair.Value)
                        edgeToCurve.Add(Edge.Wrap(edge), OblaLio.Api.V19.Geometry.TrimmedCurve.Wrap(pair.Key));
                }
                return edgeToCurve;
            });
        }

        public ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> GetImprintedCurves(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, ICollection<Face> faces)
        {
            Argument.ObjectIsNotNull("segments", segments);
            // Runs with read access, so the body is only queried and no edges are added.
            return RemoteObject.Result<ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                return OblaLio.Api.V19.Geometry.TrimmedCurve.Wrap(((OblaLio.Modeler.IBodyWithFacesInternal)Subject).GetImprintedCurves(OblaLio.Api.V19.Geometry.TrimmedCurve.Unwrap("segments", segments), Face.Unwrap("faces", faces)));
            });
        }

        public ICollection<BodyIntersection> GetIntersections(Body other)
        {
            Argument.ObjectIsNotNull("other", other);
            return RemoteObject.Result<BodyIntersection[]>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                // Only the other body is given; the null arguments and zero value leave the
                // remaining inputs unset. Each raw result is wrapped in a BodyIntersection and
                // collected into an array.
                return ((OblaLio.Modeler.IBodyWithFacesInternal)Subject)
                    .GetIntersections(null, null, Unwrap("other", other), null, null, 0.0)
                    .Select(result => new BodyIntersection(result))
                    .ToArray();
            });
        }

        public Body Copy()
        {
            return RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                // Copy without a tracker; the copy is registered as a new body before it is
                // wrapped.
                OblaLio.Modeler.ISolidBody copy = ((OblaLio.Modeler.IBodyOperations<OblaLio.Modeler.ISolidBody>)Subject).Copy(null);
                NewBodies.Add(copy);
                return Wrap(copy);
            });
        }

        public Body Copy(out IDictionary<Face, Face> oldFaceToNewFace, out IDictionary<Edge, Edge> oldEdgeToNewEdge)
        {
            // Passing null faces makes CopyFacesWithMapping copy the whole body and map every face
            // and edge.
            return CopyFacesWithMapping(null, out oldFaceToNewFace, out oldEdgeToNewEdge);
        }

        public Body CopyFaces(ICollection<Face> faces)
        {
            Argument.ObjectIsNotNull("faces", faces);
            // Faces must be non-null, non-empty and all from this body; the ownership check runs
            // before the write delegate starts.
            Argument.CollectionIsNotEmpty("faces", faces);

            OblaLio.Modeler.ISolidBody subject = Subject;
            ICollection<OblaLio.Modeler.IFace> internalFaces = Face.Unwrap("faces", faces);
            if (internalFaces.Any(internalFace => internalFace.Body != subject))
                throw FacesFromWrongBody;

            return RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                // Only the chosen faces are copied into a new body, with no tracker, and the copy
                // is registered as a new body.
                OblaLio.Modeler.ISolidBody copy = ((OblaLio.Modeler.ISolidBodyInternal)subject).CopyFaces(internalFaces, null);
                NewBodies.Add(copy);
                return Wrap(copy);
            });
        }

        public Body CopyFaces(ICollection<Face> faces, out IDictionary<Face, Face> oldFaceToNewFace, out IDictionary<Edge, Edge> oldEdgeToNewEdge)
        {
            Argument.ObjectIsNotNull("faces", faces);
            Argument.CollectionIsNotEmpty("faces", faces);

            OblaLio.Modeler.ISolidBody subject = Subject;
            ICollection<OblaLio.Modeler.IFace> internalFaces = Face.Unwrap("faces", faces);
            // Same validation as the overload above, then the mapping helper builds both
            // old-to-new tables.
            if (internalFaces.Any(internalFace => internalFace.Body != subject))
                throw FacesFromWrongBody;

            return CopyFacesWithMapping(internalFaces, out oldFaceToNewFace, out oldEdgeToNewEdge);
        }

        /// <summary>
        /// Copies the whole body when internalFaces is null, otherwise only those faces, and builds
        /// old-to-new face and edge maps from a CopyTracker. Locals carry the maps out because a
        /// lambda cannot capture out parameters.
        /// </summary>
        private Body CopyFacesWithMapping(ICollection<OblaLio.Modeler.IFace> internalFaces, out IDictionary<Face, Face> oldFaceToNewFace, out IDictionary<Edge, Edge> oldEdgeToNewEdge)
        {
            Dictionary<Face, Face> faceTable = null;
            Dictionary<Edge, Edge> edgeTable = null;

            Body copyBody = RemoteObject.Result<Body>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                // The tracker records both faces and edges, which the lookups through GetOldFace
                // and GetOldEdge below depend on.
                OblaLio.Modeler.CopyTracker tracker = new OblaLio.Modeler.CopyTracker(OblaLio.Modeler.TrackerOptions.Faces | OblaLio.Modeler.TrackerOptions.Edges);
                OblaLio.Modeler.ISolidBody copy = internalFaces == null
                    ? ((OblaLio.Modeler.IBodyOperations<OblaLio.Modeler.ISolidBody>)Subject).Copy(tracker)
                    : ((OblaLio.Modeler.ISolidBodyInternal)Subject).CopyFaces(internalFaces, tracker);

                ICollection<OblaLio.Modeler.IFace> newFaces = ((OblaLio.Modeler.IBodyWithFacesInternal)copy).Faces;
                faceTable = new Dictionary<Face, Face>(newFaces.Count);
                // Every face of the copy is traced back to its original, so for a partial copy
                // only the copied faces become keys. Add throws if two new faces trace back to the
                // same old face.
                foreach (OblaLio.Modeler.IFace newFace in newFaces)
                    faceTable.Add(Face.Wrap(tracker.GetOldFace(newFace)), Face.Wrap(newFace));

                ICollection<OblaLio.Modeler.IEdge> newEdges = ((OblaLio.Modeler.IBodyWithEdgesInternal)copy).Edges;
                edgeTable = new Dictionary<Edge, Edge>(newEdges.Count);
                // Edges are traced the same way, keyed by the original edge.
                foreach (OblaLio.Modeler.IEdge newEdge in newEdges)
                    edgeTable.Add(Edge.Wrap(tracker.GetOldEdge(newEdge)), Edge.Wrap(newEdge));

                // The copy is registered as a new body only after both maps were built.
                NewBodies.Add(copy);
                return Wrap(copy);
            });

            // The out parameters are assigned after the remote call returns, from the locals the
            // delegate filled.
            oldFaceToNewFace = faceTable;
            oldEdgeToNewEdge = edgeTable;
            return copyBody;
        }

        public IDictionary<Face, FaceTessellation> GetTessellation(ICollection<Face> faces, TessellationOptions options)
        {
            return GetTessellation(faces, options, false, false);
        }

        /// <summary>
        /// faces may be null; the null reaches GetFacetRendering unchanged and the ownership check
        /// is skipped. When faces are given, each must belong to this body.
        /// </summary>
        public IDictionary<Face, FaceTessellation> GetTessellation(ICollection<Face> faces, TessellationOptions options, bool parallel, bool showProgress)
        {
            Argument.ObjectIsNotNull("options", options);

            ICollection<OblaLio.Modeler.IFace> internalFaces = Face.Unwrap("faces", faces);
            if (internalFaces != null)
            {
                OblaLio.Modeler.ISolidBody subject = Subject;
                if (internalFaces.Any(internalFace => internalFace.Body != subject))
                    throw FacesFromWrongBody;
            }

            return RemoteObject.Result<IDictionary<Face, FaceTessellation>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                // Tessellation settings are converted from the public options; parallel can only
                // switch multithreading on, never off.
                OblaLio.Geometry.TessellationInfo tessellationInfo = TessellationOptionsHelper.ToInternal(options);
                if (parallel)
                    tessellationInfo.UseMultipleThreads = true;

                OblaLio.Modeler.IBodyRendering rendering;
                if (showProgress)
                {
                    // Progress counts one task fewer than the modeler's threads: ThreadCount 8
                    // gives 7 parallel tasks, while a ThreadCount of 0 or parallel set to false
                    // leaves 0.
                    int parallelTasks = 0;
                    if (parallel && OblaLio.Modeler.DefaultModeler.Modeler.ThreadCount > 0)
                        parallelTasks = OblaLio.Modeler.DefaultModeler.Modeler.ThreadCount - 1;

                    ProgressPopupOptions popupOptions = new ProgressPopupOptions
                    {
                        Show = true,
                        Button = ProgressPopupButton.None,
                        Transparent = false
                    };
                    ProgressTrackerTask.Options trackerOptions = new ProgressTrackerTask.Options
                    {
                        PopupOptions = popupOptions,
                        Delay = true,
                        NumParallelTasks = parallelTasks
                    };

                    // The progress task has 100 steps and is disposed as soon as GetFacetRendering
                    // returns.
                    using (ProgressTrackerTask progress = new ProgressTrackerTask(GraphicsSceneContext.ProgressTrackerFacetingCaption, 100, trackerOptions))
                    {
                        // Per-face progress is attached only when parallel tasks exist; otherwise
                        // the popup gets no per-face updates.
                        if (parallelTasks > 0)
                        {
                            tessellationInfo.ProgressTracker = progress;
                            tessellationInfo.ProgressTrackerText = GraphicsSceneContext.ProgressTrackerFacetingFaceCaption;
                        }
                        rendering = ((OblaLio.Modeler.IBodyWithFacesInternal)Subject).GetFacetRendering(internalFaces, tessellationInfo);
                    }
                }
                else
                {
                    rendering = ((OblaLio.Modeler.IBodyWithFacesInternal)Subject).GetFacetRendering(internalFaces, tessellationInfo);
                }

                // Keys are the faces the rendering returned, wrapped; the indexer keeps the last
                // value if a face repeats.
                Dictionary<Face, FaceTessellation> tessellation = new Dictionary<Face, FaceTessellation>();
                foreach (KeyValuePair<OblaLio.Modeler.IFace, OblaLio.Modeler.IFaceRendering> pair in rendering.FaceRendering)
                    tessellation[Face.Wrap(pair.Key)] = new FaceTessellation(pair.Value);

                return tessellation;
            });
        }

        public void SetFaceGeometry(IDictionary<Face, FaceGeometry> faceToGeometry)
        {
            Argument.ObjectIsNotNull("faceToGeometry", faceToGeometry);
            // An empty map returns before the remote call, so the body is not touched.
            if (faceToGeometry.Count == 0)
                return;

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Modeler.ISolidBody body = Subject;
                List<OblaLio.Modeler.IFaceGeometry> faceGeometries = new List<OblaLio.Modeler.IFaceGeometry>();
                foreach (KeyValuePair<Face, FaceGeometry> pair in faceToGeometry)
                {
                    OblaLio.Modeler.IFace face = Face.Unwrap("face", pair.Key);
                    // A face from another body aborts the whole call before any geometry is
                    // replaced.
                    if (face.Body != body)
                        throw FacesFromWrongBody;

                    OblaLio.Geometry.ISurface surface = OblaLio.Api.V19.Geometry.Surface.Unwrap("Surface", pair.Value.Surface);
                    // Each face gets the new surface together with its IsReversed sense.
                    faceGeometries.Add(new OblaLio.Modeler.FaceGeometry(face, surface, pair.Value.IsReversed));
                }

                // All replacements go to the modeler in one call, with the design tracker when
                // there is one; a false return throws OperationFailed.
                if (!((OblaLio.Modeler.IBodyWithFacesInternal)body).ReplaceFaceGeometry(faceGeometries, null, null, null, null, GetBodyTracker(body), null))
                    throw Error.OperationFailed;
            });
        }

        public void Reverse()
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                // Flips the body through the modeler, reporting to the design body when there is
                // one.
                OblaLio.Modeler.ISolidBody body = Subject;
                ((OblaLio.Modeler.IBodyWithFacesInternal)body).Reverse(GetBodyTracker(body));
            });
        }

        /// <summary>
        /// Shared helper: a tracker with the body's design body as target and no tools, or null for
        /// a free body.
        /// </summary>
        private static BodyTracker GetBodyTracker(OblaLio.Modeler.ISolidBody body)
        {
            INominalBody nominalBody = NominalBodyHelper.GetNominalBody(body);
            if (nominalBody != null)
                return new BodyTracker(nominalBody, new INominalBody[0]);

            return null;
        }

        internal static Exception FacesFromWrongBody
        {
            get { return new ArgumentException("Faces must belong to this body."); }
        }

        public void DeleteFaces(ICollection<Face> faces, RepairAction repairAction)
        {
            Argument.ObjectIsNotNull("faces", faces);
            // An empty collection returns before the remote call.
            if (faces.Count == 0)
                return;

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Modeler.ISolidBody subject = Subject;
                ICollection<OblaLio.Modeler.IFace> internalFaces = Face.Unwrap("faces", faces);
                if (internalFaces.Any(internalFace => internalFace.Body != subject))
                    throw FacesFromWrongBody;

                OblaLio.Modeler.IBodyWithFacesInternal body = (OblaLio.Modeler.IBodyWithFacesInternal)subject;
                bool deleted;
                // GrowSurrounding and CapAcross choose a heal action; any other RepairAction value
                // uses the overload without one.
                switch (repairAction)
                {
                    case RepairAction.GrowSurrounding:
                        deleted = body.DeleteFaces(internalFaces, OblaLio.Modeler.HealAction.Grow, GetBodyTracker(subject), null);
                        break;
                    case RepairAction.CapAcross:
                        deleted = body.DeleteFaces(internalFaces, OblaLio.Modeler.HealAction.Cap, GetBodyTracker(subject), null);
                        break;
                    default:
                        deleted = body.DeleteFaces(internalFaces, GetBodyTracker(subject), null);
                        break;
                }

                // Every branch throws OperationFailed when the modeler reports that nothing was
                // deleted.
                if (!deleted)
                    throw Error.OperationFailed;
            });
        }

        public ICollection<Shell> Shells
        {
            get
            {
                return RemoteObject.Result<ICollection<Shell>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // Shells, faces and edges are read from the modeler interfaces and wrapped
                    // into the public types under read access.
                    return Shell.Wrap(((OblaLio.Modeler.IBodyWithFacesInternal)Subject).Shells);
                });
            }
        }

        public ICollection<Face> Faces
        {
            get
            {
                return RemoteObject.Result<ICollection<Face>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return Face.Wrap(((OblaLio.Modeler.IBodyWithFacesInternal)Subject).Faces);
                });
            }
        }

        public ICollection<Edge> Edges
        {
            get
            {
                return RemoteObject.Result<ICollection<Edge>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return Edge.Wrap(((OblaLio.Modeler.IBodyWithEdgesInternal)Subject).Edges);
                });
            }
        }

        public ICollection<Vertex> Vertices
        {
            get
            {
                return RemoteObject.Result<ICollection<Vertex>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // Vertices come from BodyHelper rather than from a body interface as faces and
                    // edges do.
                    return Vertex.Wrap(BodyHelper.GetVertices(Subject));
                });
            }
        }

        public static Body CreatePlanarBody(OblaLio.Api.V19.Geometry.Plane plane, ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> profile)
        {
            // Defaults: no non-manifold result, topology merged, inner regions removed and no
            // curve-to-edge map.
            return Static.CreatePlanarBody(plane, profile, false, true, true, null);
        }

        public static Body CreatePlanarBody(OblaLio.Api.V19.Geometry.Plane plane, ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> profile, bool allowNonManifold, bool mergeTopology, bool removeInnerRegions, out IDictionary<OblaLio.Api.V19.Geometry.ITrimmedCurve, ICollection<Edge>> curvesToEdges)
        {
            // The map is created here and filled by the factory while it builds the body.
            curvesToEdges = new Dictionary<OblaLio.Api.V19.Geometry.ITrimmedCurve, ICollection<Edge>>();
            return Static.CreatePlanarBody(plane, profile, allowNonManifold, mergeTopology, removeInnerRegions, curvesToEdges);
        }

        public static Body CreateSurfaceBody(OblaLio.Api.V19.Geometry.Surface surface, OblaLio.Api.V19.Geometry.BoxUV region)
        {
            // The static factory methods forward to the cached BodyStatic obtained through Static.
            return Static.CreateSurfaceBody(surface, region);
        }

        public static Body CreateNurbsBody(Body body)
        {
            return Static.CreateNurbsBody(body);
        }

        public static Body CreateNurbsBody(Face face)
        {
            return Static.CreateNurbsBody(face);
        }

        public static Body CreateWireBody(OblaLio.Api.V19.Geometry.ITrimmedCurve segment)
        {
            return Static.CreateWireBody(segment);
        }

        public void TaperFaces(ICollection<Face> faces, OblaLio.Api.V19.Geometry.Plane neutralPlane, double taperAngle)
        {
            Argument.ObjectIsNotNull("faces", faces);
            Argument.ObjectIsNotNull("neutralPlane", neutralPlane);
            // The angle is compared with angular tolerance against [-pi/2, pi/2] before the
            // empty-faces return, so an out-of-range angle throws even when no faces are given.
            if (OblaLio.Api.V19.Geometry.Accuracy.CompareAngles(taperAngle, -Math.PI / 2) < 0 || OblaLio.Api.V19.Geometry.Accuracy.CompareAngles(taperAngle, Math.PI / 2) > 0)
                throw new ArgumentException("Taper angle must be in the range [-pi/2, pi/2].", "taperAngle");

            if (faces.Count == 0)
                return;

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Modeler.ISolidBody subject = Subject;
                ICollection<OblaLio.Modeler.IFace> internalFaces = Face.Unwrap("faces", faces);
                // A face from another body throws before the modeler is called.
                if (internalFaces.Any(internalFace => internalFace.Body != subject))
                    throw FacesFromWrongBody;

                // The angle is negated for the modeler: a taperAngle of 0.1 reaches TaperFaces as
                // -0.1.
                if (!((OblaLio.Modeler.IBodyWithFacesInternal)subject).TaperFaces(internalFaces, OblaLio.Api.V19.Geometry.Plane.Unwrap("neutralPlane", neutralPlane), -taperAngle, GetBodyTracker(subject)))
                    throw Error.OperationFailed;
            });
        }

        public static Body ExtrudeProfile(OblaLio.Api.V19.Geometry.Profile profile, double distance)
        {
            return Static.ExtrudeProfile(profile, distance);
        }

        public static Body SweepProfile(OblaLio.Api.V19.Geometry.Profile profile, ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> path)
        {
            return Static.SweepProfile(profile, path);
        }

        public static Body SweepChain(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> chain, ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> path)
        {
            return Static.SweepChain(chain, path);
        }

        public static Body LoftProfiles(IList<ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve>> profiles, bool periodic, bool ruled)
        {
            return Static.LoftProfiles(profiles, periodic, ruled);
        }

        public static Body LoftProfiles(Loop startLoop, IList<ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve>> profiles, Loop endLoop, ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> guides)
        {
            return Static.LoftProfiles(startLoop, profiles, endLoop, guides);
        }

        public static Body Import(ForeignBody foreignBody, out IDictionary<string, Face> idToFace, out IDictionary<string, Edge> idToEdge)
        {
            return Static.Import(foreignBody, out idToFace, out idToEdge);
        }

        /// <summary>
        /// Projects curves along dir onto this body and keeps, for each curve, the face it lands
        /// on.
        /// </summary>
        public IDictionary<OblaLio.Api.V19.Geometry.ITrimmedCurve, Face> ProjectCurves(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, OblaLio.Api.V19.Geometry.Direction dir, ProjectionOptions options)
        {
            Argument.ObjectIsNotNull("segments", segments);
            Argument.DirectionIsNotZero("dir", dir);
            return RemoteObject.Result<IDictionary<OblaLio.Api.V19.Geometry.ITrimmedCurve, Face>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                // A multi-value map, because one curve can land on several faces.
                MultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Modeler.IFace> curveToFaces = new MultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Modeler.IFace>();
                // The body is used in place with an identity matrix, and the public options are
                // converted to the internal form.
                OblaLio.Commands.ProjectToSolidHelper.ProjectToSolidImpl(
                    OblaLio.Api.V19.Geometry.TrimmedCurve.Unwrap("segments", segments),
                    OblaLio.Api.V19.Geometry.Direction.Unwrap("dir", dir),
                    Subject,
                    OblaLio.Geometry.Matrix.Identity,
                    false,
                    ProjectionOptionsHelper.ToInternal(options),
                    curveToFaces);

                int count = curveToFaces.KeyCount;
                // No projected curve returns the shared empty dictionary.
                if (count == 0)
                    return EmptyDictionary<OblaLio.Api.V19.Geometry.ITrimmedCurve, Face>.Default;

                Dictionary<OblaLio.Api.V19.Geometry.ITrimmedCurve, Face> curveToFace = new Dictionary<OblaLio.Api.V19.Geometry.ITrimmedCurve, Face>(count);
                foreach (KeyValuePair<OblaLio.Geometry.ITrimmedCurve, ICollection<OblaLio.Modeler.IFace>> pair in curveToFaces)
                {
                    OblaLio.Modeler.IFace face;
                    // Point curves keep the first face they touch; other curves are kept only when
                    // they land on exactly one face, so a curve spread across faces is left out of
                    // the result.
                    if (((OblaLio.Geometry.IHasCurve)pair.Key).Curve is OblaLio.Geometry.PointGeometryCurve)
                    {
                        if (CollectionHelper.TryGetFirstMember(pair.Value, out face))
                            curveToFace.Add(OblaLio.Api.V19.Geometry.TrimmedCurve.Wrap(pair.Key), Face.Wrap(face));
                    }
                    else if (CollectionHelper.TryGetSingleMember(pair.Value, out face))
                    {
                        curveToFace.Add(OblaLio.Api.V19.Geometry.TrimmedCurve.Wrap(pair.Key), Face.Wrap(face));
                    }
                }
                return curveToFace;
            });
        }

        public ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapPlanarCurves(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, OblaLio.Api.V19.Geometry.Point sourcePoint, OblaLio.Api.V19.Geometry.Point targetPoint, ProjectionOptions options, OblaLio.Api.V19.Geometry.Plane plane = null)
        {
            // Zero-length segments are dropped unless they are point curves, whose length is zero
            // by nature.
            segments = segments.Where(s => !OblaLio.Api.V19.Geometry.Accuracy.EqualLengths(s.Length, 0.0) || s.Geometry is OblaLio.Api.V19.Geometry.PointCurve).ToList();
            // The incubator option sends the call down the old path, which takes the options but
            // no plane hint; the newer path is single-threaded and connected.
            if (IncubatorOptions.OldWrapPlanarCurves)
                return OldWrapPlanarCurvesImpl(segments, sourcePoint, targetPoint, options);

            return WrapPlanarCurvesImpl(segments, plane, sourcePoint, targetPoint, 1, true);
        }

        public ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapPlanarCurvesWithSurfaceFilter(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, OblaLio.Api.V19.Geometry.Point sourcePoint, OblaLio.Api.V19.Geometry.Point targetPoint, double inflate, OblaLio.Api.V19.Geometry.Plane plane = null, bool debugSurface = false)
        {
            // Surface-filter variant: the wrap target is limited to faces inside a slab around the
            // curves, grown by inflate; debugSurface leaves the wrap body in the part as a design
            // body.
            segments = segments.Where(s => !OblaLio.Api.V19.Geometry.Accuracy.EqualLengths(s.Length, 0.0) || s.Geometry is OblaLio.Api.V19.Geometry.PointCurve).ToList();
            return WrapPlanarCurvesProjectImpl(segments, plane, sourcePoint, targetPoint, inflate, 1, true, debugSurface);
        }

        public ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapPlanarCurvesWithSurfaceFilter(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, Body target, ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> profile, OblaLio.Api.V19.Geometry.Plane plane = null, bool trimBoundary = false, bool connected = true, bool debugSurface = false)
        {
            // Profile variant: the target body's projected origin sets the wrap direction, and the
            // profile bounds which faces of this body are used.
            segments = segments.Where(s => !OblaLio.Api.V19.Geometry.Accuracy.EqualLengths(s.Length, 0.0) || s.Geometry is OblaLio.Api.V19.Geometry.PointCurve).ToList();
            return WrapPlanarCurvesProfileImpl(segments, target, plane, profile, 1, connected, trimBoundary, debugSurface);
        }

        public ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapPlanarCurvesWithSurfaceFilter(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, Body target, double inflate, OblaLio.Api.V19.Geometry.Circle outerCircle, OblaLio.Api.V19.Geometry.Circle innerCircle, OblaLio.Api.V19.Geometry.Plane plane = null, bool connected = true, bool trimBoundary = false, bool debugSurface = false)
        {
            // Ring variant: the faces used lie between outerCircle and innerCircle, each moved by
            // inflate.
            segments = segments.Where(s => !OblaLio.Api.V19.Geometry.Accuracy.EqualLengths(s.Length, 0.0) || s.Geometry is OblaLio.Api.V19.Geometry.PointCurve).ToList();
            return WrapPlanarCurvesImplCircular(segments, plane, target, inflate, outerCircle, innerCircle, 1, connected, trimBoundary, debugSurface);
        }

        public ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapPlanarCurvesParallel(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, OblaLio.Api.V19.Geometry.Point sourcePoint, OblaLio.Api.V19.Geometry.Point targetPoint, int numThreads, OblaLio.Api.V19.Geometry.Plane plane = null)
        {
            segments = segments.Where(s => !OblaLio.Api.V19.Geometry.Accuracy.EqualLengths(s.Length, 0.0) || s.Geometry is OblaLio.Api.V19.Geometry.PointCurve).ToList();
            // The caller's thread count passes through, with connected set to true.
            return WrapPlanarCurvesImpl(segments, plane, sourcePoint, targetPoint, numThreads, true);
        }

        public ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapPlanarCurvesParallel(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, OblaLio.Api.V19.Geometry.Point sourcePoint, OblaLio.Api.V19.Geometry.Point targetPoint, ProjectionOptions options, int numThreads, bool connected, OblaLio.Api.V19.Geometry.Plane plane = null)
        {
            segments = segments.Where(s => !OblaLio.Api.V19.Geometry.Accuracy.EqualLengths(s.Length, 0.0) || s.Geometry is OblaLio.Api.V19.Geometry.PointCurve).ToList();
            // numThreads and connected pass straight through to the implementation.
            return WrapPlanarCurvesImpl(segments, plane, sourcePoint, targetPoint, numThreads, connected);
        }

        public ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapPlanarCurvesParallelWithSurfaceFilter(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, OblaLio.Api.V19.Geometry.Point sourcePoint, OblaLio.Api.V19.Geometry.Point targetPoint, int numThreads, bool connected, double inflate, OblaLio.Api.V19.Geometry.Plane plane = null, bool debugSurface = false)
        {
            segments = segments.Where(s => !OblaLio.Api.V19.Geometry.Accuracy.EqualLengths(s.Length, 0.0) || s.Geometry is OblaLio.Api.V19.Geometry.PointCurve).ToList();
            return WrapPlanarCurvesProjectImpl(segments, plane, sourcePoint, targetPoint, inflate, numThreads, connected, debugSurface);
        }

        public ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapPlanarCurvesParallelWithSurfaceFilter(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, Body target, ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> profile, int numThreads, OblaLio.Api.V19.Geometry.Plane plane = null, bool trimBoundary = false, bool connected = true, bool debugSurface = false)
        {
            segments = segments.Where(s => !OblaLio.Api.V19.Geometry.Accuracy.EqualLengths(s.Length, 0.0) || s.Geometry is OblaLio.Api.V19.Geometry.PointCurve).ToList();
            return WrapPlanarCurvesProfileImpl(segments, target, plane, profile, numThreads, connected, trimBoundary, debugSurface);
        }

        public ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapPlanarCurvesParallelWithSurfaceFilter(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, Body target, double inflate, OblaLio.Api.V19.Geometry.Circle outerCircle, OblaLio.Api.V19.Geometry.Circle innerCircle, int numThreads, OblaLio.Api.V19.Geometry.Plane plane = null, bool connected = true, bool trimBoundary = false, bool debugSurface = false)
        {
            segments = segments.Where(s => !OblaLio.Api.V19.Geometry.Accuracy.EqualLengths(s.Length, 0.0) || s.Geometry is OblaLio.Api.V19.Geometry.PointCurve).ToList();
            return WrapPlanarCurvesImplCircular(segments, plane, target, inflate, outerCircle, innerCircle, numThreads, connected, trimBoundary, debugSurface);
        }

        /// <summary>
        /// Ring variant: validates and orients the plane against the target body, builds the capped
        /// ring wrap body, wraps the curves, then disposes the temporary body unless debugSurface
        /// kept it.
        /// </summary>
        private ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapPlanarCurvesImplCircular(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, OblaLio.Api.V19.Geometry.Plane planeHint, Body target, double inflate, OblaLio.Api.V19.Geometry.Circle outerCircle, OblaLio.Api.V19.Geometry.Circle innerCircle, int numThreads = 1, bool connected = true, bool trimBounding = true, bool debugSurface = false)
        {
            Argument.ObjectIsNotNull("segments", segments);
            return RemoteObject.Result<IList<OblaLio.Api.V19.Geometry.ITrimmedCurve>>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Geometry.IPlane plane;
                // Trace lines are written only under the debug incubator option and mark progress
                // stages numbered in call order.
                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine(string.Format("WrapPlanarCurves 1: segments.Count={0}", segments.Count));

                IList<OblaLio.Geometry.ITrimmedCurve> trimmedCurves = CollectionHelper.ToList(OblaLio.Api.V19.Geometry.TrimmedCurve.Unwrap("segments", segments));
                // Polygon curves are split into their sub-curves before the planarity check and
                // the wrap.
                trimmedCurves = OblaLio.Commands.ProjectToSolidHelper.SeparatePolygonSubCurves(trimmedCurves);

                if (planeHint != null)
                {
                    plane = OblaLio.Api.V19.Geometry.Plane.Unwrap("planeHint", planeHint);
                    // With a plane hint, a point curve must have its start point on the plane and
                    // any other curve must lie in it, otherwise ArgumentException is thrown.
                    if (trimmedCurves.Any(c =>
                        ((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve && !((OblaLio.Geometry.ISpatial)plane).ContainsPoint(c.StartPoint) ||
                        !(((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve) && !plane.ContainsCurve(c)))
                    {
                        throw new ArgumentException("Provided plane does not contain all provided curves");
                    }
                }
                else if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(trimmedCurves, out plane))
                {
                    // Without a hint the plane is derived from the curves, and a non-planar set
                    // throws.
                    throw new ArgumentException("Curves are not planar");
                }

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 2");

                // The wrap direction runs from the plane toward the target: the world origin is
                // projected onto the target body, that point onto the plane, and their difference
                // gives sourceToTargetDir.
                OblaLio.Geometry.Point3D targetSurfacePoint = OblaLio.Api.V19.Geometry.Point.Unwrap("p", target.ProjectPoint(OblaLio.Api.V19.Geometry.Point.Origin));
                OblaLio.Geometry.Point3D planePoint = ((OblaLio.Geometry.IHasSurface)plane).ProjectPoint(targetSurfacePoint).Point;
                OblaLio.Geometry.Direction sourceToTargetDir = (targetSurfacePoint - planePoint).Direction;
                // Reverses the plane when its normal points toward the target, so sourceNormal
                // points away from it. Example: plane z=0 with normal +Z and the target below at
                // z=-5 gives direction -Z, dot -1, so no reversal.
                if (OblaLio.Geometry.Vector.Dot(sourceToTargetDir, ((OblaLio.Geometry.IHasFrame)plane).DirZ) > 0.0)
                    plane = plane.Reverse();

                OblaLio.Geometry.Direction sourceNormal = ((OblaLio.Geometry.IHasFrame)plane).DirZ;
                // Source and target normals start equal; DoWrapFull may flip both together.
                OblaLio.Geometry.Direction targetNormal = sourceNormal;

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 3");

                OblaLio.Geometry.Point3D refTargetPoint, refSourcePoint;
                OblaLio.Modeler.IFace targetFace;
                // Returns the temporary wrap body plus the reference points and the face the wrap
                // is anchored on.
                OblaLio.Modeler.ISolidBody wrapBody = GetCircularWrapBody(segments, plane, sourceToTargetDir, inflate, outerCircle, innerCircle, out refTargetPoint, out refSourcePoint, out targetFace, trimBounding);

                // The debug body is added to the active part's master under the name Test, and in
                // that case the wrap body is not disposed below.
                if (debugSurface)
                    DesignBody.Create(Window.ActiveWindow.ActiveContext.ActivePart.Master, "Test", Wrap(wrapBody));

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 4");

                IList<OblaLio.Api.V19.Geometry.ITrimmedCurve> wrapped = DoWrap(numThreads, connected, wrapBody, targetFace, refTargetPoint, sourceNormal, targetNormal, plane, trimmedCurves, refSourcePoint);
                // Disposed only when no debug body was made from it.
                if (!debugSurface)
                    ((IDisposable)wrapBody).Dispose();

                return wrapped;
            });
        }

        private ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapPlanarCurvesProfileImpl(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, Body target, OblaLio.Api.V19.Geometry.Plane planeHint, ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> profile, int numThreads = 1, bool connected = true, bool trimBounding = false, bool debugSurface = false)
        {
            Argument.ObjectIsNotNull("segments", segments);
            return RemoteObject.Result<IList<OblaLio.Api.V19.Geometry.ITrimmedCurve>>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Geometry.IPlane plane;
                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine(string.Format("WrapPlanarCurves 1: segments.Count={0}", segments.Count));

                IList<OblaLio.Geometry.ITrimmedCurve> trimmedCurves = CollectionHelper.ToList(OblaLio.Api.V19.Geometry.TrimmedCurve.Unwrap("segments", segments));
                trimmedCurves = OblaLio.Commands.ProjectToSolidHelper.SeparatePolygonSubCurves(trimmedCurves);

                if (planeHint != null)
                {
                    plane = OblaLio.Api.V19.Geometry.Plane.Unwrap("planeHint", planeHint);
                    // Same plane-hint check as the ring variant.
                    if (trimmedCurves.Any(c =>
                        ((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve && !((OblaLio.Geometry.ISpatial)plane).ContainsPoint(c.StartPoint) ||
                        !(((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve) && !plane.ContainsCurve(c)))
                    {
                        throw new ArgumentException("Provided plane does not contain all provided curves");
                    }
                }
                else if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(trimmedCurves, out plane))
                {
                    throw new ArgumentException("Curves are not planar");
                }

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 2");

                // Orientation works exactly as in the ring variant: the plane ends up with its
                // normal pointing away from the target body.
                OblaLio.Geometry.Point3D targetSurfacePoint = OblaLio.Api.V19.Geometry.Point.Unwrap("p", target.ProjectPoint(OblaLio.Api.V19.Geometry.Point.Origin));
                OblaLio.Geometry.Point3D planePoint = ((OblaLio.Geometry.IHasSurface)plane).ProjectPoint(targetSurfacePoint).Point;
                OblaLio.Geometry.Direction sourceToTargetDir = (targetSurfacePoint - planePoint).Direction;
                if (OblaLio.Geometry.Vector.Dot(sourceToTargetDir, ((OblaLio.Geometry.IHasFrame)plane).DirZ) > 0.0)
                    plane = plane.Reverse();

                OblaLio.Geometry.Direction sourceNormal = ((OblaLio.Geometry.IHasFrame)plane).DirZ;
                OblaLio.Geometry.Direction targetNormal = sourceNormal;

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 3");

                OblaLio.Geometry.Point3D refTargetPoint, refSourcePoint;
                OblaLio.Modeler.IFace targetFace;
                // The profile builds the wrap body and its anchor points in place of a ring.
                OblaLio.Modeler.ISolidBody wrapBody = GetProfileWrapBody(segments, plane, sourceToTargetDir, profile, out refTargetPoint, out refSourcePoint, out targetFace, trimBounding);

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 4");

                if (debugSurface)
                    DesignBody.Create(Window.ActiveWindow.ActiveContext.ActivePart.Master, "Test", Wrap(wrapBody));

                IList<OblaLio.Api.V19.Geometry.ITrimmedCurve> wrapped = DoWrap(numThreads, connected, wrapBody, targetFace, refTargetPoint, sourceNormal, targetNormal, plane, trimmedCurves, refSourcePoint);
                if (!debugSurface)
                    ((IDisposable)wrapBody).Dispose();

                return wrapped;
            });
        }

        private ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapPlanarCurvesProjectImpl(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, OblaLio.Api.V19.Geometry.Plane planeHint, OblaLio.Api.V19.Geometry.Point sourcePoint, OblaLio.Api.V19.Geometry.Point targetPoint, double inflate, int numThreads = 1, bool connected = true, bool debugSurface = false)
        {
            Argument.ObjectIsNotNull("segments", segments);
            return RemoteObject.Result<IList<OblaLio.Api.V19.Geometry.ITrimmedCurve>>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Geometry.IPlane plane;
                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine(string.Format("WrapPlanarCurves 1: segments.Count={0}", segments.Count));

                IList<OblaLio.Geometry.ITrimmedCurve> trimmedCurves = CollectionHelper.ToList(OblaLio.Api.V19.Geometry.TrimmedCurve.Unwrap("segments", segments));
                trimmedCurves = OblaLio.Commands.ProjectToSolidHelper.SeparatePolygonSubCurves(trimmedCurves);

                if (planeHint != null)
                {
                    plane = OblaLio.Api.V19.Geometry.Plane.Unwrap("planeHint", planeHint);
                    if (trimmedCurves.Any(c =>
                        ((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve && !((OblaLio.Geometry.ISpatial)plane).ContainsPoint(c.StartPoint) ||
                        !(((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve) && !plane.ContainsCurve(c)))
                    {
                        throw new ArgumentException("Provided plane does not contain all provided curves");
                    }
                }
                else if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(trimmedCurves, out plane))
                {
                    throw new ArgumentException("Curves are not planar");
                }

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 2");

                // Here the wrap direction comes straight from the two given points instead of from
                // a target body.
                OblaLio.Geometry.Point3D internalSourcePoint = OblaLio.Api.V19.Geometry.Point.Unwrap("sourcePoint", sourcePoint);
                OblaLio.Geometry.Direction sourceToTargetDir = (OblaLio.Api.V19.Geometry.Point.Unwrap("targetPoint", targetPoint) - internalSourcePoint).Direction;
                if (OblaLio.Geometry.Vector.Dot(sourceToTargetDir, ((OblaLio.Geometry.IHasFrame)plane).DirZ) > 0.0)
                    plane = plane.Reverse();

                OblaLio.Geometry.Direction sourceNormal = ((OblaLio.Geometry.IHasFrame)plane).DirZ;
                OblaLio.Geometry.Direction targetNormal = sourceNormal;

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 3");

                OblaLio.Modeler.ISolidBody wrapBody;
                OblaLio.Geometry.Point3D hitPoint;
                // A line from the source point along the wrap direction is tested against this
                // body; with no hit the whole body is copied, otherwise faces around the hit
                // inside a slab around the curves are used.
                OblaLio.Modeler.IFace targetFace = GetWrapTargetFace(this, internalSourcePoint, sourceToTargetDir, out hitPoint);
                if (targetFace == null)
                    wrapBody = ((OblaLio.Modeler.IBodyOperations<OblaLio.Modeler.ISolidBody>)Subject).Copy(null);
                else
                    wrapBody = GetWrapBody(segments, plane, sourceToTargetDir, internalSourcePoint, inflate);

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 4");

                if (debugSurface)
                    DesignBody.Create(Window.ActiveWindow.ActiveContext.ActivePart.Master, "Test", Wrap(wrapBody));

                // The hit point on this body anchors the wrap, and the source point is where the
                // planar curves start from.
                IList<OblaLio.Api.V19.Geometry.ITrimmedCurve> wrapped = DoWrap(numThreads, connected, wrapBody, targetFace, hitPoint, sourceNormal, targetNormal, plane, trimmedCurves, internalSourcePoint);
                if (!debugSurface)
                    ((IDisposable)wrapBody).Dispose();

                return wrapped;
            });
        }

        /// <summary>
        /// Wraps onto the tangent-continuous chain of faces that the ray from source to target hits
        /// first. The copied body it creates is disposed after the wrap.
        /// </summary>
        private ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> WrapPlanarCurvesImpl(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, OblaLio.Api.V19.Geometry.Plane planeHint, OblaLio.Api.V19.Geometry.Point sourcePoint, OblaLio.Api.V19.Geometry.Point targetPoint, int numThreads = 1, bool connected = true)
        {
            // Null segments throw before the write delegate starts.
            Argument.ObjectIsNotNull("segments", segments);
            return RemoteObject.Result<IList<OblaLio.Api.V19.Geometry.ITrimmedCurve>>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Geometry.IPlane plane;
                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine(string.Format("WrapPlanarCurves 1: segments.Count={0}", segments.Count));

                IList<OblaLio.Geometry.ITrimmedCurve> trimmedCurves = CollectionHelper.ToList(OblaLio.Api.V19.Geometry.TrimmedCurve.Unwrap("segments", segments));
                trimmedCurves = OblaLio.Commands.ProjectToSolidHelper.SeparatePolygonSubCurves(trimmedCurves);

                if (planeHint != null)
                {
                    plane = OblaLio.Api.V19.Geometry.Plane.Unwrap("planeHint", planeHint);
                    if (trimmedCurves.Any(c =>
                        ((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve && !((OblaLio.Geometry.ISpatial)plane).ContainsPoint(c.StartPoint) ||
                        !(((OblaLio.Geometry.IHasGeometry)c).Geometry is OblaLio.Geometry.IPointCurve) && !plane.ContainsCurve(c)))
                    {
                        throw new ArgumentException("Provided plane does not contain all provided curves");
                    }
                }
                else if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(trimmedCurves, out plane))
                {
                    throw new ArgumentException("Curves are not planar");
                }

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 2");

                OblaLio.Geometry.Point3D internalSourcePoint = OblaLio.Api.V19.Geometry.Point.Unwrap("sourcePoint", sourcePoint);
                OblaLio.Geometry.Direction sourceToTargetDir = (OblaLio.Api.V19.Geometry.Point.Unwrap("targetPoint", targetPoint) - internalSourcePoint).Direction;
                if (OblaLio.Geometry.Vector.Dot(sourceToTargetDir, ((OblaLio.Geometry.IHasFrame)plane).DirZ) > 0.0)
                    plane = plane.Reverse();

                OblaLio.Geometry.Direction sourceNormal = ((OblaLio.Geometry.IHasFrame)plane).DirZ;
                OblaLio.Geometry.Direction targetNormal = sourceNormal;

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 3");

                OblaLio.Modeler.ISolidBody wrapBody;
                OblaLio.Geometry.Point3D hitPoint;
                // The hit face decides which faces are copied for the wrap.
                OblaLio.Modeler.IFace targetFace = GetWrapTargetFace(this, internalSourcePoint, sourceToTargetDir, out hitPoint);
                if (targetFace == null)
                {
                    wrapBody = ((OblaLio.Modeler.IBodyOperations<OblaLio.Modeler.ISolidBody>)Subject).Copy(null);
                }
                else
                {
                    // Only the faces tangent-connected to the hit face are copied, so the wrap
                    // stays on that smooth chain.
                    ICollection<OblaLio.Modeler.IFace> tangentChain = ConnectivityHelper.GetTangentChain(targetFace);
                    wrapBody = ((OblaLio.Modeler.ISolidBodyInternal)Subject).CopyFaces(tangentChain, null);
                }

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 4");

                // This variant has no debug option, so the wrap body is always disposed after the
                // wrap.
                IList<OblaLio.Api.V19.Geometry.ITrimmedCurve> wrapped = DoWrap(numThreads, connected, wrapBody, targetFace, hitPoint, sourceNormal, targetNormal, plane, trimmedCurves, internalSourcePoint);
                ((IDisposable)wrapBody).Dispose();

                return wrapped;
            });
        }

        /// <summary>
        /// Chooses direct UV mapping or the modeler wrap and the thread count, then calls
        /// DoWrapFull with the direct-mapping option temporarily set.
        /// </summary>
        private IList<OblaLio.Api.V19.Geometry.ITrimmedCurve> DoWrap(int numThreads, bool connected, OblaLio.Modeler.ISolidBody copiedBody, OblaLio.Modeler.IFace targetFace, OblaLio.Geometry.Point3D hitPoint, OblaLio.Geometry.Direction sourceNormal, OblaLio.Geometry.Direction targetNormal, OblaLio.Geometry.IPlane plane, IList<OblaLio.Geometry.ITrimmedCurve> trimmedCurves, OblaLio.Geometry.Point3D sourcePoint)
        {
            // The caller's direct-mapping setting is saved here, overwritten for this call and
            // restored in the finally block.
            bool directMappingOption = IncubatorOptions.GetOption(IncubatorOptions.UseDirectWrapMappingText).Checked;
            // Direct mapping needs the option checked, this Body having a single face, the copied
            // body's first face being a cylinder, and every curve being a non-null line.
            bool useDirectMapping = directMappingOption &&
                                    Faces.Count == 1 &&
                                    ((OblaLio.Geometry.IHasGeometry)((OblaLio.Modeler.IBodyWithFacesInternal)copiedBody).Faces.First()).IsGeometry<OblaLio.Geometry.ICylinder>() &&
                                    trimmedCurves.All(c => c != null && ((OblaLio.Geometry.IHasGeometry)c).IsGeometry<OblaLio.Geometry.ILine>());

            // The option is set to this call's decision before DoWrapFull runs, so a read of it
            // during the wrap sees that decision.
            IncubatorOptions.Default.SetOption(IncubatorOptions.UseDirectWrapMappingText, useDirectMapping);
            // Direct mapping forces one thread, because the UV mapping branch exists only on the
            // single-thread path. Otherwise, with ordering on and no thread override, the caller's
            // count is replaced by curves/1200 + 1: 500 curves give 1 thread, 2500 give 3.
            if (useDirectMapping)
                numThreads = 1;
            else if (IncubatorOptions.WrapPlanarCurvesOrdering && !IncubatorOptions.ValdanoWrapThreadOverride)
                numThreads = trimmedCurves.Count / 1200 + 1;

            try
            {
                return DoWrapFull(numThreads, connected, copiedBody, targetFace, hitPoint, sourceNormal, targetNormal, plane, trimmedCurves, sourcePoint);
            }
            finally
            {
                // Restored even when the wrap throws.
                IncubatorOptions.Default.SetOption(IncubatorOptions.UseDirectWrapMappingText, directMappingOption);
            }
        }

        private IList<OblaLio.Api.V19.Geometry.ITrimmedCurve> DoWrapFull(int numThreads, bool connected, OblaLio.Modeler.ISolidBody copiedBody, OblaLio.Modeler.IFace targetFace, OblaLio.Geometry.Point3D hitPoint, OblaLio.Geometry.Direction sourceNormal, OblaLio.Geometry.Direction targetNormal, OblaLio.Geometry.IPlane plane, IList<OblaLio.Geometry.ITrimmedCurve> trimmedCurves, OblaLio.Geometry.Point3D sourcePoint)
        {
            // Only for an open copied body with a hit face: when the face normal at the hit point
            // points against sourceNormal, both normals flip so the source and target frames agree
            // with the face.
            if (!((OblaLio.Modeler.IBodyWithFacesInternal)copiedBody).IsClosedBody && targetFace != null)
            {
                OblaLio.Geometry.ISurfaceEvaluation evaluation = ((OblaLio.Geometry.IHasSurface)targetFace).ProjectPoint(hitPoint);
                // IsReversed turns the surface normal into the face's own sense.
                OblaLio.Geometry.Direction faceNormal = targetFace.IsReversed ? -evaluation.Normal : evaluation.Normal;
                if (OblaLio.Geometry.Vector.Dot(sourceNormal, faceNormal) < 0.0)
                {
                    sourceNormal = -sourceNormal;
                    targetNormal = -targetNormal;
                }
            }

            if (IncubatorOptions.ValdanoDebug)
                System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 5");

            // Both X directions start as the plane's DirX; direct mapping may replace sourceDirX.
            OblaLio.Geometry.Direction sourceDirX = ((OblaLio.Geometry.IHasFrame)plane).DirX;
            OblaLio.Geometry.Direction targetDirX = ((OblaLio.Geometry.IHasFrame)plane).DirX;

            List<OblaLio.Geometry.ITrimmedCurve> pointCurves = new List<OblaLio.Geometry.ITrimmedCurve>();
            List<OblaLio.Geometry.ITrimmedCurve> curves = new List<OblaLio.Geometry.ITrimmedCurve>();
            // Point curves and real curves take separate wrap paths; the result lists the wrapped
            // points first, then the wrapped curves.
            foreach (OblaLio.Geometry.ITrimmedCurve curve in trimmedCurves)
            {
                if (((OblaLio.Geometry.IHasCurve)curve).Curve is OblaLio.Geometry.IPointCurve)
                    pointCurves.Add(curve);
                else
                    curves.Add(curve);
            }

            if (IncubatorOptions.ValdanoDebug)
                System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 6");

            List<OblaLio.Geometry.ITrimmedCurve> result = new List<OblaLio.Geometry.ITrimmedCurve>();
            if (pointCurves.Any())
            {
                // Each point curve contributes its origin point.
                List<OblaLio.Geometry.Point3D> points = pointCurves
                    .Select(pointCurve => ((OblaLio.Geometry.IHasOrigin)((OblaLio.Geometry.IHasGeometry)pointCurve).GetGeometry<OblaLio.Geometry.IPointCurve>()).Origin)
                    .ToList();

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 7a");

                BodyTracker pointTracker = GetBodyTracker(Subject);
                OblaLio.Modeler.IModelerStatus pointStatus = new OblaLio.Modeler.ModelerStatus(false);
                IList<OblaLio.Geometry.Point3D> wrappedPoints;
                // WrapPoints maps the points from the source frame at sourcePoint onto all faces
                // of the copied body, anchored at hitPoint.
                OblaLio.Modeler.DefaultModeler.Modeler.WrapPoints(points, sourcePoint, sourceDirX, sourceNormal, CollectionHelper.ToList(((OblaLio.Modeler.IBodyWithFacesInternal)copiedBody).Faces), hitPoint, targetDirX, targetNormal, out wrappedPoints, pointTracker, null, pointStatus);

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 7b");

                // result is replaced rather than appended, which is why point curves come first.
                result = wrappedPoints
                    .Select(wrappedPoint => OblaLio.Geometry.TrimmedCurve.Create((OblaLio.Geometry.ICurve)new OblaLio.Geometry.PointGeometryCurve(wrappedPoint)))
                    .ToList();
            }

            IList<OblaLio.Geometry.ITrimmedCurve> wrappedCurves = null;
            if (curves.Any())
            {
                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 8a");

                BodyTracker tracker = GetBodyTracker(Subject);
                OblaLio.Modeler.IModelerStatus status = new OblaLio.Modeler.ModelerStatus(false);

                if (IncubatorOptions.ValdanoDebug)
                    System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 8b");

                // A thread count of 1 allows direct mapping or the serial modeler wrap; any other
                // value takes the parallel path.
                if (numThreads == 1)
                {
                    if (IncubatorOptions.ValdanoDebug)
                        System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 8c");

                    bool mapped = false;
                    // Direct UV mapping applies only to an analytic cylinder or cone hit face; any
                    // other surface falls through to the modeler wrap with mapped still false.
                    if (IncubatorOptions.UseDirectWrapMapping && targetFace != null && ((OblaLio.Geometry.IHasSurface)targetFace).IsAnalytic)
                    {
                        OblaLio.Geometry.ISurface surface = ((OblaLio.Geometry.IHasSurface)targetFace).Surface;
                        OblaLio.Geometry.Cylinder cylinder = surface as OblaLio.Geometry.Cylinder;
                        OblaLio.Geometry.Cone cone = surface as OblaLio.Geometry.Cone;
                        if (cylinder != null || cone != null)
                        {
                            double radius = cylinder != null ? cylinder.Radius : cone.Radius;
                            OblaLio.Geometry.Direction axis = cylinder != null ? cylinder.Direction : cone.Direction;
                            OblaLio.Geometry.ParamUV hitParam = ((OblaLio.Geometry.IHasSurface)surface).ProjectPoint(hitPoint).Param;
                            // For a cone, the radius becomes that of the U-parameter circle at the
                            // hit point's V, the local radius where the wrap starts.
                            if (cone != null)
                                radius = ((OblaLio.Geometry.IHasRadius)(((OblaLio.Geometry.IHasCurve)cone.GetUParamCurve(hitParam.V)).Curve as OblaLio.Geometry.ICircle)).Radius;

                            OblaLio.Geometry.ISurfaceMathEvaluation evaluation = ((OblaLio.Geometry.IHasSurface)surface).EvaluateMath(hitParam);
                            OblaLio.Geometry.Vector uDerivative = evaluation.UDerivative;
                            OblaLio.Geometry.Vector vDerivative = evaluation.VDerivative;
                            // These dot products test whether the surface normal or the V
                            // derivative is almost parallel to sourceNormal; beyond 0.999 the U
                            // derivative is used as X directly.
                            double normalDot = OblaLio.Geometry.Vector.Dot(((OblaLio.Geometry.ISurfaceEvaluation)evaluation).Normal, sourceNormal);
                            double vDot = OblaLio.Geometry.Vector.Dot(vDerivative.Direction, sourceNormal);

                            OblaLio.Geometry.Direction mappingDirX;
                            OblaLio.Geometry.Vector vector;
                            if (Math.Abs(normalDot) > 0.999 || Math.Abs(vDot) > 0.999)
                            {
                                mappingDirX = uDerivative.Direction;
                            }
                            else
                            {
                                // Triple cross product: n×axis, then ×n gives the axis projected
                                // into the source plane, then ×n gives the in-plane direction
                                // perpendicular to that projection.
                                vector = OblaLio.Geometry.Vector.Cross(sourceNormal, axis);
                                vector = OblaLio.Geometry.Vector.Cross(vector.Direction, sourceNormal);
                                vector = OblaLio.Geometry.Vector.Cross(vector.Direction, sourceNormal);
                                mappingDirX = vector.Direction;
                                // Flipped to agree with the U derivative, so increasing X follows
                                // increasing U.
                                if (OblaLio.Geometry.Vector.Dot(mappingDirX, uDerivative.Direction) < 0.0)
                                    mappingDirX = -mappingDirX;
                            }

                            sourceDirX = mappingDirX;
                            // Y is sourceNormal × X, completing a right-handed frame with the
                            // source normal as Z.
                            vector = OblaLio.Geometry.Vector.Cross(sourceNormal, sourceDirX);
                            OblaLio.Geometry.Direction mappingDirY = vector.Direction;

                            OblaLio.Geometry.Frame sourceFrame = new OblaLio.Geometry.Frame(sourcePoint, sourceDirX, mappingDirY);
                            OblaLio.Geometry.Frame worldFrame = new OblaLio.Geometry.Frame(OblaLio.Geometry.Point3D.Origin, new OblaLio.Geometry.Direction(0.0, 0.0, 1.0));
                            // Maps the source frame onto the world frame, so a curve point's X and
                            // Y become its in-plane offsets from sourcePoint along the mapping
                            // directions.
                            OblaLio.Geometry.Matrix toWorld = OblaLio.Geometry.Matrix.CreateTransformFromFrameToFrame(sourceFrame, worldFrame);

                            wrappedCurves = new List<OblaLio.Geometry.ITrimmedCurve>();
                            foreach (OblaLio.Geometry.ITrimmedCurve curve in curves)
                            {
                                OblaLio.Geometry.Point3D start = toWorld * curve.StartPoint;
                                OblaLio.Geometry.Point3D end = toWorld * curve.EndPoint;
                                // X is arc length around the axis, so dividing by radius turns it
                                // into a U step, while Y is used directly as a V step. Example:
                                // radius 5 and a line from local (0,0) to (10,2) give U from hitU
                                // to hitU+2 and V from hitV to hitV+2.
                                OblaLio.Geometry.ParamUV startParam = new OblaLio.Geometry.ParamUV(hitParam.U + start.X / radius, hitParam.V + start.Y);
                                OblaLio.Geometry.ParamUV endParam = new OblaLio.Geometry.ParamUV(hitParam.U + end.X / radius, hitParam.V + end.Y);
                                // Only the end points are mapped, so each curve becomes a UV
                                // spline between its mapped ends, matching the all-lines condition
                                // checked in DoWrap.
                                wrappedCurves.Add(OblaLio.Modeler.DefaultModeler.Modeler.CreateSplineUV(startParam, endParam, surface));
                            }
                            mapped = true;
                        }
                    }

                    if (!mapped)
                    {
                        // With mapping not done, the ordering option chooses between the newer and
                        // the old serial modeler wrap.
                        if (IncubatorOptions.WrapPlanarCurvesOrdering)
                        {
                            if (IncubatorOptions.ValdanoDebug)
                                System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 8d");

                            OblaLio.Modeler.DefaultModeler.Modeler.WrapPlanarCurves(curves, sourcePoint, sourceDirX, sourceNormal, CollectionHelper.ToList(((OblaLio.Modeler.IBodyWithFacesInternal)copiedBody).Faces), hitPoint, targetDirX, targetNormal, out wrappedCurves, tracker, null, status, connected);
                        }
                        else
                        {
                            if (IncubatorOptions.ValdanoDebug)
                                System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 8e");

                            OblaLio.Modeler.DefaultModeler.Modeler.WrapPlanarCurvesOld(curves, sourcePoint, sourceDirX, sourceNormal, CollectionHelper.ToList(((OblaLio.Modeler.IBodyWithFacesInternal)copiedBody).Faces), hitPoint, targetDirX, targetNormal, out wrappedCurves, tracker, null, status, connected);
                        }
                    }

                    if (IncubatorOptions.ValdanoDebug)
                        System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 8f");
                }
                else
                {
                    // A count of -1 means one thread per processor.
                    if (numThreads == -1)
                        numThreads = Environment.ProcessorCount;

                    // The same ordering option chooses between the newer and the old parallel
                    // wrap.
                    if (!IncubatorOptions.WrapPlanarCurvesOrdering)
                    {
                        if (IncubatorOptions.ValdanoDebug)
                            System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 8g");

                        OblaLio.Modeler.DefaultModeler.Modeler.WrapPlanarCurvesParallelOld(curves, sourcePoint, sourceDirX, sourceNormal, CollectionHelper.ToList(((OblaLio.Modeler.IBodyWithFacesInternal)copiedBody).Faces), hitPoint, targetDirX, targetNormal, numThreads, out wrappedCurves, tracker, null, status, connected);

                        if (IncubatorOptions.ValdanoDebug)
                            System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 8h");
                    }
                    else
                    {
                        if (IncubatorOptions.ValdanoDebug)
                            System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 8i");

                        OblaLio.Modeler.DefaultModeler.Modeler.WrapPlanarCurvesParallel(curves, sourcePoint, sourceDirX, sourceNormal, CollectionHelper.ToList(((OblaLio.Modeler.IBodyWithFacesInternal)copiedBody).Faces), hitPoint, targetDirX, targetNormal, numThreads, out wrappedCurves, tracker, null, status, connected);

                        if (IncubatorOptions.ValdanoDebug)
                            System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 8j");
                    }
                }

                // Wrapped curves follow the wrapped points; a null list adds nothing.
                if (wrappedCurves != null)
                    result = result.Concat(wrappedCurves).ToList();
            }

            if (IncubatorOptions.ValdanoDebug)
                System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 9");

            if (IncubatorOptions.ValdanoDebug)
                System.Diagnostics.Trace.WriteLine("WrapPlanarCurves 10");

            // Internal curves are wrapped back into public trimmed curves.
            return OblaLio.Api.V19.Geometry.TrimmedCurve.Wrap(result);
        }

        private OblaLio.Modeler.ISolidBody GetCircularWrapBody(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, OblaLio.Geometry.IPlane plane, OblaLio.Geometry.Direction sourceToTargetDir, double inflate, OblaLio.Api.V19.Geometry.Circle outerCircle, OblaLio.Api.V19.Geometry.Circle innerCircle, out OblaLio.Geometry.Point3D refTargetPoint, out OblaLio.Geometry.Point3D refSourcePoint, out OblaLio.Modeler.IFace targetFace, bool trimBounding = true)
        {
            // The outer radius grows and the inner one shrinks by inflate: outer 10, inner 4 and
            // inflate 1 give 11 and 3.
            outerCircle = OblaLio.Api.V19.Geometry.Circle.Create(outerCircle.Frame, outerCircle.Radius + inflate);
            innerCircle = OblaLio.Api.V19.Geometry.Circle.Create(innerCircle.Frame, innerCircle.Radius - inflate);

            // The ring is a planar disk minus the smaller disk, both on the wrap plane.
            Body ring = CreatePlanarBody(OblaLio.Api.V19.Geometry.Plane.Wrap(plane), ListHelper.List<OblaLio.Api.V19.Geometry.ITrimmedCurve>(OblaLio.Api.V19.Geometry.CurveSegment.Create(outerCircle)));
            Body hole = CreatePlanarBody(OblaLio.Api.V19.Geometry.Plane.Wrap(plane), ListHelper.List<OblaLio.Api.V19.Geometry.ITrimmedCurve>(OblaLio.Api.V19.Geometry.CurveSegment.Create(innerCircle)));
            ring.Subtract(hole);

            // Optionally cut the ring down to the rectangle around the curves, grown by inflate.
            if (trimBounding)
            {
                List<OblaLio.Api.V19.Geometry.ITrimmedCurve> rectangle = GetBoundingRectangle(segments, plane, inflate);
                Body bounds = CreatePlanarBody(OblaLio.Api.V19.Geometry.Plane.Wrap(plane), rectangle);
                ring.Intersect(bounds);
            }

            Face ringFace = ring.Faces.First();
            // The circular edge with the smallest radius is taken as the inner boundary; with no
            // circular edge left the profile is rejected.
            Edge innerEdge = RuledCutting.EnumerableMethods.MinBy(
                ring.Edges.Where(e => e.Geometry is OblaLio.Api.V19.Geometry.Circle),
                e => ((OblaLio.Api.V19.Geometry.Circle)e.Geometry).Radius);
            if (innerEdge == null)
                throw new ArgumentException("Invalid profile");

            OblaLio.Api.V19.Geometry.Point innerMidPoint = innerEdge.Geometry.Evaluate(innerEdge.Bounds.Start + innerEdge.Bounds.Span / 2.0).Point;
            // First reference point: from the outer centre toward the inner edge's midpoint, at
            // the middle radius. With radii 11 and 3 it lies (11-3)/2+3 = 7 from the centre.
            refSourcePoint = OblaLio.Api.V19.Geometry.Point.Unwrap("p", outerCircle.Frame.Origin + (innerMidPoint - outerCircle.Frame.Origin).Direction * ((outerCircle.Radius - innerCircle.Radius) / 2.0 + innerCircle.Radius));

            // The sign of the 10000 thickness follows whether the ring face's normal already
            // matches the wrap direction.
            bool facesTarget = RuledCutting.FaceMethods.GetNormal(ringFace, RuledCutting.FaceMethods.GetMidPoint(ringFace)) == OblaLio.Api.V19.Geometry.Direction.Wrap(sourceToTargetDir);
            ((OblaLio.Modeler.IBodyWithFacesInternal)ring.Subject).Thicken(facesTarget ? 10000.0 : -10000.0, false, null, null, true, true);

            // The thickened ring is copied and intersected with a copy of this body, so this body
            // itself is not modified.
            Body cut = ring.Copy();
            cut.Intersect(Copy());

            // Walls: neighbours of the ring face whose normal matches the wrap direction; they
            // bound the face search below.
            ICollection<Face> sideFaces = ring.Faces.First(f => RuledCutting.FaceMethods.GetNormal(f, RuledCutting.FaceMethods.GetMidPoint(f)) == OblaLio.Api.V19.Geometry.Direction.Wrap(sourceToTargetDir)).AdjacentFaces;

            // The line from the reference point picks the nearest face of the cut body as the
            // start face.
            targetFace = GetWrapTargetFace(cut, refSourcePoint, sourceToTargetDir, out refTargetPoint);
            Face startFace = Face.Wrap(targetFace);
            HashSet<Face> foundFaces = new HashSet<Face>();
            // Collects faces connected to the start face, stopping at any face whose surface
            // coincides with a wall.
            FindFacesNonPlaner(startFace, foundFaces, sideFaces.Select(f => f.Geometry).ToList());

            // Only the collected faces are copied into the wrap body; ring and cut are disposed
            // right after.
            OblaLio.Modeler.ISolidBody wrapBody = ((OblaLio.Modeler.ISolidBodyInternal)cut.Subject).CopyFaces(foundFaces.Select(f => Face.Unwrap("f", f)).ToList(), null);
            ring.Dispose();
            cut.Dispose();

            // Looks for a circular edge of the wrap body with the inner radius, within length
            // tolerance; without one the profile is rejected.
            OblaLio.Geometry.ICircle innerArc = ((OblaLio.Modeler.IBodyWithEdgesInternal)wrapBody).Edges.FirstOrDefault(e =>
            {
                OblaLio.Geometry.ICircle circle = e.Geometry.Curve as OblaLio.Geometry.ICircle;
                return circle != null && OblaLio.Api.V19.Geometry.Accuracy.EqualLengths(((OblaLio.Geometry.IHasRadius)circle).Radius, innerCircle.Radius);
            })?.Geometry?.Curve as OblaLio.Geometry.ICircle;
            if (innerArc == null)
                throw new ArgumentException("Unexpected profile");

            // The reference point moves to the inner circle's centre for the capped body.
            refSourcePoint = OblaLio.Api.V19.Geometry.Point.Unwrap("p", innerCircle.Frame.Origin);

            // A disk on the inner arc's frame closes the hole, and stitching at tolerance 0.001
            // joins it to the wrap faces.
            Body cap = CreatePlanarBody(
                OblaLio.Api.V19.Geometry.Plane.Create(OblaLio.Api.V19.Geometry.Frame.Wrap(((OblaLio.Geometry.IHasFrame)innerArc).Frame)),
                ListHelper.List<OblaLio.Api.V19.Geometry.ITrimmedCurve>(OblaLio.Api.V19.Geometry.CurveSegment.Create(OblaLio.Api.V19.Geometry.Circle.Wrap(innerArc))));
            Body stitched = Wrap(wrapBody);
            stitched.Stitch(ListHelper.List(cap), 0.001, null);

            // The hit face and point are found again on the stitched body, from the centre along
            // the wrap direction, so targetFace belongs to the returned body.
            targetFace = GetWrapTargetFace(stitched, refSourcePoint, sourceToTargetDir, out refTargetPoint);
            return Unwrap("b", stitched);
        }

        private OblaLio.Modeler.ISolidBody GetProfileWrapBody(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, OblaLio.Geometry.IPlane plane, OblaLio.Geometry.Direction sourceToTargetDir, ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> profile, out OblaLio.Geometry.Point3D refTargetPoint, out OblaLio.Geometry.Point3D refSourcePoint, out OblaLio.Modeler.IFace targetFace, bool trimBounding = true)
        {
            Body profileBody = CreatePlanarBody(OblaLio.Api.V19.Geometry.Plane.Wrap(plane), profile);
            // The reference point is the centre of the profile's bounding box, taken before any
            // trimming.
            refSourcePoint = OblaLio.Api.V19.Geometry.Point.Unwrap("p", profileBody.GetBoundingBox(OblaLio.Api.V19.Geometry.Matrix.Identity).Center);

            if (trimBounding)
            {
                // The profile variant trims with no inflation.
                List<OblaLio.Api.V19.Geometry.ITrimmedCurve> rectangle = GetBoundingRectangle(segments, plane, 0.0);
                Body bounds = CreatePlanarBody(OblaLio.Api.V19.Geometry.Plane.Wrap(plane), rectangle);
                profileBody.Intersect(bounds);
            }

            Face profileFace = profileBody.Faces.First();
            // A profile without any circular edge is rejected.
            Edge innerEdge = RuledCutting.EnumerableMethods.MinBy(
                profileBody.Edges.Where(e => e.Geometry is OblaLio.Api.V19.Geometry.Circle),
                e => ((OblaLio.Api.V19.Geometry.Circle)e.Geometry).Radius);
            if (innerEdge == null)
                throw new ArgumentException("Invalid profile");

            // As in the ring variant, the thickness sign follows whether the face normal matches
            // the wrap direction.
            bool facesTarget = RuledCutting.FaceMethods.GetNormal(profileFace, RuledCutting.FaceMethods.GetMidPoint(profileFace)) == OblaLio.Api.V19.Geometry.Direction.Wrap(sourceToTargetDir);
            ((OblaLio.Modeler.IBodyWithFacesInternal)profileBody.Subject).Thicken(facesTarget ? 10000.0 : -10000.0, false, null, null, true, true);

            Body cut = profileBody.Copy();
            cut.Intersect(Copy());

            ICollection<Face> sideFaces = profileBody.Faces.First(f => RuledCutting.FaceMethods.GetNormal(f, RuledCutting.FaceMethods.GetMidPoint(f)) == OblaLio.Api.V19.Geometry.Direction.Wrap(sourceToTargetDir)).AdjacentFaces;

            targetFace = GetWrapTargetFace(cut, refSourcePoint, sourceToTargetDir, out refTargetPoint);
            Face startFace = Face.Wrap(targetFace);
            HashSet<Face> foundFaces = new HashSet<Face>();
            FindFacesNonPlaner(startFace, foundFaces, sideFaces.Select(f => f.Geometry).ToList());

            OblaLio.Modeler.ISolidBody wrapBody = ((OblaLio.Modeler.ISolidBodyInternal)cut.Subject).CopyFaces(foundFaces.Select(f => Face.Unwrap("f", f)).ToList(), null);
            profileBody.Dispose();
            cut.Dispose();

            // The hit face is found again on the copied wrap body, so targetFace belongs to the
            // body DoWrap receives.
            targetFace = GetWrapTargetFace(Wrap(wrapBody), refSourcePoint, sourceToTargetDir, out refTargetPoint);
            return wrapBody;
        }

        /// <summary>
        /// Slab variant: a rectangle around the curves, grown by inflate, is thickened and
        /// intersected with a copy of this body; faces are collected from the line's first hit up
        /// to the slab walls.
        /// </summary>
        private OblaLio.Modeler.ISolidBody GetWrapBody(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, OblaLio.Geometry.IPlane plane, OblaLio.Geometry.Direction sourceToTargetDir, OblaLio.Geometry.Point3D sourcePointInternal, double inflate)
        {
            List<OblaLio.Api.V19.Geometry.ITrimmedCurve> rectangle = GetBoundingRectangle(segments, plane, inflate);
            Body slab = CreatePlanarBody(OblaLio.Api.V19.Geometry.Plane.Wrap(plane), rectangle);
            Face slabFace = slab.Faces.First();

            bool facesTarget = RuledCutting.FaceMethods.GetNormal(slabFace, RuledCutting.FaceMethods.GetMidPoint(slabFace)) == OblaLio.Api.V19.Geometry.Direction.Wrap(sourceToTargetDir);
            ((OblaLio.Modeler.IBodyWithFacesInternal)slab.Subject).Thicken(facesTarget ? 10000.0 : -10000.0, false, null, null, true, true);

            Body cut = slab.Copy();
            cut.Intersect(Copy());

            ICollection<Face> sideFaces = slab.Faces.First(f => RuledCutting.FaceMethods.GetNormal(f, RuledCutting.FaceMethods.GetMidPoint(f)) == OblaLio.Api.V19.Geometry.Direction.Wrap(sourceToTargetDir)).AdjacentFaces;

            OblaLio.Geometry.Point3D hitPoint;
            Face startFace = Face.Wrap(GetWrapTargetFace(cut, sourcePointInternal, sourceToTargetDir, out hitPoint));
            HashSet<Face> foundFaces = new HashSet<Face>();
            // Walls are compared as planes; the face search in FindFaces only tests planar faces
            // against them.
            FindFaces(startFace, foundFaces, sideFaces.Select(f => f.Geometry as OblaLio.Api.V19.Geometry.Plane).ToList());

            OblaLio.Modeler.ISolidBody wrapBody = ((OblaLio.Modeler.ISolidBodyInternal)cut.Subject).CopyFaces(foundFaces.Select(f => Face.Unwrap("f", f)).ToList(), null);
            cut.Dispose();
            slab.Dispose();
            return wrapBody;
        }

        private static List<OblaLio.Api.V19.Geometry.ITrimmedCurve> GetBoundingRectangle(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, OblaLio.Geometry.IPlane plane, double inflate)
        {
            // mapping takes plane-local coordinates to world; its inverse brings the segments into
            // the plane's frame so their box is axis-aligned there.
            OblaLio.Api.V19.Geometry.Matrix mapping = OblaLio.Api.V19.Geometry.Matrix.CreateMapping(OblaLio.Api.V19.Geometry.Frame.Wrap(((OblaLio.Geometry.IHasFrame)plane).Frame));
            OblaLio.Api.V19.Geometry.Matrix matInverse = mapping.Inverse;

            // Union of all segment boxes, then inflated; an empty segment list makes Aggregate
            // throw InvalidOperationException.
            OblaLio.Api.V19.Geometry.Box box = segments
                .Select(c => RuledCutting.TrimmedCurveMethods.CreateTransformedCopy(c, matInverse))
                .Select(c => ((OblaLio.Api.V19.Geometry.IBounded)c).GetBoundingBox(OblaLio.Api.V19.Geometry.Matrix.Identity))
                .Aggregate((acc, b) => acc | b)
                .Inflate(inflate);

            // Z is dropped, so the rectangle lies at z = 0 in the plane's frame.
            OblaLio.Api.V19.Geometry.Point max = OblaLio.Api.V19.Geometry.Point.Create(box.MaxCorner.X, box.MaxCorner.Y, 0.0);
            OblaLio.Api.V19.Geometry.Point min = OblaLio.Api.V19.Geometry.Point.Create(box.MinCorner.X, box.MinCorner.Y, 0.0);

            // Four sides sharing corners, transformed back to world. For an uninflated box from
            // (0,0) to (10,4): (10,4)-(10,0), (10,4)-(0,4), (0,0)-(10,0) and (0,0)-(0,4).
            return new List<OblaLio.Api.V19.Geometry.ITrimmedCurve>
            {
                OblaLio.Api.V19.Geometry.CurveSegment.Create(new OblaLio.Api.V19.Geometry.LineSegment(max, OblaLio.Api.V19.Geometry.Point.Create(max.X, min.Y, 0.0))).CreateTransformedCopy(mapping),
                OblaLio.Api.V19.Geometry.CurveSegment.Create(new OblaLio.Api.V19.Geometry.LineSegment(max, OblaLio.Api.V19.Geometry.Point.Create(min.X, max.Y, 0.0))).CreateTransformedCopy(mapping),
                OblaLio.Api.V19.Geometry.CurveSegment.Create(new OblaLio.Api.V19.Geometry.LineSegment(min, OblaLio.Api.V19.Geometry.Point.Create(max.X, min.Y, 0.0))).CreateTransformedCopy(mapping),
                OblaLio.Api.V19.Geometry.CurveSegment.Create(new OblaLio.Api.V19.Geometry.LineSegment(min, OblaLio.Api.V19.Geometry.Point.Create(min.X, max.Y, 0.0))).CreateTransformedCopy(mapping)
            };
        }

        /// <summary>
        /// Depth-first search over adjacent faces; a face on a wall surface stops the walk and is
        /// never added.
        /// </summary>
        private void FindFacesNonPlaner(Face current, ISet<Face> found, ICollection<OblaLio.Api.V19.Geometry.Surface> sideFaces)
        {
            if (sideFaces.Any(s => s.IsCoincident(current.Geometry)))
                return;

            // The visited check ends cycles, since adjacency always leads back to faces already
            // seen.
            if (found.Contains(current))
                return;

            found.Add(current);
            foreach (Face adjacent in current.AdjacentFaces)
                FindFacesNonPlaner(adjacent, found, sideFaces);
        }

        /// <summary>
        /// Planar variant: only planar faces can match a wall, so non-planar faces are always
        /// collected and walked through.
        /// </summary>
        private void FindFaces(Face current, ISet<Face> found, ICollection<OblaLio.Api.V19.Geometry.Plane> sideFaces)
        {
            OblaLio.Api.V19.Geometry.Plane currentPlane = current.Geometry as OblaLio.Api.V19.Geometry.Plane;
            if (currentPlane != null && sideFaces.Any(s => s.IsCoincident(currentPlane)))
                return;

            if (found.Contains(current))
                return;

            found.Add(current);
            foreach (Face adjacent in current.AdjacentFaces)
                FindFaces(adjacent, found, sideFaces);
        }

        /// <summary>
        /// Intersects a line through sourcePoint along the direction with the body and returns the
        /// face of the hit nearest to sourcePoint by squared distance.
        /// </summary>
        private OblaLio.Modeler.IFace GetWrapTargetFace(Body body, OblaLio.Geometry.Point3D sourcePoint, OblaLio.Geometry.Direction sourceToTargetDir, out OblaLio.Geometry.Point3D hitPoint)
        {
            // Hits are accepted within 1.5 times the length accuracy.
            IList<OblaLio.Modeler.ISelectedGeometry> hits = ((OblaLio.Modeler.IBodyWithFacesInternal)body.Subject).SelectGeometry((OblaLio.Geometry.ILine)OblaLio.Geometry.Line.Create(sourcePoint, sourceToTargetDir), null, 1.5 * OblaLio.Geometry.Accuracy.LengthAccuracy, false);

            double closestDistanceSquared = double.MaxValue;
            OblaLio.Modeler.IFace closestFace = null;
            // With no face or edge hit, null is returned and hitPoint stays at the origin.
            hitPoint = OblaLio.Geometry.Point3D.Origin;

            foreach (OblaLio.Modeler.ISelectedGeometry hit in hits)
            {
                if (hit == null)
                    continue;

                OblaLio.Geometry.Point3D point = hit.Point;

                OblaLio.Modeler.IFace hitFace = hit.Target as OblaLio.Modeler.IFace;
                if (hitFace != null)
                {
                    // A closer face hit replaces the current best along with its distance and
                    // point.
                    if ((point - sourcePoint).MagnitudeSquared < closestDistanceSquared)
                    {
                        closestFace = hitFace;
                        closestDistanceSquared = (point - sourcePoint).MagnitudeSquared;
                        hitPoint = point;
                    }
                    continue;
                }

                // A hit on an edge counts as a hit on the edge's first face, which is null if the
                // edge has no faces.
                OblaLio.Modeler.IEdge hitEdge = hit.Target as OblaLio.Modeler.IEdge;
                if (hitEdge != null && (point - sourcePoint).MagnitudeSquared < closestDistanceSquared)
                {
                    closestFace = hitEdge.Faces.FirstOrDefault();
                    closestDistanceSquared = (point - sourcePoint).MagnitudeSquared;
                    hitPoint = point;
                }
            }

            return closestFace;
        }

        private ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> OldWrapPlanarCurvesImpl(ICollection<OblaLio.Api.V19.Geometry.ITrimmedCurve> segments, OblaLio.Api.V19.Geometry.Point sourcePoint, OblaLio.Api.V19.Geometry.Point targetPoint, ProjectionOptions options)
        {
            Argument.ObjectIsNotNull("segments", segments);
            // Old path: read access, every face of this body as target, and the caller's target
            // point used directly.
            return RemoteObject.Result<IList<OblaLio.Api.V19.Geometry.ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                IList<OblaLio.Geometry.ITrimmedCurve> trimmedCurves = CollectionHelper.ToList(OblaLio.Api.V19.Geometry.TrimmedCurve.Unwrap("segments", segments));
                OblaLio.Geometry.IPlane plane;
                if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(trimmedCurves, out plane))
                    throw new ArgumentException("Curves are not planar");

                // Both normals are the opposite of the curve plane's normal, and the wrap always
                // runs connected.
                OblaLio.Geometry.Direction sourceNormal = -((OblaLio.Geometry.IHasFrame)plane).DirZ;
                OblaLio.Geometry.Direction targetNormal = -((OblaLio.Geometry.IHasFrame)plane).DirZ;
                OblaLio.Geometry.Direction sourceDirX = ((OblaLio.Geometry.IHasFrame)plane).DirX;
                OblaLio.Geometry.Direction targetDirX = ((OblaLio.Geometry.IHasFrame)plane).DirX;

                BodyTracker tracker = GetBodyTracker(Subject);
                OblaLio.Modeler.IModelerStatus status = new OblaLio.Modeler.ModelerStatus(false);
                IList<OblaLio.Geometry.ITrimmedCurve> wrappedCurves;
                OblaLio.Modeler.DefaultModeler.Modeler.WrapPlanarCurves(
                    trimmedCurves,
                    OblaLio.Api.V19.Geometry.Point.Unwrap("sourcePoint", sourcePoint), sourceDirX, sourceNormal,
                    CollectionHelper.ToList(((OblaLio.Modeler.IBodyWithFacesInternal)Subject).Faces),
                    OblaLio.Api.V19.Geometry.Point.Unwrap("targetPoint", targetPoint), targetDirX, targetNormal,
                    out wrappedCurves, tracker, null, status, true);

                return OblaLio.Api.V19.Geometry.TrimmedCurve.Wrap(wrappedCurves);
            });
        }

        public static IDictionary<TransformedBody, BodyRendering> GetHiddenLineImage(ICollection<TransformedBody> transformedBodies, OblaLio.Api.V19.Geometry.Direction viewDir)
        {
            return Static.GetHiddenLineImage(transformedBodies, viewDir);
        }

        public void OffsetFaces(ICollection<Face> faces, double offset)
        {
            // A zero offset returns before the remote call.
            if (OblaLio.Api.V19.Geometry.Accuracy.LengthIsZero(offset))
                return;

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Modeler.ISolidBody body = Subject;
                // Null faces offset the whole body.
                if (faces == null)
                {
                    if (!((OblaLio.Modeler.IBodyWithFacesInternal)body).Offset(offset, false, GetBodyTracker(body), null))
                        throw Error.OperationFailed;
                    return;
                }

                // An empty collection does nothing; otherwise every listed face gets the same
                // offset.
                if (faces.Count == 0)
                    return;

                Dictionary<OblaLio.Modeler.IFace, double> faceOffsets = new Dictionary<OblaLio.Modeler.IFace, double>(faces.Count);
                foreach (Face face in faces)
                {
                    OblaLio.Modeler.IFace internalFace = Face.Unwrap("faces", face);
                    if (internalFace.Body != body)
                        throw FacesFromWrongBody;
                    // Indexer assignment collapses a face listed twice.
                    faceOffsets[internalFace] = offset;
                }

                if (!((OblaLio.Modeler.IBodyWithFacesInternal)body).OffsetFaces(faceOffsets, false, true, GetBodyTracker(body), null))
                    throw Error.OperationFailed;
            });
        }

        public void OffsetFaces(IDictionary<Face, double> faceToOffset)
        {
            Argument.ObjectIsNotNull("faceToOffset", faceToOffset);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Modeler.ISolidBody body = Subject;
                // An empty map returns without calling the modeler.
                if (faceToOffset.Count == 0)
                    return;

                Dictionary<OblaLio.Modeler.IFace, double> faceOffsets = new Dictionary<OblaLio.Modeler.IFace, double>(faceToOffset.Count);
                foreach (KeyValuePair<Face, double> pair in faceToOffset)
                {
                    OblaLio.Modeler.IFace internalFace = Face.Unwrap("faceToOffset", pair.Key);
                    if (internalFace.Body != body)
                        throw FacesFromWrongBody;
                    // Zero offsets are dropped only after the ownership check, so a foreign face
                    // throws even with offset zero.
                    if (!OblaLio.Api.V19.Geometry.Accuracy.LengthIsZero(pair.Value))
                        faceOffsets[internalFace] = pair.Value;
                }

                // If every offset was zero, the modeler is not called.
                if (faceOffsets.Count == 0)
                    return;

                if (!((OblaLio.Modeler.IBodyWithFacesInternal)body).OffsetFaces(faceOffsets, false, true, GetBodyTracker(body), null))
                    throw Error.OperationFailed;
            });
        }

        public void Split(OblaLio.Api.V19.Geometry.Plane plane, Tracker tracker)
        {
            Argument.ObjectIsNotNull("plane", plane);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                // Only free bodies can be split here; design-backed ones throw.
                if (NominalBodyHelper.GetNominalBody(Subject) != null)
                    throw ModelerBodyBelongsToDesignBody;

                OblaLio.Geometry.IPlane internalPlane = OblaLio.Api.V19.Geometry.Plane.Unwrap("plane", plane);
                OblaLio.Modeler.ITracker internalTracker = tracker == null ? null : tracker.InternalTracker;
                // One plane and no tool bodies; the caller's Tracker, if any, receives the
                // changes.
                OblaLio.Modeler.SplitTargetBody.Split(Subject, EmptyCollection<OblaLio.Modeler.ISolidBody>.Default, CollectionHelper.Collection(internalPlane), internalTracker);
            });
        }

        public double Volume
        {
            get
            {
                return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // IsClosed makes its own nested read; open bodies report 0 rather than
                    // failing.
                    if (IsClosed)
                    {
                        double volume;
                        OblaLio.Geometry.Point3D centerOfMass;
                        if (OblaLio.MassProperties.TryGetVolumeOrAreaAndCenterOfMass((OblaLio.Modeler.IBody)Subject, out volume, out centerOfMass))
                            return volume;

                        // A closed body whose volume cannot be computed throws OperationFailed.
                        throw Error.OperationFailed;
                    }
                    return 0.0;
                });
            }
        }

        public double SurfaceArea
        {
            get
            {
                return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // Sum of all face areas, so open bodies get an area as well.
                    return ((OblaLio.Modeler.IBodyWithFacesInternal)Subject).Faces.Sum(face => face.Area);
                });
            }
        }

        public OblaLio.Api.V19.Geometry.Collision GetCollision(OblaLio.Api.V19.Geometry.ITrimmedSpace other)
        {
            return RemoteObject.Result<OblaLio.Api.V19.Geometry.Collision>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                return OblaLio.Api.V19.Geometry.TrimmedSpaceHelper.GetCollision(this, other);
            });
        }

        private static OblaLio.Api.V19.Geometry.Space Geometry
        {
            get
            {
                return RemoteObject.Result<OblaLio.Api.V19.Geometry.Space>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // A new empty Space on every read; both explicit Geometry members return it.
                    return new OblaLio.Api.V19.Geometry.Space(new OblaLio.Geometry.Space());
                });
            }
        }

        OblaLio.Api.V19.Geometry.Space OblaLio.Api.V19.Geometry.ISpaceShape.Geometry
        {
            get { return Geometry; }
        }

        public OblaLio.Api.V19.Geometry.Separation GetClosestSeparation(OblaLio.Api.V19.Geometry.ITrimmedGeometry other)
        {
            return RemoteObject.Result<OblaLio.Api.V19.Geometry.Separation>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                return OblaLio.Api.V19.Geometry.TrimmedGeometryHelper.GetClosestSeparation(this, other);
            });
        }

        OblaLio.Api.V19.Geometry.Geometry OblaLio.Api.V19.Geometry.IShape.Geometry
        {
            get { return Geometry; }
        }

        TFilter OblaLio.Api.V19.Geometry.IShape.GetGeometry<TFilter>()
        {
            // The cast goes through object so that as can convert to TFilter; a filter that does
            // not match gives null.
            return (object)Geometry as TFilter;
        }

        bool OblaLio.Api.V19.Geometry.IShape.IsReversed
        {
            // The space shape is never reversed.
            get { return false; }
        }

        public OblaLio.Api.V19.Geometry.Box GetBoundingBox(OblaLio.Api.V19.Geometry.Matrix trans)
        {
            // The default bounding box is not tight.
            return GetBoundingBox(trans, false);
        }

        public OblaLio.Api.V19.Geometry.Box GetBoundingBox(OblaLio.Api.V19.Geometry.Matrix trans, bool tight)
        {
            return RemoteObject.Result<OblaLio.Api.V19.Geometry.Box>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                return OblaLio.Api.V19.Geometry.BoundedHelper.GetBoundingBox((OblaLio.Geometry.IBounded)Subject, trans, tight);
            });
        }

        public OblaLio.Api.V19.Geometry.Point GetExtremePoint(OblaLio.Api.V19.Geometry.Direction dirA, OblaLio.Api.V19.Geometry.Direction dirB, OblaLio.Api.V19.Geometry.Direction dirC)
        {
            // All three directions must be non-zero and pairwise perpendicular before the remote
            // read.
            Argument.DirectionIsNotZero("dirA", dirA);
            Argument.DirectionIsNotZero("dirB", dirB);
            Argument.DirectionIsNotZero("dirC", dirC);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
            Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);

            return RemoteObject.Result<OblaLio.Api.V19.Geometry.Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Geometry.Point3D extremePoint;
                if (!((OblaLio.Geometry.IHasExtremePoints)Subject).TryGetExtremePoint(
                        OblaLio.Api.V19.Geometry.Direction.Unwrap("dirA", dirA),
                        OblaLio.Api.V19.Geometry.Direction.Unwrap("dirB", dirB),
                        OblaLio.Api.V19.Geometry.Direction.Unwrap("dirC", dirC),
                        out extremePoint))
                {
                    // No extreme point along these directions throws OperationFailed.
                    throw Error.OperationFailed;
                }
                return OblaLio.Api.V19.Geometry.Point.Wrap(extremePoint);
            });
        }

        public OblaLio.Api.V19.Geometry.Point ProjectPoint(OblaLio.Api.V19.Geometry.Point point)
        {
            return RemoteObject.Result<OblaLio.Api.V19.Geometry.Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                // Projection goes through SpatialHelper on the subject, without reporting the
                // topology the point lies on.
                return OblaLio.Api.V19.Geometry.SpatialHelper.ProjectPoint(Subject, point);
            });
        }

        public bool ContainsPoint(OblaLio.Api.V19.Geometry.Point point)
        {
            return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                // For an open body a point counts as contained if any face contains it; a closed
                // body tests containment in its volume.
                if (!((OblaLio.Modeler.IBodyWithFacesInternal)Subject).IsClosedBody)
                {
                    OblaLio.Geometry.Point3D internalPoint = OblaLio.Api.V19.Geometry.Point.Unwrap("point", point);
                    return ((OblaLio.Modeler.IBodyWithFacesInternal)Subject).Faces.Any(face => ((OblaLio.Geometry.ISpatial)face).ContainsPoint(internalPoint));
                }
                return OblaLio.Api.V19.Geometry.SpatialHelper.ContainsPoint(Subject, point);
            });
        }

        public void Dispose()
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                // RawSubject skips the Unwrap checks Subject makes, so Dispose can reach the
                // subject directly.
                INominalBody nominalBody = NominalBodyHelper.GetNominalBody(RawSubject);
                if (nominalBody != null)
                {
                    // A design-backed body is deleted through its design body unless already
                    // deleted; a free body disposes the modeler body itself.
                    if (!((IDeleteStateProvider)nominalBody).IsDeleted)
                        ((IEvaluation)nominalBody).Delete();
                }
                else
                {
                    ((IDisposable)RawSubject).Dispose();
                }
            });
        }

        public void Transform(OblaLio.Api.V19.Geometry.Matrix trans)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.Modeler.ISolidBody body = Subject;
                OblaLio.Geometry.Matrix matrix = OblaLio.Api.V19.Geometry.Matrix.Unwrap("trans", trans);
                INominalBody nominalBody = NominalBodyHelper.GetNominalBody(body);
                // With a design body, the transform goes through it rather than through the bare
                // modeler body.
                if (nominalBody != null)
                    ((OblaLio.Geometry.ITransformable)nominalBody).Transform(matrix);
                else
                    ((OblaLio.Geometry.ITransformable)body).Transform(matrix);
            });
        }

        OblaLio.Api.V19.Geometry.TransformedData<OblaLio.Modeler.ISolidBody> OblaLio.Api.V19.Geometry.IHasCollisionData.TransformedData
        {
            get
            {
                // Collision data is the subject with an identity transform; the separation data
                // below uses the same pair.
                return new OblaLio.Api.V19.Geometry.TransformedData<OblaLio.Modeler.ISolidBody>
                {
                    Transform = OblaLio.Geometry.Matrix.Identity,
                    Data = Subject
                };
            }
        }

        OblaLio.Api.V19.Geometry.TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan> OblaLio.Api.V19.Geometry.IHasSeparationData.TransformedData
        {
            get
            {
                return new OblaLio.Api.V19.Geometry.TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan>
                {
                    Transform = OblaLio.Geometry.Matrix.Identity,
                    Data = Subject
                };
            }
        }

        public MassProperties MassProperties
        {
            get
            {
                return RemoteObject.Result<MassProperties>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // Mass properties come from TryCreate with a true flag on the subject, wrapped
                    // into the public type.
                    return OblaLio.Api.V19.MassProperties.Wrap(OblaLio.MassProperties.Properties.TryCreate((OblaLio.Modeler.IBody)Subject, true));
                });
            }
        }

        /// <summary>
        /// The Extension attribute ties this creator to ISolidBody subjects; CreateWrapper builds a
        /// new Body for each subject it is given.
        /// </summary>
        [Extension(typeof(OblaLio.Modeler.ISolidBody))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Body((OblaLio.Modeler.ISolidBody)subject);
            }
        }
    }
}
