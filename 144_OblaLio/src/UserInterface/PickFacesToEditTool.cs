/*
 * Provides the window tools that pick faces for the face-editing modes, plus the static logic that
 * grows or shrinks a control-point selection. The abstract base pushes itself as a selection
 * post-filter while enabled and pops itself when disabled; its subclasses accept only nominal
 * faces and name the selection bucket used next. The blend tool toggles the clicked face in the
 * edit blend's face set and restarts the edit-blend command with that set. The expand logic groups
 * the selected control points into lines along one direction, finds neighbour indices on open or
 * closed lines, and then adds those points to the selection or removes them from it.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    abstract class PickFacesToEditTool : WindowTool, ISelectionPostFilter, ICustomSelectionBucket
    {
        public abstract SelectionBucket NextSelectionBucket { get; }

        public static readonly IFaceEditMode EditBlendEditMode = default(EditBlendEditMode);
        public static readonly IFaceEditMode ControlPointEditMode = new SelectionBucketEditMode(SelectionBucket.EditControlPoints);
        public static readonly IFaceEditMode UVCurveEditMode = new SelectionBucketEditMode(SelectionBucket.EditUVCurves);
        public static readonly IFaceEditMode SweepCurveEditMode = new SelectionBucketEditMode(SelectionBucket.EditAsSweepFaces);

        public static IEnumerable<IFaceEditMode> EditModes => Walk.Over(EditBlendEditMode, ControlPointEditMode, UVCurveEditMode, SweepCurveEditMode);

        /// <summary>
        /// For each mode in EditModes order, the mode's subject faces are read before that mode is
        /// ended. A face shared by several modes appears only once because the result is a set.
        /// </summary>
        public static ICollection<INominalFace> TakeFacesAndExitModes(IInteractionWindow window)
        {
            Set<INominalFace> result = new Set<INominalFace>();
            foreach (var mode in EditModes)
            {
                result.AddRange(mode.SubjectFaces(window));
                mode.EndMode(window);
            }
            return result;
        }

        protected PickFacesToEditTool(IInteractionWindow window) : base(window) { }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // The early return keeps pushes and pops paired; setting the same value twice
                // would otherwise push or pop the filter a second time.
                if (value == IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
                var window = Window;
                if (value)
                {
                    window.PushSelectionPostFilter(this, true);
                }
                else
                {
                    window.PopSelectionPostFilter(this, true);
                }
            }
        }

        public abstract bool IsValid(IEvaluation target, bool preselection);

        public bool? ControlSelection => true;
    }

    class PickEditBlendFacesTool : WindowTool, ISelectionPostFilter
    {
        public PickEditBlendFacesTool(IInteractionWindow window) : base(window) { }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
                if (value)
                {
                    Window.PushSelectionPostFilter(this, true);
                }
                else
                {
                    Window.PopSelectionPostFilter(this, true);
                }
            }
        }

        public bool IsValid(IEvaluation target, bool preselection)
        {
            return target is INominalFace;
        }

        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (eventArgs.Button != MouseButtons.Left)
            {
                return;
            }
            // The click is marked cancelled before the preselection check, so a left click is
            // consumed even when no face is under the cursor. Window.EditBlend must be non-null at
            // this point.
            eventArgs.Cancel = true;
            var blend = Window.EditBlend;
            var blendFaces = blend.Faces;
            var preselection = CurrentContext.Preselection as INominalFace;
            if (preselection == null)
            {
                return;
            }
            // Toggles the clicked face: a blend with faces {F1, F2} becomes {F1} after clicking
            // F2, or {F1, F2, F3} after clicking F3.
            Set<IEvaluation> newSet = new Set<IEvaluation>();
            newSet.AddRange(blendFaces);
            if (newSet.Contains(preselection))
            {
                newSet.Remove(preselection);
            }
            else
            {
                newSet.Add(preselection);
            }

            // The blend command restarts with the toggled set and ignores the current selection.
            StartEditBlendCommand.Execute(Window, ignoreSelection: true, subject: newSet);
        }
    }

    class PickControlPointFacesTool : PickFacesToEditTool
    {
        public static void UpdateControlPointSelectionCommand(UICommand command)
        {
            // The command is never checked. It is enabled only when the active selection holds at
            // least one control point, and the loop stops at the first one.
            command.Checked = false;
            var activeWindow = InteractionWindow.ActiveWindow;
            bool enabled = false;
            if (activeWindow != null)
            {
                foreach (var point in Walk.Filter<IControlPoint>(activeWindow.RootContext.Selection))
                {
                    enabled = true;
                    break;
                }
            }
            command.Enabled = enabled;
        }

        /// <summary>
        /// A sign of -1 shrinks the selection, 1 grows it by one step along each line, and 0 adds
        /// every unselected index of each touched line. For faces, uOrV chooses the direction. Any
        /// other sign changes nothing.
        /// </summary>
        public static void ExpandControlPointSelectionCommand(UorV uOrV, int sign)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }
            var selectionPoints = activeWindow.RootContext.SelectionPoints;
            MultiValueDictionary<ISketchCurve, int> sketchCurveIndices = new MultiValueDictionary<ISketchCurve, int>();
            MultiValueDictionary<INominalFace, Pair<int, int>> faceIndices = new MultiValueDictionary<INominalFace, Pair<int, int>>();
            // Selection points that are not control points are ignored. Curve points are grouped
            // by parent curve with their indices, and face points by parent face with their index
            // pairs.
            foreach (SelectionPoint point in selectionPoints)
            {
                var controlPoint = point.Target as IControlPoint;
                if (controlPoint != null)
                {
                    ICurveControlPoint curveCp = controlPoint as ICurveControlPoint;
                    if (curveCp != null)
                    {
                        sketchCurveIndices.Add(curveCp.Parent, curveCp.Index);
                    }
                    IFaceControlPoint faceCp = controlPoint as IFaceControlPoint;
                    if (faceCp != null)
                    {
                        faceIndices.Add(faceCp.Parent, faceCp.RelativeIndex);
                    }
                }
            }

            var neighbors = new Set<IEvaluation>();
            foreach (var curveItem in sketchCurveIndices)
            {
                var list = curveItem.Key.GetChildren<ICurveControlPoint>();
                // A curve counts as closed when its last control point coincides with its first.
                // Indices from GetIndices are used directly as list positions, so each point's
                // Index must match its position.
                bool isClosed = list[list.Count - 1].Point == list[0].Point;
                var max = list[list.Count - 1].Index;
                foreach (int i in GetIndices(sign, max, isClosed, false, curveItem.Value))
                {
                    neighbors.Add(list[i]);
                }
            }
            foreach (var faceItem in faceIndices)
            {
                // Regroups the pairs into lines along the chosen direction. For U the key is First
                // and the moving index is Second; for V they are swapped.
                MultiValueDictionary<int, int> dict = new MultiValueDictionary<int, int>();
                foreach (var pair in faceItem.Value)
                {
                    if (uOrV == UorV.U)
                    {
                        dict.Add(pair.First, pair.Second);
                    }
                    else
                    {
                        dict.Add(pair.Second, pair.First);
                    }
                }
                Point3D[,] cps;
                // If any face's control-point grid cannot be read, the whole method returns
                // without changing the selection, even for curves already processed.
                if (!FaceControlPoint.TryGetFaceControlPointLocations(Occurrence.GetMaster<INominalFace>(faceItem.Key), out cps))
                {
                    return;
                }
                // Along U the last index comes from the grid's second dimension, and along V from
                // the first. For example, a 4×6 grid gives max 5 along U.
                var max = uOrV == UorV.U ? cps.GetLength(1) - 1 : cps.GetLength(0) - 1;
                SplinePeriodicity periodicityU;
                SplinePeriodicity periodicityV;
                FaceControlPoint.GetFacePeriodicity(faceItem.Key, out periodicityU, out periodicityV);
                bool isClosed;
                if (uOrV == UorV.U)
                {
                    // Along U a line counts as closed when the V periodicity is periodic or hidden
                    // periodic; along V the U periodicity is used.
                    isClosed = periodicityV == SplinePeriodicity.Periodic || periodicityV == SplinePeriodicity.PeriodicHidden;
                }
                else
                {
                    isClosed = periodicityU == SplinePeriodicity.Periodic || periodicityU == SplinePeriodicity.PeriodicHidden;
                }

                foreach (var valueList in dict)
                {
                    var list = new List<int>(valueList.Value);
                    list.Sort();
                    foreach (int i in GetIndices(sign, max, isClosed, FaceControlPoint.HideFaceSeams, list))
                    {
                        Pair<int, int> pair;
                        if (uOrV == UorV.U)
                        {
                            // Rebuilds the pair in its original order, putting the line key back
                            // in its own slot.
                            pair = new Pair<int, int>(valueList.Key, i);
                        }
                        else
                        {
                            pair = new Pair<int, int>(i, valueList.Key);
                        }
                        var controlPoint = FaceControlPoint.GetFaceControlPoint(faceItem.Key, pair);
                        // Indices without a matching face control point are skipped.
                        if (controlPoint != null)
                        {
                            neighbors.Add(controlPoint);
                        }
                    }
                }
            }
            if (sign == -1)
            {
                // When shrinking, the neighbours are the run ends that DecrementSelection removes.
                // Otherwise they are new indices that IncrementSelection adds, and its out value
                // is discarded.
                activeWindow.RootContext.SelectionPoints = SelectionHelper.DecrementSelection(selectionPoints, SelectionPoint.CreateCollection(neighbors));
            }
            else
            {
                activeWindow.RootContext.SelectionPoints = SelectionHelper.IncrementSelection(selectionPoints, true, neighbors, out _);
            }
        }

        /// <summary>
        /// Returns the indices to add (sign 1 or 0) or to remove (sign -1) on one line whose
        /// indices run from 0 to max.
        /// </summary>
        private static Set<int> GetIndices(int sign, int max, bool isClosed, bool seamHidden, ICollection<int> selected)
        {
            Set<int> unselected = new Set<int>();
            if (sign != 0 && sign != 1 && sign != -1)
            {
                return unselected;
            }
            if (sign == 0)
            {
                // With sign 0, every index from 0 to max that is not selected is returned; for
                // example, max 3 with {1} selected gives {0, 2, 3}.
                foreach (int i in Walk.Range(0, max + 1))
                {
                    if (!selected.Contains(i))
                    {
                        unselected.Add(i);
                    }
                }
            }
            else
            {
                var selectedList = new List<int>(selected);
                selectedList.Sort();
                IList<List<int>> selectionRunsList = GetRuns(selectedList, max, isClosed);
                Set<int> set = unselected;
                if (sign == -1)
                {
                    foreach (var currRun in selectionRunsList)
                    {
                        // A run covering a whole closed line has no ends, so it is not shrunk.
                        if (currRun.Count == max + 1 && isClosed)
                        {
                            continue;
                        }
                        // With a visible seam, index max is dropped from a run that wraps through
                        // 0 before its ends are taken. For example, with max 5, the merged run [4,
                        // 5, 0, 1] becomes [4, 0, 1], so 4 and 1 are removed.
                        if (currRun.Contains(0) && currRun.Contains(max) && isClosed && !seamHidden)
                        {
                            currRun.Remove(max);
                        }
                        // Only runs of three or more shrink, by losing both ends; runs of one or
                        // two stay as they are.
                        if (currRun.Count >= 3)
                        {
                            unselected.Add(currRun[0]);
                            unselected.Add(currRun[currRun.Count - 1]);
                        }
                    }
                }
                else if (sign == 1)
                {
                    // When growing, the set starts as the current selection, so neighbours that
                    // are already selected are not added again.
                    set = new Set<int>(selectedList);
                    foreach (var currRun in selectionRunsList)
                    {
                        if (currRun.Count == max + 1)
                        {
                            continue;
                        }
                        // NextInt gives -1 past the end of an open line. With a visible seam,
                        // wrapping to 0 becomes 1; for example, with max 5 the run [3, 4, 5] grows
                        // to 1.
                        int next = NextInt(currRun[currRun.Count - 1], max, isClosed);
                        if (next != -1)
                        {
                            if (isClosed && !seamHidden && next == 0)
                            {
                                next = 1;
                            }
                            if (!set.Contains(next))
                            {
                                unselected.Add(next);
                            }
                        }
                        // On an open line PrevInt of 0 is -1, so nothing is added. With a visible
                        // seam, a step back to max becomes max - 1.
                        int prev = PrevInt(currRun[0], max, isClosed);
                        if (prev != -1)
                        {
                            if (isClosed && !seamHidden && prev == max)
                            {
                                prev = max - 1;
                            }
                            if (!set.Contains(prev))
                            {
                                unselected.Add(prev);
                            }
                        }
                    }
                    // The set now holds the selection plus the additions, ready for the seam check
                    // below.
                    set.AddRange(unselected);
                }

                // With a visible seam, 0 and max are kept together: if the set has only one of
                // them, the other is added too. When shrinking, the set holds the removals.
                if (isClosed && !seamHidden)
                {
                    if (set.Contains(0) && !set.Contains(max))
                    {
                        unselected.Add(max);
                    }
                    else if (set.Contains(max) && !set.Contains(0))
                    {
                        unselected.Add(0);
                    }
                }
            }

            return unselected;
        }

        /// <summary>
        /// Each sorted index is appended to the first run whose last index has it as NextInt;
        /// otherwise it starts a new run. On a closed line, a last run ending at max is placed in
        /// front of a first run starting at 0. For example, with max 5, [0, 1, 4, 5] gives [[0, 1],
        /// [4, 5]], which merges into [[4, 5, 0, 1]].
        /// </summary>
        private static IList<List<int>> GetRuns(IList<int> sortedInts, int max, bool isClosed)
        {
            List<List<int>> runs = new List<List<int>>();
            foreach (int i in sortedInts)
            {
                bool added = false;
                foreach (IList<int> c in runs)
                {
                    if (i == NextInt(c[c.Count - 1], max, isClosed))
                    {
                        c.Add(i);
                        added = true;
                        break;
                    }
                }
                if (!added)
                {
                    runs.Add(new List<int>(Walk.Over(i)));
                }
            }

            if (isClosed)
            {
                if (runs.Count > 1)
                {
                    IList<int> list = runs[runs.Count - 1];
                    if (runs[0][0] == 0 && list[list.Count - 1] == max)
                    {
                        runs[0].InsertRange(0, list);
                        runs.RemoveAt(runs.Count - 1);
                    }
                }
            }
            return runs;
        }

        private static int PrevInt(int i, int max, bool isClosed)
        {
            if (!isClosed)
            {
                return i - 1;
            }
            if (i == 0)
            {
                return max;
            }
            return i - 1;
        }

        /// <summary>
        /// On an open line max gives -1; on a closed line the index wraps, so with max 5, 5 gives
        /// 0.
        /// </summary>
        private static int NextInt(int i, int max, bool isClosed)
        {
            if (!isClosed)
            {
                if (i == max)
                {
                    return -1;
                }
                return i + 1;
            }
            return (i + 1) % (max + 1);
        }

        public PickControlPointFacesTool(IInteractionWindow window) : base(window) { }

        /// <summary>
        /// Only nominal faces pass this tool's filter.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection)
        {
            return target is INominalFace;
        }

        /// <summary>
        /// Names the selection bucket used after faces are picked with this tool.
        /// </summary>
        public override SelectionBucket NextSelectionBucket { get { return SelectionBucket.EditControlPoints; } }
    }

    class PickUVCurveFacesTool : PickFacesToEditTool
    {
        public PickUVCurveFacesTool(IInteractionWindow window) : base(window) { }

        public override bool IsValid(IEvaluation target, bool preselection)
        {
            return target is INominalFace;
        }
        public override SelectionBucket NextSelectionBucket { get { return SelectionBucket.EditUVCurves; } }
    }

    class PickSweepCurveFacesTool : PickFacesToEditTool
	{
        public PickSweepCurveFacesTool(IInteractionWindow window) : base(window) { }

        public override bool IsValid(IEvaluation target, bool preselection)
        {
            return target is INominalFace;
        }
        public override SelectionBucket NextSelectionBucket { get { return SelectionBucket.EditAsSweepFaces; } }
    }
}
