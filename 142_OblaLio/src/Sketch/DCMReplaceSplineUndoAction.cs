/*
 * Undo action that swaps the definition of a sketch spline between an original curve and a
 * replacement. Create records the action with the undo direction (toggle false) and immediately
 * applies its redo twin (toggle true). So on creation, and again on every redo, the new curve is
 * written. Each undo writes the original curve back.
 */
using OblaLio.Geometry;
using OblaLio.DCMSketch;
using OblaLio.UserInterface;

namespace OblaLio.Sketch
{
    public class DCMReplaceSplineUndoAction : IUndoAction
    {
        private readonly ISketchCurve _sketchCurve;
        private readonly IDatum _datum;
        private readonly bool _toggle;
        private readonly ITrimmedCurve _originalCurve;
        private readonly ITrimmedCurve _newCurve;

        #region Main

        /// <summary>
        /// The constructor is private, so instances come from Create or from GetRedoAction, which
        /// copies every field and flips only the toggle.
        /// </summary>
        private DCMReplaceSplineUndoAction(ISketchCurve sketchCurve, IDatum datum, bool toggle, ITrimmedCurve originalCurve, ITrimmedCurve newCurve)
        {
            _sketchCurve = sketchCurve;
            _datum = datum;
            _toggle = toggle;
            _originalCurve = originalCurve;
            _newCurve = newCurve;
        }

        public IUndoAction GetRedoAction()
        {
            return new DCMReplaceSplineUndoAction(_sketchCurve, _datum, !_toggle, _originalCurve, _newCurve);
        }

        /// <summary>
        /// Nothing happens when the curve has no proxy for the datum or the proxy is not a spline
        /// proxy. On undo, nothing happens either when no original curve was given.
        /// </summary>
        public void Apply()
        {
            var curveProxy = _sketchCurve.CurveProxy(_datum);
            if (curveProxy == null)
                return;
            var splineProxy = curveProxy as ISketchSplineProxy;
            if (_toggle)
            {
                DCMProviderManager.Instance.WriteDebugLine("On create/redo");
                if (splineProxy != null)
                    splineProxy.ReplaceDefinition(_newCurve ?? _sketchCurve.TrimmedCurve);
            }
            else if (_originalCurve != null)
            {
                DCMProviderManager.Instance.WriteDebugLine("On undo");
                if (splineProxy != null)
                    splineProxy.ReplaceDefinition(_originalCurve);
            }
        }

        /// <summary>
        /// Returns null, and registers nothing, when no command is running or the sketch curve is
        /// null. When newCurve is omitted, the redo side writes whatever TrimmedCurve the sketch
        /// curve holds at that moment.
        /// </summary>
        public static DCMReplaceSplineUndoAction Create(ISketchCurve sketchCurve, IDatum datum, ITrimmedCurve originalCurve, ITrimmedCurve newCurve = null)
        {
            if (Session.Current.CurrentCommand == null || sketchCurve == null)
                return null;

            DCMReplaceSplineUndoAction action = new DCMReplaceSplineUndoAction(sketchCurve, datum, false, originalCurve, newCurve);
            // The undo direction is registered first. Its redo twin is then applied at once, so
            // the replacement takes effect without waiting for a redo.
            Session.Current.AddUndoAction(action);
            (action.GetRedoAction() as DCMReplaceSplineUndoAction)?.Apply();
            return action;
        }
        #endregion
    }
}
