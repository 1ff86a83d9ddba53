using OblaLio.DCMSketch;
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    /// <summary>
    /// This class creates the Undo action for Sketch curves that were added as part of DCM,
    /// for example transferred lines from Sketch. When the Undo action is called the master sketch
    /// lines are added back.
    /// </summary>
    public class DCMGeometryReEvaluateUndoAction
    {
        public class AdvSketchReEvaluateUndoAction : IUndoAction
        {
            readonly ISketchCurveProxy _sketchCurve;
            readonly IDatum _datum;
            public bool? GeometryCreated;

            public AdvSketchReEvaluateUndoAction(ISketchCurveProxy sketchCurve, bool? geometryCreated, IDatum datum)
            {
                _sketchCurve = sketchCurve;
                GeometryCreated = geometryCreated;
                _datum = datum;
            }

            public IUndoAction GetRedoAction()
            {
                //always return the negation of the current value
                return new AdvSketchReEvaluateUndoAction(_sketchCurve, GeometryCreated.HasValue ? new bool?(!GeometryCreated.GetValueOrDefault()) : new bool?(), _datum);
            }

            public void Apply()
            {
                if (_sketchCurve == null || _sketchCurve.DCMHelper == null)
                    return;
                // The helper's result replaces the flag, so the next inversion starts from what
                // was actually done.
                GeometryCreated = _sketchCurve.DCMHelper.ReEvaluateDCMGeometry(GeometryCreated);
            }

        }

        /// <summary>
        /// This runs the redo half immediately to perform the re-evaluation. It then copies the
        /// resulting flag into the undo half.
        /// </summary>
        static public void CreateAdvSketchReevaluateUndoAction(ISketchCurveProxy sketchCurve, IDatum datum)
        {
            if (sketchCurve == null)
                return;

            IUndoAction action = new AdvSketchReEvaluateUndoAction(sketchCurve, null, datum);
            IUndoAction action1 = action.GetRedoAction();
            action1.Apply();

            var geometryCreated = (action1 as AdvSketchReEvaluateUndoAction).GeometryCreated;
            (action as AdvSketchReEvaluateUndoAction).GeometryCreated = geometryCreated;
            // The undo action is registered only inside a command, and only when re-evaluation
            // reported a created or removed geometry state.
            if (Session.Current.CurrentCommand != null && geometryCreated.HasValue)
                Session.Current.AddUndoAction(action, UndoActionType.FreeChange);
        }
    }
}
