/*
 * Combines three global update stamps (a visual override state, plus definition states for layer
 * membership and surface color) into one comparable value. A caller can take a snapshot from
 * Current and later compare it with == against a fresh one to tell whether any of the three parts
 * has changed. Empty is the struct's default value.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio;

public struct NominalBodyAppearanceGlobalUpdateState
{
    private readonly VisualOverrideGlobalUpdateState appearanceGlobalUpdateState;

    private readonly DefinitionGlobalUpdateState layerMembershipGlobalUpdateState;

    private readonly DefinitionGlobalUpdateState surfaceColorGlobalUpdateState;

    public static readonly NominalBodyAppearanceGlobalUpdateState Empty;

    public bool IsEmpty
    {
        get
        {
            // IsEmpty is true only when all three parts report empty; any non-empty part makes it
            // false.
            if (appearanceGlobalUpdateState.IsEmpty)
            {
                return layerMembershipGlobalUpdateState.IsEmpty && surfaceColorGlobalUpdateState.IsEmpty;
            }
            return false;
        }
    }

    /// <summary>
    /// Each read builds a new snapshot, with the visual override part constructed from a null
    /// document.
    /// </summary>
    public static NominalBodyAppearanceGlobalUpdateState Current => new NominalBodyAppearanceGlobalUpdateState(new VisualOverrideGlobalUpdateState((IDocument)null), NominalBodyDef.AppearanceGlobalUpdateState, SurfaceColorDef.GlobalUpdateState);

    private NominalBodyAppearanceGlobalUpdateState(VisualOverrideGlobalUpdateState appearanceGlobalUpdateState, DefinitionGlobalUpdateState layerMembershipGlobalUpdateState, DefinitionGlobalUpdateState surfaceColorGlobalUpdateState)
    {
        this.appearanceGlobalUpdateState = appearanceGlobalUpdateState;
        this.layerMembershipGlobalUpdateState = layerMembershipGlobalUpdateState;
        this.surfaceColorGlobalUpdateState = surfaceColorGlobalUpdateState;
    }

    public bool Equals(NominalBodyAppearanceGlobalUpdateState other)
    {
        // Two snapshots are equal only when all three parts compare equal.
        if (appearanceGlobalUpdateState == other.appearanceGlobalUpdateState && layerMembershipGlobalUpdateState == other.layerMembershipGlobalUpdateState)
        {
            return surfaceColorGlobalUpdateState == other.surfaceColorGlobalUpdateState;
        }
        return false;
    }

    public override bool Equals(object obj)
    {
        // The type test also rejects null and other boxed types, so the cast below cannot throw.
        if (!(obj is NominalBodyAppearanceGlobalUpdateState))
        {
            return false;
        }
        return Equals((NominalBodyAppearanceGlobalUpdateState)obj);
    }

    public override int GetHashCode()
    {
        // The surface color part is left out of the hash; equal values still hash equally, since
        // equality requires the two hashed parts to match.
        return appearanceGlobalUpdateState.GetHashCode() ^ layerMembershipGlobalUpdateState.GetHashCode();
    }

    public override string ToString()
    {
        // Surface color state is not included in this text.
        return "layerState=" + layerMembershipGlobalUpdateState.ToString() + ", appearanceGlobalUpdateState=" + appearanceGlobalUpdateState.ToString();
    }

    public static bool operator ==(NominalBodyAppearanceGlobalUpdateState first, NominalBodyAppearanceGlobalUpdateState second)
    {
        return first.Equals(second);
    }

    public static bool operator !=(NominalBodyAppearanceGlobalUpdateState first, NominalBodyAppearanceGlobalUpdateState second)
    {
        return !first.Equals(second);
    }
}
