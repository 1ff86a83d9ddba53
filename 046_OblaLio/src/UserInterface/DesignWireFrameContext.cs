/*
 * Adapts a design scene to the wire-frame base context: geometry keeps an identity model transform
 * and is mapped by the scene's projection, while detail settings and the post-processing layer are
 * looked up from the scene's root part on each read.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    public class DesignWireFrameContext : WireFrameContext
    {
        /// <summary>
        /// Read by every override except the model transform and the clipping query, so it must be
        /// non-null before those are used.
        /// </summary>
        private readonly DesignScene view;

        public DesignWireFrameContext(DesignScene view)
        {
            this.view = view;
        }

        public override Matrix ModelTransform
        {
            get { return Matrix.Identity; }
        }

        public override Matrix ViewTransform
        {
            get { return view.Projection; }
        }

        // Wire frame in model-only scenes does not support cross-sections or detail views.
        protected override void GetPlanarSectionClippingBodyAndPlane(out ISolidBody clipBody, out IPlane plane)
        {
            clipBody = null;
            plane = null;
        }

        public override IAbstractView View
        {
            get { return view; }
        }

        public override IDetailSettings DetailSettings
        {
            get { return DetailSettingsHelper.GetSettings(view.RootPart); }
        }

        public override ILayer PostProcessingLayer
        {
            get { return view.RootPart.GetPresentation().DefaultLayer; }
        }
    }
}
