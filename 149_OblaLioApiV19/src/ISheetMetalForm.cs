using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// A formed feature placed on a substrate face. It can be copied to other faces.
    /// </summary>
    public interface ISheetMetalForm : ISheetMetalFeature
    {
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        Moniker<ISheetMetalForm> Moniker { get; }

        /// <summary>
        /// Shadows ISheetMetalFeature.Master with the form-specific master type.
        /// </summary>
        SheetMetalForm Master { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISheetMetalForm Original { get; }
        /// <summary>
        /// These overloads resolve this form in another occurrence context. Callers through the
        /// base interface get the base-typed result.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISheetMetalForm GetOccurrence(IList<Instance> pathToMaster);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISheetMetalForm GetOccurrence(Instance instance);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISheetMetalForm GetOccurrence(IDocObject companionOcc);

        /// <summary>
        /// Copy this form to another face
        /// </summary>
        /// <param name="substrate">The face to copy this loft to</param>
        /// <param name="frame">The frame to use to align this loft to the new face.  If null, use the same position on the new substrate</param>
        ISheetMetalForm Copy(IDesignFace substrate, Frame frame);

        /// <summary>
        /// Returns the substrate of the loft
        /// </summary>
        IDesignFace Substrate { get; }

        /// <summary>
        /// Returns the profile of the loft
        /// </summary>
        Profile Profile { get; }
    }
}
