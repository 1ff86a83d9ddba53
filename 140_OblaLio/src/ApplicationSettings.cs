/*
 * Keeps three integer settings, click threshold (5), drag threshold (3) and coordinate-system axis
 * length (0), and shares one instance through the static Default field.
 */
namespace OblaLio
{
    public class ApplicationSettings
    {
        /// <summary>
        /// Default is a writable static field, and the setters accept any value without range
        /// checks.
        /// </summary>
        public static ApplicationSettings Default = new ApplicationSettings();

        private int clickThreshold         = 5;

        public int ClickThreshold
        {
            get { return clickThreshold; }
            set
            {
                clickThreshold = value;
            }
        }

        private int dragThreshold = 3;

        public int DragThreshold
        {
            get { return dragThreshold; }
            set {
                    dragThreshold = value;
                }
        }


        private int coordSysAxisLength;

        public int CoordSysAxisLength
        {
            get { return coordSysAxisLength; }
            set { coordSysAxisLength = value; }
        }

        public ApplicationSettings()
        {
        }
    }
}
