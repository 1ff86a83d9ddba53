/*
 * Pairs both CosmeticSpaceType values with localized resource strings, registering them through
 * AddMapping when the converter is constructed.
 */
#pragma warning disable 1591

using OblaLio.Properties;


namespace OblaLio.Annotations
{
    public class CosmeticSpaceTypeConverter : MappedEnumConverter
    {
        /// <summary>
        /// Returns the same resource text the constructor registers, so it is readable without a
        /// converter instance.
        /// </summary>
        public static string ModelSpaceString => Resources.ModelSpace;

        public static string ViewSpaceString => Resources.ViewSpace;

        public CosmeticSpaceTypeConverter()
        {
            this.AddMapping(CosmeticSpaceType.ModelSpace, Resources.ModelSpace);
            this.AddMapping(CosmeticSpaceType.ViewSpace, Resources.ViewSpace);
        }
    }
}
#pragma warning restore 1591
