/*
 * Draws the selected boundary-condition items with the scene's depth buffer mode set to Ignore,
 * skipping items flagged as Cap and the preselected item. An occurrence with a transform is drawn
 * through its master, with the occurrence's transform pushed onto the scene's transform stack for
 * that one draw. NeedUpdate always reads false and ignores writes, and Dispose does nothing.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents the selected BoundaryCondition display
    /// </summary>
    public class SelectedBoundaryConditionGraphics : ISelectedGraphics
    {
        /// \cond no_csharpcode
        internal SelectedBoundaryConditionGraphics() { }
        /// \endcond

        public bool NeedUpdate
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Draws the selected BoundaryCondition display using the provided scene.
        /// </summary>
        public void Draw(GraphicsScene scene, Dictionary<IEvaluation, SelectionType> selected, IEvaluation preselection)
        {
            // The loop body runs exactly once and returns at its end.
            while (true)
            {
                // The previous depth buffer mode is saved so it can be restored after all items
                // are drawn.
                DepthBuffer depthBuffer = scene.SetDepthBuffer(DepthBuffer.Ignore);
                foreach (KeyValuePair<IEvaluation, SelectionType> item in selected)
                {
                    if ((item.Value & SelectionType.Cap) == 0 && item.Key != preselection)
                    {
                        IEvaluation evaluation = (IEvaluation)item.Key;
                        ITransformOcc transformOcc = evaluation as ITransformOcc;
                        if (transformOcc != null)
                        {
                            // The master geometry is drawn in place of the occurrence. The added
                            // transform maps master to occurrence and is removed by the matching
                            // PopTransform below.
                            evaluation = ((IOccurrence)transformOcc).Master;
                            scene.PushTransform();
                            scene.AddTransform(transformOcc.TransformFromMaster);
                        }
                        // For an item that is not a transform occurrence, transformOcc is null, so
                        // the occurrence argument passed is null.
                        NominalBoundaryConditionDrawMethods.Instance.Draw(
                            new DrawMethodsParams(evaluation, (IEvaluation)transformOcc, scene,
                                new SelectionStyle(item.Value),
                                (Matrix)null, false));
                        if (transformOcc != null)
                        {
                            scene.PopTransform();
                        }
                    }
                }
                // The depth buffer is cleared before the saved mode is restored, so clearing
                // happens exactly once per Draw call, after every item has been drawn.
                scene.ClearDepthBuffer();
                scene.SetDepthBuffer(depthBuffer);
                return;
            }
        }

        /// <summary>
        /// SelectedGraphics
        /// </summary>
        public void Dispose()
        {
        }
    }
}
