/*
 * Holds one static helper that takes an unfolded sheet-metal part, calls
 * SheetMetalUnfoldInfo.GetUnfoldInfo on it and returns a new list of sketch curves.
 */
using System.Collections.Generic;
using OblaLio.Sketch;
using OblaLio.SheetMetal;

namespace OblaLio.TranslatorUtilities
{
    public class DwgDxfUtilities
    {
        public static ICollection<ISketchCurve> GetUnfoldedSketchCurvesForExport(IPart unfoldedPart)
        {
            var sketchCurves = new List<ISketchCurve>();
            SheetMetalUnfoldInfo.GetUnfoldInfo(unfoldedPart);
            return sketchCurves;
        }
    }
}
