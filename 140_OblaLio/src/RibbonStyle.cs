/*
 * Lists the ribbon looks with distinct values running without gaps from Fluent (0) to SilverBlue
 * (36). Only the last two names are aliases: Office2007Black equals Black (23) and
 * Office2007Silver equals Silver (22). A cast from any integer from 0 to 36 lands on a named
 * style.
 */
using System.Xml.Serialization;

namespace OblaLio
{
    public enum RibbonStyle
    {
        /// <summary>
        /// New styles must take 37 or higher, so that the existing values keep their names.
        /// </summary>
        Fluent = 0,
        Scenic = 1,
        Windows8 = 2,
        Office2016 = 3,
        OblaLio2018 = 4,
        OfficeBlue2007 = 5,
        Office2007 = 6,
        Office2010 = 7,
        Office2013 = 8,
        Office2013Dark = 9,
        Office2022Dark = 10,
        Melmedex = 11,
        Classic = 12,
        InverseSeparate = 13,
        InverseTogether = 14,
        SeparateLight = 15,
        Full = 16,
        FullCaption = 17,
        FullCaptionQAT = 18,
        Metro = 19,
        Dark = 20,
        Blue = 21,
        Silver = 22,
        Black = 23,
        SyreVexOffice2007Blue = 24,
        Modern = 25,
        Material = 26,
        MediumLegacy = 27,
        LargeLegacy = 28,
        Simplified = 29,
        Minimal = 30,
        UserDefined = 31,
        High = 32,
        Top = 33,
        LightBlue = 34,
        DarkBlue = 35,
        SilverBlue = 36,
        /// <summary>
        /// The Office 2007 colour schemes under their full names.
        /// </summary>
        Office2007Black = Black,
        Office2007Silver = Silver,
    }
}
