using System.Diagnostics;

namespace OblaLio.Properties
{
#pragma warning disable 436
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OblaLio")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string ApplicationTitle
        {
            get
            {
                return ((string)(this["ApplicationTitle"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IncrementalGraphics
        {
            get
            {
                return ((bool)(this["IncrementalGraphics"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowHatching
        {
            get
            {
                return ((bool)(this["ShowHatching"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.cloudfiles.example/v2/cloudfile.asmx")]
        public string OblaLio_SCCS_CloudFile
        {
            get
            {
                return ((string)(this["OblaLio_SCCS_CloudFile"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Note")]
        public global::OblaLio.ApolloLogLevel ApolloLogLevel
        {
            get
            {
                return ((global::OblaLio.ApolloLogLevel)(this["ApolloLogLevel"]));
            }
        }
    }
}

#pragma warning restore 436
