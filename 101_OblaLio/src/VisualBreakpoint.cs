/*
 * Collects debug geometry for on-screen inspection. Each instance decides once, at construction,
 * whether it is enabled. While enabled, every Add call forwards its geometry to VisualDebug and
 * records that something was drawn. When the instance is disposed, it shows whatever was gathered
 * and, if asked, clears it. Static state holds a label-to-flag table, filled through SetBreakpoint
 * or a comma-separated options string, and a catalog of category/label pairs. The public label
 * strings serve both as lookup keys and as catalog entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio {
    /// <summary>
    /// A scoped drawing session. Create it, add lines, curves, points, boxes or facets, and dispose
    /// it. Disposal shows the result, but only if at least one Add ran while enabled.
    /// </summary>
    public class VisualBreakpoint : Disposable {

        /// <summary>
        /// Shared by every instance and keyed by the exact label text, with no trimming or case
        /// folding. SetBreakpoint and SetBreakpointsFromString write to it. Assigning a key again
        /// overwrites the earlier value.
        /// </summary>
        private static readonly Dictionary<string, bool> table = new Dictionary<string, bool>();
        /// <summary>
        /// These label strings act as keys and catalog entries. Static initializers run in textual
        /// order, so these fields must stay above labelInfos. If they were declared below it, the
        /// catalog would capture nulls.
        /// </summary>
        public static string LoftShowDataMasterSpace = "Show Data in Master Space";
        public static string PatternShowFillTransforms = "Show Fill Transforms";
        public static string PatternCreateFaces = "Create Faces";
        public static string LoftCombineProfilesShowClosestPoints = "Show Closest Points";
        public static string CaeVolumeExtractCrawlFaces = "Show faces after crawl";
        public static string CaeVolumeExtractCapVolumeBody = "Show loop which needs to be capped";
        public static string CaeVolumeExtractRemoveInterior = "Remove Interior";
        public static string CaeVolumeExtractImprintCappingEdges = "Show capping edges to imprint";
        public static string CaeVolumeExtractImprintCappingEdgesFailures = "Show capping edges to imprint failure";
        public static string CaeVolumeExtractMergedBody = "Show merged body";
        public static string CaeImprint = "Show Imprint edges";
        public static string RepairMissingFacesMultiPatchLoft = "Show loft faces";
        public static string DisplayFlatCurves = "Display Flat Curves";
        public static string SheetMetalThreadPunch = "Show Thread Punch creation";
        public static string CheckForRotationalLoft = "CheckForRotationalLoft";
        public static string SheetMetalFoldUp = "Show sheet metal foldup steps";
        public static string WrapCurveDebug = "Wrap curve steps";
        public static string LoftShowSingularPoints = "Show Singular Loft Points";
        public static string LoftShowEdgeSelectionBranching = "Show branched selection";
        public static string RoundShowVarRoundDetails = "Show var round details";
        public static string BodySketchupImportPostProcess = "Build faces";
        public static string BodySketchupImportPostProcessBadLoop = "Build faces bad loop";
        public static string FillAddGhostSurface = "Add ghost surface";
        public static string LocalSlicePolylines = "Local slice polylines";
        public static string LocalSliceFixupVertices = "Fixup Vertices";
        public static string LocalSliceShowFacePairs = "Show face pairs";
        public static string LocalSliceIntersectionFaces = "Show slice faces";
        public static string LocalSliceCoincidentLoops = "Show loincident loops";
        public static string MeshPlanarPropagation = "Show planar propagation";
        public static string STLCheckOnExport = "Check on export";
        public static string MeshChecking = "Show Error when mesh checking";
        public static string FilletTransitionChange = "Show fillet transition changes";
        public static string HLRShowEdges = "Show hlr edges";
        public static string MidSurfaceCreation = "Show Midsurfacing steps";
        public static string CombineSolidSurface = "Show Boolean Solid Surface steps";
        public static string MeshBoundaryLoopSelectionError = "Show boundary loop problems";
        public static string CutThreads = "Show Cut Thread steps";
        public static string Workpiece = "Show Workpiece steps";
        public static string MeshRemoveDuplicates = "Show duplicate candidates and duplicates";
        public static string MeshScaleBodyNonUniform = "Scale Body Non-Uniform";
        public static string CircuitBoardBodyWrap = "Circuit Board Body Wrap";
        public static string TurnProfile = "Turn Profile";
        public static string OverlappingFaces = "Show overlapping faces";
        public static string Deburring = "Show deburring data";
        public static string ModifiedEdges = "Show modified edges";

        public static string SpecialResultsData = "Show triangulation and normals";
        public static string SpecialResultsDataEdge = "Show average edge normals";
        public static string SpecialResultsDataVertex = "Show average vertex normals";

        public static string MeshShowFirstInfillPattern = "Show first infill for shelling";
        public static string MeshShowInfillBoolean = "Show bounding boxes of mesh and infill";
        public static string MeshCreateInfillDebugBody = "Create infill debug body";

        public static string MeshOpenShelling = "Mesh open shelling";
        public static string MeshDebugWriteMesh = "Write mesh data to file";

        public static string MeshShowSelfIntersections = "Show self-intersections";
        public static string SplitFacePropagation = "Show propagation";

        public static string BeamExtractShowPath = "Show path";
        public static string BeamExtractShowSections = "Show sections";
        public static string BeamExtractShowSectionRejectes = "Show sections not within tolerances";
        public static string MeshSketchShowRelaxation = "Show relaxation";
        public static string MeshSketchTwoLoops = "Show periodic surface generation";
        public static string MeshSketchNomEdgeToCurve = "Create curve for edge";
        public static string MeshSketchMatchingNomEdge = "Show matching edges";
        public static string MeshSketchSmoothing = "Show smoothing steps";
        public static string MeshSketchFlatteningSteps = "Show flattening steps";
        public static string MeshToMeshWarping = "Show individual triangles";
        public static string MeshToMeshWarpingGridPoints = "Show grid points";
        public static string MeshToMeshWarpingEdgeGeneration = "Show edge generation";
        public static string FPQMeshEdgeGeneration = "Show FPQ edge generation";
        public static string ShowTetMeshes = "Show tet mesh";
        public static string MeasureBodyMesh = "Show body mesh comparison";
        /// <summary>
        /// Lookups compare the full text, including the leading space in this value.
        /// </summary>
        public static string MeshInfillSeedSelection = " Show Infill seeds";
         public static string MeshInfillLatticeConnection = "Show seed connections";
        public static string MeshInfillConformalLattice = "Show conformal lattice";
        public static string EdgeFaceClash = "Show edge face clash";
        public static string MeshShellingShowSizeField = "Show size field";
        public static string MeshShellingShowBadSizeField = "Show bad size field data";
        public static string MeshShellingShowClippedLattice = "Show clipped lattice";
        public static string MeshShellingShowLightWeight = "Show light weight lattice";
        public static string MeshShellingShowVariableWidthInfill = "Show variable width infill";
        public static string MeshCavityHoleDetection = "Show interior regions";
        public static string FPQShowTandXJunctions = "Show T and X-Junctions";
        public static string MeshSmoothing = "Show mesh smoothing steps";
        public static string MeshNamedSelection = "Show named selection transfer";
        public static string MeshifyLattice = "Show lattice before solidify";

        public static string EquidistCurvePoints = "Show equidist curve points";
      
        public static string MeshSupport = "Show mesh support";
        public static string LiveConvertSteps = "Convert steps";
        public static string FitSurfacePatches = "Fit surface patches";
        public static string ShowSegmentation = "Show segmentation";

        public static string MassPropsBeamShell = "Show center of Mass";

        public static string ShowCrossField = "Show cross field";
        public static string ShowWrapCurve = "Show wrap curves"; 
        public static string MatchFacesToFacetGroups = "Match faces to groups";
        public static string MatchFacesToFacetGroupsBoxes = "Match boxes";
        /// <summary>
        /// Holds the same text as MatchFacesToFacetGroups, so both names map to a single table
        /// entry.
        /// </summary>
        public static string MatchTrianglesToFaces = "Match faces to groups";
        public static string ShowFaceToDeleteAfterImprint = "Show face to delete";
        public static string ShowFaceToDeleteBeforeImprint = "Show face to delete before";
        public static string ShowBoundaryEdges = "Show boundary edges";
        public static string ShowBoundaryVertices = "Show boundary vertices";
        public static string SnapVertexFailure = "Snap vertices to edges failure";
        public static string ValdanoProjectOrder = "Show projection order";
        public static string ShowBendSteps = "Show bend steps";
        public static string ShowTwistLaw = "Show twist vector";
        public static string SubDShowFitSteps = "Show fit steps";
        public static string BackToCADPreprosess = "Preprosess step";
        public static string SubDSnapToCurve = "Show snap to curve steps";
        /// <summary>
        /// Pairs each label with a category name for callers that enumerate LabelInfos. The string
        /// values are copied when the class is initialized, so reassigning a label field later does
        /// not change its entry here. A label missing from this array can still be used to
        /// construct a breakpoint.
        /// </summary>
        private static readonly LabelInfo[] labelInfos = {
            new LabelInfo("Back to CAD", VisualBreakpoint.FitSurfacePatches),
            new LabelInfo("Back to CAD", VisualBreakpoint.ShowSegmentation),
            new LabelInfo("Back to CAD", VisualBreakpoint.ShowCrossField),
            new LabelInfo("Back to CAD", VisualBreakpoint.MatchFacesToFacetGroups),
            new LabelInfo("Back to CAD", VisualBreakpoint.MatchFacesToFacetGroupsBoxes),
            new LabelInfo("Back to CAD", VisualBreakpoint.ShowFaceToDeleteAfterImprint),
            new LabelInfo("Back to CAD", VisualBreakpoint.ShowFaceToDeleteBeforeImprint),
            new LabelInfo("Back to CAD", VisualBreakpoint.ShowBoundaryEdges),
            new LabelInfo("Back to CAD", VisualBreakpoint.SnapVertexFailure),
            new LabelInfo("Back to CAD", VisualBreakpoint.ShowBoundaryVertices),
            new LabelInfo("Back to CAD", VisualBreakpoint.BackToCADPreprosess),
            new LabelInfo("Beam", VisualBreakpoint.BeamExtractShowPath),
            new LabelInfo("Beam", VisualBreakpoint.BeamExtractShowSections),
            new LabelInfo("Beam", VisualBreakpoint.BeamExtractShowSectionRejectes),
            new LabelInfo("Beam", VisualBreakpoint.MassPropsBeamShell),
            new LabelInfo("Bend", VisualBreakpoint.ShowBendSteps),
            new LabelInfo("Curves", VisualBreakpoint.EquidistCurvePoints),

            new LabelInfo("Cae", VisualBreakpoint.CaeVolumeExtractCapVolumeBody),
            new LabelInfo("Cae", VisualBreakpoint.CaeVolumeExtractCrawlFaces),
            new LabelInfo("Cae", VisualBreakpoint.CaeVolumeExtractImprintCappingEdges),
            new LabelInfo("Cae", VisualBreakpoint.CaeVolumeExtractImprintCappingEdgesFailures),
            new LabelInfo("Cae", VisualBreakpoint.CaeVolumeExtractRemoveInterior),
            new LabelInfo("Cae", VisualBreakpoint.CaeVolumeExtractMergedBody),
            new LabelInfo("Cae", VisualBreakpoint.CaeImprint),
            new LabelInfo("CAM", VisualBreakpoint.TurnProfile),
            new LabelInfo("Check", VisualBreakpoint.ModifiedEdges),
            new LabelInfo("Deburring", VisualBreakpoint.Deburring),
            new LabelInfo("Fill", VisualBreakpoint.FillAddGhostSurface),
            new LabelInfo("Fillet", VisualBreakpoint.FilletTransitionChange),
            new LabelInfo("HLR", VisualBreakpoint.HLRShowEdges),
            new LabelInfo("Import", VisualBreakpoint.BodySketchupImportPostProcess),
            new LabelInfo("Import", VisualBreakpoint.BodySketchupImportPostProcessBadLoop),
            new LabelInfo("Live", VisualBreakpoint.LiveConvertSteps),

            new LabelInfo("LocalSlicing", VisualBreakpoint.LocalSlicePolylines),
            new LabelInfo("LocalSlicing", VisualBreakpoint.LocalSliceFixupVertices),
            new LabelInfo("LocalSlicing", VisualBreakpoint.LocalSliceShowFacePairs),
            new LabelInfo("LocalSlicing", VisualBreakpoint.LocalSliceIntersectionFaces),
            new LabelInfo("LocalSlicing", VisualBreakpoint.LocalSliceCoincidentLoops),

            new LabelInfo("Loft", VisualBreakpoint.LoftCombineProfilesShowClosestPoints),
            new LabelInfo("Loft", VisualBreakpoint.LoftShowDataMasterSpace),
            new LabelInfo("Loft", VisualBreakpoint.CheckForRotationalLoft),
            new LabelInfo("Loft", VisualBreakpoint.LoftShowSingularPoints),
            new LabelInfo("Loft", VisualBreakpoint.LoftShowEdgeSelectionBranching),
            new LabelInfo("Round", VisualBreakpoint.RoundShowVarRoundDetails),
            new LabelInfo("Measure", VisualBreakpoint.MeasureBodyMesh),
            new LabelInfo("Mesh", VisualBreakpoint.MeshPlanarPropagation),
            new LabelInfo("Mesh", VisualBreakpoint.MeshBoundaryLoopSelectionError),
            new LabelInfo("Mesh", VisualBreakpoint.MeshRemoveDuplicates),
            new LabelInfo("Mesh", VisualBreakpoint.MeshScaleBodyNonUniform),
            new LabelInfo("Mesh", VisualBreakpoint.MeshCavityHoleDetection),
            new LabelInfo("Mesh", VisualBreakpoint.MeshNamedSelection),
            new LabelInfo("Mesh Debug", VisualBreakpoint.MeshChecking),
            new LabelInfo("Mesh Debug", VisualBreakpoint.MeshDebugWriteMesh),
            new LabelInfo("Mesh Lattice", VisualBreakpoint.MeshifyLattice),
            new LabelInfo("Mesh Selfintersection", VisualBreakpoint.MeshShowSelfIntersections),
            new LabelInfo("Mesh Shelling", VisualBreakpoint.MeshShowFirstInfillPattern),
            new LabelInfo("Mesh Shelling", VisualBreakpoint.MeshShowInfillBoolean),
            new LabelInfo("Mesh Shelling", VisualBreakpoint.MeshCreateInfillDebugBody),
            new LabelInfo("Mesh Shelling", VisualBreakpoint.MeshOpenShelling),
            new LabelInfo("Mesh Shelling", VisualBreakpoint.MeshInfillSeedSelection),
            new LabelInfo("Mesh Shelling", VisualBreakpoint.MeshInfillLatticeConnection),
            new LabelInfo("Mesh Shelling", VisualBreakpoint.MeshInfillConformalLattice),
            new LabelInfo("Mesh Shelling", VisualBreakpoint.MeshShellingShowSizeField),
            new LabelInfo("Mesh Shelling", VisualBreakpoint.MeshShellingShowBadSizeField),
            new LabelInfo("Mesh Shelling", VisualBreakpoint.MeshShellingShowClippedLattice),
            new LabelInfo("Mesh Shelling", VisualBreakpoint.MeshShellingShowVariableWidthInfill),
            new LabelInfo("Mesh Shelling", VisualBreakpoint.MeshShellingShowLightWeight),
            new LabelInfo("Mesh Sketching", VisualBreakpoint.MeshSketchShowRelaxation),
            new LabelInfo("Mesh Sketching", VisualBreakpoint.MeshSketchTwoLoops),
            new LabelInfo("Mesh Sketching", VisualBreakpoint.MeshSketchNomEdgeToCurve),
            new LabelInfo("Mesh Sketching", VisualBreakpoint.MeshSketchMatchingNomEdge),
            new LabelInfo("Mesh Sketching", VisualBreakpoint.MeshSketchSmoothing),
            new LabelInfo("Mesh Sketching", VisualBreakpoint.MeshSketchFlatteningSteps),
            new LabelInfo("Mesh Smoothing", VisualBreakpoint.MeshSmoothing),
            new LabelInfo("Mesh Support", VisualBreakpoint.MeshSupport),
            new LabelInfo("Mesh TGlib", VisualBreakpoint.ShowTetMeshes),
            new LabelInfo("Mesh Warping", VisualBreakpoint.MeshToMeshWarping),
            new LabelInfo("Mesh Warping", VisualBreakpoint.MeshToMeshWarpingGridPoints),
            new LabelInfo("Mesh Warping", VisualBreakpoint.MeshToMeshWarpingEdgeGeneration),
            new LabelInfo("Mesh Warping", VisualBreakpoint.MatchTrianglesToFaces),
            new LabelInfo("MidSurface", VisualBreakpoint.MidSurfaceCreation),
            new LabelInfo("Combine", VisualBreakpoint.CombineSolidSurface),
            new LabelInfo("Pattern", VisualBreakpoint.PatternShowFillTransforms),
            new LabelInfo("Pattern", VisualBreakpoint.PatternCreateFaces),
            new LabelInfo("Project", VisualBreakpoint.ValdanoProjectOrder),
            new LabelInfo("Repair", VisualBreakpoint.RepairMissingFacesMultiPatchLoft),
            new LabelInfo("Repair", VisualBreakpoint.OverlappingFaces),
            new LabelInfo("Shared Topology", VisualBreakpoint.EdgeFaceClash),
            new LabelInfo("Shared Topology", VisualBreakpoint.FPQShowTandXJunctions),
            new LabelInfo("Shared Topology", VisualBreakpoint.FPQMeshEdgeGeneration),
            new LabelInfo("SheetMetal", VisualBreakpoint.SheetMetalThreadPunch),
            new LabelInfo("SheetMetal", VisualBreakpoint.SheetMetalFoldUp),
            new LabelInfo("SpecialResults", VisualBreakpoint.SpecialResultsData),
            new LabelInfo("SpecialResults", VisualBreakpoint.SpecialResultsDataEdge),
            new LabelInfo("SpecialResults", VisualBreakpoint.SpecialResultsDataVertex),
            new LabelInfo("Split Face", VisualBreakpoint.SplitFacePropagation),
            new LabelInfo("STL", VisualBreakpoint.STLCheckOnExport),
            new LabelInfo("SubD", VisualBreakpoint.SubDShowFitSteps),
            new LabelInfo("SubD", VisualBreakpoint.SubDSnapToCurve),
            new LabelInfo("Sweep", VisualBreakpoint.ShowTwistLaw),
            new LabelInfo("Threads", VisualBreakpoint.CutThreads),
            new LabelInfo("Workpiece", VisualBreakpoint.Workpiece),
            new LabelInfo("Wrap", VisualBreakpoint.DisplayFlatCurves),
            new LabelInfo("Wrap", VisualBreakpoint.WrapCurveDebug),
            new LabelInfo("Wrap", VisualBreakpoint.CircuitBoardBodyWrap),
            new LabelInfo("Wrap", VisualBreakpoint.ShowWrapCurve),
        };

        /// <summary>
        /// One catalog entry. Category groups related labels, and Label holds the same text as the
        /// matching static field.
        /// </summary>
        public class LabelInfo {
            public string Category;
            public string Label;

            public LabelInfo(string category, string label) {
                this.Category = category;
                this.Label = label;
            }
        }

        /// <summary>
        /// The label passed at construction, or "Temporary" for the parameterless form.
        /// </summary>
        private readonly string label;
        /// <summary>
        /// When true, Dispose clears the VisualDebug contents after showing them.
        /// </summary>
        private readonly bool clear;
        /// <summary>
        /// Fixed at construction, so a later SetBreakpoint call does not affect an instance that
        /// already exists.
        /// </summary>
        private readonly bool isEnabled;
        /// <summary>
        /// Set by every enabled Add call. Show and Dispose display only when this is true.
        /// </summary>
        private bool any;

        /// <summary>
        /// Uses the label form with clear set to true, so the graphics are wiped after they are
        /// shown on dispose.
        /// </summary>
        public VisualBreakpoint(string label) : this(label, true) {
        }

        /// <summary>
        /// Whether the instance is enabled comes from IsBreakpointEnabled(label), evaluated once
        /// here.
        /// </summary>
        public VisualBreakpoint(string label, bool clear) {
            this.label = label;
            this.clear = clear;
            this.isEnabled = IsBreakpointEnabled(label);
        }

        /// <summary>
        /// Always enabled, whatever the table holds, so Add calls draw and dispose shows them. The
        /// label is recorded as "Temporary".
        /// </summary>
        public VisualBreakpoint(bool clear = true) {
            this.label = "Temporary";
            this.clear = clear;
            this.isEnabled = true;
        }

        /// <summary>
        /// Showing and clearing happen only on the disposing path, and only if something was added.
        /// Clear comes after ShowGraphics so the graphics are displayed before being removed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                if (disposing) {
                    // An instance that was disabled, or enabled but never given any geometry,
                    // leaves VisualDebug untouched on dispose.
                    if (any) {
                        VisualDebug.ShowGraphics();
                        if (clear) {
                            VisualDebug.Clear();
                        }
                    }
                }
            } finally {
                // Runs in finally, so base disposal still happens if ShowGraphics or Clear throws.
                base.Dispose(disposing);
            }
        }


        /// <summary>
        /// Callers can test this before doing costly work to build debug geometry.
        /// </summary>
        public bool IsEnabled { get => isEnabled; }

        /// <summary>
        /// Draws one segment from p0 to p1 at the default width. When disabled it does nothing and
        /// leaves any unchanged.
        /// </summary>
        public void Add(Point3D p0, Point3D p1, Color color) {
            if (this.isEnabled) {
                VisualDebug.AddLine(p0, p1, color);
                this.any = true;
            }
        }

        /// <summary>
        /// Passes the point array to VisualDebug as a single polyline.
        /// </summary>
        public void Add(Point3D[] poly, Color color) {
            if (this.isEnabled) {
                VisualDebug.AddPolyline(poly, color);
                this.any = true;
            }
        }

        /// <summary>
        /// Same as the array overload, but takes any IList of points.
        /// </summary>
        public void Add(IList<Point3D> poly, Color color) {
            if (this.isEnabled) {
                VisualDebug.AddPolyline(poly, color);
                this.any = true;
            }
        }

        /// <summary>
        /// Adds a trimmed curve, which VisualDebug draws over its own bounds.
        /// </summary>
        public void Add(ITrimmedCurve curve, Color color) {
            if (this.isEnabled) {
                VisualDebug.AddCurve(curve, color);
                this.any = true;
            }
        }

        /// <summary>
        /// Width overloads match their counterparts above but pass the stroke width through to
        /// VisualDebug.
        /// </summary>
        public void Add(Point3D p0, Point3D p1, Color color, float width) {
            if (this.isEnabled) {
                VisualDebug.AddLine(p0, p1, color, width);
                this.any = true;
            }
        }

        /// <summary>
        /// Polyline from an array, drawn with an explicit width.
        /// </summary>
        public void Add(Point3D[] poly, Color color, float width) {
            if (this.isEnabled) {
                VisualDebug.AddPolyline(poly, color, width);
                this.any = true;
            }
        }

        /// <summary>
        /// Polyline from a list, drawn with an explicit width.
        /// </summary>
        public void Add(IList<Point3D> poly, Color color, float width) {
            if (this.isEnabled) {
                VisualDebug.AddPolyline(poly, color, width);
                this.any = true;
            }
        }

        /// <summary>
        /// Single curve drawn with an explicit width.
        /// </summary>
        public void Add(ITrimmedCurve curve, Color color, float width) {
            if (this.isEnabled) {
                VisualDebug.AddCurve(curve, color, width);
                this.any = true;
            }
        }

        /// <summary>
        /// Each curve is added one by one. any is set even when the sequence is empty, so disposing
        /// would still call ShowGraphics.
        /// </summary>
        public void Add(IEnumerable<ITrimmedCurve> curves, Color color) {
            if (this.isEnabled) {
                foreach (ITrimmedCurve curve in curves) {
                    VisualDebug.AddCurve(curve, color);
                }
                this.any = true;
            }
        }

        /// <summary>
        /// Width variant of the curve-sequence overload. It sets any in the same way, including for
        /// an empty sequence.
        /// </summary>
        public void Add(IEnumerable<ITrimmedCurve> curves, Color color, float width) {
            if (this.isEnabled) {
                foreach (ITrimmedCurve curve in curves) {
                    VisualDebug.AddCurve(curve, color, width);
                }
                this.any = true;
            }
        }
        
        /// <summary>
        /// Adds a point marker of the given radius, oriented by normal.
        /// </summary>
        public void Add(Point3D pt, double radius, Direction normal, Color color) {
            if (this.isEnabled) {
                VisualDebug.AddPoint(pt, radius, normal, color);
                this.any = true;
            }
        }

        /// <summary>
        /// Adds a point marker using VisualDebug's default size.
        /// </summary>
        public void Add(Point3D pt, Color color) {
            if (this.isEnabled) {
                VisualDebug.AddPoint(pt, color);
                this.any = true;
            }
        }

        /// <summary>
        /// Draws the surface as a grid of iso-parameter curves, 31 at fixed u and 31 at fixed v.
        /// The surface must also implement IHasSurface, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public void Add(ISurface surface, Color color) {
            if (this.isEnabled) {
                Interval uRange = ((IHasSurface)surface).ParameterizationU.Range;
                // Dividing the range into 30 steps gives 31 sample values, both ends included. For
                // a u range of 0 to 3, step is 0.1, so u takes the values 0, 0.1, …, 3.0.
                double step = (uRange.End - uRange.Start) / 30.0;
                // The loop uses <= so the curve at the range end is drawn. With a zero-width
                // range, step is 0 and all 31 curves coincide.
                for (int ii = 0; ii <= 30; ++ii) {
                    var u = uRange.Start + (ii * step);
                    // GetVParamCurve(u) holds u fixed, giving one curve across the v direction for
                    // each sampled u.
                    VisualDebug.AddCurve(((IHasSurface)surface).GetVParamCurve(u), color);
                }
                // Second pass: fixes v and draws GetUParamCurve, completing the grid.
                Interval vRange = ((IHasSurface)surface).ParameterizationV.Range;
                step = (vRange.End - vRange.Start) / 30.0;
                for (int ii = 0; ii <= 30; ++ii) {
                    var v = vRange.Start + (ii * step);
                    VisualDebug.AddCurve(((IHasSurface)surface).GetUParamCurve(v), color);
                }
                this.any = true;
            }
        }

        /// <summary>
        /// Draws the wireframe of an axis-aligned box as 12 segments joining its 8 corners, built
        /// from Min and Max.
        /// </summary>
        public void Add(Box b, Color color) {
            if (this.isEnabled) {
                Point3D p0 = b.Min;
                Point3D p1 = b.Max;
                // The suffix digits stand for X, Y, Z, with 0 meaning Min and 1 meaning Max. For
                // Min (0,0,0) and Max (1,2,3), p1_011 is (0,2,3).
                Point3D p0_000 = new Point3D(p0.X, p0.Y, p0.Z);
                Point3D p0_010 = new Point3D(p0.X, p1.Y, p0.Z);
                Point3D p0_110 = new Point3D(p1.X, p1.Y, p0.Z);
                Point3D p0_100 = new Point3D(p1.X, p0.Y, p0.Z);
                Point3D p1_001 = new Point3D(p0.X, p0.Y, p1.Z);
                Point3D p1_011 = new Point3D(p0.X, p1.Y, p1.Z);
                Point3D p1_111 = new Point3D(p1.X, p1.Y, p1.Z);
                Point3D p1_101 = new Point3D(p1.X, p0.Y, p1.Z);
                // Bottom rectangle at Min.Z, walked around the four corners in order.
                VisualDebug.AddLine(p0_000, p0_010, color);
                VisualDebug.AddLine(p0_010, p0_110, color);
                VisualDebug.AddLine(p0_110, p0_100, color);
                VisualDebug.AddLine(p0_100, p0_000, color);
                // Top rectangle at Max.Z, in the same corner order as the bottom.
                VisualDebug.AddLine(p1_001, p1_011, color);
                VisualDebug.AddLine(p1_011, p1_111, color);
                VisualDebug.AddLine(p1_111, p1_101, color);
                VisualDebug.AddLine(p1_101, p1_001, color);
                // The four vertical edges join each bottom corner to the top corner above it.
                VisualDebug.AddLine(p0_000, p1_001, color);
                VisualDebug.AddLine(p0_010, p1_011, color);
                VisualDebug.AddLine(p0_110, p1_111, color);
                VisualDebug.AddLine(p0_100, p1_101, color);
                this.any = true;
          }
        }

        /// <summary>
        /// Points arrive as Vector4f and are handed on as-is, all drawn with the same radius.
        /// </summary>
        public void AddPoints(Vector4f[] points, double radius, Color color) {
            if (this.isEnabled) {
                VisualDebug.AddPoints(points, radius, color);
                this.any = true;
            }
        }

        /// <summary>
        /// Indexed triangle data: vertex and normal arrays along with an index array. Faces and
        /// edges use separate colors.
        /// </summary>
        public void AddFacets(Vector3f[] vertices, Vector3f[] normals, int[] indices, Color facetColor, Color edgeColor) {
            if (this.isEnabled) {
                VisualDebug.AddFacets(vertices, normals, indices, facetColor, edgeColor);
                this.any = true;
            }
        }

        /// <summary>
        /// Takes the mesh as an untyped object and passes it straight to VisualDebug, which
        /// interprets it.
        /// </summary>
        public void AddFacets(object connectedMesh, Color facetColor, Color edgeColor) {
            if (this.isEnabled) {
                VisualDebug.AddFacets(connectedMesh, facetColor, edgeColor);
                this.any = true;
            }
        }

        /// <summary>
        /// Displays the graphics without waiting for dispose and without clearing. It returns early
        /// if nothing has been added yet. A later dispose shows the graphics again, and clears them
        /// if clear is set.
        /// </summary>
        public void Show() {
            if (!this.any) {
                return;
            }
            if (this.isEnabled) {
                VisualDebug.ShowGraphics();
            }
        }

        /// <summary>
        /// Wraps the catalog array in a read-only collection on every access, so callers cannot
        /// replace or add entries.
        /// </summary>
        public static ICollection<LabelInfo> LabelInfos { get => Array.AsReadOnly(labelInfos); } 
    


        /// <summary>
        /// Writes the flag for this exact text, creating the key or overwriting it.
        /// </summary>
        public static void SetBreakpoint(string label, bool value) {
            table[label] = value;
        }

        /// <summary>
        /// Enables every comma-separated label in the string. Null or empty input does nothing.
        /// </summary>
        public static void SetBreakpointsFromString(string optionsString) {
            // The break after the foreach means the loop body runs at most once, so this works as
            // an if.
            while (!string.IsNullOrEmpty(optionsString)) {
                // Items are not trimmed. For "A, B" the keys "A" and " B" are set, and an empty
                // item such as the one from "A,,B" adds an empty-string key.
                foreach (string label in optionsString.Split(',')) {
                    table[label] = true;
                }
                break;
            }
        }

        /// <summary>
        /// Returns false for every label and does not look at the table. As a result, breakpoints
        /// created from a label start disabled and ignore all Add calls.
        /// </summary>
        public static bool IsBreakpointEnabled(string label) {
            return false;
        }

    } // end of class VisualBreakpoint





}
