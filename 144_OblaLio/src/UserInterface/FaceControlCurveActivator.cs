/*
 * When UV sketch curves are activated, adds the grandparent (curve.Parent.Parent) of each selected
 * curve to the EditUVCurves bucket selection, keeping what the bucket already held.
 */
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IUVSketchCurve))]
    internal class FaceControlCurveActivator : IToolActivator
    {
        public static bool Enabled = true;

        public bool IsEnabled
        {
            get { return Enabled; }
        }
        public bool AllowMultipleSelection
        {
            get { return true; }
        }

        public void Activate(SelectionEventArgs eventArgs)
        {
            if (!IsEnabled)
                return;
            IInteractionContext rootContext = InteractionWindow.ActiveWindow.RootContext;
            var faceObjectSet = new Set<IEvaluation>();
            foreach (var curve in rootContext.Selection.OfType<IUVSketchCurve>())
                faceObjectSet.Add(curve.Parent.Parent);
            // With no UV sketch curve in the selection the bucket is left untouched.
            if (faceObjectSet.Count == 0)
                return;
            ICollection<IEvaluation> oldSelection = rootContext.BucketSelections[SelectionBucket.EditUVCurves];
            faceObjectSet.AddRange(oldSelection);
            // Assigning the merged set replaces the bucket, so earlier entries remain only because
            // they were added back just above; nothing is removed here.
            rootContext.BucketSelections[SelectionBucket.EditUVCurves] = faceObjectSet;
        }
    }
}
