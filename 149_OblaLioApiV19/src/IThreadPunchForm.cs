using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// A sheet metal form that also carries a thread size.
    /// </summary>
    public interface IThreadPunchForm : ISheetMetalForm
    {
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        Moniker<IThreadPunchForm> Moniker { get; }

        /// <summary>
        /// Shadows ISheetMetalForm.Master with the thread punch type.
        /// </summary>
        ThreadPunchForm Master { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IThreadPunchForm Original { get; }
        /// <summary>
        /// Occurrence lookups that return the thread punch type, so no cast is needed.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IThreadPunchForm GetOccurrence(IList<Instance> pathToMaster);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IThreadPunchForm GetOccurrence(Instance instance);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IThreadPunchForm GetOccurrence(IDocObject companionOcc);

        /// <summary>
        /// Copy this form to another face
        /// </summary>
        /// <param name="substrate">The face to copy this loft to</param>
        /// <param name="frame">The frame to use to align this loft to the new face.  If null, use the same position on the new substrate</param>
        IThreadPunchForm Copy(IDesignFace substrate, Frame frame);

        /// <summary>
        /// Read-only text; the format is whatever the form stores.
        /// </summary>
        string ThreadSize { get; }
    }
}
