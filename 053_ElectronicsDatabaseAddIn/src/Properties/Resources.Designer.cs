namespace ElectronicsDatabaseAddIn.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ElectronicsDatabaseAddIn.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap EcadFileOptionsImage {
            get {
                object obj = ResourceManager.GetObject("EcadFileOptionsImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string EcadFileOptionsPageHint {
            get {
                return ResourceManager.GetString("EcadFileOptionsPageHint", resourceCulture);
            }
        }
        
        internal static string EcadFileOptionsPageText {
            get {
                return ResourceManager.GetString("EcadFileOptionsPageText", resourceCulture);
            }
        }
        
        internal static string FileFilterNameEDB {
            get {
                return ResourceManager.GetString("FileFilterNameEDB", resourceCulture);
            }
        }
        
        internal static string FileFilterNameOtherECAD {
            get {
                return ResourceManager.GetString("FileFilterNameOtherECAD", resourceCulture);
            }
        }
        
        internal static string Ribbon {
            get {
                return ResourceManager.GetString("Ribbon", resourceCulture);
            }
        }
    }
}
