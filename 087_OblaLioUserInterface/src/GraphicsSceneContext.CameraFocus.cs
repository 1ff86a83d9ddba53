namespace OblaLio.UserInterface
{
    public partial class GraphicsSceneContext
    {
        /// <summary>
        /// Tells the scene that the camera width box has focus (its edges of the camera frame are
        /// drawn highlighted) or lost it. With refresh the selected scene is redrawn at once.
        /// </summary>
        public static void SetCameraWidthHasFocus(bool hasFocus, bool refresh)
        {
            SetCameraSizeHasFocus(hasFocus, cameraHeightHasFocus, refresh);
        }

        /// <summary>
        /// Tells the scene that the camera height box has focus or lost it.
        /// </summary>
        public static void SetCameraHeightHasFocus(bool hasFocus, bool refresh)
        {
            SetCameraSizeHasFocus(cameraWidthHasFocus, hasFocus, refresh);
        }

        /// <summary>
        /// Sets both camera size focus states.
        /// </summary>
        public static void SetCameraSizeHasFocus(bool widthHasFocus, bool heightHasFocus, bool refresh)
        {
            cameraWidthHasFocus = widthHasFocus;
            cameraHeightHasFocus = heightHasFocus;
            if (refresh && SelectedScene != null)
            {
                SelectedScene.Refresh();
            }
        }
    }
}
