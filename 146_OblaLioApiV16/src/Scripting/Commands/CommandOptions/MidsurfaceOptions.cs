/*
 * Holds the scripting settings for the midsurface command and maps its CreationLocation to the
 * enum nested in the internal CreateMidsurfaceCommand. The mapping pairs members whose names
 * differ: ActiveComponent corresponds to OwnerComponent, and SameComponent corresponds to
 * SourceFace.
 */
#pragma warning disable 1591
using SCUserInterface = OblaLio.Commands;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    internal static class CreationLocationHelper
    {
        /// <summary>
        /// Only the two paired values are accepted; any other internal value throws
        /// ArgumentException with the message that the location is not supported.
        /// </summary>
        public static CreationLocation GetExternal(
            this SCUserInterface.CreateMidsurfaceCommand.CreationLocation location)
        {
            switch (location)
            {
                case SCUserInterface.CreateMidsurfaceCommand.CreationLocation.OwnerComponent:
                    return CreationLocation.ActiveComponent;
                case SCUserInterface.CreateMidsurfaceCommand.CreationLocation.SourceFace:
                    return CreationLocation.SameComponent;
                default:
                    throw new System.ArgumentException("CreationLocation not supported");
            }
        }

        /// <summary>
        /// Inverse of GetExternal: converting ActiveComponent here and back through GetExternal
        /// returns ActiveComponent, and an unpaired value throws the same ArgumentException.
        /// </summary>
        public static SCUserInterface.CreateMidsurfaceCommand.CreationLocation GetInternal(
            this CreationLocation location)
        {
            switch (location)
            {
                case CreationLocation.ActiveComponent:
                    return SCUserInterface.CreateMidsurfaceCommand.CreationLocation.OwnerComponent;
                case CreationLocation.SameComponent:
                    return SCUserInterface.CreateMidsurfaceCommand.CreationLocation.SourceFace;
                default:
                    throw new System.ArgumentException("CreationLocation not supported");
            }
        }
    }

    /// <summary>
    /// Options for Midsurface command
    /// </summary>
    public class MidsurfaceOptions
    {

        /// <inheritdoc cref="Midsurface.AllowNonManifold"/>
        public bool AllowNonManifold { get; set; }

        /// <inheritdoc cref="Midsurface.ExtendSurfaces"/>
        public bool ExtendSurfaces { get; set; }

        /// <inheritdoc cref="Midsurface.TrimSurfaces"/>
        public bool TrimSurfaces { get; set; }

        /// <inheritdoc cref="Midsurface.MidsurfaceLocation"/>
        public CreationLocation CreationLocation { get; set; }

        /// <summary>
        /// Whether the created bodies are grouped
        /// </summary>
        public bool Group { get; set; }

        /// <summary>
        /// Create an instance of MidsurfaceOptions
        /// </summary>
        public MidsurfaceOptions()
        {
            // New instances extend surfaces and group the created bodies, disallow non-manifold
            // results, leave trimming off, and create in the active component, which GetInternal
            // turns into OwnerComponent.
            AllowNonManifold = false;
            ExtendSurfaces = true;
            TrimSurfaces = false;
            CreationLocation = CreationLocation.ActiveComponent;
            Group = true;
        }
    }
}
