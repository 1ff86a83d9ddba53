/*
 * Describes a sheet metal corner feature: the general sheet metal feature plus a collection of
 * axial bends and a settable relief and relief placement. Its moniker, master, original and
 * occurrence members re-declare the ISheetMetalFeature members with the corner type, which hides
 * the base versions.
 */
using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19
{
    public interface ISheetMetalCorner : ISheetMetalFeature
    {
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        Moniker<ISheetMetalCorner> Moniker { get; }

        SheetMetalCorner Master { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISheetMetalCorner Original { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISheetMetalCorner GetOccurrence(IList<Instance> pathToMaster);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISheetMetalCorner GetOccurrence(Instance instance);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISheetMetalCorner GetOccurrence(IDocObject companionOcc);

        ICollection<IAxialBend> Bends { get; }
        CornerRelief Relief { get; set; }
        CornerReliefPlacement Placement { get; set; }
    }
}
