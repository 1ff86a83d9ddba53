namespace ElectronicsDatabaseAddIn.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        // EcadFileOptions.ImportMode, stored as an int: 0 is LayoutGeometry.
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ImportMode {
            get {
                return ((int)(this["ImportMode"]));
            }
            set {
                this["ImportMode"] = value;
            }
        }
        
        // EcadFileOptions.SolderballsMode, stored as an int: 0 is BoundingBox.
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SolderballsMode {
            get {
                return ((int)(this["SolderballsMode"]));
            }
            set {
                this["SolderballsMode"] = value;
            }
        }
    }
}
