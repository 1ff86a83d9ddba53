/*
 * Exposes modelling operations on API design objects by unwrapping each argument to its internal
 * nominal or modeler object, running the work and wrapping the result back. Most methods do this
 * inside RemoteObject.Execute or RemoteObject.Result with Read or Write access; the edge offsets
 * also run in a Transaction, and their exceptions become Error.OperationFailed. The recognition
 * methods (FindLogos, FindBoltHoles, FindHelixes) time a BodyMethods.Recognition call with
 * SwissClock and Trace. They then map each recognised modeler face or edge back to a design object
 * by comparing Shape against a copy of the parent's faces or edges. GetChangeState supplies the
 * token that TryGetTransformChange later compares against.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// Unsupported design body methods.
    /// </summary>
    internal partial class UnsupportedDesignBodyMethodsStatic : RemoteStatic
    {
        /// <summary>
        /// Offsets the specified edges away from the adjacent faces, using natural extension of the linear and arc edges.
        /// </summary>
        /// <returns>True if succeed.</returns>
        /// <seealso cref="OblaLio.Api.V23.Modeler.Body.OffsetFaces"></seealso>
        public bool OffsetEdges(System.Collections.Generic.ICollection<DesignEdge> desEdges, double distance)
        {
            // Delegates with natural extension switched on, so this overload and the
            // three-argument one behave the same when true is passed.
            return OffsetEdges(desEdges, distance, true);
        }

        public bool OffsetEdges(System.Collections.Generic.ICollection<DesignEdge> desEdges, double distance, bool naturalExtension)
        {
            // Captured by the lambda and set inside it, so the value read at the return is
            // whatever the remote task left; it stays false if the task never reaches the
            // assignment.
            var ok = false;
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() =>
            {
                // The parameter name given to Unwrap labels the argument if the collection cannot
                // be unwrapped.
                var nomEdges = DesignEdge.Unwrap("desEdges", desEdges);

                using (Transaction transaction = new Transaction())
                {
                    // Receives the edges created by the offset through the out argument; nothing
                    // after the call reads them.
                    ICollection<INominalEdge> nomNewEdges = new List<INominalEdge>();
                    try
                    {
                        double clippedDistance;
                        // Only replaces the requested distance when the clip applies: a single
                        // circular hole edge on a cone whose offset would reach or pass the apex.
                        // In every other case the distance passes through unchanged.
                        if (TryToClipConeDistance(nomEdges, distance, out clippedDistance))
                            distance = clippedDistance;

                        // Each edge is offset on its own rather than grouped by face, unlike the
                        // Modeler.Edge overload below.
                        OffsetEdgesCommand.ApplyOffsetIndependently(nomEdges, distance, naturalExtension, out nomNewEdges);

                        ok = true;
                        transaction.Commit();
                    }
                    catch
                    {
                        // Any failure inside the transaction, including from the clip check, is
                        // reported to the caller as the same OperationFailed error.
                        throw Error.OperationFailed;
                    }
                }
            }));

            return ok;
        }

        /// <summary>
        /// Offsets the specified edges away from the adjacent faces, using natural extension of the linear and arc edges.
        /// </summary>
        /// <returns>True if succeed.</returns>
        /// <seealso cref="OblaLio.Api.V23.Modeler.Body.OffsetFaces"></seealso>
        public bool OffsetEdges(ICollection<Modeler.Edge> edges, double distance)
        {
            return OffsetEdges(edges, distance, true);
        }

        /// <summary>
        /// Offsets the specified edges away from the adjacent faces, using natural extension of the linear and arc edges.
        /// </summary>
        /// <returns>True if succeed.</returns>
        /// <seealso cref="OblaLio.Api.V23.Modeler.Body.OffsetFaces"></seealso>
        public bool OffsetEdges(ICollection<Modeler.Edge> edges, double distance, bool naturalExtensions)
        {
            var ok = false;
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() =>
            {
                // Unwraps to modeler edges (not nominal edges), which is why this overload goes
                // through DoOffsetEdges with an explicit body and face map instead of
                // ApplyOffsetIndependently.
                var baseEdges = Modeler.Edge.Unwrap("edges", edges);

                try
                {
                    using (Transaction transaction = new Transaction())
                    {
                        OblaLio.Modeler.ISolidBody solidBody = null;

                        // Groups the edges by the face they are offset away from, so several edges
                        // on one face are handled together by the command.
                        var faceEdgeLookup =
                                   new MultiValueDictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IEdge>();
                        foreach (var edge in baseEdges)
                        {
                            // Only the first face of each edge is used, so for an edge shared by
                            // two faces the offset direction depends on which face comes first.
                            var face = edge.Faces.GetFirstMember();
                            // The body is taken from the first edge whose first face belongs to an
                            // ISolidBody; later edges never replace it once it is set.
                            if (solidBody == null)
                                solidBody = face.Body as OblaLio.Modeler.ISolidBody;
                            faceEdgeLookup.Add(face, edge);
                        }

                        // The body type is always passed as Solid; the two trailing null arguments
                        // leave those command inputs unset.
                        ok = OffsetEdgesCommand.DoOffsetEdges(solidBody, OblaLio.DesignBodyType.Solid, faceEdgeLookup,
                            distance, naturalExtensions, null, null);

                        // When DoOffsetEdges reports false the transaction is disposed without
                        // Commit, and the method returns false without throwing.
                        if (ok)
                            transaction.Commit();
                    }
                }
                catch
                {
                    throw Error.OperationFailed;
                }
            }));

            return ok;
        }
    }

    /// <summary>
    /// Unsupported design body methods.
    /// </summary>
    internal partial class UnsupportedDesignBodyMethodsStatic
    {
        /// <summary>
        /// Sweeps a design profile along edges on a selected design face to generate a new design body. The profile can be a sketch or edge selection.
        ///  It must be non-linear so it can be used as input for CAD modeling commands.
        /// </summary>
        public DesignBody SweepWithGuide(IList<DesignCurve> profile, DesignCurve path, DesignCurve guide, bool tightTolerance = false)
        {
            // Collects the unwrapped sketch curves of the profile in order; every element is
            // unwrapped with the same argument label.
            ICollection<OblaLio.Sketch.ISketchCurve> curves = new List<OblaLio.Sketch.ISketchCurve>();
            foreach (var designCurve in profile)
            {
                var curve = DesignCurve.Unwrap("designCurve", designCurve);
                curves.Add(curve);
            }
            var pathCurve = DesignCurve.Unwrap("designCurve", path);
            var guideCurve = DesignCurve.Unwrap("designCurve", guide);
            var results = new PullResults();
            // Works against the active interaction window and its root context, so a window must
            // be active when this overload is called.
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            var context = window.GetActiveContext<IRootContext>();
            var options = new GeometryCommandOptions(false, false, false);
            // Both the face preselection and the curve selection are left empty, so only the
            // profile curves, path and guide feed the sweep.
            var preselection = new Set<INominalFace>();
            var curveSelection = new Set<IEvaluation>();
            // The sweep depth is the full length of the path's trimmed curve, so the profile
            // travels the whole path.
            var depth = pathCurve.TrimmedCurve.Length;
            var tol = Accuracy.FitTolerance;
            // With the tight option the fit tolerance becomes ten times the length accuracy,
            // instead of the default fit tolerance.
            if (tightTolerance)
                tol = 10 * Accuracy.LengthAccuracy;

            // The path is passed as a one-element collection, and the guide curve goes in the slot
            // after the final true flag; the results object is filled by the command when it
            // executes.
            var command = new SweepFacesCommand(context, preselection, curves,
                curveSelection, CollectionHelper.Create(new OblaLio.Sketch.ISketchCurve[] { pathCurve }), depth, null, ExtrudeType.None, true, tol, options, results, true, guideCurve, null);

            OblaLio.UserInterface.Session.Current.ExecuteCommand(command);

            // Reads the first nominal body the command placed in the results and wraps it as the
            // returned design body.
            return DesignBody.Wrap(results.FirstNominalBody);
        }

        /// <summary>
        /// Sweeps a design profile along edges on a selected design face to generate a new design body. The profile can be a sketch or edge selection.
        ///  It must be non-linear so it can be used as input for CAD modeling commands.
        /// </summary>
        public Modeler.Body SweepWithGuide(IList<Geometry.ITrimmedCurve> profile, Geometry.ITrimmedCurve path, Geometry.ITrimmedCurve guide, bool tightTolerance = false)
        {
            // Assigned inside the remote task and returned afterwards; it is only set once the
            // sweep has produced a body.
            Modeler.Body outputBody = null;
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() =>
            {
                var curves = Geometry.TrimmedCurve.Unwrap("profile", profile);
                var pathCurve = Geometry.TrimmedCurve.Unwrap("path", path);
                // As in the design-curve overload, the full path length is used as the sweep
                // depth.
                var pathDepth = pathCurve.Length;

                var guideCurve = Geometry.TrimmedCurve.Unwrap("guide", guide);
                double tol = OblaLio.Geometry.Accuracy.FitTolerance;
                if (tightTolerance)
                    tol = 10 * OblaLio.Geometry.Accuracy.LengthAccuracy;

                try
                {
                    // Only the fit tolerance is set on the sweep options; with tightTolerance it
                    // is ten times the length accuracy.
                    var options = new OblaLio.Modeler.SweepOptions { FitTolerance = tol };

                    // Calls the static sweep directly rather than executing a command, so no
                    // document body is created; the result is a modeler body wrapped for the
                    // caller.
                    var solidBody = SweepFacesCommand.Sweep(curves, new List<OblaLio.Geometry.ITrimmedCurve>() { pathCurve },
                        pathDepth, options,
                        new List<OblaLio.Geometry.ITrimmedCurve>() { guideCurve });

                    outputBody = Modeler.Body.Wrap(solidBody);
                }
                catch
                {
                    throw Error.OperationFailed;
                }
            }));
            return outputBody;
        }
    }

    /// <summary>
    /// Unsupported design body methods.
    /// </summary>
    internal partial class UnsupportedDesignBodyMethodsStatic
    {
        /// <summary>
        /// Decides whether an offset of one circular edge on a conical face would reach the cone's
        /// apex and, if so, returns a shorter distance. For example, an apex 5 away and a requested
        /// 6 gives 6.0001 ≥ 5, so the clipped distance is 4.9999. A requested 4 gives 4.0001 &lt;
        /// 5, so the method returns false and the distance is left alone.
        /// </summary>
        private bool TryToClipConeDistance(ICollection<INominalEdge> nomEdges, double distance, out double clippedDistance)
        {
            // The out value is 0 on every false return, and the caller ignores it in that case.
            clippedDistance = 0;

            // Only works on hole edges
            if (nomEdges.Count != 1)
                return false;

            // Zero or negative distances never move toward the apex, so they are not clipped.
            if (!Geometry.Accuracy.LengthIsPositive(distance))
                return false;

            INominalEdge edge = nomEdges.First();
            // Requires the edge to bound exactly one face, the conical face it will be offset
            // across.
            if (edge.Faces.Count != 1)
                return false;
            if (!edge.ModelerEdge.IsGeometry<ICircle>())
                return false;
            INominalFace face = edge.Faces.First();
            ICone cone = face.ModelerFace.GetGeometry<ICone>();
            if (cone == null)
                return false;

            // Samples the midpoint of the circle; on a circular edge of a cone every point is the
            // same distance from the apex.
            Point3D pos = edge.ModelerEdge.EvalProportion(0.5).Point;
            Direction outDir = EdgeHelper.OutwardNormal(face.ModelerFace, edge.ModelerEdge, 0.5);
            Direction coneDir = (cone.Apex - pos).Direction;
            // Clips only when the outward direction at the edge points toward the apex, so the
            // offset actually runs up the cone toward its point.
            if (!outDir.IsSameAs(coneDir))
                return false;

            // Distance from the edge to the apex, measured along the cone's surface line from the
            // sampled point.
            var distToSing = (pos - cone.Apex).Magnitude;

            const double tol = 0.0001;
            // The tolerance both widens the test, so distances just below the apex still clip, and
            // keeps the clipped distance just short of the apex.
            if (distance + tol < distToSing)
                return false;

            clippedDistance = distToSing - tol;
            return true;

        }

    }

    internal partial class UnsupportedDesignBodyMethodsStatic
    {
        /// <summary>
        /// Gets a tessellation for the specified design face.
        /// </summary>
        public Modeler.FaceTessellation GetTessellation(DesignFace desFace)
        {
            // Runs under read access and returns null when no rendering is produced for the face.
            return RemoteObject.Result<Modeler.FaceTessellation>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                new GetValue<Modeler.FaceTessellation>(() =>
                {
                    var nomFace = DesignFace.Unwrap("desFace", desFace);
                    // Uses the same tessellation settings the display applies to the face's parent
                    // body, so the result matches what is drawn.
                    var providerInfo = UserInterface.GraphicsSceneContext.GetBodyDisplayTessellationInfo(nomFace.Parent);

                    OblaLio.Modeler.IFaceRendering pAllRendering;
                    // Asks the body to facet only this one face and looks it up in the returned
                    // map; a missing entry yields null rather than an error.
                    if (!nomFace.ModelerFace.Body.GetFacetRendering(CollectionHelper.Create(new OblaLio.Modeler.IFace[] { nomFace.ModelerFace }),
                                                                    providerInfo).FaceRendering.TryGetValue(nomFace.ModelerFace, out pAllRendering))
                        return null;
                    return new Modeler.FaceTessellation(pAllRendering);
                })
            );
        }

        /// <summary>
        /// Set the body's tessellation parameters.
        /// </summary>
        public void SetTessellationQuality(DesignBody body, Modeler.TessellationOptions options)
        {
            // Unwrapping happens before the remote task starts, so an invalid body argument fails
            // before any work is queued.
            var nomBody = DesignBody.Unwrap("desBody", body);
            ICollection<INominalBody> bodies = new List<INominalBody> { nomBody };

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() =>
            {
                // Marks the quality as custom so that the three explicit limits from the options
                // are carried to the display.
                var info = new OblaLio.UserInterface.SetBodyTessellationQualityInfo()
                {
                    Quality = TessellationInfo.CustomTessellationQuality,
                    SurfaceTol = options.SurfaceDeviation,
                    NormalTol = options.AngleDeviation,
                    MaxEdgeLength = options.MaximumEdgeLength
                };

                UserInterface.GraphicsSceneContext.SetBodyTessellationQuality(bodies, info);
            }));
        }

        /// <summary>
        /// Set the body's tessellation level of detail.
        /// </summary>
        public void SetTessellationQuality(DesignBody body, int level)
        {
            var nomBody = DesignBody.Unwrap("desBody", body);
            ICollection<INominalBody> bodies = new List<INominalBody> { nomBody };

            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() =>
            {
                // Only the quality level is set here; the surface, normal and edge-length limits
                // are left at their defaults in the info object.
                var info = new OblaLio.UserInterface.SetBodyTessellationQualityInfo() { Quality = level };

                UserInterface.GraphicsSceneContext.SetBodyTessellationQuality(bodies, info);
            }));
        }
    }

    internal partial class UnsupportedDesignBodyMethodsStatic
    {
        /// <summary>
        /// Splits the edge if used by faces that are not contiguous.
        /// </summary>
        public bool UnstitchNonmanifoldEdge(DesignEdge desEdge)
        {
            // The split modifies the body, so it runs under write access; the tracker records the
            // change on the parent body.
            return RemoteObject.Result<bool>(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                new GetValue<bool>(() =>
                {
                    var nomEdge = DesignEdge.Unwrap("desEdge", desEdge);
                    var edge = nomEdge.ModelerEdge;
                    // The tracker is built on the edge's parent body, so the split is recorded
                    // against that body.
                    var tracker = new BodyTracker(nomEdge.Parent);
                    IEdge newEdge;
                    // Returns only whether a split happened; the edge produced by the split is not
                    // handed back by this overload.
                    return edge.NonmanifoldSplit(tracker, out newEdge);
                })
            );
        }

        /// <summary>
        /// Splits the edge if used by faces that are not contiguous.
        /// </summary>
        public Modeler.Edge UnstitchNonmanifoldEdge(Modeler.Edge edge, Modeler.Tracker tracker)
        {
            return RemoteObject.Result<Modeler.Edge>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                new GetValue<Modeler.Edge>(() =>
                {
                    var baseEdge = Modeler.Edge.Unwrap("edge", edge);
                    // A null tracker is allowed and passed through as null, so the split is then
                    // not tracked.
                    var baseTracker = tracker == null ? null : tracker.InternalTracker;

                    IEdge newEdge;
                    // Returns null when the edge could not be split, otherwise the newly created
                    // edge wrapped for the caller.
                    if (!baseEdge.NonmanifoldSplit(baseTracker, out newEdge))
                        return null;

                    return Modeler.Edge.Wrap(newEdge);
                })
            );
        }
    }

    internal partial class UnsupportedDesignBodyMethodsStatic
    {
        /// <summary>
        /// Try to merge the two edges that share a vertex.
        /// </summary>
        public bool TryMergeEdge(OblaLio.Api.V23.Modeler.Edge edge, OblaLio.Api.V23.Modeler.Tracker tracker)
        {
            return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                new GetValue<bool>(() =>
                {
                    var baseEdge = OblaLio.Api.V23.Modeler.Edge.Unwrap("edge", edge);
                    // Like UnstitchNonmanifoldEdge, a null tracker is passed on as null rather
                    // than rejected.
                    var baseTracker = tracker == null ? null : tracker.InternalTracker;

                    // The bool returned by the modeler merge is passed straight to the caller.
                    return baseEdge.TryMergeEdge(baseTracker, true);
                })
            );
        }
    }

    internal partial class UnsupportedDesignBodyMethodsStatic
    {
        /// <summary>
        /// Gets UV trimmed curves where U or V param is pinned.
        /// </summary>
        public ICollection<Geometry.ITrimmedCurve> GetUVCurves(DesignFace desFace, bool u, double param)
        {
            return RemoteObject.Result<ICollection<Geometry.ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                new GetValue<ICollection<Geometry.ITrimmedCurve>>(() =>
                {
                    IList<OblaLio.Geometry.ITrimmedCurve> curves;
                    // The flag selects which parameter is pinned: true fixes U at the given value,
                    // false fixes V.
                    if (!DesignFace.Unwrap("desFace", desFace).ModelerFace.ExtractIsoParamCurve(u ? UorV.U : UorV.V, param, out curves))
                        return EmptyCollection<Geometry.ITrimmedCurve>.Default;
                    return Geometry.TrimmedCurve.Wrap(curves);
                })
            );
        }
    }

    internal partial class UnsupportedDesignBodyMethodsStatic
    {
        /// <summary>
        /// Moves the input body to a new part.
        /// </summary>
        public void MoveToNewPart(IPart part, IDesignBody desBody)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() =>
            {
                // The target part is unwrapped inside the remote task, so an invalid part fails
                // during execution rather than before it.
                var basePart = PartGeneral.Unwrap("part", part);
                // Moving the DesignBody only (not the NominalBody) because when a NominalBody
                // is the input these operations are prohibited by the UI:
                //  1. Moving a body to its current part
                //  2. Moving the only body of a part to a new part
                //  3. Moving a non-visible body
                // When the input body is a DesignBody these operations are permitted, which could be important
                // for accurate DMU updates in future workflows.
                var command = new MoveOrCopyObjectCommand(ArrayHelper.Array(DesignBodyGeneral.Unwrap("desBody", desBody)), basePart, false);
                // Executed through the current session, so the move goes through the same command
                // path as the user interface.
                OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
            }));
        }

        /// <summary>
        /// Moves the input bodies to a new part.
        /// </summary>
        public void MoveToNewPart(IPart part, System.Collections.Generic.ICollection<IDesignBody> desBodies)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() =>
            {
                var basePart = PartGeneral.Unwrap("part", part);
                // Each unwrapped body is cast to IEvaluation and copied into an array, which is
                // the form the command constructor takes.
                var command = new MoveOrCopyObjectCommand((IEvaluation[])DesignBodyGeneral.Unwrap("desBodies", desBodies).Cast<IEvaluation>().ToArray(), basePart, false);
                OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
            }));
        }
    }

    /// <summary>
    /// State token implementations.
    /// </summary>
    internal partial class UnsupportedDesignBodyMethodsStatic
    {
        /// <summary>
        /// Gets the design body's transformation change since the given state.
        /// </summary>
        public bool TryGetTransformChange(DesignBody desBody, OblaLio.Api.V23.Unsupported.Internal.ChangeStateToken sinceState, out OblaLio.Api.V23.Geometry.Matrix trans)
        {
            // Receives the transform on success and is wrapped for the caller; on failure the
            // caller gets identity.
            OblaLio.Geometry.Matrix mat;
            // Compares the master of the body (the out occurrence is discarded) against the state
            // captured in the token, which comes from GetChangeState.
            if (DesignBody.Unwrap("desBody", desBody).GetMaster(out _).TryGetTransformChange(sinceState.Subject, out mat))
            {
                trans = OblaLio.Api.V23.Geometry.Matrix.Wrap(mat);
                return true;
            }

            // Identity on failure lets callers apply the result without first checking the return
            // value.
            trans = OblaLio.Api.V23.Geometry.Matrix.Identity;
            return false;
        }

        /// <summary>
        /// Gets the design body's current state.
        /// </summary>
        public OblaLio.Api.V23.Unsupported.Internal.ChangeStateToken GetChangeState(DesignBody desBody)
        {
            // Captures the definition's current change state, to be passed later to
            // TryGetTransformChange to measure what moved since.
            return new Internal.ChangeStateToken(DesignBody.Unwrap("desBody", desBody).Definition.ChangeState);
        }
    }

	internal partial class UnsupportedDesignBodyMethodsStatic
	{
		/// <summary>
		/// Reads the per-face tessellation cached on the body's display; any exception, a null body
		/// or display, or missing info yields false with a null dictionary.
		/// </summary>
		private static bool TryGetDesignBodyTessellation(DesignBody body, out Dictionary<IFace, IFaceInfo> tessInfo)
		{
			tessInfo = null;

			try
			{
				var nominalBody = DesignBody.Unwrap("body", body);
				if (nominalBody != null)
				{
					var bodyDisplay = UserInterface.GraphicsSceneContext.GetBodyDisplay(nominalBody);
					if (bodyDisplay != null)
					{
						// Facets the body first so that per-face info exists before it is read.
						bodyDisplay.EnsureBodyFaceting();
						tessInfo = bodyDisplay.PerFaceInfo;
						if (tessInfo != null)
							return true;
					}
				}
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Like TryGetDesignBodyTessellation, but uses the body of the first face and keeps only
		/// the entries for the given faces. It returns true even when none of them match, giving an
		/// empty dictionary.
		/// </summary>
		private static bool TryGetDesignFacesTessellation(ICollection<DesignFace> faces, out Dictionary<IFace, IFaceInfo> tessInfo)
		{
			tessInfo = null;

			try
			{
				// Only the first face decides which body's display is read; the other faces are
				// not checked against it.
				var nominalBody = DesignFace.Unwrap("face", faces.GetFirstMember()).Parent;
				if (nominalBody != null)
				{
					var bodyDisplay = UserInterface.GraphicsSceneContext.GetBodyDisplay(nominalBody);
					if (bodyDisplay != null)
					{
						bodyDisplay.EnsureBodyFaceting();
						var modelerTessInfo = bodyDisplay.PerFaceInfo;
						if (modelerTessInfo != null)
						{
							// The input faces go into a lookup list so each cached entry can be
							// tested for membership.
							var faceLookup = new FastIndexList<IFace>();
							tessInfo = new Dictionary<IFace, IFaceInfo>();
							foreach (var face in faces)
								faceLookup.Add(DesignFace.Unwrap("face", face).ModelerFace);

							foreach (var item in modelerTessInfo)
							{
								if (faceLookup.Contains(item.Key))
									tessInfo[item.Key] = item.Value;
							}
							return true;
						}
					}
				}
			}
			catch
			{
			}

			return false;
		}

		#region FindLogos

		internal List<List<DesignFace>> FindLogos(DesignBody body, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError)
		{
            // The timing covers only the recognition call and is written to Trace, not returned.
            double beforeFindLogos1 = SwissClock.SecondsTick;
            Dictionary<IFace, IFaceInfo> tessInfo;
			List<List<Modeler.Face>> logos = null;
			// Prefers the display's cached tessellation; without it, recognition works from the
			// body's modeler shape instead.
			if (TryGetDesignBodyTessellation(body, out tessInfo))
			{
				// Using tessellation cache
				logos = BodyMethods.Recognition.FindLogos(tessInfo, minHeight, maxHeight, maxFilletRadioAsSharp, fitError);
			}
			else
			{
				// Without tessellation cache
				logos = BodyMethods.Recognition.FindLogos(body.Shape, minHeight, maxHeight, maxFilletRadioAsSharp, fitError);
			}
            double afterFindLogos1 = SwissClock.SecondsTick;
            Trace.WriteLine(string.Format("FindLogo elapsed time : {0} sec (Design Body)", afterFindLogos1 - beforeFindLogos1));

			// One list of design faces is built per recognised logo, in the order recognition
			// returned them.
			var result = new FastIndexList<List<DesignFace>>();
			// A working copy of the body's faces; each matched slot is set to null so a design
			// face is assigned to at most one logo.
			var arrayFaces = body.Faces.ToArray();

			foreach (var lstBLogoShape in logos)
			{
				var lstB = new List<DesignFace>();

				foreach (var faceSharpedge in lstBLogoShape)
				{
					for (int i = 0; i < arrayFaces.Length; i++)
					{
						var face = arrayFaces[i];
						if (face != null)
						{
							// Matches by Shape equality and stops at the first hit, so each
							// recognised face maps to one design face.
							if (face.Shape == faceSharpedge)
							{
								lstB.Add(face);
								arrayFaces[i] = null;
								break;
							}
						}
					}
				}
				result.Add(lstB);
			}
			return result;
		}

		internal List<List<DesignFace>> FindLogos(ICollection<DesignFace> seedFaces, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError)
		{
            double beforeFindLogos1 = SwissClock.SecondsTick;
            Dictionary<IFace, IFaceInfo> tessInfo;
			List<List<Modeler.Face>> logos = null;
			// Seed faces choose both the tessellation source, via their first face's body, and the
			// fallback input when no cache is available.
			if (TryGetDesignFacesTessellation(seedFaces, out tessInfo))
			{
				// Using tessellation cache
				logos = BodyMethods.Recognition.FindLogos(tessInfo, minHeight, maxHeight, maxFilletRadioAsSharp, fitError);
			}
			else
			{
				// Without tessellation cache
				var baseSeedFaces = new FastIndexList<Modeler.Face>();
				// The fallback passes only the seed faces' shapes to recognition, not the whole
				// body.
				foreach (DesignFace face in seedFaces)
					baseSeedFaces.Add(face.Shape);
				logos = BodyMethods.Recognition.FindLogos(baseSeedFaces, minHeight, maxHeight, maxFilletRadioAsSharp, fitError);
			}
            double afterFindLogos1 = SwissClock.SecondsTick;
            Trace.WriteLine(string.Format("FindLogo elapsed time : {0} sec", afterFindLogos1 - beforeFindLogos1));

			// Results are mapped against all faces of the first seed's parent body, so faces
			// outside the seed set can still be returned.
			var arrayFaces = seedFaces.GetFirstMember().Parent.Faces.ToArray();

			var result = new List<List<DesignFace>>();
			foreach (var lstBLogoShape in logos)
			{
				var lstB = new List<DesignFace>();

				foreach (var faceSharpedge in lstBLogoShape)
				{
					for (int i = 0; i < arrayFaces.Length; i++)
					{
						var face = arrayFaces[i];
						if (face != null)
						{
							if (face.Shape == faceSharpedge)
							{
								lstB.Add(face);
								arrayFaces[i] = null;
								break;
							}
						}
					}
				}
				result.Add(lstB);
			}

			return result;
		}

		#endregion

		#region FindBoltHoles

		public List<List<DesignFace>> FindBoltHoles(DesignBody body, double maxRadiusCutoff, double fitError)
		{
			double beforeFindBoltHoles = SwissClock.SecondsTick;
			// Works from the body's modeler shape only; there is no tessellation-cache path here,
			// unlike FindLogos.
			var boltHoles = BodyMethods.Recognition.FindBoltHoles(body.Shape, maxRadiusCutoff, fitError);
			double afterFindBoltHoles = SwissClock.SecondsTick;
			Trace.WriteLine(string.Format("FindBoltHoles elapsed time : {0} sec", afterFindBoltHoles - beforeFindBoltHoles));

			var result = new List<List<DesignFace>>();
			var arrayFaces = body.Faces.ToArray();

			foreach (var lstBLogoShape in boltHoles)
			{
				var lstB = new List<DesignFace>();

				foreach (var faceSharpedge in lstBLogoShape)
				{
					for (int i = 0; i < arrayFaces.Length; i++)
					{
						var face = arrayFaces[i];
						if (face != null)
						{
							// This scan does not stop at a match, so every remaining slot whose
							// Shape equals the recognised face is taken and cleared.
							if (face.Shape == faceSharpedge)
							{
								lstB.Add(face);
								arrayFaces[i] = null;
							}
						}
					}
				}
				result.Add(lstB);
			}
			return result;
		}

		#endregion

		#region FindHelixes

		public List<Pair<Geometry.ITrimmedCurve, ICollection<DesignEdge>>> FindHelixes(ICollection<DesignEdge> inTheseEdges, double minRadius, double maxRadius, double fitRadiusError)
		{
			double beforeEdge = SwissClock.SecondsTick;
			var edges = new List<Modeler.Edge>();

			foreach (var edge in inTheseEdges)
			{
				// Recognition receives the modeler shape of each input edge.
				edges.Add(edge.Shape);
			}

			var helixes = BodyMethods.Recognition.FindHelixes(edges, minRadius, maxRadius, fitRadiusError);

			double afterEdge = SwissClock.SecondsTick;
			Trace.WriteLine(string.Format("FindHelixes elapsed time : {0} sec", afterEdge - beforeEdge));

			var resultMap = new List<Pair<Geometry.ITrimmedCurve, ICollection<DesignEdge>>>();
			// Mapping uses all edges of the first input edge's parent, so the returned edges are
			// found among the whole body's edges, not just the inputs.
			var arrayEdges = inTheseEdges.GetFirstMember().Parent.Edges.ToArray();
			foreach (var eachHelix in helixes)
			{
				var itemEdges = eachHelix.Second;

				ICollection<DesignEdge> lstEdges = new List<DesignEdge>();

				foreach (var edge in itemEdges)
				{
					for (int i = 0; i < arrayEdges.Length; i++)
					{
						var nominalEdge = arrayEdges[i];
						if (nominalEdge != null)
						{
							// Every unclaimed edge whose Shape equals a recognised edge is
							// collected and cleared, so an edge joins only one helix.
							if (nominalEdge.Shape == edge)
							{
								lstEdges.Add(nominalEdge);
								arrayEdges[i] = null;
							}
						}
					}
				}
				// Each pair holds the curve from the recognition result's first element and the
				// design edges matched for that helix.
				resultMap.Add(new Pair<Geometry.ITrimmedCurve, ICollection<DesignEdge>>(eachHelix.First, lstEdges));
			}

			return resultMap;
		}

		#endregion FindHelixes
	}
}
