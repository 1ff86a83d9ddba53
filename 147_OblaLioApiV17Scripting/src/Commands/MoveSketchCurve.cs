/*
 * Moves or copies the selected sketch curves and curve points by a translation vector on the
 * active sketch plane, by building and running a drag command. Execute reads the section plane and
 * splits the selection into curves and points. It then finds the native interaction context,
 * gathers the curves the drag can affect, and passes them to DragCurvesCommand before running it
 * in the current session. GetNativeContext's result is stored in the static nativeContext field,
 * which GetAllCurves then reads. Execute must therefore set that field before calling
 * GetAllCurves, and the field is shared by every call.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Vector = OblaLio.Api.V17.Geometry.Vector;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using ICurvePoint = OblaLio.Sketch.ICurvePoint;
    /// <summary>
    /// Moves or copies a sketch curve <para>This member was added in version 17.0.</para>
    /// </summary>
    public class MoveSketchCurve
    {
        #region Private fields

        /// <summary>
        /// Static and shared by every call: Execute overwrites it each time, and GetAllCurves reads
        /// it or replaces it when a context is passed in, so interleaved calls see each other's
        /// value.
        /// </summary>
        private static IInteractionContext nativeContext;
        #endregion

        #region Private methods

        /// <summary>
        /// With a private constructor, the class is used only through its static members.
        /// </summary>
        private MoveSketchCurve()
        { }

        #endregion

        #region Public methods
        /// <summary>
        /// Moves or copies a sketch curve <para>This member was added in version 17.0.</para>
        /// </summary>
        /// <param name="selection">Specifies the curves to be moved.</param>
        /// <param name="direction">Specifies the direction and magnitude of the move.</param>
        /// <param name="copy">Specifies whether to move or copy the specified curves.</param>
        public static SketchCurveResult Execute(ISelection selection, Vector direction, bool copy)
        {
            IPlane sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            // Without a section plane there is no plane for the drag context, so the call fails
            // before the selection is read.
            if (sketchPlane == null)
            {
                throw new System.ArgumentException("Must have an active sketch plane");
            }
            List<ISketchCurve> sketchCurves = selection.GetEvaluations().OfType<ISketchCurve>().ToList();

            List<ICurvePoint> curvePoints = selection.GetEvaluations().OfType<ICurvePoint>().ToList();
            List<ISketchCurve> allCurvesInvolved = new List<ISketchCurve>(sketchCurves);
            // Curve points are dragged through their parent curve, so each point's parent joins
            // the list used to collect affected curves; a curve that is selected directly and also
            // through a point appears twice here but collapses in GetAllCurves' set.
            allCurvesInvolved.AddRange(curvePoints.Select(p => p.Parent));
            nativeContext = GetNativeContext(sketchCurves, curvePoints, InteractionWindow.ActiveWindow);
            // Because doModify3D is false, GetAllCurves never adds the context's active sketches
            // and collects only the containers of the involved curves.
            IList<ISketchCurve> allCurves = GetAllCurves(allCurvesInvolved, false);
            // The first selected curve is the pick point, with the first curve point as the
            // fallback; with no curves or points both are null.
            IEvaluation pickDragPoint = (IEvaluation)sketchCurves.FirstOrDefault() ?? curvePoints.FirstOrDefault();
            DragCurvesCommand command = new DragCurvesCommand(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), new SketchDragContext(allCurves, sketchPlane.Plane), sketchCurves, curvePoints
                , pickDragPoint, null, false, Matrix.Identity, false, false, false);

            // Applies the translation once, with copy choosing between moving and duplicating, and
            // passes no snap requests; the command is then executed and its created or modified
            // curves are returned.
            command.Update(copy, Matrix.CreateTranslation(Vector.Unwrap("", direction)), EmptyList<SketchCurveSnapRequestData>.Default);
            return new SketchCurveResult(Session.Current.ExecuteCommand(command), command.CreatedOrModifiedCurves);
        }
        #endregion

        #region Retrieving data

        internal static IList<ISketchCurve> GetAllCurves(IEnumerable<ISketchCurve> draggedCurves, bool doModify3D, IInteractionContext natContext = null)
        {
            Set<ISketchCurveContainer> sketchObjects = new Set<ISketchCurveContainer>();

            if (natContext != null)
            {
                nativeContext = natContext;
            }
            bool sketchContextsAdded = false;
            // nativeContext comes from an earlier call or through natContext, and may be null.
            IPlane natContextPlane = nativeContext != null ? nativeContext.SketchingPlane : null;
            bool containsEditBlends = false;
            // Only checks whether any dragged curve is an edit-blend curve, and stops at the first
            // one found.
            foreach (IEditBlendSketchCurve curve in Walk.Filter<IEditBlendSketchCurve>(draggedCurves))
            {
                containsEditBlends = true;
                break;
            }
            foreach (ISketchCurve draggedCurve in draggedCurves)
            {
                if (!containsEditBlends)
                {
                    // Active sketches are added at most once, and only when no edit-blend curve is
                    // dragged, doModify3D is true, and the context's sketching plane contains a
                    // dragged curve that is not generated.
                    if (!sketchContextsAdded && natContextPlane != null && natContextPlane.ContainsCurve(draggedCurve.TrimmedCurve) && doModify3D && !draggedCurve.IsGeneratedCurve)
                    {
                        sketchObjects.AddRange(nativeContext.ActiveSketches);
                        sketchContextsAdded = true;
                    }
                }
                // Containers go into a set, so several curves from one sketch add that sketch only
                // once.
                sketchObjects.Add(draggedCurve.Parent);

            }
            IList<ISketchCurve>[] lists = new IList<ISketchCurve>[sketchObjects.Count];

            int countLoc = 0;
            foreach (ISketchCurveContainer sketchObject in sketchObjects)
            {
                lists[countLoc++] = sketchObject.SketchCurves;
                if (sketchObject is IOccurrence)
                {
                    // Curves of an occurrence are copied into an array, so the compound list holds
                    // a snapshot of them rather than the live collection.
                    lists[countLoc - 1] = lists[countLoc - 1].ToArray();
                }

            }
            return CompoundList<ISketchCurve>.Create(lists);
        }

        internal static IInteractionContext GetNativeContext(ICollection<ISketchCurve> sketchCurves, ICollection<ICurvePoint> curvePoints, IInteractionWindow window)
        {
            IInteractionContext context = null;
            // Curves are tried first; points are used only when there are no curves or the curve
            // lookup returns null, and with both collections empty the result is null.
            if (sketchCurves.Count > 0)
            {
                context = NativeContextHelper.GetContext<INativeSpaceInteractionContext, ISketchCurve>(window.RootContext, sketchCurves);
            }
            if (curvePoints.Count > 0 && context == null)
            {
                context = NativeContextHelper.GetContext<INativeSpaceInteractionContext, ICurvePoint>(window.RootContext, curvePoints);
            }
            return context;
        }
        #endregion
    }
}
