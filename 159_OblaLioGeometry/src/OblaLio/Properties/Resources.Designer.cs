namespace OblaLio.Properties {

    internal partial class Resources {

        internal static string ArcCosineException {
            get {
                return ResourceManager.GetString("ArcCosineException", resourceCulture);
            }
        }

        internal static string ArcSineException {
            get {
                return ResourceManager.GetString("ArcSineException", resourceCulture);
            }
        }

        internal static string GreaterThanException {
            get {
                return ResourceManager.GetString("GreaterThanException", resourceCulture);
            }
        }

        internal static string LengthNotPositiveException {
            get {
                return ResourceManager.GetString("LengthNotPositiveException", resourceCulture);
            }
        }

        internal static string LengthNotZeroException {
            get {
                return ResourceManager.GetString("LengthNotZeroException", resourceCulture);
            }
        }
    }
}
