/*
 * Exposes localized command and thread-designation strings as public read-only properties, each
 * reading the resource on every access.
 */
namespace OblaLio.Annotations
{
    public static class AnnotationResourcesHelper
    {
        /// <summary>
        /// These getters cache nothing, so each read fetches the string from the resources again.
        /// </summary>
        public static string ChangeDimensionTypeCommandName => OblaLio.Properties.Resources.ChangeDimensionTypeCommandName;
        public static string ChangeDimensionToleranceCommandName => OblaLio.Properties.Resources.ChangeDimensionToleranceCommandName;
        public static string ChangeDimensionToleranceTypeCommandName => OblaLio.Properties.Resources.ChangeDimensionToleranceTypeCommandName;
        public static string ShowThreadDiameterDimensionDesignation => OblaLio.Properties.Resources.ShowThreadDiameterDimensionDesignation;
        public static string ChangeThreadDimensionDesignationDisplay => OblaLio.Properties.Resources.ChangeThreadDimensionDesignationDisplay;
    }

}
