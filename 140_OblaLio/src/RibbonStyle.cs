using System.Xml.Serialization;

namespace OblaLio
{
    public enum RibbonStyle
    {
        /// <summary>
        /// Fluent is 0 and is therefore the default style.
        /// </summary>
        Fluent = 0,
        Scenic = 1,
        Windows8 = 2,
        Office2016 = 3,
        OblaLio2018 = 4,
        OfficeBlue2007 = 5,
    }
}
