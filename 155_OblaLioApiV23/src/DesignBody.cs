/*
 * Exposes a design body of a part through the API by wrapping an INominalBody subject. Nearly
 * every member passes a lambda to RemoteObject.Result for reads or RemoteObject.Execute for
 * writes, and the lambda reads Subject when it runs, so the wrapper is unwrapped at the moment of
 * the call. The face, edge and bounding-box tessellation members read from the body's display in
 * the graphics scene, and each calls EnsureBodyFaceting before it reads mesh data. Creating bodies
 * and looking them up from modeler bodies go through a DesignBodyStatic that is created on first
 * use. Saving writes the raw form body through a fresh modeler model inside a transaction.
 */
namespace OblaLio.Api.V23
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using OblaLio.Geometry;
    using OblaLio.Collections;
    using OblaLio.Api.V23.Modeler;
    using IInteractionContext = OblaLio.UserInterface.IInteractionContext;
    using IDesignContext = OblaLio.UserInterface.IDesignContext;
    using IHasRootContext = OblaLio.UserInterface.IHasRootContext;
    using DesignContextHelper = OblaLio.UserInterface.DesignContextHelper;
    using IInteractionWindow = OblaLio.UserInterface.IInteractionWindow;
    using INominalHole = OblaLio.INominalHole;
    using Point = OblaLio.Api.V23.Geometry.Point;
    public class DesignBody : DocObject, IHasColor, ITransformable, IScalable, IDesignBody,
        IHasDocument, IHasName, IHasShape, Geometry.IHasTrimmedGeometry, Geometry.IHasTrimmedSpace,
        IDocObject, IKeepAliveObject, IDeletable, IHasLayer, IHasVisibility, IHasMassProperties, IHasSuppressState, IHasMaterial
    {
        /// <summary>
        /// Cached DesignBodyStatic. It stays null until the Static property first reads it, and
        /// every later read reuses it.
        /// </summary>
        private static DesignBodyStatic factory;
        /// <summary>
        /// Registered as the wrapper creator for INominalBody evaluations. The cast in
        /// CreateWrapper throws InvalidCastException if the subject is any other kind of
        /// evaluation.
        /// </summary>
        [Extension(typeof(INominalBody))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignBody((INominalBody)subject);
            }
        }
        public MidSurfaceAspect MidSurface
        {
            get
            {
                // The aspect is looked up from the subject on every read. This class keeps no copy
                // of it, so two reads may return different aspect objects.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<MidSurfaceAspect>)(() => MidSurfaceAspect.GetAspect(Subject)));
            }
        }
        public VolumeExtractionAspect VolumeExtraction
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<VolumeExtractionAspect>)(() => VolumeExtractionAspect.GetAspect(Subject)));
            }
        }
        public EnclosureAspect Enclosure
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<EnclosureAspect>)(() => EnclosureAspect.GetAspect(Subject)));
            }
        }
        #region IHasColor
        public Color? GetColor(IAppearanceContext context)
        {
            // Colour is read in the given appearance context. Getters use Read access and setters
            // use Write access, and every member of this class follows that split.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<Color?>)(() => ColorHelper.GetColor(Subject, context)));
        }
        public void SetColor(IAppearanceContext context, Color? color)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => ColorHelper.SetColor(Subject, context, color)));
        }
        #endregion

        #region IDesignBodyInternal

        /// <summary>
        /// Tessellation comes from the display's own faceting when possible. Any exception raised
        /// inside the try falls through to the catch, which returns Shape.GetTessellation with
        /// default options instead. That includes the ArgumentExceptions and the wrong-body error
        /// thrown here.
        /// </summary>
        public IDictionary<Face, FaceTessellation> GetTessellation(ICollection<Face> faces)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<IDictionary<Face, FaceTessellation>>)(() =>
            {
                INominalBody body = Subject;

                try
                {
                    OblaLio.UserInterface.IBodyDisplay display = OblaLio.UserInterface.GraphicsSceneContext.GetBodyDisplay(body);
                    // The thrown exception only serves to reach the fallback in the catch. It
                    // never leaves this method.
                    if (display == null) throw new System.ArgumentException();

                    // Faceting must exist before PerFaceInfo is read, or the per-face table could
                    // be missing or stale.
                    display.EnsureBodyFaceting();
                    Dictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IFaceInfo> perFace = display.PerFaceInfo;
                    if (perFace == null) throw new System.ArgumentException();

                    Dictionary<Face, FaceTessellation> result = new Dictionary<Face, FaceTessellation>();

                    // With a face list, only those faces are returned, keyed by the caller's Face
                    // objects. A face with no entry in the display table is skipped without error,
                    // so the result can hold fewer entries than were asked for.
                    if (faces != null)
                    {
                        OblaLio.Modeler.ISolidBody modelerBody = body.Form.Body;
                        foreach (Face face in faces)
                        {
                            OblaLio.Modeler.IFace modelerFace = Face.Unwrap("faces", face);
                            // Each requested face must belong to this body's current form body.
                            // This is checked by comparing the face's modeler body with
                            // body.Form.Body.
                            if (modelerFace.Body != modelerBody)
                            {
                                throw Body.FacesFromWrongBody;
                            }
                            OblaLio.Modeler.IFaceInfo tessForFace;
                            if (perFace.TryGetValue(modelerFace, out tessForFace))
                            {
                                result[face] = new FaceTessellation((FaceInfoInternal)tessForFace);
                            }
                        }
                    }
                    else
                    {
                        // With no face list, every faceted face of the display is returned, and
                        // each modeler face is wrapped as a new key.
                        foreach (var item in perFace)
                        {
                            result[Face.Wrap(item.Key)] = new FaceTessellation((FaceInfoInternal)item.Value);
                        }
                    }
                    return result;
                }
                catch 
                {
                    return Shape.GetTessellation(faces, TessellationOptions.Default);
                }
            }
            ));
        }
        #region GetTessellationBoundingBox
        /// <summary>
        /// With an identity matrix, the display's own bounding box is returned and tight is
        /// ignored. Otherwise the mesh box is computed under the transform, and tight is passed on
        /// to GetMeshBox.
        /// </summary>
        public OblaLio.Api.V23.Geometry.Box GetTessellationBoundingBox(OblaLio.Api.V23.Geometry.Matrix trans, bool tight)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                (GetValue<OblaLio.Api.V23.Geometry.Box>)(() =>
                {
                    OblaLio.UserInterface.IBodyDisplay display = OblaLio.UserInterface.GraphicsSceneContext.GetBodyDisplay(this.Subject);
                    // Without a body display there is no tessellation, so an empty box is returned.
                    if (display == null)
                        return OblaLio.Api.V23.Geometry.Box.Empty;
                    display.EnsureBodyFaceting();

                    // The API matrix is unwrapped to the geometry matrix. The name "trans" labels
                    // any argument error.
                    OblaLio.Geometry.Matrix modelerTrans = Geometry.Matrix.Unwrap("trans", trans);
                    OblaLio.Geometry.Box modelerBounds;
                    if (modelerTrans.IsIdentity)
                    {
                        modelerBounds = display.BoundingBox;
                    }
                    else
                    {
                        modelerBounds = display.GetMeshBox(modelerTrans, tight);
                    }
                    return OblaLio.Api.V23.Geometry.Box.Wrap(modelerBounds);
                }
                ));
        }
        #endregion

        #endregion
        #region CreateEdgeSampleData
        /// <summary>
        /// Returns the rendering tessellation of edges as ordered lists of points.
        /// </summary>
        /// <param name="edges">The set of edges to tessellate, or null for all the body edges</param>
        /// <returns>The points of each tessellated edge, or null if no edge was tessellated</returns>
        public IDictionary<Edge, ICollection<Point>> GetEdgeTessellation(ICollection<Edge> edges)
        {
            // Returns null in two cases: when the body has no display, or when no edge produced a
            // rendering. A caller must handle null rather than an empty dictionary.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                (GetValue<IDictionary<Edge, ICollection<Point>>>)(() =>
                {
                    OblaLio.UserInterface.IBodyDisplay display = OblaLio.UserInterface.GraphicsSceneContext.GetBodyDisplay(this.Subject);
                    if (display == null)
                        return null;

                    display.EnsureBodyFaceting();

                    // load edges to tessellate into 'tessEdges'
                    List<Edge> tessEdges = new List<Edge>();

                    // Caller-supplied edges are used as given. Each one is later unwrapped, so an
                    // invalid edge raises an error under the name "edge".
                    if (edges != null)
                    {
                        tessEdges.AddRange(edges);
                    }
                    else
                    {
                        // if 'edges' is null, use all the body edges
                        tessEdges.AddRange(this.Edges.Select(e => e.Shape));
                    }

                    Dictionary<Edge, ICollection<Point>> edgeResult = new Dictionary<Edge, ICollection<Point>>();

                    // An edge is skipped when it has no curve or the display holds no rendering
                    // for it, and such an edge gets no key in the result.
                    foreach (Edge edge in tessEdges)
                    {
                        OblaLio.Modeler.IEdge modelerEdge = Edge.Unwrap("edge", edge);

                        if (modelerEdge.Curve != null)
                        {
                            OblaLio.Geometry.Point3D[] rawTessSegments;
                            if (display.TryGetEdgeRendering(modelerEdge, out rawTessSegments))
                            {
                                // SegmentSorter turns the raw rendering segments into one ordered
                                // list of points. The later steps only reorder that list, reverse
                                // it, or add closing points to it.
                                SegmentSorter sorter = new SegmentSorter();
                                List<Point> sortedSegments = sorter.Sort(rawTessSegments);

                                // for closed vertices add a vertex to close the segments
                                if (edge.StartVertex == edge.EndVertex)
                                {
                                    Point lastPoint = sortedSegments.GetLastMember();
                                    Point firstPoint = sortedSegments.GetFirstMember();
                                    // This is the gap between the last and first sorted points. A
                                    // closing point is appended only when the gap exceeds the
                                    // linear resolution.
                                    double closingPointDistance = OblaLio.Geometry.Point3D.GetDistanceOfTwoPoints(new OblaLio.Geometry.Point3D(firstPoint.X,firstPoint.Y,firstPoint.Z), new OblaLio.Geometry.Point3D(lastPoint.X, lastPoint.Y, lastPoint.Z));

                                    // don't add closing point if the edge end and start points are too close which can happen when a front edges are thinner than the rendering curve width (which usually happens at higher zoom level)
                                    if (closingPointDistance > Geometry.Accuracy.LinearResolution)
                                    {
                                        sortedSegments.Add(Point.Create(firstPoint.X, firstPoint.Y, firstPoint.Z));
                                    }

                                    // if the first point isn't at the edge start, cut and paste the segments
                                    // so that the point closest to the edge start comes first
                                    double startOffset = (edge.StartPoint - firstPoint).Magnitude;
                                    // With no start vertex, only the linear resolution is used as
                                    // the tolerance for the start offset.
                                    double vertexPrecision = 0;
                                    if (edge.StartVertex != null)
                                    {
                                        vertexPrecision = edge.StartVertex.Precision;
                                    }

                                    // Rotation happens only when the first point is farther from
                                    // the edge start than the linear resolution plus the start
                                    // vertex precision.
                                    if (startOffset > Geometry.Accuracy.LinearResolution + vertexPrecision)
                                    {
                                        // The last point is dropped before rotating so that no
                                        // duplicate closing point ends up in the middle of the
                                        // list. If no closing point was appended, the point
                                        // dropped is one within linear resolution of the first
                                        // point.
                                        sortedSegments.RemoveAt(sortedSegments.Count - 1);

                                        // A linear scan finds the point nearest the edge start.
                                        // The strict less-than keeps the earliest index when two
                                        // distances tie.
                                        int closestIndex = 0;
                                        double closestDistance = double.MaxValue;
                                        for (int index = 0; index < sortedSegments.Count; index++)
                                        {
                                            double distance = (edge.StartPoint - sortedSegments[index]).Magnitude;
                                            if (distance < closestDistance)
                                            {
                                                closestDistance = distance;
                                                closestIndex = index;
                                            }
                                        }

                                        // Example: the list [A,B,C,D] with closest index 2 becomes
                                        // [C,D,A,B], and then C is appended to give [C,D,A,B,C].
                                        // With index 0 the list stays open here and is closed
                                        // again further down.
                                        if (closestIndex != 0)
                                        {
                                            List<Point> rotatedSegments = new List<Point>();
                                            rotatedSegments.AddRange(sortedSegments.Skip(closestIndex));
                                            rotatedSegments.AddRange(sortedSegments.Take(closestIndex));
                                            sortedSegments = rotatedSegments;
                                            sortedSegments.Add(sortedSegments[0]);
                                        }
                                    }

                                    // for closed vertices, check to see if the edge is reversed.  we need to check more than just the first two segments in case
                                    // of ill-formed edge shapes (occurs in complex body intersections)
                                    if (sortedSegments.Count > 2)
                                    {
                                        Geometry.CurveEvaluation sec1Eval = edge.Geometry.ProjectPoint(sortedSegments[1]);
                                        bool edgeIsForwards = edge.Geometry.ProjectPoint(sortedSegments[2]).Param > sec1Eval.Param;
                                        if (edgeIsForwards && edge.IsReversed)
                                        {
                                            // reverse list
                                            sortedSegments.Reverse();
                                        }
                                        else if (!edgeIsForwards && !edge.IsReversed)
                                        {
                                            // reverse list
                                            sortedSegments.Reverse();
                                        }
                                    }
                                }
                                else
                                {
                                    // for non-closed edges, reverse the list if it starts nearer the edge end than the edge start
                                    Point startPoint = sortedSegments.GetFirstMember();
                                    // Example for an open edge: with the start at 0, the end at 10
                                    // and the first point at 9.8, the distance from the start is
                                    // 9.8 and the distance from the end is 0.2. The end is nearer,
                                    // so the list is reversed to begin near the start.
                                    double distanceFromStart = (edge.StartPoint - startPoint).Magnitude;
                                    double startDistanceFromEnd = (edge.EndPoint - startPoint).Magnitude;
                                    if (startDistanceFromEnd < distanceFromStart)
                                    {
                                        sortedSegments.Reverse();
                                    }
                                }

                                // for closed vertices, close the segments again after reordering
                                if (edge.StartVertex == edge.EndVertex)
                                {
                                    Point closingPoint = sortedSegments.GetFirstMember();
                                    if ((sortedSegments.GetLastMember() - closingPoint).Magnitude > Geometry.Accuracy.LinearResolution)
                                    {
                                        sortedSegments.Add(closingPoint);
                                    }
                                }

                                // The sorted list itself is stored as the value, keyed by the
                                // caller's Edge object.
                                edgeResult[edge] = sortedSegments;
                            }
                        }
                    }

                    // An empty result is reported as null, the same as when there is no display.
                    if (!edgeResult.Any())
                        return null;

                    return edgeResult;

                }));
        }
        #endregion

        #region IHasInstanceVisibility
        IHasLayer IHasVisibility.Master
        {
            // For visibility purposes this body is its own layer-owning master.
            get { return this; }
        }

        /// <summary>
        /// Returns the nullable visibility setting for the context from
        /// VisibilityHelper.GetVisible, while IsVisible below returns a plain bool from
        /// VisibilityHelper.IsVisible.
        /// </summary>
        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<Boolean?>)(() => VisibilityHelper.GetVisible(Subject, context)));
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => VisibilityHelper.SetVisible(Subject, context, visible)));
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<bool>)(() => VisibilityHelper.IsVisible(Subject, context)));
        }
        #endregion

        public Layer Layer
        {
            get
            {
                // The layer is read and set through LayerHelper on the subject. Setting uses Write
                // access.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<Layer>)(() => LayerHelper.GetLayer(Subject)));
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => LayerHelper.SetLayer(Subject, value)));
            }
        }
        public bool? DefaultVisibility
        {
            // Always null, whatever the body's state.
            get { return default(Boolean?); }
        }
        public ICollection<Hole> IdentifyHoles(IdentifyHoleOptions options)
        {
            // Runs with Write access because it creates hole objects. Hole identification runs
            // first, for this body only, with every option field passed through. Only after that
            // does the code check for a part root and a window, so a body with neither returns an
            // empty collection after identification has already run.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (GetValue<ICollection<Hole>>)(() =>
            {
                try
                {
                    var identifiedHoles = OblaLio.UserInterface.StandardHoleIdentifyHelper.IdentifyHoles(
                        new[] { this.Subject },
                        options.MatchStandardSize,
                        options.Series,
                        options.Tolerance,
                        options.Through,
                        options.Blind,
                        options.Counterbore,
                        options.Countersink);

                    // A null root gives the empty result. A root that is not a Part makes the cast
                    // throw, and that exception is not a CommandException, so it passes through
                    // unchanged.
                    Part part = (Part)this.Root;
                    if (part == null) return EmptyCollection<Hole>.Default;

                    // Only the first window showing the part is used to get the interaction window
                    // and its root context.
                    Window window = Window.GetWindows(part).FirstOrDefault();
                    if (window == null) return EmptyCollection<Hole>.Default;

                    IInteractionWindow iWindow = Window.Unwrap("window", window);
                    IDesignContext externalDesignContext = null;
                    // The design context for this body is found from the window's root context.
                    // The external design context is filled by reference but not used afterwards.
                    IDesignContext internalDesignContext = DesignContextHelper.GetDesignContext(iWindow.RootContext, null, this.Subject, ref externalDesignContext);

                    // Commit is reached only when CreateHoles returns. If CreateHoles throws, the
                    // using block disposes the transaction without committing it.
                    using (Transaction transaction = new Transaction())
                    {
                        var holes = OblaLio.Commands.IdentifyStandardHolesCommand.CreateHoles(identifiedHoles, iWindow, internalDesignContext);
                        transaction.Commit();
                        return Hole.Wrap(holes);
                    }
                }
                catch (CommandException)
                {
                    // Only a CommandException is turned into Error.OperationFailed. Any other
                    // exception propagates as it is.
                    throw Error.OperationFailed;
                }
            }));
        }

        #region IDesignBodyInternal

        /// <summary>
        /// Called by Creator when the wrapper infrastructure needs a wrapper for an INominalBody.
        /// </summary>
        internal DesignBody(INominalBody subject)
            : base(subject)
        {
        }

        private INominalBody Subject
        {
            // Unwrapped again on every access, which reports the argument name "this" on failure.
            get { return Unwrap("this", this); }
        }

        internal static DesignBody Wrap(INominalBody subject)
        {
            // The cast relies on DocObject.Wrap building wrappers for INominalBody through the
            // Creator registered above.
            return (DesignBody)DocObject.Wrap(subject);
        }

        internal static ICollection<DesignBody> Wrap(ICollection<INominalBody> subjects)
        {
            // Each subject is wrapped in turn through the single-item Wrap above.
            return subjects.ToArray<INominalBody, DesignBody>(Wrap);
        }

        internal static IList<DesignBody> Wrap(IList<INominalBody> subjects)
        {
            return subjects.ToArray<INominalBody, DesignBody>(Wrap);
        }

        internal static INominalBody Unwrap(string argName, DesignBody wrapper)
        {
            return (INominalBody)DocObject.Unwrap(argName, wrapper);
        }

        internal static ICollection<INominalBody> Unwrap(string argName, ICollection<DesignBody> wrappers)
        {
            // The same argument name is reported for whichever element fails to unwrap.
            return wrappers.ToArray<DesignBody, INominalBody>(delegate (DesignBody wrapper)
            {
                return Unwrap(argName, wrapper);
            });
        }

        internal static IList<INominalBody> Unwrap(string argName, IList<DesignBody> wrappers)
        {
            return wrappers.ToArray<DesignBody, INominalBody>(delegate (DesignBody wrapper)
            {
                return Unwrap(argName, wrapper);
            });
        }
        #endregion

        #region IDesignBody Members
        public Moniker<DesignBody> Moniker
        {
            // Both monikers are built from the same subject. Only their type parameter differs.
            get { return global::OblaLio.Api.V23.Moniker<DesignBody>.GetMoniker(this.Subject); }
        }

        Moniker<IDesignBody> IDesignBody.Moniker
        {
            get { return global::OblaLio.Api.V23.Moniker<IDesignBody>.GetMoniker(this.Subject); }
        }

        DesignBody IDesignBody.Master
        {
            // A design body here is its own master and has no original, so Original is always
            // null.
            get { return this; }
        }

        IDesignBody IDesignBody.Original
        {
            get { return null; }
        }

        public new IDesignBody GetOccurrence(IList<Instance> instancePath)
        {
            // Hides the base method only to narrow the return type. The cast throws if the base
            // returns an object that is not an IDesignBody.
            return (IDesignBody)base.GetOccurrence(instancePath);
        }

        public new IDesignBody GetOccurrence(Instance instance)
        {
            return (IDesignBody)base.GetOccurrence(instance);
        }

        public new IDesignBody GetOccurrence(IDocObject companionOcc)
        {
            return (IDesignBody)base.GetOccurrence(companionOcc);
        }
        #endregion
        #region DocObject

        private static DesignBodyStatic Static
        {
            // Creates the DesignBodyStatic on first use and stores it in factory. Later calls
            // return the stored instance.
            get { return factory ?? (factory = SingleCall.Create<DesignBodyStatic>()); }
        }

        /// <summary>
        /// A child type matching IDesignFace is answered from Faces, and one matching IDesignEdge
        /// from Edges. Each result is filtered by the requested type, and any other type goes to
        /// the base class.
        /// </summary>
        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<IDesignFace>(childType))
            {
                return DocObjectHelper.Filter(this.Faces, childType);
            }
            if (TypeHelper.IsType<IDesignEdge>(childType))
            {
                return DocObjectHelper.Filter(this.Edges, childType);
            }

            return base.GetChildren(childType);
        }

        #endregion

        public static DesignBody Create(Part parent, string name, Modeler.Body modelerBody)
        {
            // Create passes false as the last argument, and CreateNonManifold below passes true.
            // That flag is their only difference.
            return Static.Create(parent, name, modelerBody, false);
        }

        internal static DesignBody CreateNonManifold(Part parent, string name, Modeler.Body modelerBody)
        {
            return Static.Create(parent, name, modelerBody, true);
        }

        public bool IsLocked
        {
            get
            {
                // The lock is read through NominalHelper. The setter writes ModificationLock on
                // the subject directly.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<Boolean>)(() => NominalHelper.IsLocked(Subject)));
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
                {
                    // Setting true locks the definition and false clears the lock. IsLocked reads
                    // the lock back through NominalHelper rather than this property.
                    Subject.ModificationLock = value ? ModificationLockType.Locked : ModificationLockType.None;
                }));
            }
        }

        public void Save(Modeler.BodySaveFormat format, string path)
        {
            // The path is checked before any remote work, so an invalid path fails without opening
            // a transaction.
            Argument.PathIsValid("path", path);
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, (Task)(() =>
            {
                using (new Transaction())
                {
                    RawFormTemplate rawForm = (RawFormTemplate)this.Subject.Definition.RawFormTemplate;
                    // Face and edge id attributes are set on the raw form before saving, so the
                    // saved body carries those attributes.
                    rawForm.SetFaceAndEdgeIdAttributes();

                    // A Binary format selects binary output, and any other format value selects
                    // the non-binary option. A false return from SaveBody becomes
                    // Error.OperationFailed.
                    if (!OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().SaveBody(path, CollectionHelper.Create<OblaLio.Modeler.ISolidBody>(new OblaLio.Modeler.ISolidBody[] { rawForm.Body }), new OblaLio.Modeler.ModelerFileSaveOptions(format == Modeler.BodySaveFormat.Binary)))
                        throw Error.OperationFailed;
                }
            }));
        }
        #region Save

        /// <summary>
        /// Same as the overload above, except that the three version numbers are passed on to the
        /// modeler save options.
        /// </summary>
        public void Save(BodySaveFormat format, string path, int majorVersion, int minorVersion, int pointVersion)
        {
            Argument.PathIsValid("path", path);
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, (Task)(() =>
            {
                using (new Transaction())
                {
                    RawFormTemplate rawForm = (RawFormTemplate)this.Subject.Definition.RawFormTemplate;
                    rawForm.SetFaceAndEdgeIdAttributes();

                    if (!OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().SaveBody(path, CollectionHelper.Create<OblaLio.Modeler.ISolidBody>(new OblaLio.Modeler.ISolidBody[] { rawForm.Body }), new OblaLio.Modeler.ModelerFileSaveOptions(format == BodySaveFormat.Binary, majorVersion, minorVersion, pointVersion)))
                        throw Error.OperationFailed;
                }
            }));
        }

        #endregion
        public Part Parent
        {
            // The base parent is cast to Part. The cast throws if the parent is of another type.
            get { return (Part)base.Parent; }
        }

        IPart IDesignBody.Parent
        {
            get { return this.Parent; }
        }

        public ICollection<DesignFace> Faces
        {
            get
            {
                // A new wrapped collection is built on every read. Changes to the returned
                // collection do not flow back to the body.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<ICollection<DesignFace>>)(() => DesignFace.Wrap(this.Subject.Faces)));
            }
        }

        ICollection<IDesignFace> IDesignBody.Faces
        {
            get
            {
                // The interface view wraps the same faces through DesignFaceGeneral instead of
                // DesignFace.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<ICollection<IDesignFace>>)(() => DesignFaceGeneral.Wrap(this.Subject.Faces)));
            }
        }

        public ICollection<DesignEdge> Edges
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<ICollection<DesignEdge>>)(() => DesignEdge.Wrap(this.Subject.Edges)));
            }
        }

        ICollection<IDesignEdge> IDesignBody.Edges
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<ICollection<IDesignEdge>>)(() => DesignEdgeGeneral.Wrap(this.Subject.Edges)));
            }
        }

        public DesignFace GetDesignFace(Modeler.Face modelerFace)
        {
            // A null modeler face returns null before any remote call is made.
            if (modelerFace == null) return null;
            // The design face is found through the subject's form from the unwrapped modeler face.
            return RemoteObject.Result<DesignFace>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                (GetValue<DesignFace>)(() => DesignFace.Wrap(this.Subject.Form.GetDesignFace(Modeler.Face.Unwrap("modelerFace", modelerFace)))));
        }

        public DesignEdge GetDesignEdge(Modeler.Edge modelerEdge)
        {
            if (modelerEdge == null) return null;
            return RemoteObject.Result<DesignEdge>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                (GetValue<DesignEdge>)(() => DesignEdge.Wrap(this.Subject.Form.GetDesignEdge(Modeler.Edge.Unwrap("modelerEdge", modelerEdge)))));
        }

        public static DesignBody GetDesignBody(Modeler.Body modelerBody)
        {
            // A null modeler body returns null. Any other body is looked up through the shared
            // static helper.
            if (modelerBody == null) return null;
            return Static.GetDesignBody(modelerBody);
        }

        #region IDesignBody.Style
        public BodyStyle Style
        {
            get
            {
                return RemoteObject.Result<BodyStyle>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    (GetValue<BodyStyle>)(() =>
                    {
                        // Shaded and any unknown fill style read as Opaque. Setting Opaque writes
                        // Shaded, so another fill style does not survive a read and write.
                        switch (OblaLio.UserInterface.AppearanceHelper.GetFillStyle(this.Subject, null))
                        {
                            case OblaLio.FillStyle.Shaded:
                            default:
                                return BodyStyle.Opaque;

                            case OblaLio.FillStyle.Transparent:
                                return BodyStyle.Transparent;

                            case OblaLio.FillStyle.OpaqueMetal:
                                return BodyStyle.Metal;

                            case OblaLio.FillStyle.Default:
                                return BodyStyle.Default;
                        }
                    }));
            }
            set
            {
                // Any BodyStyle value not named in the switch is written as Shaded, the same as
                // Opaque.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
                {
                    OblaLio.FillStyle fillStyle;
                    switch (value)
                    {
                        case BodyStyle.Transparent:
                            fillStyle = OblaLio.FillStyle.Transparent;
                            break;
                        case BodyStyle.Metal:
                            fillStyle = OblaLio.FillStyle.OpaqueMetal;
                            break;
                        case BodyStyle.Default:
                            fillStyle = OblaLio.FillStyle.Default;
                            break;
                        case BodyStyle.Opaque:
                        default:
                            fillStyle = OblaLio.FillStyle.Shaded;
                            break;
                    }

                    // The fill style is written with a null context, matching the null context the
                    // getter reads with.
                    OblaLio.UserInterface.AppearanceHelper.SetFillStyle(this.Subject, fillStyle, null);
                }));
            }
        }
        #endregion

        #region IHasMaterial

        public DocumentMaterial Material
        {
            // This reads only the override material set on this body. EffectiveMaterial, further
            // down, reads the material that actually applies.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<DocumentMaterial>)(() => DocumentMaterial.Wrap(this.Subject.OverrideMaterial))); }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
                {
                    INominalBody subject = Subject;
                    OblaLio.IMaterial modelerMaterial = DocumentMaterial.Unwrap("value", (DocumentMaterial)value);
                    // The material is checked against the body's context before it is assigned, so
                    // a failing check leaves the override unchanged.
                    MaterialHelper.CheckContext(subject, modelerMaterial, "value");
                    subject.OverrideMaterial = modelerMaterial;
                }));
            }
        }

        #endregion

        public void Transform(OblaLio.Api.V23.Geometry.Matrix trans)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
            {
                // The matrix is unwrapped inside the write. An invalid matrix fails only when the
                // task runs.
                Subject.Transform(Geometry.Matrix.Unwrap("trans", trans));
            }));
        }  

        public void Scale(OblaLio.Api.V23.Geometry.Frame frame, double scaleX, double scaleY, double scaleZ)
        {
            // Each scale factor is checked with Argument.LengthIsPositive before the write is
            // queued.
            Argument.LengthIsPositive("scaleX", scaleX);
            Argument.LengthIsPositive("scaleY", scaleY);
            Argument.LengthIsPositive("scaleZ", scaleZ);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() =>
            {
                // The three factors become one vector, and that vector is applied about the given
                // frame.
                Subject.Scale(new NonUniformScale(Geometry.Frame.Unwrap("frame", frame),new OblaLio.Geometry.Vector(scaleX,scaleY,scaleZ)));
            }));
        }
        public string Name
        {
            get
            {
                // The name is read and set through NameHelper on the subject.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<String>)(() => NameHelper.GetName(Subject)));
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (Task)(() => NameHelper.SetName(Subject, value)));
            }
        }

        #region IDesignBody Members

        public Modeler.Body Shape
        {
            get
            {
                // The body's current form body is wrapped fresh on every read.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<Modeler.Body>)(() =>
                {
                    OblaLio.Modeler.ISolidBody modelerForm = this.Subject.Form.Body;
                    return Modeler.Body.Wrap(modelerForm);
                }));
            }
        }

        #endregion

        #region IHasTrimmedSpace Members

        Geometry.ITrimmedSpace Geometry.IHasTrimmedSpace.Shape
        {
            // Both trimmed-geometry interfaces, and IHasShape further down, return the same Shape
            // as the public property.
            get { return this.Shape; }
        }
        #endregion

        #region IHasTrimmedGeometry Members

        Geometry.ITrimmedGeometry Geometry.IHasTrimmedGeometry.Shape
        {
            get { return this.Shape; }
        }
        #endregion

        #region IDesignBody Members

        public SurfaceMaterial SurfaceMaterial
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<SurfaceMaterial>)(() =>
                {
                    OblaLio.IColorMaterial colorMaterial;
                    // Returns null when the subject has no surface colour material. Otherwise the
                    // material is converted to the external type.
                    if (!SurfaceColor.TryGetSurfaceColorMaterial(Subject, out colorMaterial))
                        return null;

                    return GraphicsMaterialHelper.ToExternal(colorMaterial);
                }));
            }
        }



        public DocumentMaterial EffectiveMaterial
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<DocumentMaterial>)(() => DocumentMaterial.Wrap(this.Subject.EffectiveMaterial)));
            }
        }

        #endregion

        #region IHasShape Members

        OblaLio.Api.V23.Geometry.IShape IHasShape.Shape
        {
            get { return this.Shape; }
        }

        public MassProperties MassProperties
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                (GetValue<MassProperties>)(() =>
                {
                    // The return value is null when NominalMassProperties.TryCreate finds no
                    // properties. Otherwise only the volume-or-area part of the result is wrapped.
                    OblaLio.MassProperties? internalMassProps = NominalMassProperties.TryCreate(Subject, true, null);
                    return internalMassProps != null
                        ? MassProperties.Wrap(internalMassProps.Value.VolumeOrAreaProperties)
                        : null;
                }));
            }
        }


        #endregion

        #region IHasSuppressState Members

        public bool CanSuppress
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                (GetValue<bool>)(() => SuppressHelper.CanSuppress(Subject)));
            }
        }

        public bool IsSuppressed
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                (GetValue<bool>)(() => SuppressHelper.GetIsSuppressed(Subject)));
            }
            set
            {
                // Writes the suppress state through SuppressHelper with Write access, and the
                // getter reads it back the same way.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                (Task)(() => SuppressHelper.SetIsSuppressed(Subject, value)));
            }
        }

        #endregion
    }
}
