/*
 * Runs one geometry experiment on the active window's selection, chosen by the enum value given to
 * the constructor. Apply reads the primary and secondary selections once, then tests the stored
 * type against each case in turn; every case ends with its own return, so one case runs per call.
 * Most cases return early when the needed selection is missing or of the wrong kind. Results go
 * into new sketch curves or bodies, or into a text file of coordinates. Prepare, Complete and
 * Finally do nothing, and IsAborted is always false.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Section;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class FcnTestCommand : ICommand
    {
        /// <summary>
        /// Window whose root context supplies both selections and, for some cases, the sketch and
        /// layer to draw into.
        /// </summary>
        IInteractionWindow window;
        /// <summary>
        /// Fixed at construction; Apply compares it against each enum value to pick the single case
        /// it runs.
        /// </summary>
        fcnTestType type;
        public FcnTestCommand(IInteractionWindow activeWindow, fcnTestType type) {
            this.window = activeWindow;
            this.type = type;
        }

        public string Name => "fcnTest Command";

        public void Prepare() { }
        /// <summary>
        /// Each value names one case handled in Apply.
        /// </summary>
        public enum fcnTestType
        {
            Test_api_offset_face_loops
            , Sample_Points_from_Edges
            , Show_Surf_of_Face
            , Extract_Iso_Curves
            , Extract_Section_Curves
            , Show_Face_Silhouette_Edges
            , Show_Master
            , OffsetEdgeOnFace
            , IntersectCurves
            , GetThreePointsOnCylinderEdge
        }
        public void Apply() {
            // Cases needing a second input, such as an edge plus a face, take it from the
            // secondary selection.
            ICollection<IEvaluation> selection = window.RootContext.Selection;
            ICollection<IEvaluation> secondarySelection = window.RootContext.SecondarySelection;

            if (type == fcnTestType.IntersectCurves) {
                IEvaluation evalC;
                // TryGetSingleMember fails on zero or several items, so this case needs exactly
                // one sketch curve in the primary selection and exactly one edge in the secondary.
                if (!selection.TryGetSingleMember(out evalC) || !(evalC is ISketchCurve)) return;
                ITrimmedCurve curveA = (evalC as ISketchCurve).TrimmedCurve;
                if (!secondarySelection.TryGetSingleMember(out evalC) || !(evalC is INominalEdge)) return;
                // The nominal edge is cast to IDesignEdge to reach its modeler edge, which is used
                // as a trimmed curve.
                ITrimmedCurve curveB = ((evalC as INominalEdge) as IDesignEdge).ModelerEdge;
                IInteractionContext context = window.RootContext;

                ICollection<ICurveCurveIntPoint> intPoints = TrimHelper.IntersectCurves(curveA, curveB);
                foreach (var p in intPoints) {
                    // Each intersection is drawn as a point-shaped sketch curve at the point
                    // reported on the first curve; an empty result draws nothing.
                    ITrimmedCurve aPointGeom = TrimmedCurve.Create(new PointGeometryCurve(p.First.Point));
                    SketchCurve.CreateComplete(new SketchCurveCreationInfo(context.DemandSketch(), context.CurrentLayer), aPointGeom);
                }
                return;
            }

            if (type == fcnTestType.Show_Surf_of_Face) {
                var ev = selection.GetFirstMember() as INominalFace;
                if (ev == null) return;
                // The master face is used, so the sheet is built from master geometry and added
                // under the master face's parent.
                var face = ev.GetMaster<INominalFace>();
                var surf = (face as IDesignFace).ModelerFace.Surface;
                var body = DefaultModeler.Modeler.CreateModel().CreateSheet(surf);
                // A null sheet means nothing is added.
                if (body != null) {
                    NominalBody.CreateComplete(face.Parent, body);
                }
                return;
            }

            if (type == fcnTestType.Sample_Points_from_Edges) {
                IList<INominalEdge> edges = new List<INominalEdge>();
                // Only edges among the selection's masters are kept; other selected kinds are
                // skipped.
                foreach (var edge in selection.GetMasters().Filter<INominalEdge>()) {
                    edges.Add(edge);
                }

                // Append is false, so each run overwrites the file, writing one "X Y Z" line per
                // sample.
                var file = new StreamWriter(@"D:\samplePoints.xyz", false);
                int cnt = 20;
                foreach (var aEdge in edges) {
                    ITrimmedCurve curve = (aEdge as IDesignEdge).ModelerEdge;
                    var interval = curve.Interval;
                    // Dividing by cnt - 1 puts samples on both ends: for an interval from 0 to 1
                    // with cnt 20, step is 1/19 and par runs 0, 1/19, ..., 1.
                    var step = (interval.End - interval.Start) / (cnt - 1);
                    for (int i = 0; i < cnt; i++) {
                        double par = interval.Start + i * step;
                        Point3D evP = curve.Evaluate(par).Point;
                        file.WriteLine(string.Format("{0} {1} {2}", evP.X, evP.Y, evP.Z));
                    }
                }
                file.Close();
                return;
            }

            if (type == fcnTestType.Test_api_offset_face_loops) {
                IList<INominalEdge> edges = new List<INominalEdge>();
                foreach (var edge in selection.GetMasters().Filter<INominalEdge>()) {
                    edges.Add(edge);
                }

                // Maps each face to the selected edges that touch it; its keys are the candidate
                // faces.
                var faceEdges = new MultiValueDictionary<INominalFace, INominalEdge>();
                foreach (var edge in edges) {
                    foreach (var edgeFace in edge.Faces) {
                        faceEdges.Add(edgeFace, edge);
                    }
                }
                // All edges must lie on one common face
                INominalFace face = null;
                // A candidate qualifies only if every selected edge lists it among its faces; with
                // edges on faces {A,B} and {B,C}, only B is accepted.
                foreach (var candidate in faceEdges.Keys) {
                    int shared = 0;
                    foreach (var edge in edges) {
                        foreach (var edgeFace in edge.Faces) {
                            // The break counts each edge at most once per candidate, so shared can
                            // equal edges.Count only when all edges touch it.
                            if (edgeFace.Equals(candidate)) { shared++; break; }
                        }
                    }
                    if (shared == edges.Count) { face = candidate; break; }
                }
                // An empty edge selection leaves no keys, so face stays null and the case ends
                // here.
                if (face == null) return;
                if (face.IsDeleted) return;

                IPart part = face.Parent.Parent;
                var modelerFace = (face as IDesignFace).ModelerFace;
                var modelerEdges = new List<OblaLio.Modeler.IEdge>();
                foreach (var edge in edges) {
                    var modelerEdge = (edge as IDesignEdge).ModelerEdge;
                    modelerEdges.Add(modelerEdge);
                }

                Box box = modelerFace.GetBoundingBox(Matrix.Identity);
                // The offset is a tenth of the face's bounding box diameter, so a diameter of 50
                // gives a distance of 5.
                double distance = box.Diameter / 10;
                var gapType = default(OffsetCurveGapType);
                IList<ITrimmedCurve> offsetCurves = DefaultModeler.Modeler.OffsetLoops(modelerEdges, distance, gapType, modelerFace);

                IPresentation presentation = Presentation.GetPresentation(part.Context);
                string layerName = "CurveLayer";
                // The layer is looked up by name or created, then forced visible so the offset
                // curves show.
                ILayer layer = LayerHelper.DemandLayer(presentation, layerName, System.Drawing.Color.Empty);
                layer.IsVisible = true;
                // Each offset curve becomes a sketch curve in this sketch on the named layer.
                var sketch = SketchHelper.DemandSketch(part, (IPlane)null, default(SketchCurveContainerType));
                foreach (OblaLio.Modeler.IEdge offsetEdge in offsetCurves) {
                    SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, layer), offsetEdge);
                }
                return;
            }

            if (type == fcnTestType.Extract_Iso_Curves) {
                var ev = selection.GetFirstMember() as INominalFace;
                if (ev == null) return;
                var modFace = (ev as IDesignFace).ModelerFace;
                var boxUV = modFace.BoxUV;
                // For a face on a solid, a one-face copy is made and, when it has exactly one
                // face, its uv box replaces the original; the using block disposes the copy.
                var solidBody = modFace.Body as ISolidBody;
                // Try to trim the uv box
                if (solidBody != null) {
                    using (var body = solidBody.CopyFaces(new List<IFace>() { modFace }, null)) {
                        IFace newFace;
                        if (body.Faces.TryGetSingleMember(out newFace)) {
                            boxUV = newFace.BoxUV;
                        }
                    }
                }

                var origSurf = modFace.Geometry.Surface;
                // With V chosen, each iso line holds U at a fixed fraction of the box and walks V
                // through the sample fractions.
                var uorv = UorV.V;

                int numSamples = 12;
                double[] steps = new double[numSamples];
                for (int i=0; i<numSamples; i++) {
                    // Fractions from 0 to 1 inclusive in elevenths: 0, 1/11, ..., 1.
                    steps[i] = (i + 0.0) / (numSamples - 1);
                }

                // Five iso lines are sampled, at quarter fractions of the box.
                foreach (double s in Walk.Over(0.0, 0.25, 0.50, 0.75, 1.0)) {
                    var uStep = uorv == UorV.V ? boxUV.IntervalU[s] : boxUV.IntervalV[s];
                    double otherStep = uStep;
                    IList<Point3D> iso = new List<Point3D>();
                    foreach (double t in steps) {
                        if (uorv == UorV.U) {
                            iso.Add(origSurf.Evaluate(new ParamUV(boxUV.IntervalU[t], otherStep)).Point);
                        } else {
                            iso.Add(origSurf.Evaluate(new ParamUV(otherStep, boxUV.IntervalV[t])).Point);
                        }
                    }

                    // Fit a circle and dist
                    {
                        IPlane plane = null;
                        double err;
                        // A circle is fitted only when a plane can be fitted to the same points,
                        // and it is fitted in that plane.
                        if (LeastSquares.LeastSquaresPlane(iso, out plane, out err)) {
                            ICircle circ;
                            double dist;
                            LeastSquares.LeastSquaresCircle(iso, plane, out circ, out dist, out err);
                        }
                    }
                }
                return;
            }

            if (type == fcnTestType.Extract_Section_Curves) {
                var ev = selection.GetFirstMember() as INominalFace;
                if (ev == null) return;
                // Only cylindrical faces are handled; any other face ends the case.
                var cyl = (ev as IDesignFace).ModelerFace.GetGeometry<ICylinder>();
                if (cyl == null) return;
                var verts = new List<Point3D>();
                
                int numSamples = 10;
                var boxUV = (ev as IDesignFace).ModelerFace.BoxUV;
                
                for (int i=0; i<numSamples; i++) {
                    // h runs 0, 1/9, ..., 1, so ten points lie along V at the middle of U.
                    double h = (i + 0.0) / (numSamples - 1);
                    var pnt = cyl.Evaluate(new ParamUV(boxUV.IntervalU[0.5], boxUV.IntervalV[h])).Point;
                    verts.Add(pnt);
                }

                {
                    using (var file = new StreamWriter(@"D:\a.txt")) {
                        foreach (var v in verts) {
                            file.WriteLine(string.Format("{0} {1} {2} ", v.X, v.Y, v.Z));
                            // Each plane passes through a sample point with the cylinder axis as
                            // its normal, and a planar section is demanded in the face's parent
                            // for it.
                            var plane = new Plane(v, cyl.DirZ);
                            var res = SectionManager.DemandPlanarSection(ev.Parent, plane);
                            foreach (var cut in res.GetCuts(ev)) {
                            }
                        }
                    }
                }
                return;
            }

            if (type == fcnTestType.Show_Face_Silhouette_Edges) {
                var ev = selection.GetFirstMember() as INominalFace;
                var ev2 = secondarySelection.GetFirstMember() as INominalFace;
                if (ev == null || ev2 == null) return;

                // The second face must be planar; its plane direction is used as the view
                // direction for the silhouette.
                var plane = (ev2 as IDesignFace).ModelerFace.GetSurface<IPlane>();
                if (plane == null) return;
                var edges = (ev as IDesignFace).ModelerFace.GetSilhouetteEdges(plane.Direction);
                foreach (var e in edges) {
                }
                return;
            }

            if (type == fcnTestType.Show_Master) {
                var ev = selection.GetFirstMember() as INominalBody;
                if (ev == null) return;
                var face = ev.Faces.GetFirstMember();
                var design = face.ModelerFace;
                var body = ev.Form.Body;
                ITransformable tr = ev;
                // Moves the selected body by the inverse of the transform returned for it from its
                // master.
                tr.Transform(TransformOcc.GetTransformFromMaster(ev).Inverse);
                return;
            }

            if (type == fcnTestType.OffsetEdgeOnFace) {
                var aEdge = selection.GetFirstMember() as INominalEdge;
                var aFace = secondarySelection.GetFirstMember() as INominalFace;
                if (aEdge == null || aFace == null) return;

                var edgeMaster = aEdge.GetMaster<INominalEdge>();
                var faceMaster = aFace.GetMaster<INominalFace>();
                var screenTransform = TransformOcc.GetTransformFromMaster(aFace);
                // The offset distance is a tenth of the master edge length, so a 40-unit edge
                // gives 4.
                double r = edgeMaster.ModelerEdge.Length / 10;
                foreach (var curveOnFace in OblaLio.Modeler.DefaultModeler.Modeler.OffsetEdgesOnFace(new List<OblaLio.Modeler.IEdge>() { edgeMaster.ModelerEdge }, faceMaster.ModelerFace, r)) {
                }
                return;
            }

            if (type == fcnTestType.GetThreePointsOnCylinderEdge) {
                var aEdge = selection.GetFirstMember() as INominalEdge;
                var aFace = secondarySelection.GetFirstMember() as INominalFace;
                if (aEdge == null || aFace == null) return;

                Point3D par1, par2, par3;
                bool reversed;
                // Ends the case when the face cannot give three points for the edge.
                if (!(aFace as IDesignFace).ModelerFace.TryGetThreePointsOnCylinderEdge((aEdge as IDesignEdge).ModelerEdge, out par1, out par2, out par3, out reversed)) return;
                Vector midVec = par2 - par1;
                // The line uses the unit direction and an interval of the segment's length, so it
                // ends at the next point: from (0,0,0) to (3,4,0) gives direction (0.6,0.8,0) and
                // length 5.
                var term1 = TrimmedCurve.Create(new Line(par1, midVec.Direction), new Interval(0, midVec.Magnitude));
                midVec = par3 - par2;
                var term2 = TrimmedCurve.Create(new Line(par2, midVec.Direction), new Interval(0, midVec.Magnitude));
                // The closing segment from par3 back to par1 is built only when reversed is true.
                if (reversed) {
                    midVec = par1 - par3;
                    var term3 = TrimmedCurve.Create(new Line(par3, midVec.Direction), new Interval(0, midVec.Magnitude));
                }
                return;
            }
        }
        #region J-commands

        /// <summary>
        /// Conditional("DEBUG") drops calls to this method from builds without the DEBUG symbol.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugDisplayCurve(ITrimmedCurve trCurve) {
            // A null curve is ignored; otherwise it is drawn in the active window's sketch on its
            // current layer.
            if (trCurve == null) return;
            SketchCurve.CreateComplete(new SketchCurveCreationInfo(InteractionWindow.ActiveWindow.RootContext.DemandSketch(), InteractionWindow.ActiveWindow.RootContext.CurrentLayer), trCurve);
        }
        #endregion
        public void Complete() { }

        public void Finally(bool succeeded) { }

        public bool IsAborted => false;
    }
}
