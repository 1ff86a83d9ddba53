/*
 * Exposes script-callable operations on meshes and bodies. Most of them unwrap the public wrapper
 * into its internal object and then hand the work to MeshBodyHelper, ConnectedMeshHelper or the
 * body's own QA and check queries. Work that changes the scene runs through
 * ScriptHelper.ExecuteAllOnMainThread or Session.ExecuteCommand, and some of it does both. The QA
 * queries report failure as a result of -1, or as an empty edge collection. The methods share no
 * state, so they can be called in any order.
 */
namespace OblaLio.Api.V18.Scripting.Internal
{
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Api.V18.Scripting.Selection;
    using OblaLio.Commands;
    using OblaLio.UserInterface;

    public static class CustomMethods
    {
        /// <summary>
        /// Deletes every evaluation that GetEvaluations returns for the selection, one at a time in
        /// the order returned.
        /// </summary>
        public static void MikesMethod(ISelection selection)
        {
            var evals = OblaLio.Api.V18.Scripting.Selection.SelectionMethods.GetEvaluations(selection);
            foreach (var eval in evals)
            {
                eval.Delete();
            }
        }
        /// <summary>
        /// Builds a lattice mesh in the part from explicit points, edge index pairs and radii, and
        /// reports the outcome as a FacetCreateResult. The inputs use the same layout that
        /// CreateLatticeFromMesh builds: two consecutive entries in edgeIndices per edge, naming
        /// start and end point indices, and one radius per point.
        /// </summary>
        public static OblaLio.Api.V18.Scripting.Commands.CommandResults.CommandResult LatticeFromIndexLattice(Part part, System.Collections.Generic.IList<OblaLio.Api.V18.Geometry.Point> pts, int[] edgeIndices, double[] radii)
        {
            OblaLio.IPart part_internal = PartGeneral.Unwrap("part", (IPart)part);
            OblaLio.Geometry.Point3D[] points = OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.Point3D>(OblaLio.Api.V18.Geometry.Point.Unwrap("points", (System.Collections.Generic.IList<OblaLio.Api.V18.Geometry.Point>)pts));
            // The temporary command info is created before the main-thread call so that the
            // delegate can record the created mesh in it and pass it to the result in both
            // outcomes.
            OblaLio.Commands.Script.ICommandInfo commandInfo = ((OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo));
            return ScriptHelper.ExecuteAllOnMainThread<OblaLio.Api.V18.Scripting.Commands.CommandResults.FacetCreateResult>(delegate()
            {
                OblaLio.IMesh mesh = OblaLio.Commands.MeshBodyHelper.CreateMeshFromLattice(part_internal, points, edgeIndices, radii);
                // A null mesh from the helper gives a failed result whose command info holds
                // nothing created.
                if (mesh == null)
                {
                    return new OblaLio.Api.V18.Scripting.Commands.CommandResults.FacetCreateResult(false, commandInfo);
                }
                commandInfo.AddToCreated(new List<OblaLio.IEvaluation> { mesh });
                return new OblaLio.Api.V18.Scripting.Commands.CommandResults.FacetCreateResult(true, commandInfo);
            });
        }

        /// <summary>
        /// Converts the edges of a mesh's connected mesh into a lattice in the mesh's parent, as
        /// one undoable command, using the same radius at every vertex. Nothing is returned, and if
        /// the display has no connected mesh the command runs and does nothing.
        /// </summary>
        public static void CreateLatticeFromMesh(DesignMesh designMesh, double radius)
        {
            OblaLio.IMesh meshInternal = DesignMesh.Unwrap("designMesh", designMesh);

            OblaLio.UserInterface.MeshDisplay meshDisplay = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(meshInternal);
            // The connected mesh is read from the display before the command starts, and the
            // delegate then uses that captured value.
            var cm = meshDisplay.ConnectedMesh;
            OblaLio.UserInterface.IInteractionContext currentContext = OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IInteractionContext>();
            OblaLio.UserInterface.Session.Current.ExecuteCommand("Create Lattice from mesh edges", delegate ()
            {
                if (cm != null)
                {
                    OblaLio.Geometry.Point3D[] positions = new OblaLio.Geometry.Point3D[cm.VertexCount()];
                    // Radii are per vertex, not per edge, so each array is sized by VertexCount.
                    double[] radii = new double[cm.VertexCount()];
                    for (int i = 0; i < cm.VertexCount(); i++)
                    {
                        positions[i] = cm.Vertices[i].Position;
                        radii[i] = radius;
                    }
                    // Edges are flattened into start/end pairs, so three edges give six entries:
                    // [s0, e0, s1, e1, s2, e2].
                    int[] edgeIndices = new int[cm.EdgeCount() * 2];
                    for (int i = 0; i < cm.EdgeCount(); i++)
                    {
                        edgeIndices[(2 * i)] = cm.Edges[i].Start;
                        edgeIndices[(2 * i) + 1] = cm.Edges[i].End;
                    }

                    // The created lattice is left in the parent's scene, and the returned mesh is
                    // not kept.
                    OblaLio.Commands.MeshBodyHelper.CreateMeshFromLattice(meshInternal.Parent, positions, edgeIndices, radii);
                }
            });
        }
        /// <summary>
        /// Runs CAD-from-mesh conversion on the main thread with the caller's tolerances and
        /// options, and hides the source mesh only when the conversion reports success.
        /// </summary>
        public static void CreateSegmentation(IDesignMesh designMesh, double fitTol, int showSurfacePatches, bool smoothCurves, double stitchTol)
        {
            ScriptHelper.ExecuteAllOnMainThread(delegate ()
            {
            var testMesh = DesignMeshGeneral.Unwrap("designMesh", designMesh);

            // force is true here; CreateSegmentationForTesting passes false in this position and
            // also passes named flags where this call passes the two literal true values.
            bool force = true;
            ICollection<IEvaluation> createdEvals;
            ICollection<OblaLio.Collections.Pair<OblaLio.UserInterface.BodyDisplay, System.Drawing.Color>> bodyDisplaysAndColors;
            int triCountBefore, triCountAfter;
            List<IMesh> patches = null;


            if(MeshBodyHelper.CreateCADFromMesh(testMesh, fitTol, stitchTol, showSurfacePatches, smoothCurves, force, true, true, out createdEvals, out bodyDisplaysAndColors,out triCountBefore, out triCountAfter, out patches))
                {
                    // SetVisible with false hides the source mesh, so that only the generated
                    // bodies stay visible.
                    bool? hide = false;
                    AppearanceHelper.SetVisible(testMesh, hide, null);
                }
            });
        }
        /// <summary>
        /// Same conversion as CreateSegmentation, but with fixed arguments in place of caller
        /// input. The source mesh is again hidden only on success.
        /// </summary>
        public static void CreateSegmentationForTesting(IDesignMesh designMesh)
        {
            ScriptHelper.ExecuteAllOnMainThread(delegate ()
            {
                var testMesh = DesignMeshGeneral.Unwrap("designMesh", designMesh);

                bool force = false;
                // Both tolerances are passed through as -1.0 unchanged, and CreateCADFromMesh
                // decides how to interpret them.
                var fitTol = -1.0;
                var stitchTol = -1.0;
                int showSurfacePatches = 0;
                bool smoothCurves = true;
                bool useDefaultNormalDegreeMatchThresh = true;
                bool classifyFillets = false;
                ICollection<IEvaluation> createdEvals;
                ICollection<OblaLio.Collections.Pair<OblaLio.UserInterface.BodyDisplay, System.Drawing.Color>> bodyDisplaysAndColors;
                int triCountBefore, triCountAfter;
                List<IMesh> patches = null;

                if (MeshBodyHelper.CreateCADFromMesh(testMesh, fitTol, stitchTol, showSurfacePatches, smoothCurves, force, useDefaultNormalDegreeMatchThresh, classifyFillets, out createdEvals, out bodyDisplaysAndColors, out triCountBefore, out triCountAfter, out patches))
                {
                    bool? hide = false;
                    AppearanceHelper.SetVisible(testMesh, hide, null);
                }
            });
        }
        /// <summary>
        /// Computes field singularities for the mesh on the main thread and hides the source mesh
        /// when a pattern mesh comes back. The pattern mesh is not returned to the caller.
        /// </summary>
        public static void GetSingularitiesFromMesh(IDesignMesh designMesh)
        {
            ScriptHelper.ExecuteAllOnMainThread(delegate ()
            {
                var testMesh = DesignMeshGeneral.Unwrap("designMesh", designMesh);

                var patternMesh = MeshBodyHelper.GetFieldSingularities(testMesh);
                if (patternMesh != null)
                {
                    bool? hide = false;
                    AppearanceHelper.SetVisible(testMesh, hide, null);
                }
            });
        }
        /// <summary>
        /// Turns each curve into a polyline and imprints all of them on the mesh in one "Imprint
        /// curves" command, which runs inside the main-thread call.
        /// </summary>
        public static void ImprintCurves(IDesignMesh designMesh, IList<IDesignCurve> curves, bool deleteOutside)
        {
            ScriptHelper.ExecuteAllOnMainThread(delegate ()
            {
                IMesh meshInternal = DesignMeshGeneral.Unwrap("designMesh", designMesh);

                ICollection<ICollection<OblaLio.Geometry.Point3D>> polyLines = new List<ICollection<OblaLio.Geometry.Point3D>>();
                foreach (IDesignCurve designCurce in curves)
                {
                    OblaLio.Sketch.ISketchCurve curveCopy = DesignCurve.Unwrap("designCurve", designCurce as DesignCurve);
                    OblaLio.Geometry.ITrimmedCurve tCurveCopy = null;
                    // Curves with no trimmed curve are skipped without any error, so they add no
                    // polyline.
                    if (curveCopy.TryGetTrimmedCurve(out tCurveCopy))
                    {
                        polyLines.Add(tCurveCopy.GetPolyline());
                    }
                }
                // When no curve produced a polyline, no command is started and the mesh is left
                // unchanged.
                if (polyLines.Count > 0)
                {
                    OblaLio.UserInterface.Session.Current.ExecuteCommand("Imprint curves", delegate ()
                    {
                        MeshBodyHelper.ImprintPolyLineOnMesh(meshInternal, polyLines, deleteOutside);
                    });
                }
            });
        }

        /// <summary>
        /// Returns the body's precise facet count, or -1 when the query reports failure.
        /// </summary>
        public static int QAPreciseFacetCount(IDesignBody designBody)
        {
            INominalBody bInternal = DesignBodyGeneral.Unwrap("designBody", designBody);
            int count = 0;
            bool statusOK = true;
            // count and statusOK are written inside the delegate and read once
            // ExecuteAllOnMainThread has returned. Unlike the other QA queries, this one runs on
            // the main thread.
            ScriptHelper.ExecuteAllOnMainThread(delegate ()
            {
                statusOK = bInternal.Form.Body.QAPreciseFacetCount(out count);
            });
            if (statusOK)
            {
                return count;
            }
            return -1;
        }
        /// <summary>
        /// Returns the surface control point count, or -1 when the query fails. The query runs on
        /// the calling thread.
        /// </summary>
        public static int QASurfaceControlPointCount(IDesignBody designBody)
        {
            INominalBody bInternal = DesignBodyGeneral.Unwrap("designBody", designBody);
            int count = 0;
            if (bInternal.Form.Body.QASurfaceControlPointCount(out count))
            {
                return count;
            }
            return -1;
        }
        /// <summary>
        /// Returns the median edge tolerance, or -1.0 on failure.
        /// </summary>
        public static double QAMedianEdgeTol(IDesignBody designBody)
        {
            INominalBody bInternal = DesignBodyGeneral.Unwrap("designBody", designBody);
            double dVal = 0;
            double varVal = 0;
            // The second out value from the query is read into varVal but not returned.
            if (bInternal.Form.Body.QAMedianEdgeTol(out dVal, out varVal))
            {
                return dVal;
            }
            return -1.0;
        }
        /// <summary>
        /// Returns the median dihedral angle across edges, in degrees, or -1.0 when the query
        /// fails.
        /// </summary>
        public static double QAMedianEdgeDihedralAngleDeg(IDesignBody designBody)
        {
            INominalBody bInternal = DesignBodyGeneral.Unwrap("designBody", designBody);
            double angDeg = 0;
            if (bInternal.Form.Body.QAMedianEdgeDihedralAngleDeg(out angDeg))
            {
                return angDeg;
            }
            return -1.0;
        }
        /// <summary>
        /// Returns the design edges whose dihedral angle exceeds angDegTol degrees, or the shared
        /// empty collection when the query fails.
        /// </summary>
        public static ICollection<IDesignEdge> QueryBigDihedralAngle(IDesignBody designBody, double angDegTol)
        {
            INominalBody bInternal = DesignBodyGeneral.Unwrap("designBody", designBody);
            ICollection<OblaLio.Modeler.IEdge> listEdges;

            if (!bInternal.Form.Body.QueryEdgesWithBigDihedralAngle(angDegTol, out listEdges))
            {
                return OblaLio.Collections.EmptyCollection<IDesignEdge>.Default;
            }
            ICollection<INominalEdge> des4Edges = new List<INominalEdge>();
            foreach (OblaLio.Modeler.IEdge e in listEdges)
            {
                // Each modeler edge is mapped back to its design edge through the body's Form, so
                // the edges can be wrapped for the scripting API.
                des4Edges.Add(bInternal.Form.GetDesignEdge(e));
            }
            return DesignEdgeGeneral.Wrap(des4Edges);
        }
        /// <summary>
        /// Returns the design edges whose gap exceeds gapTol, or the shared empty collection on
        /// failure. The per-edge gap values from the query are not returned.
        /// </summary>
        public static ICollection<IDesignEdge> QueryBigEdgeGaps(IDesignBody designBody, double gapTol)
        {
            INominalBody bInternal = DesignBodyGeneral.Unwrap("designBody", designBody);
            ICollection<OblaLio.Modeler.IEdge> listEdges;
            IList<double> gaps;

            if (!bInternal.Form.Body.QueryEdgesWithBigGap(gapTol, out listEdges, out gaps))
            {
                return OblaLio.Collections.EmptyCollection<IDesignEdge>.Default;
            }
            ICollection<INominalEdge> des4Edges = new List<INominalEdge>();
            foreach (OblaLio.Modeler.IEdge e in listEdges)
            {
                des4Edges.Add(bInternal.Form.GetDesignEdge(e));
            }
            return DesignEdgeGeneral.Wrap(des4Edges);
        }
        /// <summary>
        /// Runs the modeler check at a level chosen from inCheckLevel and returns true only when
        /// the check produced no messages.
        /// </summary>
        public static bool QACheckBody(IDesignBody designBody, int inCheckLevel)
        {
            bool bOK = false;
            INominalBody bInternal = DesignBodyGeneral.Unwrap("designBody", designBody);
            List<CheckMessage> messages = new List<CheckMessage>();
            // inCheckLevel is rounded down to the highest named level it reaches; a value between
            // CheckNormal and CheckExhaustive, for example, maps to CheckNormal. A value below
            // CheckMinimal leaves the level at the cast value -1.
            ModelerCheckLevel checkLevel = (ModelerCheckLevel)(-1);
            if (inCheckLevel >= (int)ModelerCheckLevel.CheckExhaustive)
            {
                checkLevel = ModelerCheckLevel.CheckExhaustive;
            }
            else if (inCheckLevel >= (int)ModelerCheckLevel.CheckNormal)
            {
                checkLevel = ModelerCheckLevel.CheckNormal;
            }
            else if (inCheckLevel >= (int)ModelerCheckLevel.CheckReasonable)
            {
                checkLevel = ModelerCheckLevel.CheckReasonable;
            }
            else if (inCheckLevel >= (int)ModelerCheckLevel.CheckMinimalNonCollective)
            {
                checkLevel = ModelerCheckLevel.CheckMinimalNonCollective;
            }
            else if (inCheckLevel >= (int)ModelerCheckLevel.CheckMinimal)
            {
                checkLevel = ModelerCheckLevel.CheckMinimal;
            }
            bInternal.Form.Body.Check(checkLevel, false, messages);
            if (messages.Count == 0)
            {
                bOK = true;
            }

            return bOK;
        }
        /// <summary>
        /// Builds a preview mesh for a midsurface body and gives it front-and-back fill. It returns
        /// false, and creates nothing, when the body is not an INominalMidsurfaceBody.
        /// </summary>
        public static bool CreateMidSurfacePreview(IDesignBody designBody)
        {
            bool ok = false;
            INominalMidsurfaceBody mInternal = DesignBodyGeneral.Unwrap("designBody", designBody) as INominalMidsurfaceBody;
            if (mInternal != null)
            {
                var mesh = ConnectedMeshHelper.CreatePreviewForMidSurfaceBody(mInternal);
                // The mesh is created in the master part of the body's parent, not in the
                // occurrence itself.
                var designMesh = GraphicsSceneContext.CreateMesh(Occurrence.GetMaster<OblaLio.IPart>(mInternal.Parent), mesh, null);
                // The new mesh is replaced by its occurrence in the same context as the midsurface
                // body, so the fill style is set on that occurrence.
                designMesh = Occurrence.GetEquivalentOccurrence<IMesh>(mInternal, designMesh);
                AppearanceHelper.SetFillStyle(designMesh, FillStyle.FrontBack);
                ok = true;
            }


            return ok;
        }
        /// <summary>
        /// Builds a gap-fixed copy of the mesh's connected mesh and adds it to the scene as a new
        /// mesh in the same parent. It returns true only when a new mesh was created.
        /// </summary>
        public static bool FixSmallGaps(IDesignMesh designMesh)
        {
            bool ok = false;
            IMesh meshInternal = DesignMeshGeneral.Unwrap("designMesh", designMesh);
            OblaLio.UserInterface.MeshDisplay meshDisplay = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(meshInternal);
            if (meshDisplay != null && meshDisplay.ConnectedMesh != null)
            {
                var cm = meshDisplay.ConnectedMesh;
                double cumAvgEdgeLength = 0.0;
                for (int i = 0; i < cm.EdgeCount(); i++)
                {
                    var endPoints = cm.Vertices[cm.Edges[i].Start].Position;
                    var end = cm.Vertices[cm.Edges[i].End].Position;
                    cumAvgEdgeLength += (end-endPoints).Magnitude;
                }
                // The tolerance is derived from the mean edge length: 100 edges with a total
                // length of 50 give a mean of 0.5 and a tolerance of 0.005.
                double avgEdgeLength = cumAvgEdgeLength / cm.EdgeCount();
                var newCM = cm.FixSmallGaps(avgEdgeLength / 100.0, true, null);

                if (newCM != null)
                {
                    GraphicsSceneContext.CreateMesh(meshInternal.Parent, newCM, null);
                    ok = true;
                }
            }
            return ok;
        }
    }
}
