using Melmedex;
using Microsoft.Win32.SafeHandles;

namespace OblaLio.ElroNia
{
    /// <summary>
    /// These values are persisted and exchanged with other code, so keep them fixed. The gap
    /// between 4 and 9 is intended, and UnitUnknown is -1.
    /// </summary>
    public enum ePartUnitType
    {
        UnitUnknown = -1,
        // based on droid
        UnitMKS = 0,
        UnitCGS = 1,
        UnitNMM = 2,
        UnitBFT = 3,
        UnitBIN = 4,
        UnitUKS = 9, // became first in 15:5
        UnitNKS = 10, // added 18:2
    }

    /// <summary>
    /// Tells the receiver what kind of change caused an update, so it can limit the work it redoes.
    /// </summary>
    public enum eUpdateHint
    {
        None = 0,
        InsertFile = 1,
        NameChanged = 2,
        ColorChanged = 3,
        ColorReset = 4,
        MaterialAssignmentChanged = 5,
        TransformChanged = 6,
        SuppressionChanged = 7,
        Cache = 8,
        MeshingAttributeChanged = 9,
        ScriptParameterChanged = 10,
        // The kinds CyroTra's synchronizers (035) also tell apart, appended with numbers of their own:
        // a model changed below a child, a beam part's instance or type set on the component tab, an
        // assembly (re)created (undo of a part deletion), a move, a named selection's scoping, a model
        // pushed, a refresh, and geometry resized.
        ChildModelChange = 11,
        ComponentTab_PartInstance = 12,
        ComponentTab_SetPartType = 13,
        CreateAssembly = 14,
        Move = 15,
        NamedSelectionScoping = 16,
        PushModel = 17,
        Refresh = 18,
        ResizeGeometry = 19,
        // The update request processor's spellings of the kinds above: colors, a rename, a transform, a
        // suppression, a material, the meshing settings; inserted files reset all parts, a script
        // parameter change resets the assembly tree.
        ColorUpdate = ColorChanged,
        BodyColorUpdate = ColorChanged,
        ComponentRenameUpdate = NameChanged,
        BodyTransformUpdate = TransformChanged,
        SuppressionChange = SuppressionChanged,
        MaterialChange = MaterialAssignmentChanged,
        MeshingSettingsUpdate = MeshingAttributeChanged,
        ResetAllParts = InsertFile,
        ResetAssemblyTree = ScriptParameterChanged
    }
}
