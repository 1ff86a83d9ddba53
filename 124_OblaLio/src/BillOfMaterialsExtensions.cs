/*
 * Decides whether a part counts as sheet-metal text placed inside an assembly. Both arguments are
 * first unwrapped from occurrences to their originals, and then the source is compared against the
 * assembly's master.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using Path = System.IO.Path;
using System.Diagnostics.Contracts;

namespace OblaLio
{
    internal static class BillOfMaterialsExtensions
    {
        public static bool IsSheetMetalTextInside(this IPart source, IPart containingAssembly)
        {
            IPartOcc partOccurrence = containingAssembly as IPartOcc;
            if (partOccurrence != null) 
                containingAssembly = partOccurrence.Original;

            var sourceOccurrence = source as IPartOcc;
            if (sourceOccurrence != null)
            {
                // Each recursive call removes one occurrence layer from the source. The assembly
                // is unwrapped again on every call as well.
                return IsSheetMetalTextInside(sourceOccurrence.Original, containingAssembly);
            }
            // A part that is itself the assembly's master does not count as being inside it, even
            // if it is sheet-metal text.
            return source.Type == PartType.SheetMetalText &&
                   Occurrence.GetMaster<IPart>(containingAssembly) != source;
        }
    }
}
