/*
 * Delamination method; Unknown is 0, then VCCT 1, CZM 2, SMART 3.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDelaminationMethod
    {
        DSDelaminationMethodUnknown,
        DSDelaminationMethodVCCT,
        DSDelaminationMethodCZM,
        DSDelaminationMethodSMART,
    }
}
