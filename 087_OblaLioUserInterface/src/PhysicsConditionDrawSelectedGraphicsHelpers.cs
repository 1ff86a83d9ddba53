using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// User Sample Code:  Implementation of IBuildSelectedGraphics
    /// </summary>
    internal class SelectedPhysicsConditionGraphicsHelper : IBuildSelectedGraphics
    {

        SelectedPhysicsConditionGraphics graphics;
        internal SelectedPhysicsConditionGraphicsHelper()
        {

        }
        #region IBuildSelectedGraphics Members

        public ISelectedGraphics BuildGraphics(
            Dictionary<IEvaluation, SelectionType> evals,
            IEvaluation preselection,
            GraphicsScene scene)
        {
            // Each build replaces the graphics object that was held before.
            graphics = new SelectedPhysicsConditionGraphics(evals);
            return graphics;
        }
        #endregion
    }

    /// <summary>
    /// User Sample Code:  Implementation of ISelectedGraphics
    /// </summary>
    public class SelectedPhysicsConditionGraphics : ISelectedGraphics
    {
        internal SelectedPhysicsConditionGraphics(
            Dictionary<IEvaluation, SelectionType> evals)
        {
        }

        public bool NeedUpdate
        {
            get { return false; }
            set { }
        }

        public void Draw(GraphicsScene scene,
            Dictionary<IEvaluation, SelectionType> selected,
            IEvaluation preselection)
        {
            // Step 1:  Clear the background of already drawn stuff.
            var i_one = scene.SetDepthBuffer(DepthBuffer.NO_CLEAR);

            // Step 2:  Iterate through all of the selected items
            foreach (var kvp in selected)
            {
                // Don't bother if pre-selected and / or highlighted
                if ((kvp.Value & SelectionType.Highlight) != 0 || kvp.Key == preselection)
                    continue;

                // Step 3:  Draw "master" items 
                var master = kvp.Key;
                // Occurrences are skipped and never drawn here; only master conditions are drawn.
                if (master is ITransformOcc)
                    continue;

                PhysicsConditionDrawMethods.Instance.Draw(new DrawMethodsParams(master, null, scene, new SelectionStyle(kvp.Value), null, false));
            }

            // Step 5:  House keeping
            scene.ClearDepthBuffer();
            scene.SetDepthBuffer(i_one);
        }

        public void Dispose()
        {
        }
    }
}
