/*
 * Moves selected sketch curves, and the curves that own selected curve points, by a translation
 * vector. It does this through a drag command on the active sketch plane. Execute gathers the
 * selection, finds the interaction context it belongs to with GetNativeContext, stores it in the
 * static nativeContext field, and asks GetAllCurves for every curve in the affected sketches to
 * build the drag context. The command is then given the translation and run in the current
 * session. ScaleSketchCurve also calls GetAllCurves, which reads and writes the same static field,
 * so the context must be set before the curves are collected.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using OblaLio;
    using OblaLio.Api.V23.Scripting;
    using OblaLio.Api.V23.Scripting.Commands.CommandResults;
    using OblaLio.Api.V23.Scripting.Helpers;
    using OblaLio.Api.V23.Unsupported;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Geometry;
    using OblaLio.Scripting;
    using SelectionType = OblaLio.Scripting.SelectionType;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Geometry = OblaLio.Api.V23.Geometry;
    using ISelection = OblaLio.Api.V23.Scripting.Selection.ISelection;
    using SelectionMethods = OblaLio.Api.V23.Scripting.Selection.SelectionMethods;

    public class MoveSketchCurve
    {
        #region private variables
        /// <summary>
        /// Shared by every call and every caller of GetAllCurves; it holds the context from the
        /// latest call that set it.
        /// </summary>
        private static IInteractionContext nativeContext;
        #endregion

        private MoveSketchCurve() { }

        [SelectionValidationAttribute2("ScaleSketchCurve", "selection", SelectionType.MovableDocumentAnything, 0, ValidationComparer.Less, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter(nameof(direction), "ScriptDirection", null)]
        [LocalizedParameter(nameof(copy), "ScriptCopy", null)]
        public static SketchCurveResult Execute(ISelection selection, Geometry.Vector direction, bool copy)
        {
            // The active window's section plane is the plane the drag happens in; without one the
            // call fails before the selection is read.
            var sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (sketchPlane == null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }

            // The same evaluations are filtered twice, once for whole curves and once for single
            // curve points; items of any other kind are ignored.
            var curves = SelectionMethods.GetEvaluations(selection).OfType<ISketchCurve>().ToList();
            var points = SelectionMethods.GetEvaluations(selection).OfType<ICurvePoint>().ToList();

            // Points are dragged through their parent curves, so a curve and one of its own points
            // can both appear here; the duplicate parent container collapses later because
            // GetAllCurves keeps containers in a set.
            var draggedCurves = new List<ISketchCurve>(curves);
            draggedCurves.AddRange(points.Select(p => p.Parent));

            // Must be set before GetAllCurves, which reads SketchingPlane from this field; if
            // neither curves nor points give a context it stays null, and GetAllCurves then adds
            // no active sketches.
            nativeContext = GetNativeContext(curves, points, InteractionWindow.ActiveWindow);
            // Passing false for doModify3D means the context's active sketches are never added
            // here, so the drag context holds only the curves of the dragged curves' own
            // containers.
            var sketchCurves = GetAllCurves(draggedCurves, false);


            // The first curve is preferred, a points-only selection uses the first point, and an
            // empty selection yields null.
            var activeEval = (IEvaluation)curves.FirstOrDefault() ?? points.FirstOrDefault();

            var command = new DragCurvesCommand(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                                                new SketchDragContext(sketchCurves, sketchPlane.Plane), curves, points,
                                                activeEval, null, false, Matrix.Identity, false, false, false);


            // The direction is applied as a pure translation, so a vector (1, 0, 0) shifts every
            // dragged curve by one unit along X.
            command.Update(copy, Matrix.CreateTranslation(Geometry.Vector.Unwrap("", direction)), Collections.EmptyList<SketchCurveSnapRequestData>.Default, null);
            // The result pairs the session's outcome for the command with the curves the command
            // created or changed.
            return new SketchCurveResult(Session.Current.ExecuteCommand(command), command.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Collects every curve of every container that owns a dragged curve, for use as the drag
        /// context. A non-null natContext replaces the stored context first, and a null one leaves
        /// the stored field as it is. With an empty input no containers are found and the combined
        /// list is empty.
        /// </summary>
        internal static IList<ISketchCurve> GetAllCurves(IEnumerable<ISketchCurve> draggedCurves, bool doModify3D, IInteractionContext natContext = null)
        {
            var containers = new Set<ISketchCurveContainer>();
            if (natContext != null)
            {
                nativeContext = natContext;
            }
            bool doIntercurveMods = false;
            IPlane sketchingPlane = nativeContext != null ? nativeContext.SketchingPlane : null;
            var isEditingBlend = false;
            // A single blend-editing curve anywhere in the input turns off the active-sketch
            // branch for all curves.
            foreach (var _ in draggedCurves.Filter<IEditBlendSketchCurve>())
            {
                isEditingBlend = true;
                break;
            }

            foreach (var draggedCurve in draggedCurves)
            {
                // 3D modifications don't make sense for the blend sketching context or 3D curves
                if (!isEditingBlend)
                {
                    // The active sketches are added at most once. That happens only when 3D
                    // modification is requested, the curve is not generated, and its trimmed curve
                    // lies in the context's sketching plane.
                    if (!doIntercurveMods && sketchingPlane != null && sketchingPlane.ContainsCurve(draggedCurve.TrimmedCurve) && doModify3D && !draggedCurve.IsGeneratedCurve)
                    {
                        containers.AddRange(nativeContext.ActiveSketches);
                        doIntercurveMods = true;
                    }
                }

                containers.Add(draggedCurve.Parent);
            }

            // One slot per distinct container, filled in the set's enumeration order.
            var curveLists = new IList<ISketchCurve>[containers.Count];
            int i = 0;
            foreach (var sketch in containers)
            {
                curveLists[i++] = sketch.SketchCurves;
                if (sketch is IOccurrence)
                    curveLists[i - 1] = curveLists[i - 1].ToArray(); // clone the array so the drag context cannot modify the sketch
            }

            // The per-container lists, with occurrence lists replaced by the copies made above,
            // are combined into a single list of curves.
            return CompoundList<ISketchCurve>.Create(curveLists);
        }

        /// <summary>
        /// Looks up the native-space interaction context from the window's root context. It tries
        /// the curves first and the points only when there are no curves or they give no context,
        /// and returns null if neither gives one. The local variable shadows the static field, so
        /// the field is not set here and callers must assign the result.
        /// </summary>
        internal static IInteractionContext GetNativeContext(ICollection<ISketchCurve> sketchCurves, ICollection<ICurvePoint> curvePoints, IInteractionWindow window)
        {
            IInteractionContext nativeContext = null;
            if (sketchCurves.Count > 0)
            {
                nativeContext = NativeContextHelper.GetContext<INativeSpaceInteractionContext, ISketchCurve>(window.RootContext,
                                sketchCurves);
            }
            if (curvePoints.Count > 0 && nativeContext == null)
            {
                nativeContext = NativeContextHelper.GetContext<INativeSpaceInteractionContext, ICurvePoint>(window.RootContext,
                                curvePoints);
            }
            return nativeContext;
        }
    }
}
