/*
 * Five scope kinds with explicit values 0 to 4, so appending members leaves the existing numbers
 * unchanged.
 */
namespace Melmedex.Common.Interop.WBPostMesh {
    public enum ASimScopeType {
        enum_ASimScopeType_Normal = 0,
        enum_ASimScopeType_ConstructionGeometry = 1,
        enum_ASimScopeType_Engineering = 2,
        enum_ASimScopeType_Beam = 3,
        enum_ASimScopeType_Shell = 4,
    }
}
