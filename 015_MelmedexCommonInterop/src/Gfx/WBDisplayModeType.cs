/*
 * Six implicit codes from 0 to 5; inserting a member renumbers all later ones.
 */
namespace Melmedex.Common.Interop.Gfx;

public enum WBDisplayModeType
{
    enumWBDisplayShellThickness,
    enumWBDisplayBeamShape,
    enumWBDisplayExpansion,
    enumWBDisplayUnscopedBodies,
    enumWBDisplaySPHExpansion,
    enumWBDisplayRemotePointConnections
}
