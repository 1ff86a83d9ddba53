namespace OblaLio.Properties {

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources {

        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new System.Resources.ResourceManager("OblaLio.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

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
