using System.Drawing;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The multi-touch settings the options page applies: turning multi-touch on or off, its
    /// style, and which gizmo the touch buttons show.
    /// </summary>
    public partial class GraphicsSceneContext
    {
        static MultiTouchGizmo multiTouchGizmo;

        /// <summary>
        /// Multi-touch is on only where a multi-touch device is present.
        /// </summary>
        public static void EnableMultiTouch(bool enable)
        {
            isMultiTouchEnabled = enable && isMultiTouchPresent;
        }

        public static MultiTouchStyle MultiTouchStyle
        {
            get { return multiTouchStyle; }
            set { multiTouchStyle = value; }
        }

        public static void UpdateMultiTouchGizmo(MultiTouchGizmo gizmo)
        {
            multiTouchGizmo = gizmo;
        }

        /// <summary>
        /// A copy of the preview image; for the switched (dynamic render mode) gizmo its buttons
        /// change sides, so the image is mirrored.
        /// </summary>
        public static Image GetMultiTouchGizmoPreview(Bitmap preview, MultiTouchGizmo gizmo)
        {
            if (preview == null)
            {
                return null;
            }

            var image = new Bitmap(preview);
            if (gizmo == MultiTouchGizmo.DynamicRenderMode)
            {
                image.RotateFlip(RotateFlipType.RotateNoneFlipX);
            }

            return image;
        }
    }
}
