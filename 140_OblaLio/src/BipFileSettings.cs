namespace OblaLio
{
    /// <summary>
    /// Rendering (.bip) options. Only the camera is held here.
    /// </summary>
    public class BipFileSettings : SettingsBase
    {
        // Currently, only the camera view is specified in the Options file
        #region Field Declarations
        private HyperShotCamera hyperShotCamera;
        #endregion

        public BipFileSettings()
        {

        }

        #region Properties
        /// <summary>
        /// Null until assigned. No change notice is raised when it is set.
        /// </summary>
        public HyperShotCamera Camera
        {
            get { return hyperShotCamera; }
            set { hyperShotCamera = value; }
        }
        #endregion
    }
}
