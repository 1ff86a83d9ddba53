/*
 * Lets nominal threads, edges and faces each offer the thread depth dimension: the three empty
 * subclasses only bind the shared abstract activator to a type through their Extension attributes,
 * so all three behave the same.
 */
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal abstract class ThreadDepthDimensionActivator : IToolActivator
    {
        /// <summary>
        /// Enabled is static on the base class, so one switch turns the tool off for threads, edges
        /// and faces together.
        /// </summary>
        public static bool Enabled = true;

        public bool IsEnabled
        {
            get
            {
                if (!Enabled)
                    return false;
                return NominalThreadDepthDimension.CanCreate(InteractionWindow.ActiveWindow);
            }
        }

        public void Activate(SelectionEventArgs eventArgs)
        {
            if (!IsEnabled) return;
            NominalThreadDepthDimension.CreateAndActivate(InteractionWindow.ActiveWindow);
        }

        public bool AllowMultipleSelection
        {
            get { return false; }
        }
    }

    [Extension(typeof(INominalThread))]
    internal class ThreadBodyDepthDimensionActivator : ThreadDepthDimensionActivator
    {
    }

    [Extension(typeof(INominalEdge))]
    internal class ThreadEdgeDepthDimensionActivator : ThreadDepthDimensionActivator
    {
    }

    [Extension(typeof(INominalFace))]
    internal class ThreadFaceDepthDimensionActivator : ThreadDepthDimensionActivator
    {
    }
}
