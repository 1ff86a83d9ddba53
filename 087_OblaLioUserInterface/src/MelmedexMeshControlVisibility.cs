/*
 * Carries six read-only flags that choose which mesh control groups are shown and whether
 * suppressed edges appear; the constructor sets each flag once, and two static instances cover the
 * all-shown and all-hidden cases.
 */
using OblaLio;

namespace OblaLio.UserInterface
{
    public partial class MelmedexMeshControlVisibility
    {
        public static MelmedexMeshControlVisibility ShowAll = new MelmedexMeshControlVisibility(true, true, true, true, true, true);

        public static MelmedexMeshControlVisibility HideAll = new MelmedexMeshControlVisibility(false, false, false, false, false, false);

        public readonly bool ShowEdgeControls;

        public readonly bool ShowFaceControls;

        public readonly bool ShowFaceStyleControls;

        public readonly bool ShowBoundaryLayersControls;

        public readonly bool ShowMatchControls;

        public readonly bool ShowSuppressedEdges;

        /// <summary>
        /// The six bools are assigned to the fields in parameter order, so swapping two arguments
        /// at a call site still compiles but toggles the wrong group.
        /// </summary>
        public MelmedexMeshControlVisibility(bool showEdgeControls, bool showFaceControls, bool showFaceStyleControls, bool showBoundaryLayersControls, bool showMatchControls, bool showSuppressedEdges)
        {
            ShowEdgeControls = showEdgeControls;
            ShowFaceControls = showFaceControls;
            ShowFaceStyleControls = showFaceStyleControls;
            ShowBoundaryLayersControls = showBoundaryLayersControls;
            ShowMatchControls = showMatchControls;
            ShowSuppressedEdges = showSuppressedEdges;
        }
    }
}
