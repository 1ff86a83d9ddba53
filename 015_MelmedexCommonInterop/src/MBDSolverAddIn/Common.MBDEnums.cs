/*
 * Declares four enumerations with explicit integer values. When an enum is passed through COM it
 * travels as its underlying integer, so renumbering a member changes what the other side receives.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    #region Enums

    public enum MBDAssemblyType
    {
        E_AsblPureKinematic = 0,
        E_AsblWithInertiaMatrix = 1,
    }

    public enum MBDCMSAttachementMethod
    {
        eCMSProgramControlled = 0,
        eCMSFixedMaster = 1,
        eCMSOrthogonalization = 2,
    }

    public enum MBDContactMethod
    {
        /// <summary>
        /// This is the only negative member; the other two start at zero.
        /// </summary>
        eMBDContactBase = -1,
        eMBDContactFCT = 0,
        eMBDContactCDM = 1,
    }

    public enum MBDContactRegionType
    {
        E_MeshedSurfacePairType = 0,
        E_PointOnCurvePairType = 1,
        E_MeshedBodyPairType = 2,
    }

    #endregion
}
