namespace Melmedex.Common.Interop.ModelConversion
{
    /// <summary>
    /// Contains constant names for model conversion properties.
    /// </summary>
    public static class ModelConversionPropertyNames
    {
        /// <summary>
        /// The name of the assembly model id property.
        /// </summary>
        public const string AssemblyModelId = "Assembly Model Id";

        /// <summary>
        /// The name of the body material property.
        /// </summary>
        public const string BodyMaterial = "Body Material";

        /// <summary>
        /// The name of the body shell thickness property.
        /// </summary>
        public const string BodyShellThickness = "Body Shell Thickness";

        /// <summary>
        /// The name of the body beam properties.
        /// </summary>
        public const string BodyBeamProperties = "Body Beam Properties";

        /// <summary>
        /// The name of the body name property.
        /// </summary>
        public const string BodyName = "Body Name";

        /// <summary>
        /// The name of the body stiffness behavior property.
        /// </summary>
        public const string BodyStiffnessBehavior = "Body Stiffness Behavior";
    }
}
