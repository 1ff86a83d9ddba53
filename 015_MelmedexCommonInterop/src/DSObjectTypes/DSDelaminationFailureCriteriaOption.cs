/*
 * Delamination failure criterion option; Unknown is 0, and MTAB through MFC take 1 to 5.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDelaminationFailureCriteriaOption
    {
        DSDelaminationFCOptionUnknown,
        DSDelaminationFCOptionMTAB,
        DSDelaminationFCOptionGTC,
        DSDelaminationFCOptionSIFC,
        DSDelaminationFCOptionJIC,
        DSDelaminationFCOptionMFC,
    }
}
