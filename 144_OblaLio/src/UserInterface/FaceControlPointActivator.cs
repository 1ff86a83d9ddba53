/*
 * When face control points are activated, adds the parent of each selected control point to the
 * EditControlPoints bucket selection, keeping what the bucket already held.
 */
using OblaLio.Sketch;
using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IFaceControlPoint))]
    internal class FaceControlPointActivator : IToolActivator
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
            // Walk.Filter picks the IFaceControlPoint items out of the root selection; any other
            // selected item is ignored.
            foreach (IFaceControlPoint fcp in Walk.Filter<IFaceControlPoint>(rootContext.Selection))
                faceObjectSet.Add(fcp.Parent);
            // If no control point is selected the bucket is not touched.
            if (faceObjectSet.Count == 0)
                return;
            ICollection<IEvaluation> oldSelection = rootContext.BucketSelections[SelectionBucket.EditControlPoints];
            faceObjectSet.AddRange(oldSelection);
            // Assigning the merged set replaces the bucket, so earlier entries survive only
            // because they were added back just above.
            rootContext.BucketSelections[SelectionBucket.EditControlPoints] = faceObjectSet;
        }
    }
}
