/*
 * Turns a selection of evaluations into property-panel proxies, grouped by the kind of object
 * selected. GetPropertiesForSelection makes one pass over the selection: it resolves each item to
 * its master occurrence and drops it into the first matching bucket of a long chain of type tests.
 * Several handle, point and note types are sent to the dimension presentation, leader or owning
 * object they belong to, rather than kept as themselves. A second pass then creates one proxy for
 * most of the non-empty buckets, in a fixed order that becomes the order of the returned array.
 * GetCommonValue is a small helper that reduces one property over many items to a single shared
 * value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Unity;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Properties
{
    /// <summary>
    /// Builds the property lists shown for the different types of selected objects.
    /// </summary>
    internal static class PropertiesHelper
    {
        /// <summary>
        /// The value every item gives, or null when the items give different values or there are none.
        /// </summary>
        public static object GetCommonValue<T>(IEnumerable<T> items, Converter<T, object> getValue)
        {
            // TryGetCommonValue fills commonValue through the out argument, and the value is only
            // used when that call returns true.
            object commonValue;
            // A failed lookup and a shared value that is itself null both come back as null, so a
            // caller cannot tell these two cases apart from the result alone.
            return items.TryGetCommonValue(getValue, out commonValue) ? commonValue : null;
        }

        /// <summary>
        /// Groups selected objects by type and returns the DynamicPropertyList[] representing our selections.
        /// </summary>
        public static DynamicPropertyList[] GetPropertiesForSelection(IHostWindow window, 
            ICollection<IEvaluation> selection, 
            out ICollection<ICommonProperties> commonProxies)
        {
            // These checks run only in debug builds. In a release build a null selection fails at
            // the foreach below with a NullReferenceException. A null window fails only when a
            // bucket that reads window.Session is non-empty.
            Debug.Assert(window != null);
            Debug.Assert(selection != null);

            // Proxies are added to this list one by one below, and the order of those additions is
            // the order of the returned array.
            var proxies = new LazyList<DynamicPropertyList>();
            // One bucket per kind of selected object. The loop fills the buckets, and afterwards
            // each bucket is turned into at most one proxy.
            var sketchCurves = new LazyList<ISketchCurve>();
            var curvePoints = new LazyList<ICurvePoint>();
            var penStrokes = new LazyList<IPenStroke>();
            var drawingViews = new LazyList<IDrawingView>();
            var nominalFaces = new LazyList<INominalFace>();
            var nominalEdges = new LazyList<INominalEdge>();
            var nominalBodies = new LazyList<INominalBody>();
            var meshBodies = new LazyList<IMesh>();
            var meshPoints = new LazyList<IMeshPoint>();
            var nominalThreads = new LazyList<INominalThread>();
            var partEvaluations = new LazyList<IEvaluation>();
            var datumLines = new LazyList<IDatumLine>();
            var datumPoints = new LazyList<IDatumPoint>();
            var datumPlanes = new LazyList<IDatum>();
            var spotWelds = new LazyList<ISpotWeld>();
            var weldObjects = new LazyList<IWeldObject>();
            var weldPoints = new LazyList<IWeldPoint>();
            var datumTargetPoints = new LazyList<IDatumTargetPoint>();
            var datumTargetCircles = new LazyList<IDatumTargetCircle>();
            var datumTargetLines = new LazyList<IDatumTargetLine>();
            var brokenViewCutHandles = new LazyList<IBrokenViewCutHandle>();
            var carGridPresentations = new LazyList<ICarGridPresentation>();
            var blockInstances = new LazyList<IBlockInstance>();
            var blocks = new LazyList<IBlock>();
            var planarCrossSections = new LazyList<IPlanarCrossSection>();
            var crossSectionArrows = new LazyList<ICrossSectionArrow>();
            var datumCallouts = new LazyList<IDatumCallout>();
            // Dimension presentations, notes, leaders and barcode labels use a plain List. The
            // first two rely on List.Contains, so several handles or notes that lead to the same
            // dimension or note add it only once.
            var dimensionPresentations = new List<IDimensionPresentation>();
            var notes = new List<INote>();
            var leaders = new List<ILeader>();
            var refImages = new LazyList<IRefImage>();
            var bodyIntersections = new LazyList<ICrossSectionBodyIntersection>();
            var brokenOutHandles = new LazyList<IBrokenOutBoundaryHandle>();
            var surfaceFinishes = new LazyList<ISurfaceFinish>();
            var edgePointPresentations = new LazyList<IEdgePoint>();
            var beamPresentations = new LazyList<IBeam>();
            var geometrics = new LazyList<IGeometric>();
            var sheetMetalJunction = new LazyList<ISheetMetalJunction>();
            var sheetMetalBendRelief = new LazyList<ISheetMetalBendRelief>();
            var sheetMetalCornerRelief = new LazyList<ISheetMetalCornerRelief>();
            var sheetMetalForms = new LazyList<ISheetMetalForm>();
            var sheetMetalNotches = new LazyList<ISheetMetalNotch>();
            var sheetMetalBeads = new LazyList<ISheetMetalBead>();
            var sheetMetalHems = new LazyList<ISheetMetalHem>();
            var sheetMetalGussets = new LazyList<ISheetMetalGusset>();
            var sheetMetalJoggles = new LazyList<ISheetMetalJoggle>();
            var sheetMetalTabs = new LazyList<ISheetMetalTab>();
            var sheetMetalHinges = new LazyList<ISheetMetalHinge>();
            var sheetMetalMarkers = new LazyList<ISheetMetalMarker>();
            var sheetMetalPanelBends = new LazyList<ISheetMetalPanelBend>();
            var matingConditions = new LazyList<IMatingCondition>();
            var customObjects = new LazyList<ICustomObject>();
            var patterns = new LazyList<IPattern>();
            var evalPatterns = new LazyList<IEvaluationPattern>();
            var clipViews = new LazyList<IClipView>();
            var barcodeLabels = new List<IBarcodeLabel>();
            var analysisMeshes = new LazyList<IAnalysisMeshAspect>();
            var blockings = new LazyList<IBlocking>();
            var analysisMeshEdgeControls = new LazyList<IAnalysisMeshEdgeControl>();
            var analysisMeshFaceControls = new LazyList<IAnalysisMeshFaceControl>();
            var analysisMeshFaceStyleControls = new LazyList<IAnalysisMeshFaceStyleControl>();
            var analysisMeshBoundaryLayerControls = new LazyList<IAnalysisMeshBoundaryLayersControl>();
            var boundaryConditions = new LazyList<INominalBoundaryCondition>();
            var datumReferenceFrames = new LazyList<IDatumReferenceFrameEval>();
            var bodyTracelines = new LazyList<ITraceline>();

            // Each item passes through one if/else-if chain, so it lands in at most one bucket,
            // apart from the geometric list checked just before the chain. The order of the tests
            // decides the bucket for objects that implement several of these interfaces. Items
            // that match no test are ignored.
            foreach (IEvaluation evaluation2 in selection)
            {
                // Most tests check the master occurrence. Bodies, threads, meshes, sheet-metal
                // features and every later test check the selected object itself, so which
                // variable a branch tests decides what it sees.
                IEvaluation evaluation = Occurrence.GetMaster(evaluation2);
                // Datum lines, points and planes keep the object exactly as selected instead of
                // its master.
                if (evaluation2 is IDatumLine || evaluation2 is IDatumPoint || evaluation2 is IDatum)
                {
                    evaluation = evaluation2;
                }
                // This test uses the selected object and runs independently of the chain below, so
                // a geometric item can be recorded here and also in one other bucket.
                if (evaluation2 is IGeometric geometric)
                {
                    geometrics.Add(geometric);
                }
                // Dimension handles are sent to the presentation that owns them, which for a
                // leader point is two parents up. The presentation is added only while both it and
                // its dimension report IsValid. If that check fails, the handle is dropped,
                // because the else-if chain has already claimed it.
                if (evaluation is IDimensionLeaderPoint dimensionLeaderPoint)
                {
                    if (dimensionLeaderPoint.Parent.Parent.IsValid && dimensionLeaderPoint.Parent.Parent.Dimension.IsValid &&
                        !dimensionPresentations.Contains(dimensionLeaderPoint.Parent.Parent))
                    {
                        dimensionPresentations.Add(dimensionLeaderPoint.Parent.Parent);
                    }
                }
                else if (evaluation is IDimensionCurveHandle dimensionCurveHandle)
                {
                    // For a curve handle, the owning presentation is its direct parent, one level
                    // up rather than two.
                    if (dimensionCurveHandle.Parent.IsValid && dimensionCurveHandle.Parent.Dimension.IsValid &&
                        !dimensionPresentations.Contains(dimensionCurveHandle.Parent))
                    {
                        dimensionPresentations.Add(dimensionCurveHandle.Parent);
                    }
                }
                else if (evaluation is IDimensionExtensionLineHandle dimensionExtensionLineHandle)
                {
                    // Extension line handles reach the presentation through Parent.Parent, like
                    // leader points. The Contains check keeps a single entry when several handles
                    // of the same dimension are selected.
                    if (dimensionExtensionLineHandle.Parent.Parent.IsValid &&
                        dimensionExtensionLineHandle.Parent.Parent.Dimension.IsValid &&
                        !dimensionPresentations.Contains(dimensionExtensionLineHandle.Parent.Parent))
                    {
                        dimensionPresentations.Add(dimensionExtensionLineHandle.Parent.Parent);
                    }
                }
                else if (evaluation is IDimensionExtensionCurveHandle dimensionExtensionCurveHandle)
                {
                    // Extension curve handles are sent to their presentation in the same way, two
                    // parents up.
                    if (dimensionExtensionCurveHandle.Parent.Parent.IsValid &&
                        dimensionExtensionCurveHandle.Parent.Parent.Dimension.IsValid &&
                        !dimensionPresentations.Contains(dimensionExtensionCurveHandle.Parent.Parent))
                    {
                        dimensionPresentations.Add(dimensionExtensionCurveHandle.Parent.Parent);
                    }
                }
                else if (evaluation is IGeneralNoteShoulderHandleBox noteShoulderHandleBox )
                {
                    // The shoulder handle box exposes its presentation directly through
                    // DimensionPresentation, so no parent walk is needed.
                    if (noteShoulderHandleBox.DimensionPresentation.IsValid &&
                        noteShoulderHandleBox.DimensionPresentation.Dimension.IsValid &&
                        !dimensionPresentations.Contains(noteShoulderHandleBox.DimensionPresentation))
                    {
                        dimensionPresentations.Add(noteShoulderHandleBox.DimensionPresentation);
                    }
                }
                else if (evaluation is ILeader leader)
                {
                    // Leaders are added without a duplicate check. This test comes before the
                    // INote test, so an object that is both a leader and a note is treated as a
                    // leader.
                    leaders.Add(leader);
                }
                else if (evaluation is INote note)
                {
                    // A note that belongs to a dimension presentation is listed as that dimension
                    // rather than as a note. Only notes with no such presentation reach the note
                    // bucket, deduplicated by Contains.
                    IDimensionPresentation presentationFromNote = DimensionTextHelper.GetPresentationFromNote(note);
                    if (presentationFromNote != null)
                    {
                        if (!dimensionPresentations.Contains(presentationFromNote))
                        {
                            dimensionPresentations.Add(presentationFromNote);
                        }
                    }
                    else if (!notes.Contains(note))
                    {
                        notes.Add(note);
                    }
                }
                else if (evaluation is ITerminalLeaderPoint terminalLeaderPoint)
                {
                    // Selecting a leader's terminal point adds the leader that owns it. Like
                    // direct leader selections, it is added without a duplicate check.
                    leaders.Add(terminalLeaderPoint.Parent);
                }
                else if (evaluation is ISketchCurve sketchCurve)
                {
                    sketchCurves.Add(sketchCurve);
                }
                else if (evaluation is ICurvePoint curvePoint)
                {
                    curvePoints.Add(curvePoint);
                }
                else if (evaluation is IPenStroke penStroke)
                {
                    penStrokes.Add(penStroke);
                }
                else if (evaluation is IDrawingView drawingView)
                {
                    drawingViews.Add(drawingView);
                }
                else if (evaluation is INominalFace)
                {
                    // The test runs on the master, but the face that is stored is the selected
                    // object, cast from evaluation2.
                    nominalFaces.Add((INominalFace) evaluation2);
                }
                else if (evaluation is INominalEdge nominalEdge)
                {
                    nominalEdges.Add(nominalEdge);
                }
                else if (evaluation2 is INominalThread nominalThread)
                {
                    // Threads are tested before bodies, so a selected object that is both goes
                    // only to the thread bucket.
                    nominalThreads.Add(nominalThread);
                }
                else if (evaluation2 is INominalBody nominalBody)
                {
                    nominalBodies.Add(nominalBody);
                }
                else if (evaluation2 is IMesh mesh)
                {
                    meshBodies.Add(mesh);
                }
                else if (evaluation2 is IMeshPoint meshPoint)
                {
                    meshPoints.Add(meshPoint);
                }
                else if (evaluation is IComponent component)
                {
                    // Components and parts share one bucket and therefore one proxy.
                    partEvaluations.Add(component);
                }
                else if (evaluation is IPart part)
                {
                    partEvaluations.Add(part);
                }
                else if (evaluation is IDatumLine datumLine )
                {
                    // For datum lines and points, evaluation is the selected object because of the
                    // reassignment at the top of the loop.
                    datumLines.Add(datumLine);
                }
                else if (evaluation is IDatumPoint datumPoint )
                {
                    datumPoints.Add(datumPoint);
                }
                else if (evaluation is ISpotWeld spotWeld)
                {
                    spotWelds.Add(spotWeld);
                }
                else if (evaluation is IWeldObject weldObject)
                {
                    weldObjects.Add(weldObject);
                }
                else if (evaluation is IWeldPoint weldPoint)
                {
                    weldPoints.Add(weldPoint);
                }
                else if (evaluation.GetParentOrSelf<IDatumTargetPoint>() is { } datumTargetPoint )
                {
                    datumTargetPoints.Add(datumTargetPoint);
                }
                else if (evaluation.GetParentOrSelf<IBrokenViewCutHandle>() is { } cutHandle )
                {
                    brokenViewCutHandles.Add(cutHandle);
                }
                else if (evaluation.GetParentOrSelf<IDatumTargetCircle>() is { } datumTargetCircle )
                {
                    datumTargetCircles.Add(datumTargetCircle);
                }
                else if (evaluation.GetParentOrSelf<IDatumTargetLine>() is { } datumTargetLine )
                {
                    datumTargetLines.Add(datumTargetLine);
                }
                else if (evaluation is ICarGridPresentationExtentsHandle extentsHandle )
                {
                    // An extents handle adds the car grid presentation it belongs to.
                    carGridPresentations.Add(extentsHandle.Parent);
                }
                else if (evaluation.GetParentOrSelf<IBlockInstance>() is { } blockInstance )
                {
                    blockInstances.Add(blockInstance);
                }
                else if (evaluation.GetParentOrSelf<IDatumCallout>() is { } datumCallout )
                {
                    datumCallouts.Add(datumCallout);
                }
                else if (evaluation.GetParentOrSelf<IBlock>() is { } block )
                {
                    blocks.Add(block);
                }
                else if (evaluation.GetParentOrSelf<IPlanarCrossSection>() is { } crossSection )
                {
                    planarCrossSections.Add(crossSection);
                }
                else if (CarGridHelper.TryGetCrossSectionArrowsFromEvaluation(CarGridHelper.ExtractArrowsFromArrows, evaluation, out ICollection<ICrossSectionArrow> crossSectionArrows2) &&
                        (CarGridHelper.HasAtLeastOneArrowWithCarGridDescriptionReference(crossSectionArrows2) || CarGridHelper.IsAtLeastOneArrowSuitableForCarGridDescription(crossSectionArrows2)) )
                {
                    // This branch is reached only if the try-call succeeds and the returned
                    // collection passes either car-grid check; otherwise the item goes on to the
                    // IDatum test and beyond. Every arrow returned by the call is added, not only
                    // the ones that met a check.
                    crossSectionArrows.AddRange(crossSectionArrows2);
                }
                else if (evaluation is IDatum)
                {
                    // The selected object is stored, converted with as, while the test itself was
                    // made on evaluation.
                    datumPlanes.Add(evaluation2 as IDatum);
                }
                else if (evaluation is IRefImage refImage)
                {
                    refImages.Add(refImage);
                }
                else if (evaluation is ICrossSectionBodyIntersection crossSectionBodyIntersection)
                {
                    bodyIntersections.Add(crossSectionBodyIntersection);
                }
                else if (evaluation.GetParentOrSelf<IBrokenOutBoundaryHandle>() is {} brokenOut )
                {
                    // Like the parent lookups above, this stores the object that GetParentOrSelf
                    // returns.
                    brokenOutHandles.Add(brokenOut);
                }
                else if (evaluation is ISurfaceFinish surfaceFinish)
                {
                    surfaceFinishes.Add(surfaceFinish);
                }
                else if (evaluation is IEdgePoint edgePoint)
                {
                    edgePointPresentations.Add(edgePoint);
                }
                else if (evaluation is IBeam beam)
                {
                    beamPresentations.Add(beam);
                }
                else if (evaluation2 is ISheetMetalJunction bend)
                {
                    // Sheet-metal features are tested on the selected object. Junctions are
                    // collected here and later passed to the bend proxy.
                    sheetMetalJunction.Add(bend);
                }
                else if (evaluation2 is ISheetMetalBendRelief bendRelief)
                {
                    sheetMetalBendRelief.Add(bendRelief);
                }
                else if (evaluation2 is ISheetMetalCornerRelief cornerRelief)
                {
                    sheetMetalCornerRelief.Add(cornerRelief);
                }
                else if (evaluation2 is ISheetMetalForm form)
                {
                    sheetMetalForms.Add(form);
                }
                else if (evaluation2 is ISheetMetalNotch notch)
                {
                    sheetMetalNotches.Add(notch);
                }
                else if (evaluation2 is ISheetMetalBead bead)
                {
                    sheetMetalBeads.Add(bead);
                }                
                else if (evaluation2 is ISheetMetalHem hem)
                {
                    sheetMetalHems.Add(hem);
                }
                else if (evaluation2 is ISheetMetalGusset gusset)
                {
                    sheetMetalGussets.Add(gusset);
                }
                else if (evaluation2 is ISheetMetalJoggle joggle)
                {
                    sheetMetalJoggles.Add(joggle);
                }
                else if (evaluation2 is ISheetMetalTab tab)
                {
                    sheetMetalTabs.Add(tab);
                }
                else if (evaluation2 is ISheetMetalHinge hinge)
                {
                    sheetMetalHinges.Add(hinge);
                }
                else if (evaluation2 is ISheetMetalMarker marker)
                {
                    sheetMetalMarkers.Add(marker);
                }
                else if (evaluation2 is ISheetMetalPanelBend panelBend)
                {
                    sheetMetalPanelBends.Add(panelBend);
                }
                else if (evaluation2 is IMatingCondition mateCondition)
                {
                    // Mating conditions, custom objects and patterns are only checked once every
                    // geometric, annotation and sheet-metal test has failed.
                    matingConditions.Add(mateCondition);
                }
                else if (evaluation2 is ICustomObject customProxy)
                {
                    customObjects.Add(customProxy);
                }
                else if (evaluation2 is IPattern pattern)
                {
                    patterns.Add(pattern);
                }
                else if (evaluation2 is IEvaluationPattern evalPattern)
                {
                    evalPatterns.Add(evalPattern);
                }
                else if (evaluation2 is IClipView clipView)
                {
                    clipViews.Add(clipView);
                }
                else if (evaluation2 is IBarcodeLabel label)
                {
                    barcodeLabels.Add(label);
                }
                else if (evaluation2 is IAnalysisMeshAspect aspect)
                {
                    // The analysis-mesh, boundary-condition, reference-frame and traceline tests
                    // come last, so they apply only to objects that no earlier branch claimed.
                    analysisMeshes.Add(aspect);
                }
                else if (evaluation2 is IBlocking blocking)
                {
                    blockings.Add(blocking);
                }
                else if (evaluation2 is IAnalysisMeshEdgeControl edgeControl)
                {
                    analysisMeshEdgeControls.Add(edgeControl);
                }
                else if (evaluation2 is IAnalysisMeshFaceControl faceControl)
                {
                    analysisMeshFaceControls.Add(faceControl);
                }
                else if (evaluation2 is IAnalysisMeshFaceStyleControl faceStyleControl)
                {
                    analysisMeshFaceStyleControls.Add(faceStyleControl);
                }
                else if (evaluation2 is IAnalysisMeshBoundaryLayersControl layersControl)
                {
                    analysisMeshBoundaryLayerControls.Add(layersControl);
                }
                else if (evaluation2 is INominalBoundaryCondition boundaryCondition)
                {
                    boundaryConditions.Add(boundaryCondition);
                }
                else if (evaluation2 is IDatumReferenceFrameEval datumReferenceFrame)
                {
                    datumReferenceFrames.Add(datumReferenceFrame);
                }
                else if (evaluation2 is ITraceline traceline)
                {
                    bodyTracelines.Add(traceline);
                }
            }
            // This is true only when leaders and dimension presentations are both present. For
            // example, one leader plus one dimension handle gives counts of 1 and 1, so the flag
            // is true. Both proxies get the same flag, and notes do not count toward it.
            var multiLeaderSelection = leaders.Count > 0 && dimensionPresentations.Count > 0;
            if (leaders.Count > 0)
            {
                // Leaders come first in the result, then dimensions, then notes. The remaining
                // proxies follow the order of this block, not the order of the tests in the loop.
                proxies.Add(new LeaderPropertiesProxy(leaders.ToArray(), multiLeaderSelection));
            }
            if (dimensionPresentations.Count > 0)
            {
                proxies.Add(new DimensionPropertiesProxy(dimensionPresentations.ToArray(), multiLeaderSelection));
            }
            if (notes.Count > 0)
            {
                proxies.Add(new NotePropertiesProxy(notes.ToArray()));
            }
            if (partEvaluations.Count > 0)
            {
                proxies.Add(new PartComponentPropertiesProxy(partEvaluations.ToArray()));
            }
            if (nominalThreads.Count > 0)
            {
                proxies.Add(new NominalThreadPropertiesProxy(nominalThreads.ToArray()));
            }
            if (nominalBodies.Count > 0)
            {
                proxies.Add(new NominalBodyPropertiesProxy(nominalBodies.ToArray()));
            }
            if (nominalEdges.Count > 0)
            {
                // Only the edge, face, sheet-metal and mating-condition proxies are given
                // window.Session.
                proxies.Add(new NominalEdgePropertiesProxy(window.Session, nominalEdges.ToArray()));
            }
            if (nominalFaces.Count > 0)
            {
                // hasAdditionalFaces is true when bodies are in the same selection. This proxy and
                // the mating-condition proxy receive the bucket's List rather than the result of
                // ToArray().
                proxies.Add(new NominalFacePropertiesProxy(window.Session, nominalFaces.List, hasAdditionalFaces: nominalBodies.Count > 0));
            }
            if (sketchCurves.Count > 0)
            {
                proxies.Add(new SketchCurvePropertiesProxy(sketchCurves.ToArray()));
            }
            if (curvePoints.Count > 0)
            {
                proxies.Add(new CurvePointPropertiesProxy(curvePoints.ToArray()));
            }
            if (penStrokes.Count > 0)
            {
                proxies.Add(new PenStrokePropertiesProxy(penStrokes.ToArray()));
            }
            if (drawingViews.Count > 0)
            {
                proxies.Add(new ExistingDrawingViewPropertiesProxy(drawingViews.ToArray()));
            }
            if (datumLines.Count > 0)
            {
                proxies.Add(new DatumLinePropertiesProxy(datumLines.ToArray()));
            }
            if (datumPoints.Count > 0)
            {
                proxies.Add(new DatumPointPropertiesProxy(datumPoints.ToArray()));
            }
            if (brokenViewCutHandles.Count > 0)
            {
                proxies.Add(new BrokenViewCutHandlePropertiesProxy(brokenViewCutHandles.ToArray()));
            }
            if (datumTargetPoints.Count > 0)
            {
                proxies.Add(new DatumTargetPointPropertiesProxy(datumTargetPoints.ToArray()));
            }
            if (datumTargetCircles.Count > 0)
            {
                proxies.Add(new DatumTargetCirclePropertiesProxy(datumTargetCircles.ToArray()));
            }
            if (datumTargetLines.Count > 0)
            {
                proxies.Add(new DatumTargetLinePropertiesProxy(datumTargetLines.ToArray()));
            }
            if (spotWelds.Count > 0)
            {
                proxies.Add(new SpotWeldPropertiesProxy(spotWelds.ToArray()));
            }
            if (weldObjects.Count > 0)
            {
                proxies.Add(new WeldPropertiesProxy(weldObjects.ToArray()));
            }
            if (weldPoints.Count > 0)
            {
                proxies.Add(new WeldPointPropertiesProxy(weldPoints.ToArray(),true));
            }
            if (carGridPresentations.Count > 0)
            {
                proxies.Add(new CarGridPropertiesProxy(carGridPresentations.ToArray()));
            }
            if (blockInstances.Count > 0)
            {
                proxies.Add(new BlockInstancePropertiesProxy(blockInstances.ToArray()));
            }
            if (datumCallouts.Count > 0)
            {
                proxies.Add(new DatumCalloutPropertiesProxy(datumCallouts.ToArray()));
            }
            if (blocks.Count > 0)
            {
                proxies.Add(new BlockPropertiesProxy(blocks.ToArray()));
            }
            if (planarCrossSections.Count > 0)
            {
                proxies.Add(new PlanarCrossSectionPropertiesProxy(planarCrossSections.ToArray()));
            }
            // Cross-section arrows get a proxy only under an engineer license. Without it, the
            // arrows collected in the loop produce no proxy at all.
            if (crossSectionArrows.Count > 0 && License.Instance.IsEngineer)
            {
                proxies.Add(new CrossSectionArrowPropertiesProxy(crossSectionArrows.ToArray()));
            }
            if (datumPlanes.Count > 0)
            {
                proxies.Add(new DatumPlanePropertiesProxy(datumPlanes.ToArray()));
            }
            if (refImages.Count > 0)
            {
                // Reference images are passed through AsReadOnly instead of ToArray.
                proxies.Add(new RefImagePropertiesProxy(refImages.AsReadOnly()));
            }
            if (bodyIntersections.Count > 0)
            {
                proxies.Add(new BodyIntersectionPropertyProxy(bodyIntersections.ToArray()));
            }
            if (brokenOutHandles.Count > 0)
            {
                proxies.Add(new BrokenOutBoundaryHandlePropertiesProxy(brokenOutHandles.ToArray()));
            }
            if (surfaceFinishes.Count > 0)
            {
                proxies.Add(new SurfaceFinishPropertiesProxy(surfaceFinishes.ToArray()));
            }
            if (edgePointPresentations.Count > 0)
            {
                proxies.Add(new EdgePointPropertiesProxy(edgePointPresentations.ToArray()));
            }
            if (beamPresentations.Count > 0)
            {
                proxies.Add(new BeamPropertiesProxy(beamPresentations.ToArray()));
            }
            if (sheetMetalJunction.Count > 0)
            {
                proxies.Add(new SheetMetalBendPropertiesProxy(window.Session, sheetMetalJunction.ToArray()));
            }
            if (sheetMetalBendRelief.Count > 0)
            {
                proxies.Add(new SheetMetalBendReliefPropertiesProxy(window.Session, sheetMetalBendRelief.ToArray()));
            }
            if (sheetMetalCornerRelief.Count > 0)
            {
                proxies.Add(new SheetMetalCornerReliefPropertiesProxy(window.Session, sheetMetalCornerRelief.ToArray()));
            }
            if (sheetMetalForms.Count > 0)
            {
                proxies.Add(new SheetMetalFormPropertiesProxy(window.Session, sheetMetalForms.ToArray()));
            }
            if (sheetMetalNotches.Count > 0)
            {
                proxies.Add(new SheetMetalNotchPropertiesProxy(window.Session, sheetMetalNotches.ToArray()));
            }
            if (sheetMetalBeads.Count > 0)
            {
                proxies.Add(new SheetMetalBeadPropertiesProxy(window.Session, sheetMetalBeads.ToArray()));
            }
            if (sheetMetalHems.Count > 0)
            {
                proxies.Add(new SheetMetalHemPropertiesProxy(window.Session, sheetMetalHems.ToArray()));
            }
            if (sheetMetalGussets.Count > 0)
            {
                proxies.Add(new SheetMetalGussetPropertiesProxy(window.Session, sheetMetalGussets.ToArray()));
            }
            if (sheetMetalJoggles.Count > 0)
            {
                proxies.Add(new SheetMetalJogglePropertiesProxy(window.Session, sheetMetalJoggles.ToArray()));
            }
            if (sheetMetalTabs.Count > 0)
            {
                proxies.Add(new SheetMetalTabPropertiesProxy(window.Session, sheetMetalTabs.ToArray()));
            }
            if (sheetMetalHinges.Count > 0)
            {
                proxies.Add(new SheetMetalHingePropertiesProxy(window.Session, sheetMetalHinges.ToArray()));
            }
            if (sheetMetalMarkers.Count > 0)
            {
                proxies.Add(new SheetMetalMarkerPropertiesProxy(window.Session, sheetMetalMarkers.ToArray()));
            }
            if (sheetMetalPanelBends.Count > 0)
            {
                proxies.Add(new SheetMetalPanelBendPropertiesProxy(window.Session, sheetMetalPanelBends.ToArray()));
            }
            if (matingConditions.Count > 0)
            {
                proxies.Add(new MatingConditionPropertiesProxy(window.Session, matingConditions.List));
            }
            if (customObjects.Count > 0)
            {
                proxies.Add(new CustomObjectPropertiesProxy(customObjects.ToArray()));
            }
            if (patterns.Count > 0)
            {
                proxies.Add(new PatternPropertiesProxy(patterns.ToArray()));
            }
            if (evalPatterns.Count > 0)
            {
                proxies.Add(new EvalPatternPropertiesProxy(evalPatterns.ToArray()));
            }
            if (clipViews.Count > 0)
            {
                proxies.Add(new ClipViewSpherePropertiesProxy(clipViews.ToArray(), false));
            }
            if (barcodeLabels.Count > 0)
            {
                proxies.Add(new BarcodeLabelPropertiesProxy(barcodeLabels.ToArray()));
            }
            // Mesh bodies and mesh points are tested early in the loop, but their proxies come
            // near the end of the array.
            if (meshBodies.Count > 0)
            {
                proxies.Add(new MeshBodyPropertiesProxy(meshBodies.ToArray()));
            }
            if (meshPoints.Count > 0)
            {
                proxies.Add(new MeshPointPropertiesProxy(meshPoints.ToArray()));
            }
            if (analysisMeshes.Count > 0)
            {
                proxies.Add(new AnalysisMeshPropertiesProxy(analysisMeshes.ToArray()));
            }
            if (blockings.Count > 0)
            {
                proxies.Add(new BlockingPropertiesProxy(blockings.ToArray()));
            }
            if (analysisMeshEdgeControls.Count > 0)
            {
                proxies.Add(new AnalysisMeshEdgeControlPropertiesProxy(analysisMeshEdgeControls.ToArray()));
            }
            if (analysisMeshFaceControls.Count > 0)
            {
                proxies.Add(new AnalysisMeshFaceControlPropertiesProxy(analysisMeshFaceControls.ToArray()));
            }
            if (analysisMeshFaceStyleControls.Count > 0)
            {
                proxies.Add(new AnalysisMeshFaceStyleControlPropertiesProxy(analysisMeshFaceStyleControls.ToArray()));
            }
            if (analysisMeshBoundaryLayerControls.Count > 0)
            {
                proxies.Add(new AnalysisMeshBoundaryLayersControlPropertiesProxy(analysisMeshBoundaryLayerControls.ToArray()));
            }
            if (datumReferenceFrames.Count > 0)
            {
                proxies.Add(new DatumReferenceFramePropertiesProxy(datumReferenceFrames.ToArray()));
            }
            if (bodyTracelines.Count > 0)
            {
                proxies.Add(new TracelinePropertiesProxy(bodyTracelines.ToArray()));
            }

            // The out parameter receives the List of a new LazyList, and this method adds nothing
            // to it.
            commonProxies = new LazyList<ICommonProperties>().List;
            // When nothing in the selection matched a bucket that has a proxy, no Add call was
            // made on proxies before this conversion.
            return proxies.ToArray();
        }
    }
}
