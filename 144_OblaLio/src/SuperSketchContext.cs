/*
 * Holds the session-wide switches and helpers for sketching in a window's section plane. The two
 * option presets set every switch together, and most switch getters return a fixed value whenever
 * IncubatorOptions.ForceLatestSuperSketcher is on. SubscribeSolveEvents attaches handlers to the
 * session's command events for a provider. Before a top-level command, a handler records an
 * evaluate undo action. After an inner command completes, another re-homes orphaned curves,
 * evaluates and may execute a Solve modification command. The dimension helpers compute scale,
 * view-aligned frames and anchor points, and build presentations from sketch dimension proxies;
 * the window helpers take a scene's host window, else a window argument, else the active window.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Shapes;
using OblaLio.Api.V20.Extensibility;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class SuperSketchContext : ISuperSketchContext
    {
        public SuperSketchContext()
        {
            // Points the base data manager's Manager at the concrete DCMDataManager singleton, so
            // later calls made through DCMDataManagerBase.Instance reach it once a context has
            // been built.
            DCMDataManagerBase.Instance.Manager = DCMDataManager.Instance;
        }

        /// <summary>
        /// Scene that GetDimensionScale and GetDimensionViewAlignedFrame use in place of the active
        /// window's view; it is only assigned through DimensionScaleScene, which keeps it in step
        /// with the cached box.
        /// </summary>
        private GraphicsScene _dimensionScaleScene;
        /// <summary>
        /// Snapshot of the scene's GridExtent taken when the scene is assigned and not refreshed
        /// afterwards; null when no scene is set, which makes the box term of GetDimensionScale
        /// zero.
        /// </summary>
        private BoxUV? _cachedSceneBox;
        private bool _shouldCreateDCMDimFromUIDim;

        private const bool _shouldOverrideSmallPerpendicularSnapCurrent = true;
        /// <summary>
        /// Fields like this one are read through properties whose getters return a fixed value
        /// while IncubatorOptions.ForceLatestSuperSketcher is on, so a stored value only shows once
        /// that option is off.
        /// </summary>
        private bool _shouldOverrideSmallPerpendicularSnap;

        private const bool _shouldSuperSketchAlwaysHorizSnapCurrent = true;
        private bool _shouldSuperSketchAlwaysHorizSnap;

        private const bool _shouldSuperSketchPurgeNonLayoutOn3DCurrent = true;
        private bool _shouldSuperSketchPurgeNonLayoutOn3D;

        private bool _shouldCreateSheetMetalSketch;

        private const bool _shouldSuperSketchTargetAnchorNewFilterCurrent = true;
        private bool _shouldSuperSketchTargetAnchorNewFilter;

        private const bool _shouldSuperSketchBlockUIDimsCurrent = true;
        private bool _shouldSuperSketchBlockUIDims;

        private const bool _shouldSSDimensionEditOnDeselectCurrent = false;
        private bool _shouldSSDimensionEditOnDeselect;

        private const bool _shouldSuperSketchSelectionOrderNewFilterCurrent = true;
        private bool _shouldSuperSketchSelectionOrderNewFilter;

        private const bool _shouldRenderSuperSketchAxesCurrent = true;
        private bool _shouldRenderSuperSketchAxes;

        private const bool _shouldRenderSuperSketchAxesUnitAdjustedCurrent = true;
        private bool _shouldRenderSuperSketchAxesUnitAdjusted;

        private const bool _shouldRenderSuperSketchAxesPartAdjustedCurrent = true;
        private bool _shouldRenderSuperSketchAxesPartAdjusted;

        private bool _shouldSuperSketchSpecialDatumDragVis;

        private const bool _shouldSuperSketchDimensionFilterCurrent = true;
        private bool _shouldSuperSketchDimensionFilter;

        private bool _shouldSuperSketchCreateLayout;

        private const bool _shouldSuperSketchResizeDimensionsCurrent = true;
        private bool _shouldSuperSketchResizeDimensions;

        private const bool _shouldSuperSketchRotateDimensionsCurrent = true;
        private bool _shouldSuperSketchRotateDimensions;

        private const bool _shouldSuperSketchApplyChangesOnCompleteSolveCurrent = true;
        private bool _shouldSuperSketchApplyChangesOnCompleteSolve;

        /// <summary>
        /// Starts true, unlike the other switches, and neither option preset changes it.
        /// </summary>
        private bool _shouldSolidifyOnPurge = true;
        private bool _isOpeningOldSuperSketchFile;

        private const bool _shouldSuperSketchNotRecordToolSelectionValidationCurrent = true;
        private bool _shouldSuperSketchNotRecordToolSelectionValidation;

        /// <summary>
        /// Mapping between evaluation monikers, stored and returned as given; it stays null until a
        /// caller assigns one.
        /// </summary>
        private IDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>> _pasteConstraintHelperDictionary;

        private bool _isDimensionBeingOnEdit;
        private bool _isDimensionNameOnEdit;

        /// <summary>
        /// Turns the feature off as a set: the license switch, AdvSketching and each preset switch
        /// go false, except ShouldSSDimensionEditOnDeselect, which goes true. The three
        /// axis-rendering setters each refresh the active window's scenes, so this call redraws the
        /// window several times. Switches with forced getters keep reporting the forced value.
        /// </summary>
        public void SetDefaultOptions()
        {
            License.Instance.IsSuperSketcherEnabled = false;
            UserSettings.Default.AdvSketching = false;
            ShouldRenderSuperSketchAxes = false;
            ShouldRenderSuperSketchAxesUnitAdjusted = false;
            ShouldSuperSketchDimensionFilter = false;
            ShouldSuperSketchTargetAnchorNewFilter = false;
            ShouldSuperSketchSelectionOrderNewFilter = false;
            ShouldSuperSketchBlockUIDims = false;
            ShouldSSDimensionEditOnDeselect = true;
            ShouldOverrideSmallPerpendicularSnap = false;
            ShouldSuperSketchResizeDimensions = false;
            ShouldSuperSketchRotateDimensions = false;
            ShouldSuperSketchNotRecordToolSelectionValidation = false;
            ShouldSuperSketchApplyChangesOnCompleteSolve = false;
            ShouldRenderSuperSketchAxesPartAdjusted = false;
            ShouldSuperSketchAlwaysHorizSnap = false;
            ShouldSuperSketchPurgeNonLayoutOn3D = false;
            RemoveInteriorFacesOnSketchExit = false;
        }

        /// <summary>
        /// A false wasInBeta simply applies SetDefaultOptions. Otherwise every switch gets the
        /// opposite of its default. AdvSketching is turned on only when License.Instance.IsTorbeFen
        /// is false; otherwise it keeps its current value.
        /// </summary>
        public void SetCurrentVersionOptions(bool wasInBeta)
        {
            if (!wasInBeta)
            {
                SetDefaultOptions();
                return;
            }

            if (!License.Instance.IsTorbeFen)
            {
                UserSettings.Default.AdvSketching = true;
            }

            License.Instance.IsSuperSketcherEnabled = true;
            ShouldRenderSuperSketchAxes = true;
            ShouldRenderSuperSketchAxesUnitAdjusted = true;
            ShouldSuperSketchDimensionFilter = true;
            ShouldSuperSketchTargetAnchorNewFilter = true;
            ShouldSuperSketchSelectionOrderNewFilter = true;
            ShouldSuperSketchBlockUIDims = true;
            ShouldSSDimensionEditOnDeselect = false;
            ShouldOverrideSmallPerpendicularSnap = true;
            ShouldSuperSketchResizeDimensions = true;
            ShouldSuperSketchRotateDimensions = true;
            ShouldSuperSketchNotRecordToolSelectionValidation = true;
            ShouldSuperSketchApplyChangesOnCompleteSolve = true;
            ShouldRenderSuperSketchAxesPartAdjusted = true;
            ShouldSuperSketchAlwaysHorizSnap = true;
            ShouldSuperSketchPurgeNonLayoutOn3D = true;
            RemoveInteriorFacesOnSketchExit = true;
        }

        /// <summary>
        /// Static, so one guard covers every provider. While it is set, any completion raised
        /// during the solve, including one from the modification command executed inside it,
        /// returns at once instead of solving again.
        /// </summary>
        private static Flag isSolvingOnComplete = new Flag(false);

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the nesting test only applies outside scripts:
        /// with no script running, only completions at nesting level 1 get through; while a script
        /// runs, any level passes. Rolling undo or redo and commands marked ISkipDCMSolveCommand
        /// are always skipped, as is a provider whose document is gone or removed.
        /// </summary>
        private static void OnCompleteCommandSolveEvent(IDCMProviderProxyBase providerBase, ICommand completedCommand)
        {
            if (isSolvingOnComplete || UndoManagerBase.Instance.IsRolling || Session.Current.NestingLevel != 1 && !ScriptHelper.IsScriptRunning || completedCommand is ISkipDCMSolveCommand)
            {
                return;
            }

            var provider = (IDCMProviderProxy) providerBase;
            var document = provider.Document;
            if (document == null || document.IsRemoved)
            {
                return;
            }

            // Shadow data from dragging is cleared, and the document is updated if needed, before
            // the datum is resolved, so resolution and the solve work on current state.
            DCMDataManagerBase.Instance.ClearAllShadowDataOnDragEnd(document);
            var context = DocManager.GetEvalContext(document);

            if (document.NeedsUpdate)
            {
                document.Update();
            }

            var datum = provider.Datum.Resolve(context);

            // Only a live datum whose provider has NeedsSolve set is processed; otherwise nothing,
            // not even the warning-balloon check, runs.
            if (NominalHelper.IsAlive(datum) && provider.NeedsSolve)
            {
                // Curves whose proxy on this datum is no longer alive are moved into a sketch
                // demanded on the datum's parent part for the same plane and kind (drafting or
                // model). The sketch is demanded only once per container, on the first orphan
                // found.
                foreach (var curveContainer in datum.GetChildren<IDCMSketchCurveContainer>())
                {
                    ISketchCurveContainer previousSketch = null;

                    // Captured before curves are moved out, because reparenting shrinks
                    // SketchCurves; a container that started empty is never deleted here, and none
                    // is deleted while the feature track regenerates.
                    var hasCurves = curveContainer.SketchCurves.Any();
                    foreach (var curve in curveContainer.SketchCurves)
                    {
                        if (!NominalHelper.IsAlive(curve.CurveProxy(datum)))
                        {
                            if (previousSketch == null)
                            {
                                previousSketch = SketchHelper.DemandSketch((IPart) datum.Parent, curveContainer.Plane, curveContainer.IsDraftingSketch ? SketchCurveContainerType.DraftingSketch : SketchCurveContainerType.ModelSketch);
                            }

                            curve.Parent = previousSketch;
                        }
                    }

                    if (hasCurves && !curveContainer.SketchCurves.Any() && !Session.Current.ScriptingContext.IsFeatureTrackRegenerating)
                    {
                        curveContainer.Delete();
                    }
                }


                // The guard stays set across evaluation, command execution and the balloon check,
                // and is reset when the using block ends, even on an exception.
                using (new SetFlag(isSolvingOnComplete, true))
                {
                    provider.Evaluate();
                    // The second argument is the negation of the apply switch, so the table is
                    // requested one way when changes are applied by command and the other way when
                    // they are not.
                    var modifiedCurveTable = DCMSketchCurveProxyHelper.GetModifiedCurveTable(provider, !Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchApplyChangesOnCompleteSolve, false);
                    // A Solve command runs only when applying is on and something changed; it uses
                    // the root context of the first window showing this document or a document
                    // related to it. NeedsSolve is cleared only on this path; otherwise the
                    // CommandCompleted handler clears it later.
                    if (Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchApplyChangesOnCompleteSolve && modifiedCurveTable.Any())
                    {
                        var modifiedCommand = new SketchCurveModificationCommand(
                            InteractionWindow.AllWindows.FirstOrDefault(p => p.Document.Equals(document) || p.Document.Relationships.Any(q => q.Target.Equals(document))).RootContext,
                            "solve",
                            SketchCommandType.Solve,
                            false,
                            modifiedCurveTable,
                            null);

                        Session.Current.ExecuteCommand(modifiedCommand);
                        provider.NeedsSolve = false;
                    }

                    DCMConstraintHelper.CheckForWarningBalloons(datum);
                }
            }
        }

        /// <summary>
        /// Runs before a command executes or applies. Without a script it acts only at nesting
        /// level 0, where the completion hook wants level 1. It appends a DCMEvaluateUndoAction for
        /// the live datum to the current undo record; rolling undo, skip-marked current commands
        /// and removed documents add nothing.
        /// </summary>
        private static void OnStartCommandSolveEvent(IDCMProviderProxyBase providerBase)
        {
            if (UndoManagerBase.Instance.IsRolling || Session.Current.NestingLevel != 0 && !ScriptHelper.IsScriptRunning || Session.Current.CurrentCommand is ISkipDCMSolveCommand)
            {
                return;
            }

            var provider = (IDCMProviderProxy) providerBase;
            var document = provider.Document;
            if (document == null || document.IsRemoved)
            {
                return;
            }

            var context = DocManager.GetEvalContext(document);
            var datum = provider.Datum.Resolve(context);
            if (NominalHelper.IsAlive(datum))
            {
                UndoManagerBase.Instance.AddUndoAction(new DCMEvaluateUndoAction(datum, false), UndoActionType.Append);
            }
        }

        /// <summary>
        /// Each call adds four lambda handlers that capture the provider and are never removed, so
        /// subscribing the same provider twice runs each hook twice per command.
        /// </summary>
        public void SubscribeSolveEvents(IDCMProviderProxyBase provider)
        {
            Session.Current.BeforeExecuteCommand += (sender, args) => OnStartCommandSolveEvent(provider);
            Session.Current.BeforeApplyCommand += (sender, args) => OnStartCommandSolveEvent(provider);

            Session.Current.InnerCommandCompleted += (sender, args) => OnCompleteCommandSolveEvent(provider, args.CompletedCommand);
            // Clears NeedsSolve when an outer command finishes, whether or not the inner
            // completion applied the changes.
            Session.Current.CommandCompleted += (s, a) => ((IDCMProviderProxy) provider).NeedsSolve = false;
        }
 
        /// <summary>
        /// Finds the dimension master's parent datum and its active sketch container. With resizing
        /// off it returns the datum's own plane. Otherwise, if the current part is an occurrence of
        /// the sketch's part, the presentation and container are mapped to that occurrence and
        /// fromSketch becomes the inverse of TransformFromMaster. A sketch in any other non-root
        /// part returns its container plane unaligned. The root-part case keeps the identity
        /// transform.
        /// </summary>
        public IPlane GetDimensionViewAlignedFrame(IEvaluation dim)
        {
            var dimMaster = dim.Master() as IDimensionPresentation;
            var dcmPlane = dimMaster?.Parent as IDatum;
            var curveContainer = dcmPlane?.GetChildren<IDCMSketchCurveContainer>().FirstOrDefault(p => p.ActiveSketch);

            if (!ShouldSuperSketchResizeDimensions)
            {
                return dcmPlane.Plane;
            }

            var view = DimensionScaleScene as GraphicsScene ?? InteractionWindow.ActiveWindow.ActiveView;
            var currentPart = CurrentPartHelper.GetCurrentPart(view.HostWindow);
            var rootPart = CurrentPartHelper.GetRootPart(view.HostWindow);
            var parentPart = dcmPlane?.Parent as IPart;

            var fromSketch = Matrix.Identity;
            if (view == null || parentPart == null || curveContainer == null)
            {
                return Plane.PlaneXY;
            }

            // if the sketch is in a part which is master of the current part then we need
            // to update the view, curveContainer, and fromSketch matrix to be in the
            // current parts occurrences space.
            var partOcc = currentPart as IPartOcc;
            if (partOcc != null && partOcc.Master.Equals(parentPart))
            {
                dimMaster = partOcc.GetEquivalentOccurrence<IDimensionPresentation>(dimMaster);
                curveContainer = partOcc.GetEquivalentOccurrence<IDCMSketchCurveContainer>(curveContainer);
                fromSketch = partOcc.TransformFromMaster.Inverse;
            }
            else if (!parentPart.Equals(rootPart))
            {
                return curveContainer.Plane;
            }

            // TryGetOrientedPlane turns the container plane to face the view's projection; when it
            // yields nothing, the plain container plane is returned without the occurrence
            // transform.
            var viewAlignedPlane = Annotations.Annotation.TryGetOrientedPlane(curveContainer.Plane, view.Projection, false);
            return viewAlignedPlane?.CreateTransformedCopy(fromSketch) ?? curveContainer.Plane;
        }

        /// <summary>
        /// Non-presentations get 1. With resizing off, the scale of the effective
        /// ScaledDetailSettings is used, or 1 if there are none. With resizing on, the result is
        /// the larger of 1/(5·field of view) and 1/(5·largest grid span). For example, a field of
        /// view of 2 and spans of 10 and 4 give 0.1 against 0.02, so 0.1.
        /// </summary>
        public double GetDimensionScale(IEvaluation dim)
        {
            var dimPresentation = dim as IDimensionPresentation;
            var view = DimensionScaleScene as GraphicsScene ?? InteractionWindow.ActiveWindow.ActiveView;

            if (dimPresentation == null)
            {
                return 1;
            }

            if (!ShouldSuperSketchResizeDimensions)
            {
                return (DetailSettingsHelper.GetEffectiveDetailSettingsEval(dimPresentation.Master()) as ScaledDetailSettings)?.Scale ?? 1;
            }

            var divisor = 5;
            var scaleFromFov = 1 / (divisor * view.HorizontalFieldOfView);
            var scaleFromBox = _cachedSceneBox.HasValue ? 1 / (divisor * Math.Max(_cachedSceneBox.Value.IntervalU.Span, _cachedSceneBox.Value.IntervalV.Span)) : 0;
            return Math.Max(scaleFromFov, scaleFromBox);
        }

        /// <summary>
        /// Only a GraphicsScene is kept, and its GridExtent is cached at the same moment; null or
        /// any other object clears both the scene and the cached box.
        /// </summary>
        public Object DimensionScaleScene
        {
            get => _dimensionScaleScene;
            set
            {
                if (value is GraphicsScene newscene)
                {
                    _dimensionScaleScene = newscene;
                    _cachedSceneBox = newscene.GridExtent;
                }
                // This should only be true if value is null, but we're being safe.
                else if(value is null)
                {
                    _dimensionScaleScene = null;
                    _cachedSceneBox = null;
                }
                else // value isn't a scene type we expect, so bail
                {
                    _dimensionScaleScene = null;
                    _cachedSceneBox = null;
                }
            }
        }

        /// <summary>
        /// Every out value starts null and is filled only as far as the dimension kind allows, so a
        /// false result may still leave the text and line positions set. Length, radial, diameter
        /// and arc-length kinds are tested before IPlanarDimension, so a dimension that is both
        /// takes the first branch and gets no pick points. Any kind not listed returns false.
        /// </summary>
        public bool TryGetPointsFromDimension(IEvaluation dimEval, out Point3D? dimTextPosition, out Point3D? dimLinePosition, out Point3D? pick1, out Point3D? pick2)
        {
            dimTextPosition = null;
            dimLinePosition = null;
            pick1 = null;
            pick2 = null;

            var geometry = dimEval as IDimensionPresentation;
            var dimension = geometry?.Dimension;

            if (dimension == null)
            {
                return false;
            }

            // First() requires the presentation to have at least one note; the text position
            // starts as that note's frame origin.
            var textframe = geometry.Notes.First();
            dimTextPosition = textframe.Frame.Origin;
            dimLinePosition = geometry.TextPosition;

            if (dimension is ILengthDimension || dimension is IRadialDimension || dimension is IDiameterDimension || dimension is IArcLengthDimension)
            {
                return true;
            }
            else if (dimension is IPlanarDimension)
            {
                // For planar dimensions, the pick points are the origins of the two extension
                // lines. The text position is replaced by the midpoint between the midpoints of
                // the note's attachment curves 0 and 2, which requires at least three attachment
                // curves.
                var linearDimensionGeometry = geometry.CalculateGeometry() as ILinearDimensionGeometry;
                var line1 = linearDimensionGeometry?.GetExtensionLine(0);
                var line2 = linearDimensionGeometry?.GetExtensionLine(1);

                if (line1 == null || line2 == null)
                {
                    return false;
                }

                pick1 = line1.Origin;
                pick2 = line2.Origin;

                dimTextPosition = Point3D.GetMidPoint(geometry.Notes.First().AttachmentCurves[0].MidPoint, geometry.Notes.First().AttachmentCurves[2].MidPoint);
                return true;
            }
            else if (dimension is IAngularDimension)
            {
                // Uses the first determinant of each of the first two dimension items. A sketch
                // curve contributes its trimmed midpoint and a datum line its origin; any other
                // type ends with false.
                var item1 = dimension.Items[0].Determinants(dimension.Context).FirstOrDefault();
                var item2 = dimension.Items[1].Determinants(dimension.Context).FirstOrDefault();

                if (item1 == null || item2 == null)
                {
                    return false;
                }

                switch (item1)
                {
                    case ISketchCurve sketchcurve:
                        pick1 = sketchcurve.TrimmedCurve.MidPoint;
                        break;
                    case IDatumLine datumline:
                        pick1 = datumline.Line.Origin;
                        break;
                    default:
                        return false;
                }

                switch (item2)
                {
                    case ISketchCurve sketchcurve:
                        pick2 = sketchcurve.TrimmedCurve.MidPoint;
                        break;
                    case IDatumLine datumline:
                        pick2 = datumline.Line.Origin;
                        break;
                    default:
                        return false;
                }

                dimTextPosition = geometry.DimensionCurve.MidPoint;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Debug store of helper points per constraint proxy; adding again for the same proxy
        /// replaces its list, and entries are never removed.
        /// </summary>
        private IDictionary<ISketchConstraintProxy, IList<Point3D>> _pointList = new Dictionary<ISketchConstraintProxy, IList<Point3D>>();

        public void DebugAddHelpPoints(IGenericConstraintProxy proxy, IList<Point3D> pointList)
        {
            // The cast throws unless the proxy is also an ISketchConstraintProxy.
            _pointList[(ISketchConstraintProxy) proxy] = pointList;
        }

        /// <summary>
        /// For each proxy that is not deleted, draws the first point in red at size 0.001 and the
        /// second in black at size 0.0008 on the active window's view, so each list needs at least
        /// two points.
        /// </summary>
        public void DebugDrawHelpPoints()
        {
            foreach (var kvp in _pointList)
            {
                if (kvp.Key.IsDeleted)
                {
                    continue;
                }

                var view = ((IHostWindow)InteractionWindow.ActiveWindow)?.ActiveView;
                view?.DrawPoints(new List<Point3D> { kvp.Value[0] }, 0.001, System.Drawing.Color.Red);

                if (view == null)
                {
                    continue;
                }

                view.DrawPoints(new List<Point3D>{kvp.Value[1]}, 0.0008, System.Drawing.Color.Black);
            }
        }

        /// <summary>
        /// Needs a master ISketchDimensionProxy whose parent is a datum and whose first selection
        /// is non-null. Each supported case computes placement points and jumps to the
        /// InscribedCircle case, which is the shared tail that creates and links the presentation.
        /// Unsupported constraint types throw rather than return false.
        /// </summary>
        public bool TryAutoGenerateDimensionPresentation(IEvaluation dimensionProxy, out IEvaluation masterCreatedPresentation, out IEvaluation masterCreatedDimension)
        {
            var sketchDimensionProxy = dimensionProxy.Master() as ISketchDimensionProxy;
            masterCreatedPresentation = null;
            masterCreatedDimension = null;

            if (!(sketchDimensionProxy?.Parent is IDatum dcmPlane) || sketchDimensionProxy?.DimensionSelections.FirstOrDefault() == null)
            {
                return false;
            }

            Point3D? dir1 = null;
            Point3D? dir2 = null;
            Point3D? pick1 = null;
            Point3D? pick2 = null;
            bool? extensionX = null;

            var constraintType = sketchDimensionProxy.ConstraintType;
            var dimType = DimensionConstraintType.None;

            var selection = sketchDimensionProxy.DimensionSelections[0].TrimmedCurve;

            switch (constraintType)
            {

                // Offsets the placement point from the segment midpoint by a quarter of its
                // length, perpendicular to the line within the datum plane; a segment of length 8
                // puts it 2 away. The case then shares the tail with the Obround type.
                case ConstraintType.Obround:
                    var line = selection.GetGeometry<ILine>();
                    dir1 = selection.MidPoint + selection.Length * 0.25 * Direction.Cross(line.Direction, dcmPlane.Frame.DirZ);
                    dimType = DimensionConstraintType.Obround;
                    goto case ConstraintType.InscribedCircle;
                // A selection whose start and end coincide is a full circle, which takes the point
                // at proportion 0.125 along it. An open arc becomes a resizable circle dimension
                // and uses its midpoint. The text point lies 1.25 radii from the centre through
                // that point: radius 4 puts it 5 away.
                case ConstraintType.Circle:
                    Point3D circumferencePoint;
                    if (Accuracy.LengthIsZero(Point3D.GetDistanceOfTwoPoints(selection.StartPoint, selection.EndPoint)))
                    {
                        dimType = DimensionConstraintType.Circle;
                        circumferencePoint = selection.EvalProportion(0.125).Point;
                    }
                    else
                    {
                        dimType = DimensionConstraintType.ResizableSketchCircle;
                        circumferencePoint = selection.MidPoint;
                    }
                    var circleObj = sketchDimensionProxy.DimensionSelections[0].TrimmedCurve.GetGeometry<ICircle>();
                    var direction = new Direction(circleObj.Origin, circumferencePoint);
                    dir2 = circleObj.Origin + 1.25 * circleObj.Radius * direction;
                    dir1 = circumferencePoint;
                    goto case ConstraintType.InscribedCircle;
                // circumferencePoint and circleObj reuse the variables declared in the Circle
                // case, since a switch shares one scope. When the selection has no circle
                // geometry, the tail runs with only the Ellipse type set and every placement point
                // null; otherwise both points sit 1.25 radii out through the midpoint.
                case ConstraintType.Ellipse:
                    dimType = DimensionConstraintType.Ellipse;
                    circumferencePoint = selection.MidPoint;
                    circleObj = sketchDimensionProxy.DimensionSelections[0].TrimmedCurve.GetGeometry<ICircle>();
                    if (circleObj == null)
                    {
                        goto case ConstraintType.InscribedCircle;
                    }
                    direction = new Direction(circleObj.Origin, circumferencePoint);
                    dir2 = circleObj.Origin + 1.25 * circleObj.Radius * direction;
                    dir1 = circleObj.Origin + 1.25 * circleObj.Radius * direction;
                    goto case ConstraintType.InscribedCircle;
                // Length becomes a Perpendicular dimension with extensionX left null; Horizontal
                // becomes Width with extensionX true; Vertical becomes Height with extensionX
                // false.
                case ConstraintType.Horizontal:
                case ConstraintType.Vertical:
                case ConstraintType.Length:
                    {
                        dimType = DimensionConstraintType.Perpendicular;
                        if (constraintType != ConstraintType.Length)
                        {
                            extensionX = constraintType == ConstraintType.Horizontal;
                            dimType = constraintType == ConstraintType.Horizontal ? DimensionConstraintType.Width : DimensionConstraintType.Height;
                        }

                        var helpPoints = sketchDimensionProxy.HelpPoints;
                        var dimensionCurve = sketchDimensionProxy.DimensionSelections[0].CurveEval as SketchCurve ?? sketchDimensionProxy.DimensionSelections[1].CurveEval as SketchCurve;
                        var curveContainer = dimensionCurve?.Parent as IDCMSketchCurveContainer;

                        // Exactly two non-null help points are needed, and a sketch curve from the
                        // first or second selection whose parent is a DCM sketch container;
                        // otherwise false.
                        if (helpPoints.Count != 2 || helpPoints[0] == null || helpPoints[1] == null || curveContainer == null)
                        {
                            return false;
                        }

                        // The help points are in the space that TransformToDCMPlane maps into, and
                        // the inverse brings them back. Both placement points are their midpoint:
                        // help points (0,0) and (4,2) give (2,1).
                        pick1 = curveContainer.TransformToDCMPlane.Inverse * helpPoints[0].Value;
                        pick2 = curveContainer.TransformToDCMPlane.Inverse * helpPoints[1].Value;
                        dir1 = 0.5 * (pick1.Value + pick2.Value);
                        dir2 = 0.5 * (pick1.Value + pick2.Value);
                        goto case ConstraintType.InscribedCircle;
                    }

                // Needs an AngleDimensionProxy and two line selections. The inversion flags flip
                // each unit direction to pick which of the four angles between the lines is
                // dimensioned. Parallel lines return false because they have no intersection.
                case ConstraintType.Angle:
                    var angle = sketchDimensionProxy as AngleDimensionProxy;
                    if (angle == null)
                    {
                        return false;
                    }

                    var selection2 = sketchDimensionProxy.DimensionSelections[1].TrimmedCurve;
                    var line1 = selection.GetGeometry<ILine>();
                    var line2 = selection2.GetGeometry<ILine>();
                    var line1Dir = (angle.StartDirInverted ? -1 : 1) * line1.Direction.UnitVector;
                    var line2Dir = (angle.EndDirInverted ? -1 : 1) * line2.Direction.UnitVector;

                    if (line1.Direction.IsParallelTo(line2.Direction))
                    {
                        return false;
                    }

                    var d1 = Direction.Cross(Direction.Cross(line1.Direction, line2.Direction), line2.Direction);
                    var interP = line1.Origin + (Vector.Dot((line2.Origin - line1.Origin), d1) / Vector.Dot(line1.Direction, d1)) * line1.Direction;

                    dimType = DimensionConstraintType.Angular;
                    pick1 = selection.MidPoint;
                    pick2 = selection2.MidPoint;
                    // Placement lies on the bisector of the two, possibly flipped, directions, at
                    // the distance from the intersection to the midpoint of both selection
                    // midpoints. The distance is negated when that midpoint lies behind the
                    // bisector, so the text lands on the same side as the selected geometry.
                    var dir = (0.5 * (line1Dir + line2Dir)).Direction.UnitVector;
                    var midpt = 0.5 * (selection.MidPoint + selection2.MidPoint);
                    var vect = new Vector(interP, midpt);
                    var distFromInterP = Vector.Dot(vect, dir) < 0 ? -vect.Magnitude : vect.Magnitude;
                    dir1 = interP + distFromInterP * dir;
                    dir2 = interP + distFromInterP * dir;
                    goto case ConstraintType.InscribedCircle;

                // Reached directly, the InscribedCircle type passes DimensionConstraintType.None
                // and no placement points. The command receives every selection's evaluation and
                // runs through the session. If no dimension results, false is returned with both
                // outs still null; otherwise presentation, dimension and proxy are linked to each
                // other in both directions.
                case ConstraintType.InscribedCircle:
                    var dimCommand = new CreatePlanarDimensionCommand(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, sketchDimensionProxy.DimensionSelections.Select(p => p.Evaluation).ToList(), dcmPlane, dir1, dir2, pick1, pick2, extensionX, dimType, false, false, ChiralityFlag.Default);

                    Session.Current.ExecuteCommand(dimCommand);
                    var createdPresentation = dimCommand.CreatedDimensionPresentation;
                    var createdDimension = dimCommand.CreatedDimensionPresentation?.Dimension;

                    if (createdDimension == null)
                    {
                        return false;
                    }

                    var createdPresentationUI = (IHasDimensionProxy) createdPresentation;
                    createdPresentationUI.DimensionProxy = (IGenericConstraintProxy) sketchDimensionProxy;
                    createdDimension.SuperSketchDimensionProxy = sketchDimensionProxy;

                    sketchDimensionProxy.ParentDimensionPresentation = createdPresentation;
                    sketchDimensionProxy.ParentDimension = createdDimension;

                    masterCreatedPresentation = createdPresentation;
                    masterCreatedDimension = createdDimension;

                    return true;
                default:
                    throw Error.UnexpectedCaseException("Unsupported dimension is being created");
            }
        }

        /// <summary>
        /// Returns null when no window resolves or the window has no sketching datum or a deleted
        /// one; otherwise the first container on that datum flagged ActiveSketch, or null if none
        /// is flagged.
        /// </summary>
        public IEvaluation GetActiveSketchContainer(Object overrideWindowOrScene = null)
        {
            IInteractionWindow window = null;

            if (overrideWindowOrScene is GraphicsScene scene)
            {
                window = scene.HostWindow as IInteractionWindow;
            }

            window = window ?? overrideWindowOrScene as IInteractionWindow ?? InteractionWindow.ActiveWindow;

            if (window == null)
            {
                return null;
            }

            // A null datum gives false here and is caught by the null test below.
            if (window.ActiveDatumForSketching?.IsDeleted ?? false)
            {
                return null;
            }

            if (window.ActiveDatumForSketching is null)
            {
                return null;
            }

            return window.ActiveDatumForSketching.GetChildren<IDCMSketchCurveContainer>().FirstOrDefault(p => p.ActiveSketch);
        }

        /// <summary>
        /// Makes a sketch active on the window's section plane (same window resolution as above).
        /// Unless forceNew, the best datum is taken: the sketching datum already active on that
        /// plane, else a datum of the current part on that plane that holds a constrained sketch,
        /// whose active sketch (or first one) is activated. Otherwise a sketching-plane datum is
        /// created on the section plane with a new sketch, a layout sketch when isLayout. The datum
        /// becomes the window's active datum and sketching datum. Null when there is no window,
        /// section plane or current part.
        /// </summary>
        public IDatum SetNewOrBestSuperSketch(bool isLayout, bool forceNew, Object overrideWindowOrScene = null)
        {
            IInteractionWindow window = null;

            if (overrideWindowOrScene is GraphicsScene scene)
            {
                window = scene.HostWindow as IInteractionWindow;
            }

            window = window ?? overrideWindowOrScene as IInteractionWindow ?? InteractionWindow.ActiveWindow;

            IPlane sectionPlane = window?.SectionPlane;
            if (sectionPlane == null)
            {
                return null;
            }

            IPart part = CurrentPartHelper.GetCurrentPart(window);
            IDatum datum = null;
            if (!forceNew)
            {
                datum = window.ActiveDatumForSketching;
                // The window's current sketching datum is kept only if it is not deleted and its
                // plane coincides with the section plane; the cast assumes every datum here is an
                // IPlanarEvaluation.
                if (datum != null && (datum.IsDeleted || !Geometry.Plane.Coincident(((IPlanarEvaluation)datum).Plane, sectionPlane)))
                {
                    datum = null;
                }
                if (datum == null && part != null)
                {
                    datum = part.GetChildren<IDatum>().FirstOrDefault(p => !p.IsDeleted && p.GetChildren<IDCMSketchCurveContainer>().Any() &&
                                                                           Geometry.Plane.Coincident(((IPlanarEvaluation)p).Plane, sectionPlane));
                }
            }

            if (datum != null)
            {
                IList<IDCMSketchCurveContainer> sketches = datum.GetChildren<IDCMSketchCurveContainer>();
                IDCMSketchCurveContainer sketch = sketches.FirstOrDefault(p => p.ActiveSketch) ?? sketches.FirstOrDefault();
                if (sketch == null)
                {
                    // Only a datum kept from the window can arrive here without containers, since
                    // the part search demands at least one.
                    DCMSketchCurveContainer.Create(datum, null, isLayout, true);
                }
                else if (!sketch.ActiveSketch)
                {
                    sketch.Activate();
                }
            }
            else
            {
                if (part == null)
                {
                    return null;
                }
                datum = Datum.CreateComplete(part, sectionPlane, DatumType.Sketch, PresentationHelper.GetLayer(window.RootContext),
                    ObjectNameFactory.Instance.GetName(ObjectNameType.SketchingPlane));
                DCMSketchCurveContainer.Create(datum, null, isLayout, true);
            }

            // Both window slots are assigned even when the datum was already active.
            window.ActiveDatum = datum;
            window.ActiveDatumForSketching = datum;
            return datum;
        }

        /// <summary>
        /// Resolves the window the same way as the other helpers and returns its section plane, not
        /// the plane of any datum.
        /// </summary>
        public IPlane GetSketchPlane(Object overrideWindowOrScene = null)
        {
            IInteractionWindow window = null;

            if (overrideWindowOrScene is GraphicsScene scene)
            {
                window = scene.HostWindow as IInteractionWindow;
            }

            window = window ?? overrideWindowOrScene as IInteractionWindow ?? InteractionWindow.ActiveWindow;

            return window.SectionPlane;
        }

        public bool IsSuperSketching(Object overrideWindowOrScene = null)
        {
            // We do this before anything else because it is extremely common, and extremely cheap.
            if (!License.Instance.IsSuperSketcherEnabled || ShouldCreateSheetMetalSketch || ShouldAutoExtrudeInSectionHappen)
            {
                return false;
            }

            IInteractionWindow window = null;

            if (overrideWindowOrScene is GraphicsScene scene)
            {
                window = scene.HostWindow as IInteractionWindow;
            }

            window = window ?? overrideWindowOrScene as IInteractionWindow ?? InteractionWindow.ActiveWindow;

            // A container on the active datum that is an ISketch adding layout curves turns super
            // sketching off, whatever the section mode.
            if (window?.ActiveDatum != null)
            {
                foreach (var container in window.ActiveDatum.GetChildren<ISketchCurveContainer>())
                {
                    if (container is ISketch dcm && dcm.AddLayoutCurves)
                    {
                        return false;
                    }
                }
            }

            // Otherwise super sketching holds only in Sketch section mode, and never in a drawing
            // window.
            if (window != null && window.SectionMode == SectionMode.Sketch)
            {
                return !(window is IDrawingWindow);
            }

            return false;
        }

        public bool ShouldCreateDCMDimFromUIDim
        {
            get => _shouldCreateDCMDimFromUIDim;
            set => _shouldCreateDCMDimFromUIDim = value;
        }

        public bool ShouldOverrideSmallPerpendicularSnap
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return true;
                }

                return _shouldOverrideSmallPerpendicularSnap;
            }

            set => _shouldOverrideSmallPerpendicularSnap = value;
        }

        public bool ShouldSuperSketchAlwaysHorizSnap
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return true;
                }
                return _shouldSuperSketchAlwaysHorizSnap;
            }

            set => _shouldSuperSketchAlwaysHorizSnap = value;
        }

        public bool ShouldSuperSketchPurgeNonLayoutOn3D
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return true;
                }
                return _shouldSuperSketchPurgeNonLayoutOn3D;
            }

            set
            {
                _shouldSuperSketchPurgeNonLayoutOn3D = value;
            }
        }

        public bool ShouldCreateSheetMetalSketch
        {
            get => _shouldCreateSheetMetalSketch;
            set
            {
                // Only a real change refreshes the active window. Section sketches are invalidated
                // and body sections and scenes rebuilt, because IsSuperSketching reports false
                // while this switch is on.
                if (value != _shouldCreateSheetMetalSketch)
                {
                    _shouldCreateSheetMetalSketch = value;
                    var window = InteractionWindow.ActiveWindow;
                    if (window != null)
                    {
                        window.SectionSketches?.Invalidate();
                        window.UpdateBodySections();
                        window.UpdateScenes(UpdateSceneType.UpdateAll);
                    }
                }
            }
        }

        /// <summary>
        /// Evaluated on every read: true only when auto-extrude is enabled in user settings and the
        /// active window is in Solid section mode; IsSuperSketching returns false whenever it
        /// holds.
        /// </summary>
        public bool ShouldAutoExtrudeInSectionHappen
        {
            get
            {
                var window = InteractionWindow.ActiveWindow;
                return UserSettings.Default.EnableAutoExtrude && window.SectionMode == SectionMode.Solid;
            }
        }

        public bool ShouldSuperSketchTargetAnchorNewFilter
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return true;
                }
                return _shouldSuperSketchTargetAnchorNewFilter;
            }

            set
            {
                _shouldSuperSketchTargetAnchorNewFilter = value;
            }
        }

        public bool ShouldSuperSketchBlockUIDims
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return true;
                }
                return _shouldSuperSketchBlockUIDims;
            }

            set
            {
                _shouldSuperSketchBlockUIDims = value;
            }
        }

        /// <summary>
        /// The only switch forced to false rather than true, matching the value
        /// SetCurrentVersionOptions gives it.
        /// </summary>
        public bool ShouldSSDimensionEditOnDeselect
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return false;
                }
                return _shouldSSDimensionEditOnDeselect;
            }

            set => _shouldSSDimensionEditOnDeselect = value;
        }

        public bool ShouldSuperSketchSelectionOrderNewFilter
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return true;
                }
                return _shouldSuperSketchSelectionOrderNewFilter;
            }

            set => _shouldSuperSketchSelectionOrderNewFilter = value;
        }

        public bool ShouldRenderSuperSketchAxes
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return true;
                }
                return _shouldRenderSuperSketchAxes;
            }

            set
            {
                // Storing the value is followed by a full scene update of the active window, if
                // any, so the axes redraw straight away; the other two axis switches do the same.
                _shouldRenderSuperSketchAxes = value;
                ((IHostWindow)InteractionWindow.ActiveWindow)?.UpdateScenes(UpdateSceneType.UpdateAll);
            }
        }

        public bool ShouldRenderSuperSketchAxesUnitAdjusted
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return true;
                }
                return _shouldRenderSuperSketchAxesUnitAdjusted;
            }

            set
            {
                _shouldRenderSuperSketchAxesUnitAdjusted = value;
                ((IHostWindow)InteractionWindow.ActiveWindow)?.UpdateScenes(UpdateSceneType.UpdateAll);
            }
        }

        public bool ShouldRenderSuperSketchAxesPartAdjusted
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return true;
                }

                return _shouldRenderSuperSketchAxesPartAdjusted;
            }

            set
            {
                _shouldRenderSuperSketchAxesPartAdjusted = value;
                ((IHostWindow)InteractionWindow.ActiveWindow)?.UpdateScenes(UpdateSceneType.UpdateAll);
            }
        }

        public bool ShouldSuperSketchSpecialDatumDragVis
        {
            get => _shouldSuperSketchSpecialDatumDragVis;
            set => _shouldSuperSketchSpecialDatumDragVis = value;
        }

        public bool ShouldSuperSketchDimensionFilter
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return true;
                }

                return _shouldSuperSketchDimensionFilter;
            }

            set => _shouldSuperSketchDimensionFilter = value;
        }

        /// <summary>
        /// Plain stored switches that neither option preset changes.
        /// </summary>
        public bool ShouldSuperSketchForceRootPart { get; set; }

        public bool ShouldSuperSketchHardPurge { get; set; }

        public bool ShouldSuperSketchCreateLayout
        {
            get => _shouldSuperSketchCreateLayout;
            set => _shouldSuperSketchCreateLayout = value;
        }

        public bool ShouldSuperSketchResizeDimensions
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return true;
                }
                return _shouldSuperSketchResizeDimensions;
            }

            set => _shouldSuperSketchResizeDimensions = value;
        }

        public bool ShouldSuperSketchRotateDimensions
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return true;
                }
                return _shouldSuperSketchRotateDimensions;
            }

            set => _shouldSuperSketchRotateDimensions = value;
        }

        public bool ShouldSuperSketchApplyChangesOnCompleteSolve
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return true;
                }
                return _shouldSuperSketchApplyChangesOnCompleteSolve;
            }

            set => _shouldSuperSketchApplyChangesOnCompleteSolve = value;
        }

        public bool ShouldSolidifyOnPurge
        {
            get => _shouldSolidifyOnPurge;
            set => _shouldSolidifyOnPurge = value;
        }

        public bool IsOpeningOldSuperSketchFile
        {
            get => _isOpeningOldSuperSketchFile;
            set => _isOpeningOldSuperSketchFile = value;
        }

        public bool ShouldSuperSketchNotRecordToolSelectionValidation
        {
            get
            {
                if (IncubatorOptions.ForceLatestSuperSketcher)
                {
                    return true;
                }
                return _shouldSuperSketchNotRecordToolSelectionValidation;
            }

            set => _shouldSuperSketchNotRecordToolSelectionValidation = value;
        }

        public void SetSelectionTool()
        {
            SelectionToolHelper.SetSelectTool(InteractionWindow.ActiveWindow);
        }

        public IDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>> PasteConstraintHelperDictionary
        {
            get => _pasteConstraintHelperDictionary;
            set => _pasteConstraintHelperDictionary = value;
        }

        /// <summary>
        /// Acts only while ShouldSuperSketchAlwaysHorizSnap holds and the window has a super sketch
        /// datum and a snap manager. If the datum has DCM sketch containers, implicit datum lines
        /// and points are removed from the snap candidates, and each IDatumBase child of every
        /// active container is added. A datum without containers gets its own datum children added
        /// only when it is an implicit section datum.
        /// </summary>
        public void EnsureDatumAxisAreSnappable(Object windowObj)
        {
            if (!ShouldSuperSketchAlwaysHorizSnap)
            {
                return;
            }

            var window = windowObj as IInteractionWindow;
            var datum = window?.SuperSketchDatum;
            if (datum == null)
            {
                return;
            }

            var snapManager = ((IInteractionContext)window.RootContext).SnapManager;
            if (snapManager == null)
            {
                return;
            }

            var curveContainers = datum.GetChildren<IDCMSketchCurveContainer>();
            if (curveContainers.Any())
            {
                foreach (var snapCandidate in snapManager.SnapCandidates)
                {
                    if (snapCandidate.Eval is IImplicitDatumLine || snapCandidate.Eval is IImplicitDatumPoint)
                    {
                        snapManager.RemoveCandidate(snapCandidate.Eval);
                    }
                }

                foreach (var curveContainer in curveContainers)
                {
                    if (!curveContainer.ActiveSketch)
                    {
                        continue;
                    }

                    foreach (var item in curveContainer.GetChildren<IDatumBase>())
                    {
                        var snapCandidate = new OblaLio.UserInterface.Snap.SnapCandidate(item);
                        snapManager.AddCandidate(snapCandidate);
                    }
                }
            }
            else if (datum is IImplicitSectionDatum)
            {
                foreach (var item in datum.GetChildren<IDatumBase>())
                {
                    var snapCandidate = new OblaLio.UserInterface.Snap.SnapCandidate(item);
                    snapManager.AddCandidate(snapCandidate);
                }
            }
        }

        public bool IsDimensionBeingOnEdit
        {
            get => _isDimensionBeingOnEdit;
            set => _isDimensionBeingOnEdit = value;
        }

        public bool IsDimensionNameOnEdit
        {
            get => _isDimensionNameOnEdit;
            set => _isDimensionNameOnEdit = value;
        }

        /// <summary>
        /// Defaults to true, unlike the off state that SetDefaultOptions gives it.
        /// </summary>
        private bool _removeInteriors = true;

        public bool RemoveInteriorFacesOnSketchExit
        {
            get
            {
                // While the feature track regenerates under an API version below 22, this reads
                // false whatever was stored: version 21 gives false, version 22 gives the stored
                // value.
                if (Session.Current.ScriptingContext.IsFeatureTrackRegenerating && Session.Current.ScriptingContext.FeatureTrackEnvironment.ApiVersion < 22)
                {
                    return false;
                }
                return _removeInteriors;
            }
            set => _removeInteriors = value;
        }
    }
}
