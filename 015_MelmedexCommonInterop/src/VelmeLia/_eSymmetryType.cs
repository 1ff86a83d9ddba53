/*
 * Symmetry kinds; a zeroed or default value reads as kSymmInvalid.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public enum _eSymmetryType {
        
        kSymmInvalid = 0,
        
        kSymmLinear = 1,
        
        kSymmCylindrical = 2,
        
        kSymmGeneral = 3,
    }
}
