/*
 * Selects which beam quantity get_BeamVariable or set_BeamVariable reads or writes, numbered 0 to
 * 3 implicitly.
 */
namespace Melmedex.Common.Interop.WBPostMesh {
    public enum BeamVariableType {
        enumBeamVarCentroidY,
        enumBeamVarCentroidZ,
        enumBeamVarShearCenterY,
        enumBeamVarShearCenterZ
    }
}
