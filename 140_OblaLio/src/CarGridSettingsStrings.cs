/*
 * Exposes eight localized description texts for grid sides (none, smaller, bigger and both, for
 * horizontal and for vertical), each read from the project resources.
 */
namespace OblaLio
{
    public static class CarGridSettingsStrings
    {
        /// <summary>
        /// Expression-bodied, so each read fetches the resource again; property names drop the word
        /// Description that the resource names carry.
        /// </summary>
        public static string CarGridHorizontalSideNone =>OblaLio.Properties.Resources.CarGridHorizontalDescriptionSideNone;

        public static string CarGridHorizontalSideSmaller =>OblaLio.Properties.Resources.CarGridHorizontalDescriptionSideSmaller;

        public static string  CarGridHorizontalSideBigger =>OblaLio.Properties.Resources.CarGridHorizontalDescriptionSideBigger;

        public static string CarGridHorizontalSideBoth =>OblaLio.Properties.Resources.CarGridHorizontalDescriptionSideBoth;

        public static string CarGridVerticalSideNone =>OblaLio.Properties.Resources.CarGridVerticalDescriptionSideNone;

        public static string CarGridVerticalSideSmaller => OblaLio.Properties.Resources.CarGridVerticalDescriptionSideSmaller;

        public static string CarGridVerticalSideBigger => OblaLio.Properties.Resources.CarGridVerticalDescriptionSideBigger;

        public static string CarGridVerticalSideBoth => OblaLio.Properties.Resources.CarGridVerticalDescriptionSideBoth;
    }
}
