using System.Collections.Generic;
using System.Globalization;
using System.IO;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Exports the sheet metal properties of a part to a CSV file: the part's name, thickness,
    /// inner bend radius and K-factor, then one row for each bend (its number, bend type, inner
    /// radius and angle). Lengths are in meters, angles in degrees, numbers in the invariant
    /// culture.
    /// </summary>
    public static class ExportSheetMetalPropertiesHelper
    {
        /// <summary>
        /// The master part of the window's active part, when it is a sheet metal part (it has a
        /// sheet metal behavior).
        /// </summary>
        public static bool TryGetArguments(IInteractionWindow window, out IPart part)
        {
            part = window == null ? null : CurrentPartHelper.GetMasterPart((IHostWindow)window);
            return part != null && SheetMetalBehavior.GetBehavior(part) != null;
        }

        /// <summary>
        /// Writes the part's sheet metal properties to the file (replacing it).
        /// </summary>
        public static void ExportSheetMetalProperties(IDesignContext context, IPart part, string fileName)
        {
            Argument.IsNotNull("part", part);
            Argument.IsNotNull("fileName", fileName);
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
            if (behavior == null)
                return;
            CultureInfo culture = CultureInfo.InvariantCulture;
            List<string> lines = new List<string>();
            lines.Add("Part," + Quote(Part.GetPartName(part)));
            lines.Add("Thickness (m)," + behavior.Thickness.ToString(culture));
            lines.Add("Inner Radius (m)," + behavior.InnerRadius.ToString(culture));
            lines.Add("K-Factor," + behavior.KFactor.ToString(culture));
            lines.Add(string.Empty);
            lines.Add("Bend,Type,Inner Radius (m),Angle (deg)");
            int index = 0;
            foreach (ISheetMetalJunction junction in part.GetChildren<ISheetMetalJunction>())
            {
                if (junction.IsDeleted || junction.Type != SheetMetalJunctionType.Bend)
                    continue;
                BendProperties properties = junction.GetBendProperties();
                if (properties == null)
                    continue;
                index++;
                lines.Add(string.Join(",", index.ToString(culture), properties.BendType.ToString(),
                    properties.InnerRadius.ToString(culture), (properties.Angle * 180 / System.Math.PI).ToString(culture)));
            }
            File.WriteAllLines(fileName, lines);
        }

        private static string Quote(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }
    }
}
