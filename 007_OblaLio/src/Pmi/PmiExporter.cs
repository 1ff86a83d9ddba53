using System;
using OblaLio.Numeric;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The product and manufacturing information the program writes for a translator to export,
    /// in the same side file as <see cref="PmiImporter"/>, in the export's length units.
    /// </summary>
    [Serializable]
    public class PmiExporter : PmiImporter
    {
        /// <param name="exportUnits">The name of the export's length type; null or an unknown name
        /// keeps model units (meters).</param>
        public PmiExporter(string exportUnits)
            : base(GetUnitScale(exportUnits))
        {
        }

        private static double GetUnitScale(string exportUnits)
        {
            LengthType lengthType;
            if (string.IsNullOrEmpty(exportUnits) || !Enum.TryParse(exportUnits, true, out lengthType))
                return 1.0;
            return Length.ConvertTo(1.0, lengthType);
        }

        public static new PmiExporter Load(string fileName)
        {
            return Load<PmiExporter>(fileName);
        }

        /// <summary>
        /// The markup of a face of the part at partPath, as PmiAttributeValueMarkup gives it.
        /// </summary>
        public static string PmiFaceAttributeValueMarkup(string id, string partPath)
        {
            return PmiAttributeValueMarkup("F" + id + "@" + partPath);
        }

        public static string PmiEdgeAttributeValueMarkup(string id, string partPath)
        {
            return PmiAttributeValueMarkup("E" + id + "@" + partPath);
        }
    }
}
