/*
 * Delamination kind; Unknown is 0, then INTER 1, CONTA 2, CRACKGROWTH 3.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDelaminationType
    {
        DSDelaminationTypeUnknown,
        DSDelaminationTypeINTER,
        DSDelaminationTypeCONTA,
        DSDelaminationTypeCRACKGROWTH,
    }
}
