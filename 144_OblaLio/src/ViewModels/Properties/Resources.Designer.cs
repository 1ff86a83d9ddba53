#pragma warning disable 1591

namespace OblaLio.ViewModels.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   The view models' strings stand in OblaLio.Properties.Resources (src/Properties/Resources.resx),
    ///   so this class reads that manifest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OblaLio.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CaeUnableToParseAngle {
            get {
                return ResourceManager.GetString("CaeUnableToParseAngle", resourceCulture);
            }
        }
        
        internal static string CaeUnableToParseArea {
            get {
                return ResourceManager.GetString("CaeUnableToParseArea", resourceCulture);
            }
        }
        
        internal static string CaeUnableToParseCurvature {
            get {
                return ResourceManager.GetString("CaeUnableToParseCurvature", resourceCulture);
            }
        }
        
        internal static string CaeUnableToParseDistance {
            get {
                return ResourceManager.GetString("CaeUnableToParseDistance", resourceCulture);
            }
        }
        
        internal static string ExponentError {
            get {
                return ResourceManager.GetString("ExponentError", resourceCulture);
            }
        }
        
        internal static string InvalidValueFormatString {
            get {
                return ResourceManager.GetString("InvalidValueFormatString", resourceCulture);
            }
        }
        
        internal static string InvalidValueLargerThanMaximum {
            get {
                return ResourceManager.GetString("InvalidValueLargerThanMaximum", resourceCulture);
            }
        }
        
        internal static string InvalidValueSmallerThanMinimum {
            get {
                return ResourceManager.GetString("InvalidValueSmallerThanMinimum", resourceCulture);
            }
        }
        
        internal static string OpenFile {
            get {
                return ResourceManager.GetString("OpenFile", resourceCulture);
            }
        }
        
        internal static string RemoteTaskCompleted {
            get {
                return ResourceManager.GetString("RemoteTaskCompleted", resourceCulture);
            }
        }
        
        internal static string RemoteTaskProcessing {
            get {
                return ResourceManager.GetString("RemoteTaskProcessing", resourceCulture);
            }
        }
        
        internal static string RemoteTaskUninitialized {
            get {
                return ResourceManager.GetString("RemoteTaskUninitialized", resourceCulture);
            }
        }
        
        internal static string SaveFile {
            get {
                return ResourceManager.GetString("SaveFile", resourceCulture);
            }
        }
        
        internal static string SaveScriptChanges {
            get {
                return ResourceManager.GetString("SaveScriptChanges", resourceCulture);
            }
        }
        
        internal static string SaveScriptChangesCaption {
            get {
                return ResourceManager.GetString("SaveScriptChangesCaption", resourceCulture);
            }
        }
        
        internal static string ScriptObjectConflictCaption {
            get {
                return ResourceManager.GetString("ScriptObjectConflictCaption", resourceCulture);
            }
        }
        
        internal static string ScriptObjectConflictPaste {
            get {
                return ResourceManager.GetString("ScriptObjectConflictPaste", resourceCulture);
            }
        }
        
        internal static string SliderItemTooltipTitle {
            get {
                return ResourceManager.GetString("SliderItemTooltipTitle", resourceCulture);
            }
        }
        
        internal static string SmartVariableBodyInfoText {
            get {
                return ResourceManager.GetString("SmartVariableBodyInfoText", resourceCulture);
            }
        }
        
        internal static string SmartVariableBound {
            get {
                return ResourceManager.GetString("SmartVariableBound", resourceCulture);
            }
        }
        
        internal static string SmartVariableBoundInital {
            get {
                return ResourceManager.GetString("SmartVariableBoundInital", resourceCulture);
            }
        }
        
        internal static string SmartVariableCriteriaRefineGroupLabel {
            get {
                return ResourceManager.GetString("SmartVariableCriteriaRefineGroupLabel", resourceCulture);
            }
        }
        
        internal static string SmartVariableCriteriaSearchGroupLabel {
            get {
                return ResourceManager.GetString("SmartVariableCriteriaSearchGroupLabel", resourceCulture);
            }
        }
        
        internal static string SmartVariableCurveInfoText {
            get {
                return ResourceManager.GetString("SmartVariableCurveInfoText", resourceCulture);
            }
        }
        
        internal static string SmartVariableDeletedBodyText {
            get {
                return ResourceManager.GetString("SmartVariableDeletedBodyText", resourceCulture);
            }
        }
        
        internal static string SmartVariableDeletedCurveText {
            get {
                return ResourceManager.GetString("SmartVariableDeletedCurveText", resourceCulture);
            }
        }
        
        internal static string SmartVariableDeletedEdgeText {
            get {
                return ResourceManager.GetString("SmartVariableDeletedEdgeText", resourceCulture);
            }
        }
        
        internal static string SmartVariableDeletedFaceText {
            get {
                return ResourceManager.GetString("SmartVariableDeletedFaceText", resourceCulture);
            }
        }
        
        internal static string SmartVariableDeletedText {
            get {
                return ResourceManager.GetString("SmartVariableDeletedText", resourceCulture);
            }
        }
        
        internal static string SmartVariableEdgeInfoText {
            get {
                return ResourceManager.GetString("SmartVariableEdgeInfoText", resourceCulture);
            }
        }
        
        internal static string SmartVariableFaceInfoText {
            get {
                return ResourceManager.GetString("SmartVariableFaceInfoText", resourceCulture);
            }
        }
        
        internal static string SmartVariableHintIdAndWeight {
            get {
                return ResourceManager.GetString("SmartVariableHintIdAndWeight", resourceCulture);
            }
        }
        
        internal static string SmartVariableHintMatches {
            get {
                return ResourceManager.GetString("SmartVariableHintMatches", resourceCulture);
            }
        }
        
        internal static string SmartVariableHintNoMatches {
            get {
                return ResourceManager.GetString("SmartVariableHintNoMatches", resourceCulture);
            }
        }
        
        internal static string SmartVariableHintOtherMatchesAndWeight {
            get {
                return ResourceManager.GetString("SmartVariableHintOtherMatchesAndWeight", resourceCulture);
            }
        }
        
        internal static string SmartVariableHintSearchNotPerformed {
            get {
                return ResourceManager.GetString("SmartVariableHintSearchNotPerformed", resourceCulture);
            }
        }
        
        internal static string SmartVariableResultsMatchCountText {
            get {
                return ResourceManager.GetString("SmartVariableResultsMatchCountText", resourceCulture);
            }
        }
        
        internal static string SmartVariableUnbound {
            get {
                return ResourceManager.GetString("SmartVariableUnbound", resourceCulture);
            }
        }
        
        internal static string SrLegendResultTypeSubMenuText {
            get {
                return ResourceManager.GetString("SrLegendResultTypeSubMenuText", resourceCulture);
            }
        }
        
        internal static string UnableToParseDouble {
            get {
                return ResourceManager.GetString("UnableToParseDouble", resourceCulture);
            }
        }
        
        internal static string ValueMustBeNonNegativeDouble {
            get {
                return ResourceManager.GetString("ValueMustBeNonNegativeDouble", resourceCulture);
            }
        }
        
        internal static string ValueMustBePositiveDouble {
            get {
                return ResourceManager.GetString("ValueMustBePositiveDouble", resourceCulture);
            }
        }
        
        internal static string ValueMustBePositiveInt {
            get {
                return ResourceManager.GetString("ValueMustBePositiveInt", resourceCulture);
            }
        }
    }
}
